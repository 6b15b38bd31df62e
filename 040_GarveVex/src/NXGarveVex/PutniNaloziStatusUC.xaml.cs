/*
 * Lets the user list, add, rename and deactivate PutniNaloziStatus records, which carry only a
 * name, through a grid bound to DSPutniNaloziStatus and a one-field form. Selecting a row copies
 * its name into txtNaziv. Dodaj and Uredi set the _dbActions mode and enable the form. The save
 * handler reads the mode to add a new active record or rename the selected one, then disables and
 * clears the form and reloads the grid. Deletion sets Aktivan to false through an update rather
 * than removing the record, and many methods swallow exceptions, leaving the screen unchanged and
 * silent on failure.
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
using System.Threading;

using DataServicePutniNalozi;
using DataEvvarenMain;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNaloziStatusUC.xaml
    /// </summary>
    public partial class PutniNaloziStatusUC : UserControl
    {
        /// <summary>
        /// Current form mode: None until Dodaj sets Add or Uredi sets Update; the save handler
        /// branches on it, and in None mode it saves nothing.
        /// </summary>
        private HelpEnums.DatabaseActions _dbActions = HelpEnums.DatabaseActions.None;
        public HelpEnums.DatabaseActions DbActions_PutniNaloziStatus
        {
            get { return _dbActions; }
            set { _dbActions = value; }
        }

        /// <summary>
        /// Rows bound to the grid; LoadData replaces the whole list on each refresh.
        /// </summary>
        List<PutniNaloziStatus> listaSvihPutniNaloziStatus = new List<PutniNaloziStatus>();

        public PutniNaloziStatusUC()
        {
            InitializeComponent();

            DbActions_PutniNaloziStatus = HelpEnums.DatabaseActions.None;

            //grid events
            dgPutniNaloziStatus.CustDataGrid = new DGPutniNaloziStatus();
            // Selecting a row copies its name into the form even while the form is disabled, so
            // the field previews the selection before Uredi enables it.
            dgPutniNaloziStatus.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;

            // The grid is loaded first and the form starts disabled and empty until Dodaj or
            // Uredi.
            LoadData();
            DataEnableDisable(false);
            ResetTextData();
        }
        //events
        private void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Skips a null selection, which the grid reports when LoadData clears ItemsSource
                // before rebinding.
                if (!(dgPutniNaloziStatus.CustDataGrid.SelectedItem is PutniNaloziStatus selItem))
                    return;
                FillDataInTxt(selItem);
            }
            catch { }
        }

        //helpers

        private void FillDataInTxt(PutniNaloziStatus item)
        {
            try
            {
                if (item == null)
                    return;

                txtNaziv.Text = item.Naziv;
            }
            catch { }
        }

        private void ResetTextData()
        {
            try
            {
                txtNaziv.Text = "";
            }
            catch { }
        }

        /// <summary>
        /// Toggles the name field and the save and cancel buttons together; the add, edit, delete
        /// and refresh buttons stay usable.
        /// </summary>
        private void DataEnableDisable(bool value = true)
        {
            try
            {
                txtNaziv.IsEnabled = value;
                btnSpremiPutniNaloziStatus.IsEnabled = value;
                btnPonistiPutniNaloziStatus.IsEnabled = value;
            }
            catch { }
        }

        private void LoadData()
        {
            try
            {
                //grid
                dgPutniNaloziStatus.CustDataGrid.ItemsSource = null;

                // Because ItemsSource was cleared first, a throwing call leaves the grid empty
                // instead of showing the old rows.
                listaSvihPutniNaloziStatus = DSPutniNaloziStatus.GetAllPutniNaloziStatus(true).ToList();

                dgPutniNaloziStatus.CustDataGrid.ItemsSource = listaSvihPutniNaloziStatus;

            }
            catch { }
        }
        /// <summary>
        /// Cancel only clears and disables the form; nothing is written and the grid is not
        /// reloaded.
        /// </summary>
        private void btnPonistiPutniNaloziStatus_Click(object sender, RoutedEventArgs e)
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
                // Dodaj calls this before DataEnableDisable(true), and a disabled TextBox cannot
                // take focus, so Focus is queued on the dispatcher at Input priority to run after
                // the current handler has enabled txtNaziv.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
                {
                    txtNaziv.Focus();
                }));
            }
            catch { }
        }
        /// <summary>
        /// Returns null when nothing is selected or the selection is not a PutniNaloziStatus.
        /// </summary>
        private PutniNaloziStatus GetSelectedItem()
        {
            try
            {
                if (dgPutniNaloziStatus.CustDataGrid.SelectedItem != null)
                {
                    return dgPutniNaloziStatus.CustDataGrid.SelectedItem as PutniNaloziStatus;
                }
                return null;
            }
            catch { return null; }
        }
        /// <summary>
        /// Sets Update mode even with no row selected; the save handler then finds no selected item
        /// and reports a failed update.
        /// </summary>
        private void Uredi()
        {
            PutniNaloziStatus item = GetSelectedItem();
            FillDataInTxt(item);
            DbActions_PutniNaloziStatus = HelpEnums.DatabaseActions.Update;
            DataEnableDisable(true);
            FocusMainTextBoxForData();
        }
        private void Izbrisi()
        {
            try
            {
                PutniNaloziStatus item = GetSelectedItem();
                if (item == null)
                {
                    NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                MessageBoxResult result = NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result != MessageBoxResult.Yes)
                    return;

                // Soft delete: Aktivan is set to false and saved through the update call, and the
                // grid reloads only when the service reports success.
                item.Aktivan = false;
                if (DSPutniNaloziStatus.UpdatePutniNaloziStatus(item))
                {
                    NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    LoadData();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Switches to Add mode, empties the form and queues focus on the name field before
        /// enabling it.
        /// </summary>
        private void Dodaj()
        {
            try
            {
                DbActions_PutniNaloziStatus = HelpEnums.DatabaseActions.Add;
                ResetTextData();

                SetStartValues();

                DataEnableDisable(true);
            }
            catch (Exception)
            {
            }
        }
        private void btnDodajPutniNaloziStatus_Click(object sender, RoutedEventArgs e)
        {
            Dodaj();
        }

        private void btnUrediPutniNaloziStatus_Click(object sender, RoutedEventArgs e)
        {
            Uredi();
        }
        private void btnRemovePutniNaloziStatus_Click(object sender, RoutedEventArgs e)
        {
            Izbrisi();
        }
        private void FocusMainTextBoxForData()
        {
        }

        private void btnSpremiPutniNaloziStatus_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!ValidacijaPutniNaloziStatus())
                    return;

                // In None mode the default branch does no database work, but the form is still
                // disabled, cleared and reloaded below.
                switch (DbActions_PutniNaloziStatus)
                {
                    case HelpEnums.DatabaseActions.Add:
                        PutniNaloziStatus itemAdd = new PutniNaloziStatus();
                        itemAdd = new PutniNaloziStatus();
                        itemAdd.Naziv = txtNaziv.Text;
                        // Only Naziv and Aktivan are set here; a new status always starts active.
                        itemAdd.Aktivan = true;

                        if (DSPutniNaloziStatus.AddPutniNaloziStatus(itemAdd))
                        {
                            NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!");
                        }
                        else
                        {
                            NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        break;
                    case HelpEnums.DatabaseActions.Update:

                        // Renames whichever row is selected at save time; choosing another row
                        // while editing refills the form from that row through SelectionChanged.
                        PutniNaloziStatus itmitm = GetSelectedItem();

                        if (itmitm == null)
                        {
                            NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else
                        {
                            itmitm.Naziv = txtNaziv.Text;

                            if (DSPutniNaloziStatus.UpdatePutniNaloziStatus(itmitm))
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

                // Runs whether or not the service call succeeded; rebinding the grid drops the
                // selection, and no row is reselected afterwards.
                DataEnableDisable(false);
                ResetTextData();
                LoadData();
            }
            catch (Exception error)
            {
                // Any exception in the save path lands here; the message is shown and the form
                // reset, but the grid is not reloaded.
                NXMsgBox.Show(error.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                DataEnableDisable(false);
                ResetTextData();
            }
        }
        private bool ValidacijaPutniNaloziStatus()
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
