/*
 * A WPF user control for listing, adding, editing and deleting destination records, each linked to
 * a country chosen from a combo box. The constructor hooks the grid's selection event, loads every
 * record into the grid, locks the edit fields and fills the country list. The Add and Edit buttons
 * set the _dbActions mode and unlock the fields. Save reads that mode to either insert a new
 * record or change the selected one, then reloads the grid and reselects the saved row. Delete
 * does not remove the row; it sets Aktivan to false and saves the record as an update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using NXControlLibrary.UserControls;
using HelpManager;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Data;
using DataEvvarenMaster;
using DataEvvarenMain;
using System.Data.Entity.Validation;
using DataServiceMaticni;
using DataServicePutniNalozi;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNaloziOdredisteUC.xaml
    /// </summary>
    public partial class PutniNaloziOdredisteUC : UserControl
    {
        /// <summary>
        /// Mode read by the Save handler's switch. It starts as None, Dodaj sets Add and Uredi sets
        /// Update. Under None, Save writes nothing but still locks, clears and reloads the form.
        /// </summary>
        private HelpEnums.DatabaseActions _dbActions = HelpEnums.DatabaseActions.None;
        public HelpEnums.DatabaseActions DbActions_PutniNaloziOdrediste
        {
            get { return _dbActions; }
            set { _dbActions = value; }
        }

        /// <summary>
        /// Countries bound to the combo, sorted by Naziv in LoadCombo.
        /// </summary>
        List<Drzava> listaDrzava = new List<Drzava>();
        /// <summary>
        /// Last fetched records, used as the grid's ItemsSource. The grid rows are these same
        /// objects, so GetSelectedItem returns an element of this list.
        /// </summary>
        List<PutniNaloziOdrediste> listaSvihPutniNaloziOdrediste = new List<PutniNaloziOdrediste>();

        public PutniNaloziOdredisteUC()
        {
            InitializeComponent();

            DbActions_PutniNaloziOdrediste = HelpEnums.DatabaseActions.None;

            //grid events
            dgPutniNaloziOdrediste.CustDataGrid = new DGPutniNaloziOdrediste();
            // Picking a row copies its values into the fields even while they are locked, so the
            // form works as a read-only preview until Edit is pressed.
            dgPutniNaloziOdrediste.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;

            // The grid loads first and the form is reset last, so the control opens with data in
            // the grid but blank, locked fields.
            LoadData();
            DataEnableDisable(false);
            LoadCombo();
            ResetTextData();
        }
        //events
        private void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Returns on a null selection, for example when LoadData clears ItemsSource, and
                // on any item of another type.
                if (!(dgPutniNaloziOdrediste.CustDataGrid.SelectedItem is PutniNaloziOdrediste selItem))
                    return;
                FillDataInTxt(selItem);
            }
            catch { }
        }

        //helpers

        private void FillDataInTxt(PutniNaloziOdrediste item)
        {
            try
            {
                if (item == null)
                    return;

                txtNaziv.Text = item.Naziv;
                // Because SelectedValuePath is "Id", this selects the country whose Id equals
                // Drzava_Id. If no loaded country has that Id, the combo shows no selection.
                txtDrzava_Id.SelectedValue = item.Drzava_Id;
            }
            catch { }
        }

        private void ResetTextData()
        {
            try
            {
                txtNaziv.Text = "";
                txtDrzava_Id.SelectedIndex = -1;
                txtDrzava_Id.SelectedItem = null;
            }
            catch { }
        }

        /// <summary>
        /// Only the fields and the Save and Cancel buttons are toggled. Add, Edit and Delete stay
        /// usable in both states.
        /// </summary>
        private void DataEnableDisable(bool value = true)
        {
            try
            {
                txtNaziv.IsEnabled = value;
                txtDrzava_Id.IsEnabled = value;
                btnSpremiPutniNaloziOdrediste.IsEnabled = value;
                btnPonistiPutniNaloziOdrediste.IsEnabled = value;
            }
            catch { }
        }

        private void LoadCombo()
        {
            try
            {
                // The sort makes the combo list countries alphabetically by Naziv.
                listaDrzava = DSDrzava.GetAllDrzava(true).OrderBy(x => x.Naziv).ToList();

                txtDrzava_Id.DisplayMemberPath = "Naziv";
                // With this path, SelectedValue returns the country's Id rather than the Drzava
                // object, which is what Save casts to short.
                txtDrzava_Id.SelectedValuePath = "Id";
                txtDrzava_Id.ItemsSource = listaDrzava;
                txtDrzava_Id.SelectedIndex = -1;
            }
            catch { }
        }
        private void LoadData()
        {
            try
            {
                //grid
                dgPutniNaloziOdrediste.CustDataGrid.ItemsSource = null;

                // The grid is unbound before the fetch, so if the fetch throws, the catch leaves
                // the grid empty rather than showing old rows.
                listaSvihPutniNaloziOdrediste = DSPutniNaloziOdrediste.GetAllPutniNaloziOdrediste(true).ToList();

                dgPutniNaloziOdrediste.CustDataGrid.ItemsSource = listaSvihPutniNaloziOdrediste;

            }
            catch { }
        }
        /// <summary>
        /// Cancel clears and locks the form but leaves the mode unchanged.
        /// </summary>
        private void btnPonistiPutniNaloziOdrediste_Click(object sender, RoutedEventArgs e)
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

            }
            catch { }
        }
        /// <summary>
        /// Returns null when nothing is selected or the selection is not a PutniNaloziOdrediste.
        /// </summary>
        private PutniNaloziOdrediste GetSelectedItem()
        {
            try
            {
                if (dgPutniNaloziOdrediste.CustDataGrid.SelectedItem != null)
                {
                    return dgPutniNaloziOdrediste.CustDataGrid.SelectedItem as PutniNaloziOdrediste;
                }
                return null;
            }
            catch { return null; }
        }
        /// <summary>
        /// With no row selected, FillDataInTxt does nothing but the mode still becomes Update. Save
        /// then finds no selection and shows the update-failed message.
        /// </summary>
        private void Uredi()
        {
            PutniNaloziOdrediste item = GetSelectedItem();
            FillDataInTxt(item);
            DbActions_PutniNaloziOdrediste = HelpEnums.DatabaseActions.Update;
            DataEnableDisable(true);
            FocusMainTextBoxForData();
        }
        private void Izbrisi()
        {
            try
            {
                PutniNaloziOdrediste item = GetSelectedItem();
                if (item == null)
                {
                    NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                MessageBoxResult result = NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result != MessageBoxResult.Yes)
                    return;

                // Soft delete: the record is marked inactive and written back through the update
                // call. The flag is also changed on the grid's object in memory.
                item.Aktivan = false;
                // If the update returns false, no message is shown and the grid is not reloaded.
                if (DSPutniNaloziOdrediste.UpdatePutniNaloziOdrediste(item))
                {
                    NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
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
                DbActions_PutniNaloziOdrediste = HelpEnums.DatabaseActions.Add;
                ResetTextData();

                SetStartValues();

                DataEnableDisable(true);
            }
            catch (Exception)
            {
            }
        }
        private void btnDodajPutniNaloziOdrediste_Click(object sender, RoutedEventArgs e)
        {
            Dodaj();
        }

        private void btnUrediPutniNaloziOdrediste_Click(object sender, RoutedEventArgs e)
        {
            Uredi();
        }
        private void btnRemovePutniNaloziOdrediste_Click(object sender, RoutedEventArgs e)
        {
            Izbrisi();
        }
        private void FocusMainTextBoxForData()
        {
        }

        private void btnSpremiPutniNaloziOdrediste_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!ValidacijaPutniNaloziOdrediste())
                    return;

                PutniNaloziOdrediste itemsel = null;

                switch (DbActions_PutniNaloziOdrediste)
                {
                    case HelpEnums.DatabaseActions.Add:
                        PutniNaloziOdrediste itemAdd = new PutniNaloziOdrediste();
                        itemAdd = new PutniNaloziOdrediste();
                        itemAdd.Naziv = txtNaziv.Text;
                        // Unboxing SelectedValue to short requires a selected country whose Id is
                        // a boxed short. With no country selected, the value is null and the cast
                        // throws, and the outer catch shows the error and resets the form.
                        itemAdd.Drzava_Id = (short)txtDrzava_Id.SelectedValue;
                        itemAdd.Aktivan = true;
                        itemsel = itemAdd;

                        if (DSPutniNaloziOdrediste.AddPutniNaloziOdrediste(itemAdd))
                        {
                            NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!");
                        }
                        else
                        {
                            NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        break;
                    case HelpEnums.DatabaseActions.Update:

                        // Uses the row selected at save time, not the one present when Edit was
                        // pressed. Changing rows in between refills the fields, so the newly
                        // selected row is the one that gets updated.
                        PutniNaloziOdrediste itmitm = GetSelectedItem();

                        if (itmitm == null)
                        {
                            NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else
                        {
                            // This edits the grid's object in place before the service call, so
                            // the change stays in memory even if the update fails, until LoadData
                            // replaces the list.
                            itmitm.Naziv = txtNaziv.Text;
                            itmitm.Drzava_Id = (short)txtDrzava_Id.SelectedValue;
                            itemsel = itmitm;

                            if (DSPutniNaloziOdrediste.UpdatePutniNaloziOdrediste(itmitm))
                            {
                                NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!");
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

                // Runs after both the success and failure branches: the form is locked and
                // cleared, and the grid is refetched.
                DataEnableDisable(false);
                ResetTextData();
                LoadData();

                try
                {
                    // Reselects the saved record by Id rather than by reference, since the grid
                    // now holds the freshly fetched list. When the mode was None, itemsel is null,
                    // so the lambda throws once any row exists, and the inner catch ignores it.
                    PutniNaloziOdrediste selItem = dgPutniNaloziOdrediste.CustDataGrid.Items.Cast<PutniNaloziOdrediste>().ToList().Where(x => x.Id == itemsel.Id).FirstOrDefault();
                    if (selItem != null)
                        dgPutniNaloziOdrediste.CustDataGrid.SelectedItem = selItem;
                }
                catch { }
            }
            catch (Exception error)
            {
                // Any uncaught failure in the save path, including a failed cast of the country
                // value, shows its message here and returns the form to its locked, blank state.
                NXMsgBox.Show(error.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                DataEnableDisable(false);
                ResetTextData();
            }
        }
        /// <summary>
        /// Collects problems in sb and reports them together in one message box, returning false to
        /// stop Save. As written nothing is appended, so it returns true and Save always proceeds
        /// unless an exception is thrown.
        /// </summary>
        private bool ValidacijaPutniNaloziOdrediste()
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                if (sb.Length > 0)
                {
                    NXMsgBox.Show("Neki podaci nisu ispravni: " + sb.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Error);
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
