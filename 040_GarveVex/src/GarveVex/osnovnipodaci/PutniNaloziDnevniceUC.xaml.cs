/*
 * Maintains the records served by DSPutniNaloziDnevnice, each holding a country, a currency, an
 * Iznos amount and a MaxNeporezivIznos amount, through a grid and an editor below it. The
 * constructor fills the grid and both combo boxes, then leaves the editor cleared and disabled.
 * Picking a grid row copies that record into the editor. Dodaj and Uredi set the
 * DbActions_PutniNaloziDnevnice mode and enable the editor. Save validates, then adds or updates
 * according to that mode, and finally disables, clears and reloads. Deletion does not remove a
 * row: it sets Aktivan to false and saves through the update call.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using HelpManager;
using NXControlLibrary.UserControls;
using System.Threading;
using DataServiceVizit;
using System.Management;
using DataServicePutniNalozi;
using System.Windows.Threading;
using DataServiceMaticni;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNaloziDnevniceUC.xaml
    /// </summary>
    public partial class PutniNaloziDnevniceUC : UserControl
    {
        /// <summary>
        /// Chooses what the save button does: Add builds a new record, Update writes into the
        /// selected grid row, and any other value saves nothing. It is not reset after a save or a
        /// cancel, but the disabled editor keeps the save button unusable until Dodaj or Uredi sets
        /// it again.
        /// </summary>
        public HelpEnums.DatabaseActions DbActions_PutniNaloziDnevnice { get; set; }

        /// <summary>
        /// Replaced on each LoadData call and bound as the grid's ItemsSource, so the grid rows are
        /// these same objects.
        /// </summary>
        private List<PutniNaloziDnevnice> listaSvihPutniNaloziDnevnice = new List<PutniNaloziDnevnice>();
        private List<Drzava> listaDrzava = new List<Drzava>();
        private List<Valuta> listaValuta = new List<Valuta>();

        public PutniNaloziDnevniceUC()
        {
            this.InitializeComponent();
            DbActions_PutniNaloziDnevnice = HelpEnums.DatabaseActions.Nothing;
            // The custom grid must be assigned before the SelectionChanged handler is attached to
            // it.
            dgPutniNaloziDnevnice.CustDataGrid = new GarveVex.DGPutniNaloziDnevnice();
            dgPutniNaloziDnevnice.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;
            LoadData();
            // Called after LoadData; ResetTextData then runs last so both combo boxes start bound
            // but with no selection.
            LoadCombo();
            DataEnableDisable(false);
            ResetTextData();
        }

        private void LoadCombo()
        {
            try
            {
                listaDrzava = DSDrzave.GetAll().ToList();
                listaValuta = DSValute.GetAllList(true, false);
                txtDrzava_Id.ItemsSource = listaDrzava;
                txtDrzava_Id.DisplayMemberPath = "Naziv";
                // With Id as the selected value path, FillDataInTxt can select by a record's
                // Drzava_Id, and save reads the id back through SelectedValue.
                txtDrzava_Id.SelectedValuePath = "Id";
                txtDrzava_Id.SelectedIndex = -1;
                txtValuta_Id.ItemsSource = listaValuta;
                txtValuta_Id.DisplayMemberPath = "Naziv";
                txtValuta_Id.SelectedValuePath = "Id";
                txtValuta_Id.SelectedIndex = -1;
            }
            catch
            {
            }
        }

        private void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // This runs on every selection change, even while the editor is disabled or in Add
                // mode, so picking another row replaces whatever was typed with that row's values.
                PutniNaloziDnevnice item = dgPutniNaloziDnevnice.CustDataGrid.SelectedItem as PutniNaloziDnevnice;
                if (item == null)
                    return;
                FillDataInTxt(item);
            }
            catch
            {
            }
        }

        private void FillDataInTxt(PutniNaloziDnevnice item)
        {
            try
            {
                if (item == null)
                    return;

                // Selecting by value: a null id, or one missing from the loaded list, leaves the
                // combo box with no selection.
                txtDrzava_Id.SelectedValue = item.Drzava_Id;
                txtValuta_Id.SelectedValue = item.Valuta_Id;
                txtIznos.ValueAsDcm = item.Iznos;
                txtMaxNeoporeziv.ValueAsDcm = item.MaxNeporezivIznos;
            }
            catch
            {
            }
            
        }

        private void ResetTextData()
        {
            try
            {
                // Both the index and the item are cleared, so validation sees SelectedItem as null
                // and save treats the combo box as unselected.
                txtDrzava_Id.SelectedIndex = -1;
                txtDrzava_Id.SelectedItem = null;
                txtValuta_Id.SelectedIndex = -1;
                txtValuta_Id.SelectedItem = null;
                txtMaxNeoporeziv.ValueAsDcm = 0;
                txtIznos.ValueAsDcm = 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Also toggles the cancel and save buttons, so a disabled editor cannot be saved.
        /// </summary>
        private void DataEnableDisable(bool value = true)
        {
            try
            {
                txtDrzava_Id.IsEnabled = value;
                txtValuta_Id.IsEnabled = value;
                txtIznos.IsEnabled = value;
                txtMaxNeoporeziv.IsEnabled = value;
                btnPonistiPutniNaloziDnevnice.IsEnabled = value;
                btnSpremiPutniNaloziDnevnice.IsEnabled = value;
            }
            catch
            {
            }
        }

        private void LoadData()
        {
            try
            {
                // Detaching the source first drops the current selection; the selection handler
                // ignores the resulting null item.
                dgPutniNaloziDnevnice.CustDataGrid.ItemsSource = null;
                listaSvihPutniNaloziDnevnice = DSPutniNaloziDnevnice.GetAllPutniNaloziDnevnice(true).ToList();
                dgPutniNaloziDnevnice.CustDataGrid.ItemsSource = listaSvihPutniNaloziDnevnice;
            }
            catch (Exception ee)
            {
                // A load failure is only written to the console, and the grid stays empty.
                Console.WriteLine(ee.Message);
            }
        }

        private void btnPonistiPutniNaloziDnevnice_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only clears and locks the editor; the mode keeps its value.
                ResetTextData();
                DataEnableDisable(false);
            }
            catch
            {
            }
        }

        private void btnOsvjezi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadData();
            }
            catch
            {
            }
        }

        private void SetStartValues()
        {
            try 
            {
                // Focus is queued at Input priority so it runs after the caller finishes. In
                // Dodaj, DataEnableDisable(true) comes after this call, and the combo box can only
                // take focus once it is enabled.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(delegate()
                {
                    txtDrzava_Id.Focus();
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null both when no row is selected and when the selection is not a record of this
        /// type.
        /// </summary>
        private PutniNaloziDnevnice GetSelectedItem()
        {
            try
            {
                if (dgPutniNaloziDnevnice.CustDataGrid.SelectedItem != null)
                {
                    return dgPutniNaloziDnevnice.CustDataGrid.SelectedItem as PutniNaloziDnevnice;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// This method has no guard for an empty selection. With no row picked, FillDataInTxt
        /// returns early, yet Update mode is still set and the editor enabled, so the next save
        /// shows the update-failure message.
        /// </summary>
        private void Uredi()
        {
            var selectedItem = GetSelectedItem();
            FillDataInTxt(selectedItem);
            DbActions_PutniNaloziDnevnice = HelpEnums.DatabaseActions.Update;
            DataEnableDisable(true);
            FocusMainTextBoxForData();
        }

        private void Izbrisi()
        {
            try
            {
                var selectedItem = GetSelectedItem();
                if (selectedItem == null)
                {
                    NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                if (NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

                // This changes the grid's own object before the update call. If the call returns
                // false, no message is shown and the grid is not reloaded.
                selectedItem.Aktivan = false; 

                if (DSPutniNaloziDnevnice.UpdatePutniNaloziDnevnice(selectedItem))
                {
                    NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Information);
                    LoadData();
                }
            }
            catch (Exception)
            {
            }
        }

        private void Dodaj()
        {
            try
            {
                // The mode is set first, then the editor is cleared, focus is queued, and the
                // fields are enabled last.
                DbActions_PutniNaloziDnevnice = HelpEnums.DatabaseActions.Add;
                ResetTextData();
                SetStartValues();
                DataEnableDisable(true);
            }
            catch (Exception)
            {
            }
        }

        private void btnDodajPutniNaloziDnevnice_Click(object sender, RoutedEventArgs e)
        {
            Dodaj();
        }

        private void btnUrediPutniNaloziDnevnice_Click(object sender, RoutedEventArgs e)
        {
            Uredi();
        }

        private void btnRemovePutniNaloziDnevnice_Click(object sender, RoutedEventArgs e)
        {
            Izbrisi();
        }

        private void FocusMainTextBoxForData()
        {
        }

        private void btnSpremiPutniNaloziDnevnice_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A failed validation returns here, leaving the editor enabled and filled so the
                // user can correct it.
                if (!ValidacijaPutniNaloziDnevnice())
                    return;

                switch (DbActions_PutniNaloziDnevnice)
                {
                    case HelpEnums.DatabaseActions.Add:
                        var itemNew = new PutniNaloziDnevnice();
                        if (txtDrzava_Id.SelectedItem != null)
                            itemNew.Drzava_Id = (short)txtDrzava_Id.SelectedValue;
                        // Validation requires only a country, so the currency may stay unselected;
                        // Valuta_Id then keeps the value the new object was created with.
                        if (txtValuta_Id.SelectedItem != null)
                            itemNew.Valuta_Id = (short)txtValuta_Id.SelectedValue;
                        itemNew.Iznos = txtIznos.ValueAsDcm;
                        itemNew.MaxNeporezivIznos = txtMaxNeoporeziv.ValueAsDcm;
                        itemNew.Aktivan = true;
                        if (DSPutniNaloziDnevnice.AddPutniNaloziDnevnice(itemNew))
                        {
                            NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1);
                        }
                        else
                        {
                            NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        break;

                    case HelpEnums.DatabaseActions.Update:
                        // This is the row selected at save time. If the user picked another row
                        // while editing, the editor was refilled from that row, and it is the one
                        // updated.
                        var itemUp = GetSelectedItem();
                        if (itemUp == null)
                        {
                            NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else
                        {
                            // Unlike Add, an unselected combo box here writes null, clearing the
                            // stored id.
                            if (txtDrzava_Id.SelectedItem != null)
                                itemUp.Drzava_Id = (short)txtDrzava_Id.SelectedValue;
                            else
                                itemUp.Drzava_Id = null;
                            if (txtValuta_Id.SelectedItem != null)
                                itemUp.Valuta_Id = (short)txtValuta_Id.SelectedValue;
                            else
                                itemUp.Valuta_Id = null;
                            itemUp.Iznos = txtIznos.ValueAsDcm;
                            itemUp.MaxNeporezivIznos = txtMaxNeoporeziv.ValueAsDcm;
                            
                            if (DSPutniNaloziDnevnice.UpdatePutniNaloziDnevnice(itemUp))
                            {
                                NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1);
                            }
                            else
                            {
                                NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }
                        break;
                    default:
                        break;
                }
                // Runs after every mode, including Nothing, so the editor always ends disabled,
                // cleared and reloaded after a save attempt that passed validation.
                DataEnableDisable(false);
                ResetTextData();
                LoadData();
            }
            catch (Exception ee)
            {
                // On an exception the editor is locked and cleared, but the grid is not reloaded,
                // so edits already made to a row object stay visible.
                NXMsgBox.Show(ee.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                DataEnableDisable(false);
                ResetTextData();
            }
        }

        /// <summary>
        /// A country is the only required field. Messages are collected so that one dialog lists
        /// every problem, and an exception during the check counts as invalid.
        /// </summary>
        private bool ValidacijaPutniNaloziDnevnice()
        {
            try 
	        {
                StringBuilder strAppend = new StringBuilder();
                if (txtDrzava_Id.SelectedItem == null)
                    strAppend.AppendLine("Potrebno je odabrati državu! Napomena: nije moguće dodati novu državu izravno upisom!");
                if (strAppend.Length > 0)
                {
                    NXMsgBox.Show("Neki podaci nisu ispravni: " + strAppend.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
                return true;
	        }
	        catch (Exception)
	        {
                return false;
	        }
        }
    }
}
