/*
 * Maintains the list of Status records: the grid is filled from DSStatus.GetAllStatus(true), and
 * picking a row copies its name, start and end flags and ordinal into the form fields. The add and
 * edit buttons set DbActions_Status to Add or Edit and unlock the fields; the save button
 * validates the name, then inserts a new Status or updates the selected one depending on that
 * mode, then locks and clears the fields and reloads. Deleting does not remove a record but sets
 * Aktivan to false and writes it back with UpdateStatus. The mode is not cleared after a save, so
 * it also decides what the next save does.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using HelpManager;
using static HelpManager.HelpEnums;
using NXControlLibrary.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace QuavaRo
{
    /// <summary>
    /// Interaction logic for UCStatus.xaml
    /// </summary>
    public partial class UCStatus : UserControl
    {
        /// <summary>
        /// Decides the save branch: Add inserts, Edit updates the selected row, and None (the
        /// initial value) makes save only lock, clear and reload.
        /// </summary>
        public HelpEnums.DatabaseActions DbActions_Status { get; set; }

        /// <summary>
        /// Holds the same Status objects the grid shows, so edits made to a selected item change
        /// this list in place until the next reload.
        /// </summary>
        List<Status> listaSvihStatus = new List<Status>();

        public UCStatus()
        {
            InitializeComponent();
            DbActions_Status = HelpEnums.DatabaseActions.None;

            // The grid must exist before LoadData, which writes its ItemsSource, and before the
            // selection handler can be attached.
            dgStatus.CustDataGrid = new DGStatus();
            dgStatus.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;

            LoadData();
            // Fields start locked; only add, edit or the cancel button unlock them.
            DataEnableDisable(false);
            ResetTextData();
        }
        void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                Status itemSelected = dgStatus.CustDataGrid.SelectedItem as Status;

                // With no selection the fields keep their current contents. Because this runs on
                // every selection change, picking another row while adding or editing overwrites
                // what was typed.
                if (itemSelected == null)
                {
                    return;
                }

                FillDataInTxt(itemSelected);
            }
            catch { }
        }

        void FillDataInTxt(Status item)
        {
            try
            {
                if (item == null)
                {
                    return;
                }

                txtNaziv.Text = item.Naziv;
                txtPocetniStatus.IsChecked = item.PocetniStatus;
                txtZavrsniStatus.IsChecked = item.ZavrsniStatus;

                // A Status without an ordinal shows an empty box rather than 0.
                if (item.RedniBroj.HasValue)
                {
                    txtRedniBroj.ValueAsI32 = item.RedniBroj.Value;
                }
                else
                {
                    txtRedniBroj.Text = "";
                }
            }
            catch { }

        }
        void ResetTextData()
        {
            try
            {
                txtNaziv.Text = "";
                txtPocetniStatus.IsChecked = false;
                txtZavrsniStatus.IsChecked = false;
                // Reset puts 0 in the ordinal box, unlike a selected item without an ordinal,
                // which shows it empty.
                txtRedniBroj.ValueAsDbl = 0;
            
            }
            catch { }
        }
        void DataEnableDisable(bool value = true)
        {
            try
            {
                txtNaziv.IsEnabled = value;
                txtPocetniStatus.IsEnabled = value;
                txtZavrsniStatus.IsEnabled = value;
                txtRedniBroj.IsEnabled = value;
            }
            catch { }

        }

        void LoadData()
        {
            try
            {
                // Clearing first means that if the fetch below throws, the grid ends up empty
                // instead of still showing the previous list.
                dgStatus.CustDataGrid.ItemsSource = null;

                listaSvihStatus = DSStatus.GetAllStatus(true).ToList();

                dgStatus.CustDataGrid.ItemsSource = listaSvihStatus;
            }
            catch { }

        }

        private void btnPonistiStatus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ResetTextData();
                DataEnableDisable(true);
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
        void SetStartValues()
        {
          
        }

        /// <summary>
        /// Returns null both when nothing is selected and when the selected row is not a Status.
        /// </summary>
        Status GetSelectedItem()
        {
            try
            {
                if (dgStatus.CustDataGrid.SelectedItem != null)
                {
                    return dgStatus.CustDataGrid.SelectedItem as Status;
                }

                return null;
            }
            catch { return null; }
        }
        /// <summary>
        /// There is no check for a selection here: with none, the fields stay as they are but the
        /// mode still becomes Edit and the fields unlock, and save then reports the update as
        /// failed.
        /// </summary>
        void Uredi()
        {
            Status itemSelected = GetSelectedItem();
            FillDataInTxt(itemSelected);

            DbActions_Status = HelpEnums.DatabaseActions.Edit;

            DataEnableDisable(true);
            FocusMainTextBoxForData();
        }
        void Izbrisi()
        {
            try
            {
                Status itemSelected = GetSelectedItem();

                if (itemSelected == null)
                {
                    NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!",
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                if (NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?",
                    MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    return;
                }

                // A soft delete: the record stays stored and is only marked inactive. If
                // UpdateStatus returns false there is no message and no reload, and the in-memory
                // item keeps Aktivan set to false.
                itemSelected.Aktivan = false;

                if (DSStatus.UpdateStatus(itemSelected))
                {
                    NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!",
                   MessageBoxButton.OK, MessageBoxImage.Information);

                    LoadData();
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Switches to Add mode with cleared, unlocked fields; nothing is stored until save.
        /// </summary>
        void Dodaj()
        {
            try
            {
                DbActions_Status = HelpEnums.DatabaseActions.Add;

                ResetTextData();
                SetStartValues();
                DataEnableDisable(true);
            }
            catch (Exception) { }
        }

        private void btnDodajStatus_Click(object sender, RoutedEventArgs e)
        {
            Dodaj();
        }

        private void btnUrediStatus_Click(object sender, RoutedEventArgs e)
        {
            Uredi();
        }

        private void btnRemoveStatus_Click(object sender, RoutedEventArgs e)
        {
            Izbrisi();
        }
        void FocusMainTextBoxForData()
        {
        
        }

        private void btnSpremiStatus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!ValidacijaStatus())
                {
                    return;
                }
              
                // The mode set by Dodaj or Uredi is read here and left unchanged afterwards, so a
                // second save without pressing add or edit repeats the same kind of action.
                switch (DbActions_Status)
                {
                    case HelpEnums.DatabaseActions.Add:
                        Status newItemStatus = new Status();

                        newItemStatus.Naziv = txtNaziv.Text;
                        newItemStatus.Aktivan = true;
                        newItemStatus.PocetniStatus = txtPocetniStatus.IsChecked.Value;
                        newItemStatus.ZavrsniStatus = txtZavrsniStatus.IsChecked.Value;
                        // Saving always writes a number from the ordinal box, so a record saved
                        // from this form never keeps an empty ordinal; after a reset that number
                        // is 0.
                        newItemStatus.RedniBroj = txtRedniBroj.ValueAsI32;

                        bool addItem = DSStatus.AddStatus(newItemStatus);

                        if (addItem)
                        {
                            NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1);
                        }
                        else
                        {
                            NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!",
                           MessageBoxButton.OK, MessageBoxImage.Error);
                        }

                        break;
                    case HelpEnums.DatabaseActions.Edit:

                        // The item is read from the grid again at save time, so the row selected
                        // now is the one updated, even if it differs from the row chosen when
                        // editing began.
                        Status updateItemStatus = GetSelectedItem();

                        if (updateItemStatus == null)
                        {
                            NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!",
                          MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else
                        {
                            // The fields are copied onto the grid's own object before the database
                            // call; if the update fails, the reload below replaces it with the
                            // stored values.
                            updateItemStatus.Naziv = txtNaziv.Text;
                            updateItemStatus.PocetniStatus = txtPocetniStatus.IsChecked.Value;
                            updateItemStatus.ZavrsniStatus = txtZavrsniStatus.IsChecked.Value;
                            updateItemStatus.RedniBroj = txtRedniBroj.ValueAsI32;

                            bool updateItem = DSStatus.UpdateStatus(updateItemStatus);
                            if (updateItem)
                            {
                                NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1);
                            }
                            else
                            {
                                NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!",
                               MessageBoxButton.OK, MessageBoxImage.Error);
                            }
                        }

                        break;
                }

                // Runs after either branch and after a failed add or update, so the form always
                // returns to its locked, empty state and the list is refreshed.
                DataEnableDisable(false);
                ResetTextData();

                LoadData();
            }
            catch (Exception ex)
            {
                // On an exception the fields are locked and cleared but the list is not reloaded,
                // so rows already changed in memory can differ from stored data until the next
                // refresh.
                NXMsgBox.Show(ex.Message, "Greška!",
                          MessageBoxButton.OK, MessageBoxImage.Error);

                DataEnableDisable(false);
                ResetTextData();
            }
        }

        bool ValidacijaStatus()
        {
            try
            {
                StringBuilder sbErrorMessage = new StringBuilder();

                // Only an exactly empty name is rejected; a name of spaces alone passes.
                if (txtNaziv.Text == "") { sbErrorMessage.AppendLine(" Potrebno je navesti naziv "); }
               

                if (sbErrorMessage.Length > 0)
                {
                    NXMsgBox.Show("Neki podaci nisu ispravni: " + sbErrorMessage.ToString(), "Podaci!",
                    MessageBoxButton.OK, MessageBoxImage.Error);

                    return false;
                }

                return true;
            }
            catch (Exception) { return false; }
        }

      
    }
}
