/*
 * Provides a WPF screen for maintaining vehicle categories, each with a name and a flag for
 * whether mileage is calculated for it. Rows are fetched through DSPutniNaloziKategorijaVozila
 * into a cached list that feeds a custom data grid, and selecting a row copies it into the text
 * box and checkbox. The add and edit buttons set a pending database action and enable the input
 * fields, and the save handler reads that action to choose between insert and update. Removal sets
 * Aktivan to false and updates the row rather than deleting it. After save or cancel, the action
 * goes back to None, the fields are cleared and disabled, and after a save the grid is reloaded.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using DataServicePutniNalozi;
using HelpManager;
using static HelpManager.HelpEnums;
using NXControlLibrary.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;
using UserControl = System.Windows.Controls.UserControl;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNaloziKategorijaVozilaUC.xaml
    /// </summary>
    public partial class PutniNaloziKategorijaVozilaUC : UserControl
    {
        /// <summary>
        /// Pending edit mode read by the save handler's switch: Insert after Dodaj, Update after
        /// Uredi, and None otherwise. Save (on success or exception) and cancel all reset it to
        /// None.
        /// </summary>
        public HelpEnums.DatabaseActions DbActions_PutniNaloziKategorijaVozila { get; set; }
        /// <summary>
        /// Snapshot from the most recent LoadData; each reload replaces it with a new list instead
        /// of mutating the old one.
        /// </summary>
        private List<PutniNaloziKategorijaVozila> listaSvihPutniNaloziKategorijaVozila { get; set; } = new List<PutniNaloziKategorijaVozila>();
        public PutniNaloziKategorijaVozilaUC()
        {
            InitializeComponent();
            DbActions_PutniNaloziKategorijaVozila = HelpEnums.DatabaseActions.None;
            // The custom grid instance must exist before its SelectionChanged event can be
            // subscribed on the next line.
            dgPutniNaloziKategorijaVozila.CustDataGrid = new DGPutniNaloziKategorijaVozila();
            dgPutniNaloziKategorijaVozila.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;
            LoadData();
            // The screen starts read-only and blank until the user presses add or edit.
            DataEnableDisable(false);
            ResetTextData();
        }
        /// <summary>
        /// Copies the selected row into the fields even outside edit mode. A null selection, such
        /// as when LoadData clears ItemsSource, returns early and leaves the fields unchanged. If
        /// the selection changes during an edit, the fields are refilled from the new row, and save
        /// writes to that row.
        /// </summary>
        private void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                PutniNaloziKategorijaVozila selectedItem = dgPutniNaloziKategorijaVozila.CustDataGrid.SelectedItem as PutniNaloziKategorijaVozila;
                if (selectedItem == null)
                {
                    return;
                }
                FillDataInTxt(selectedItem);
            }
            catch
            {

            }
        }
        private void FillDataInTxt(PutniNaloziKategorijaVozila item)
        {
            try
            {
                if (item == null)
                {
                    return;
                }
                txtNaziv.Text = item.Naziv;
                txtRacunanjeKm.IsChecked = item.RacunanjeKilometraze;
            }
            catch
            {
            }
        }
        private void ResetTextData()
        {
            try
            {
                txtNaziv.Text = "";
                txtRacunanjeKm.IsChecked = false;
            }
            catch
            {

            }
        }
        /// <summary>
        /// The flag enables or disables the name, checkbox, save and cancel controls together; the
        /// add, edit and remove buttons are not touched here.
        /// </summary>
        private void DataEnableDisable(bool value = true)
        {
            try
            {
                txtNaziv.IsEnabled = value;
                btnSpremiPutniNaloziKategorijaVozila.IsEnabled = value;
                btnPonistiPutniNaloziKategorijaVozila.IsEnabled = value;
                txtRacunanjeKm.IsEnabled = value;
                btnSpremiPutniNaloziKategorijaVozila.IsEnabled = value;
                btnPonistiPutniNaloziKategorijaVozila.IsEnabled = value;

            }
            catch
            {
            }
        }
        /// <summary>
        /// ItemsSource is detached before the fetch, so a failing fetch leaves the grid empty
        /// instead of showing stale rows.
        /// </summary>
        private void LoadData()
        {
            try
            {
                dgPutniNaloziKategorijaVozila.CustDataGrid.ItemsSource = null;
                // ToList runs the query once, so the grid and the cached list share one snapshot.
                var result = DSPutniNaloziKategorijaVozila.GetAllPutniNaloziKategorijaVozila(true).ToList();
                listaSvihPutniNaloziKategorijaVozila = result;
                dgPutniNaloziKategorijaVozila.CustDataGrid.ItemsSource = listaSvihPutniNaloziKategorijaVozila;

            }
            catch
            {
            }
        }
        private void btnPonistiPutniNaloziKategorijaVozila_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ResetTextData();
                DataEnableDisable(false);
                DbActions_PutniNaloziKategorijaVozila = HelpEnums.DatabaseActions.None;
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
        /// <summary>
        /// Focus is queued at Input priority instead of set directly. In Dodaj this call comes
        /// before DataEnableDisable(true), and a disabled text box cannot take focus, so the focus
        /// runs later, once the box has been enabled.
        /// </summary>
        private void SetStartValues()
        {
            try
            {
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new ThreadStart(delegate
                {
                    txtNaziv.Focus();
                }));
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns null both when nothing is selected and when the selection is not a vehicle
        /// category.
        /// </summary>
        private PutniNaloziKategorijaVozila GetSelectedItem()
        {
            try
            {
                if (dgPutniNaloziKategorijaVozila.CustDataGrid.SelectedItem != null)
                {
                    return dgPutniNaloziKategorijaVozila.CustDataGrid.SelectedItem as PutniNaloziKategorijaVozila;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// With no selection, FillDataInTxt does nothing, yet Update mode is still entered; the
        /// save handler then reports a failed update because GetSelectedItem is still null.
        /// </summary>
        private void Uredi()
        {
            var item = GetSelectedItem();
            FillDataInTxt(item);
            DbActions_PutniNaloziKategorijaVozila = HelpEnums.DatabaseActions.Update;
            DataEnableDisable(true);
            FocusMainTextBoxForData();
        }
        /// <summary>
        /// Asks for confirmation first. Deletion only clears Aktivan and sends an update, so the
        /// row stays in the store, and whether it shows again depends on what the fetch in LoadData
        /// returns.
        /// </summary>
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
                if (NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    return;
                }
                item.Aktivan = false;
                if (DSPutniNaloziKategorijaVozila.UpdatePutniNaloziKategorijaVozila(item))
                {
                    NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    // The grid is reloaded only after a successful update; on failure no message
                    // is shown.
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
                DbActions_PutniNaloziKategorijaVozila = HelpEnums.DatabaseActions.Insert;
                ResetTextData();
                SetStartValues();
                DataEnableDisable(true);
            }
            catch (Exception ex)
            {
            }
        }
        private void btnDodajPutniNaloziKategorijaVozila_Click(object sender, RoutedEventArgs e)
        {
            Dodaj();
        }
        private void btnUrediPutniNaloziKategorijaVozila_Click(object sender, RoutedEventArgs e)
        {
            Uredi();
        }

        private void btnRemovePutniNaloziKategorijaVozila_Click(object sender, RoutedEventArgs e)
        {
            Izbrisi();
        }
        private void FocusMainTextBoxForData()
        {

        }
        /// <summary>
        /// Validation, then insert or update by the pending action, then a common reset that
        /// returns the screen to read-only with fresh data.
        /// </summary>
        private void btnSpremiPutniNaloziKategorijaVozila_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!ValidacijaPutniNaloziKategorijaVozila())
                {
                    return;
                }
                switch (DbActions_PutniNaloziKategorijaVozila)
                {
                    case HelpEnums.DatabaseActions.Insert:
                        // New rows are always created active, with the checkbox state as the
                        // mileage flag.
                        if (DSPutniNaloziKategorijaVozila.AddPutniNaloziKategorijaVozila(
                            new PutniNaloziKategorijaVozila
                            {
                                Naziv = txtNaziv.Text,
                                Aktivan = true,
                                RacunanjeKilometraze = txtRacunanjeKm.IsChecked.Value
                            }))
                        {
                            NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1);
                        }
                        else
                        {
                            NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        break;
                    case HelpEnums.DatabaseActions.Update:
                        // The update targets whatever row is selected at save time. That object is
                        // edited in place before the service call, so the grid shows the new
                        // values even if the update fails, until the reload below replaces the
                        // list.
                        var item = GetSelectedItem();
                        if (item == null)
                        {
                            NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                            break;
                        }
                        item.Naziv = txtNaziv.Text;
                        item.RacunanjeKilometraze = txtRacunanjeKm.IsChecked.Value;
                        if (DSPutniNaloziKategorijaVozila.UpdatePutniNaloziKategorijaVozila(item))
                        {
                            NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1);
                        }
                        else
                        {
                            NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        break;
                    default:
                        break;
                }
                // Runs whether the insert or update succeeded, failed, or was skipped by the
                // default branch for None.
                DataEnableDisable(false);
                ResetTextData();
                LoadData();
                DbActions_PutniNaloziKategorijaVozila = HelpEnums.DatabaseActions.None;
            }
            catch (Exception ex)
            {
                // On an exception the grid is not reloaded, so it keeps its previous rows while
                // the form is cleared.
                NXMsgBox.Show(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                DataEnableDisable(false);
                ResetTextData();
                DbActions_PutniNaloziKategorijaVozila = HelpEnums.DatabaseActions.None;
            }
        }
        /// <summary>
        /// Messages gathered in the builder are shown together in one box; returning false stops
        /// the save before any database call.
        /// </summary>
        private bool ValidacijaPutniNaloziKategorijaVozila()
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder();               
                if (stringBuilder.Length > 0)
                {
                    NXMsgBox.Show("Neki podaci nisu ispravni: " + stringBuilder.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                return false;
            }
        }

        private void btnRacunanjeKm_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The explanation matches the checkbox's meaning: on for cars and motor vehicles
                // the employee can drive, off for ships, planes and public transport.
                NXMsgBox.Show("Uključena opcija znači da kategorija vozila spada pod automobile ili motorna vozila koje djelatnik može koristiti na putu! Ukoliko je kategorija vozila brod, avion ili javni prijevoz, opciju je potrebno ostaviti isključenu!", "Opširnije!", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch
            {
            }
        }
    }
}
