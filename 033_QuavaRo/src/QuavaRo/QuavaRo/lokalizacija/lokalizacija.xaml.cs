/*
 * A WPF user control for listing, adding, editing and soft-deleting Lokalizacija records, each
 * edited through the Drzava and Naziv text boxes. The constructor attaches a DGLokalizacija grid,
 * loads records from DSLokalizacija, and starts with the text boxes cleared and disabled. Dodaj
 * and Uredi set DbActions_Lokalizacija to Add or Update and enable the boxes, and the save handler
 * branches on that value before disabling, clearing and reloading. Deleting sets Aktivan to false
 * and saves through UpdateLokalizacija instead of removing the row. Selecting a grid row copies
 * its fields into the text boxes.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using HelpManager;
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
    /// Interaction logic for UCLokalizacija.xaml
    /// </summary>
    public partial class UCLokalizacija : UserControl
    {
        /// <summary>
        /// Decides what saving does: Add inserts a new record and Update writes to the grid's
        /// selected item. Any other value, such as the initial Default, makes saving skip the
        /// database and only reset the form.
        /// </summary>
        public HelpEnums.DatabaseActions DbActions_Lokalizacija { get; set; }
        private List<Lokalizacija> listaSvihLokalizacija = new List<Lokalizacija>();
        public UCLokalizacija()
        {
            InitializeComponent();
            DbActions_Lokalizacija = HelpEnums.DatabaseActions.Default;
            // The grid instance must exist before the next line subscribes to its
            // SelectionChanged, and before LoadData assigns its ItemsSource.
            dgLokalizacija.CustDataGrid = new DGLokalizacija();
            dgLokalizacija.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;
            LoadData();
            DataEnableDisable(false);
            ResetTextData();
        }

        private void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // A cleared selection gives null here, and the text boxes then keep their current
                // contents.
                var lokacija = dgLokalizacija.CustDataGrid.SelectedItem as Lokalizacija;
                if (lokacija == null)
                    return;
                FillDataInTxt(lokacija);
            }
            catch
            {

            }
        }
        private void FillDataInTxt(Lokalizacija item)
        {
            try
            {
                if (item == null)
                    return;
                txtDrzava.Text = item.Drzava;
                txtNaziv.Text = item.Naziv;
            }
            catch
            {

            }
        }
        private void ResetTextData()
        {
            try
            {
                txtDrzava.Text = "";
                txtNaziv.Text = "";
            }
            catch
            {

            }
        }
        /// <summary>
        /// The parameter defaults to true, so callers that want to lock the fields after a cancel
        /// or a save pass false.
        /// </summary>
        private void DataEnableDisable(bool value = true)
        {
            try
            {
                txtDrzava.IsEnabled = value;
                txtNaziv.IsEnabled = value;

            }
            catch
            {

            }
        }
        private void LoadData()
        {
            try
            {
                // ItemsSource is cleared first so the grid rebinds to the freshly fetched list
                // instead of the previous one.
                dgLokalizacija.CustDataGrid.ItemsSource = null;
                listaSvihLokalizacija = DSLokalizacija.GetAllLokalizacija(true).ToList();
                dgLokalizacija.CustDataGrid.ItemsSource = listaSvihLokalizacija;
            }
            catch
            {

            }
        }

        private void btnPonistiLokalizacija_Click(object sender, RoutedEventArgs e)
        {
            try
            {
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
        }
        /// <summary>
        /// Returns null both when nothing is selected and when the selected item is not a
        /// Lokalizacija.
        /// </summary>
        private Lokalizacija GetSelectedItem()
        {
            try
            {
                if (dgLokalizacija.CustDataGrid.SelectedItem != null)
                {
                    return dgLokalizacija.CustDataGrid.SelectedItem as Lokalizacija;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }
        private void Uredi()
        {
            // With no selection, FillDataInTxt returns early, so the boxes keep their text while
            // the mode still switches to Update.
            var lokacija = GetSelectedItem();
            FillDataInTxt(lokacija);
            DbActions_Lokalizacija = HelpEnums.DatabaseActions.Update;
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
                    NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                if (NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;
                // Deleting is a soft delete: the item is flagged inactive and saved. The grid is
                // reloaded only when UpdateLokalizacija reports success.
                item.Aktivan = false;
                if (DSLokalizacija.UpdateLokalizacija(item))
                {
                    NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    LoadData();
                }
            }
            catch (Exception ex)
            {

            }
        }
        private void Dodaj()
        {
            try
            {
                // Setting Add means the next save creates a new record from whatever is typed,
                // regardless of the grid selection.
                DbActions_Lokalizacija = HelpEnums.DatabaseActions.Add;
                ResetTextData();
                SetStartValues();
                DataEnableDisable(true);

            }
            catch (Exception ex)
            {

            }
        }
        private void btnDodajLokalizacija_Click(object sender, RoutedEventArgs e)
        {
            Dodaj();
        }

        private void btnUrediLokalizacija_Click(object sender, RoutedEventArgs e)
        {
            Uredi();
        }

        private void btnRemoveLokalizacija_Click(object sender, RoutedEventArgs e)
        {
            Izbrisi();
        }

        private void FocusMainTextBoxForData()
        {
        }

        private void btnSpremiLokalizacija_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!ValidacijaLokalizacija())
                    return;
                switch (DbActions_Lokalizacija)
                {
                    case HelpEnums.DatabaseActions.Add:
                        // New records are built from the current text box values and flagged
                        // active.
                        if (DSLokalizacija.AddLokalizacija(new Lokalizacija() { Drzava = txtDrzava.Text, Naziv = txtNaziv.Text, Aktivan = true }))
                        {
                            NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1);
                        }
                        else
                        {
                            NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                        break;
                    case HelpEnums.DatabaseActions.Update:
                        // Update writes to whatever row is selected at save time, which can differ
                        // from the row loaded by Uredi if the selection changed in between.
                        var item = GetSelectedItem();
                        if (item == null)
                        {
                            NXMsgBox.Show("Blagajna nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                        else
                        {
                            item.Drzava = txtDrzava.Text;
                            item.Naziv = txtNaziv.Text;
                            // Saving sets Aktivan to true again, so editing an inactive record
                            // reactivates it.
                            item.Aktivan = true;
                            if (DSLokalizacija.UpdateLokalizacija(item))
                            {
                                NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1);
                            }
                            else
                            {
                                NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                        }
                        break;
                }
                // After either branch, the form returns to its locked, empty state and the grid is
                // refetched. DbActions_Lokalizacija is not reset, so another save without Dodaj or
                // Uredi reuses the same mode.
                DataEnableDisable(false);
                ResetTextData();
                LoadData();
            }
            catch (Exception ex)
            {
                // An exception from validation or from the data service is shown, and the form is
                // locked and cleared, but the grid is not reloaded.
                NXMsgBox.Show(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                DataEnableDisable(false);
                ResetTextData();
            }
        }

        private bool ValidacijaLokalizacija()
        {
            try
            {
                // Any text collected in sb is shown to the user and makes the method return false.
                // With nothing appended, it returns true.
                StringBuilder sb = new StringBuilder();

                if (sb.Length > 0)
                {
                    NXMsgBox.Show($"Neki podaci nisu ispravni: {sb.ToString()}", "Podaci!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
