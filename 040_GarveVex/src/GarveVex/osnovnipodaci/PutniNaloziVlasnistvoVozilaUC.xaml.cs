/*
 * Lets the user list, add, edit and deactivate PutniNaloziVlasnistvoVozila records through a grid
 * and a small form made of one text box and one checkbox. The constructor loads the records from
 * DSPutniNaloziVlasnistvoVozila into the grid and leaves the form cleared and disabled. The add
 * and edit buttons set DbActions_PutniNaloziVlasnistvoVozila and enable the form. The save handler
 * reads that mode to choose between inserting a new record and updating the grid's current
 * selection, then disables and clears the form and reloads the grid. Deleting sets Aktivan to
 * false and saves the record through the same update call.
 */
using DataEvvarenMain;
using HelpManager;
using NXControlLibrary.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using DataServicePutniNalozi;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNaloziVlasnistvoVozilaUC.xaml
    /// </summary>
    public partial class PutniNaloziVlasnistvoVozilaUC : UserControl
    {
        #region "Variables"
        /// <summary>
        /// Current form mode, which the save handler switches on; any value other than Add or Edit
        /// makes save skip the database and only reset the form and reload the grid.
        /// </summary>
        public HelpEnums.DatabaseActions DbActions_PutniNaloziVlasnistvoVozila { get; set; }
        /// <summary>
        /// Holds the records last fetched by LoadData and is the grid's ItemsSource, so writing to
        /// a selected grid item changes the object in this list directly.
        /// </summary>
        List<PutniNaloziVlasnistvoVozila> listaSvihPutniNaloziVlasnistvoVozila = new List<PutniNaloziVlasnistvoVozila>();
        #endregion
        public PutniNaloziVlasnistvoVozilaUC()
        {
            InitializeComponent();
            DbActions_PutniNaloziVlasnistvoVozila = default(HelpEnums.DatabaseActions);
            // The custom grid is assigned before SelectionChanged is subscribed because the
            // handler attaches to that instance. The form then starts disabled, so nothing can be
            // saved until Dodaj or Uredi sets a mode.
            dgPutniNaloziVlasnistvoVozila.CustDataGrid = new DGPutniNaloziVlasnistvoVozila();
            dgPutniNaloziVlasnistvoVozila.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;            
            LoadData();
            DataEnableDisable(false);
            ResetTextData();
        }
        /// <summary>
        /// Copies each newly selected record into the form even while the form is disabled, so the
        /// fields follow the selection; a cleared or non-matching selection leaves the fields as
        /// they were.
        /// </summary>
        private void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var item = dgPutniNaloziVlasnistvoVozila.CustDataGrid.SelectedItem as PutniNaloziVlasnistvoVozila;
                if (item == null)
                {
                    return;
                }
                FillDataInTxt(item);
            }
            catch { }
        }
        private void FillDataInTxt(PutniNaloziVlasnistvoVozila item)
        {
            try
            {
                if (item == null)
                {
                    return;
                }
                txtNaziv.Text = item.Naziv;
                txtPrivatno.IsChecked = item.Privatno;                
            }
            catch { }
        }
        private void ResetTextData()
        {
            try
            {
                txtNaziv.Text = "";
                txtPrivatno.IsChecked = false;
            }
            catch { }
        }
        /// <summary>
        /// Toggles the inputs together with the save and cancel buttons, so save can only be
        /// pressed after Dodaj or Uredi has enabled the form.
        /// </summary>
        private void DataEnableDisable(bool value = true)
        {
            try
            {
                txtNaziv.IsEnabled = value;
                txtPrivatno.IsEnabled = value;
                btnSpremiPutniNaloziVlasnistvoVozila.IsEnabled = value;
                btnPonistiPutniNaloziVlasnistvoVozila.IsEnabled = value;
            }
            catch { }
        }
        private void LoadData()
        {
            try
            {
                // ItemsSource is cleared before the fetch, so if the fetch throws, the exception
                // is swallowed and the grid stays empty rather than showing the old list.
                dgPutniNaloziVlasnistvoVozila.CustDataGrid.ItemsSource = null;
                listaSvihPutniNaloziVlasnistvoVozila = DSPutniNaloziVlasnistvoVozila.GetAllPutniNaloziVlasnistvoVozila(true).ToList();
                dgPutniNaloziVlasnistvoVozila.CustDataGrid.ItemsSource = listaSvihPutniNaloziVlasnistvoVozila;
            }
            catch { }
        }
        private void btnPonistiPutniNaloziVlasnistvoVozila_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ResetTextData();
                DataEnableDisable(false);
            }
            catch { }
        }
        private void btnOsvjezi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadData();
            }
            catch { }
        }
        private void SetStartValues()
        {
            try
            {
                // Focus is queued at Input priority instead of being set now, because Dodaj
                // enables txtNaziv only after this call and a disabled box cannot take focus; the
                // queued call runs once the box is enabled.
                Dispatcher.BeginInvoke(new ThreadStart(() => txtNaziv.Focus()), System.Windows.Threading.DispatcherPriority.Input);
            }
            catch { }
        }

        private PutniNaloziVlasnistvoVozila GetSelectedItem()
        {
            try
            {
                if (dgPutniNaloziVlasnistvoVozila.CustDataGrid.SelectedItem != null)
                {
                    return dgPutniNaloziVlasnistvoVozila.CustDataGrid.SelectedItem as PutniNaloziVlasnistvoVozila;
                }
                else
                    return null;
            }
            catch { return null; }
        }
        /// <summary>
        /// Loads the selected record into the form and switches to Edit mode. With nothing
        /// selected, the fields keep their current text and the form is still enabled; the
        /// selection is read again at save time, which then reports failure.
        /// </summary>
        private void Uredi()
        {
            var item = GetSelectedItem();
            FillDataInTxt(item);
            DbActions_PutniNaloziVlasnistvoVozila = HelpEnums.DatabaseActions.Edit;
            DataEnableDisable(true);
            FocusMainTextBoxForData();
        }
        private void Izbrisi()
        {
            try
            {
                var item = GetSelectedItem();
                if (item == null)
                {
                    NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                else
                {
                    if (NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    {
                        return;
                    }
                }
                // Deletion marks the record inactive and stores it through the update call instead
                // of removing it; the grid is reloaded only when that update returns true.
                item.Aktivan = false;
                if (DSPutniNaloziVlasnistvoVozila.UpdatePutniNaloziVlasnistvoVozila(item))
                {
                    NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Information);
                    LoadData();
                }
            }
            catch (Exception) { }
        }
        private void Dodaj()
        {
            try
            {
                DbActions_PutniNaloziVlasnistvoVozila = HelpEnums.DatabaseActions.Add;
                ResetTextData();
                SetStartValues();
                DataEnableDisable(true);
            }
            catch (Exception) { }
        }
        private void btnDodajPutniNaloziVlasnistvoVozila_Click(object sender, RoutedEventArgs e)
        {
            Dodaj();
        }
        private void btnUrediPutniNaloziVlasnistvoVozila_Click(object sender, RoutedEventArgs e)
        {
            Uredi();
        }
        private void btnRemovePutniNaloziVlasnistvoVozila_Click(object sender, RoutedEventArgs e)
        {
            Izbrisi();
        }
        private void FocusMainTextBoxForData()
        {
            try
            {

            }
            catch (Exception) { }
        }
        private void btnSpremiPutniNaloziVlasnistvoVozila_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!ValidacijaPutniNaloziVlasnistvoVozila())
                {
                    return;
                }
                switch (DbActions_PutniNaloziVlasnistvoVozila)
                {
                    case HelpEnums.DatabaseActions.Add:
                        {
                            // A new record is always stored with Aktivan true. A null IsChecked
                            // from the checkbox is mapped to false.
                            if (DSPutniNaloziVlasnistvoVozila.AddPutniNaloziVlasnistvoVozila(new PutniNaloziVlasnistvoVozila()
                            {
                                Naziv = txtNaziv.Text,
                                Privatno = txtPrivatno.IsChecked ?? false,
                                Aktivan = true                            
                            }
                            ))
                            {
                                NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1);

                            }
                            else
                            {
                                NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                            break;
                        }
                    case HelpEnums.DatabaseActions.Edit:
                        {
                            // The record comes from the grid selection at save time, not from when
                            // Uredi ran, so changing the selection in between updates the newly
                            // selected row. That row's values will have been copied into the form
                            // by the SelectionChanged handler.
                            var item = GetSelectedItem();
                            if (item == null)
                            {
                                NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                                break;
                            }
                            // The values are written onto the grid's own object before the update,
                            // so after a failed update that object holds the new values until
                            // LoadData below replaces the list.
                            item.Naziv = txtNaziv.Text;
                            item.Privatno = txtPrivatno.IsChecked ?? false;
                           
                            if (DSPutniNaloziVlasnistvoVozila.UpdatePutniNaloziVlasnistvoVozila(item))
                            {
                                NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1);
                            }
                            else
                            {
                                NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                            break;
                        }
                    default:
                        break;
                }
                // Runs after either branch whatever its outcome, so a failed add or update also
                // discards the form input and reloads the grid.
                DataEnableDisable(false);
                ResetTextData();
                LoadData();
            }
            catch (Exception ex)
            {
                // An exception anywhere above shows its message and closes the form but skips
                // LoadData, so the grid keeps its current list.
                NXMsgBox.Show(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                DataEnableDisable(false);
                ResetTextData();
            }
        }
        /// <summary>
        /// Returns true only when sbWarning holds no text. A non-empty builder is shown to the user
        /// and yields false, and an exception also yields false; either way the save handler
        /// returns before touching the data.
        /// </summary>
        private bool ValidacijaPutniNaloziVlasnistvoVozila()
        {
            try
            {
                var sbWarning = new System.Text.StringBuilder();
                if (sbWarning.Length > 0)
                {
                    NXMsgBox.Show("Neki podaci nisu ispravni: " + sbWarning.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Error);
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
