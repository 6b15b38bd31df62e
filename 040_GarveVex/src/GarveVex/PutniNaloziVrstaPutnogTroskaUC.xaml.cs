/*
 * Maintains PutniNaloziVrstaPutnogTroska records in a WPF control. A grid lists the records
 * fetched through DSPutniNaloziVrstaPutnogTroska, and a form edits Naziv, the JOPPD flag and code,
 * and the informative flag. The DbActions property holds the mode. Dodaj sets Insert, Uredi sets
 * Update, and the save handler branches on that mode, then locks and clears the form, reloads the
 * grid and returns to Undefined. Deleting only sets Aktivan to false and sends an update. Most
 * methods catch every exception and return without a message; the save handler instead shows the
 * exception text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DataEvvarenMain;
using System.Text;
using System.Threading;

using DataServicePutniNalozi;

using HelpManager;

using NXControlLibrary.UserControls;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNaloziVrstaPutnogTroskaUC.xaml
    /// </summary>
    public partial class PutniNaloziVrstaPutnogTroskaUC : UserControl
    {
        /// <summary>
        /// Undefined while idle, Insert after Dodaj, Update after Uredi. With any other value, the
        /// save switch matches no case but still locks, clears and reloads.
        /// </summary>
        public HelpEnums.DatabaseActions DbActions_PutniNaloziVrstaPutnogTroska { get; set; }

        /// <summary>
        /// LoadData replaces this list with a new one on every call instead of clearing it.
        /// </summary>
        private List<PutniNaloziVrstaPutnogTroska> listaSvihPutniNaloziVrstaPutnogTroska =
            new List<PutniNaloziVrstaPutnogTroska>();

        /// <summary>
        /// The grid instance is assigned first because both the SelectionChanged subscription and
        /// LoadData go through CustDataGrid. The form starts locked and empty.
        /// </summary>
        public PutniNaloziVrstaPutnogTroskaUC()
        {
            InitializeComponent();
            DbActions_PutniNaloziVrstaPutnogTroska = HelpEnums.DatabaseActions.Undefined;

            dgPutniNaloziVrstaPutnogTroska.CustDataGrid = new DGPutniNaloziVrstaPutnogTroska();
            dgPutniNaloziVrstaPutnogTroska.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;
            LoadData();
            DataEnableDisable(false);
            ResetTextData();
        }

        /// <summary>
        /// A null selection, for example while LoadData has ItemsSource set to null, returns early
        /// and leaves the form as it was.
        /// </summary>
        private void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var item = dgPutniNaloziVrstaPutnogTroska.CustDataGrid.SelectedItem as PutniNaloziVrstaPutnogTroska;
                if (item == null) return;
                FillDataInTxt(item);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Copies the values without changing the enabled state or the mode. In Update mode,
        /// picking another row overwrites the form, and the save then targets that row because it
        /// reads the current selection.
        /// </summary>
        private void FillDataInTxt(PutniNaloziVrstaPutnogTroska item)
        {
            try
            {
                if (item == null) return;
                txtNaziv.Text = item.Naziv;
                txtUlaziUJoppd.IsChecked = item.UlaziUJOPPD;
                txtOznakaUJOPPD.Text = item.OznakaUJOPPD;
                txtInfoTrosak.IsChecked = item.InformativniTrosak;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Empty strings and unchecked boxes are the state that validation rejects for Naziv.
        /// </summary>
        private void ResetTextData()
        {
            try
            {
                txtNaziv.Text = "";
                txtUlaziUJoppd.IsChecked=false;
                txtOznakaUJOPPD.Text = "";
                txtInfoTrosak.IsChecked = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Switches every editable control and the save and cancel buttons together.
        /// txtOznakaUJOPPD is switched as well, whatever the JOPPD box shows.
        /// </summary>
        private void DataEnableDisable(bool value = true)
        {
            try
            {
                txtNaziv.IsEnabled = value;
                txtUlaziUJoppd.IsEnabled = value;
                txtOznakaUJOPPD.IsEnabled = value;
                txtInfoTrosak.IsEnabled = value;
                btnSpremiPutniNaloziVrstaPutnogTroska.IsEnabled = value;
                btnPonistiPutniNaloziVrstaPutnogTroska.IsEnabled = value;
            }
            catch
            {
            }
        }

        /// <summary>
        /// ItemsSource is cleared before the fetch, so if the fetch throws, the grid is left empty
        /// rather than showing stale rows.
        /// </summary>
        private void LoadData()
        {
            try
            {
                dgPutniNaloziVrstaPutnogTroska.CustDataGrid.ItemsSource = null;
                listaSvihPutniNaloziVrstaPutnogTroska =
                    DSPutniNaloziVrstaPutnogTroska.GetAllPutniNaloziVrstaPutnogTroska(true).ToList();
                dgPutniNaloziVrstaPutnogTroska.CustDataGrid.ItemsSource = listaSvihPutniNaloziVrstaPutnogTroska;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Discards the form without saving. The grid selection is kept.
        /// </summary>
        private void btnPonistiPutniNaloziVrstaPutnogTroska_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ResetTextData();
                DataEnableDisable(false);
                DbActions_PutniNaloziVrstaPutnogTroska = HelpEnums.DatabaseActions.Undefined;
            }
            catch
            {
                DbActions_PutniNaloziVrstaPutnogTroska = HelpEnums.DatabaseActions.Undefined;
            }
        }

        /// <summary>
        /// Reloading clears the grid selection through LoadData. After a refresh in Update mode,
        /// the save finds no selected item and shows the update-failed message.
        /// </summary>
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
        /// Focus is queued at Input priority so that it runs after the current handler finishes.
        /// Dodaj calls this before DataEnableDisable(true), and a disabled txtNaziv cannot take
        /// focus, so the queued call is what lets focus land.
        /// </summary>
        private void SetStartValues()
        {
            try
            {
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input,
                    new ThreadStart(delegate { txtNaziv.Focus(); }));
            }
            catch
            {
            }
        }

        #region rad sa stavkama

        /// <summary>
        /// The as cast gives null when the selected item has some other type, so callers only need
        /// to check for null.
        /// </summary>
        PutniNaloziVrstaPutnogTroska GetSelectedItem()
        {
            try
            {
                return dgPutniNaloziVrstaPutnogTroska.CustDataGrid.SelectedItem != null
                    ? dgPutniNaloziVrstaPutnogTroska.CustDataGrid.SelectedItem as PutniNaloziVrstaPutnogTroska
                    : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// With no row selected, FillDataInTxt returns early, but the form is still enabled in
        /// Update mode with its current text. The later save then reports failure because
        /// GetSelectedItem returns null.
        /// </summary>
        private void Uredi()
        {
            var item = GetSelectedItem();
            FillDataInTxt(item);
            DbActions_PutniNaloziVrstaPutnogTroska = HelpEnums.DatabaseActions.Update;
            DataEnableDisable(true);
            FocusMainTextBoxForData();
        }

        /// <summary>
        /// The record is not removed. Aktivan is set to false on the bound object itself, which is
        /// then saved, and the grid is reloaded only when the update reports success.
        /// </summary>
        private void Izbrisi()
        {
            try
            {
                var item = GetSelectedItem();
                if (item == null)
                {
                    NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", MessageBoxButton.OK,
                        MessageBoxImage.Warning);
                    return;
                }


                if (NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo,
                        MessageBoxImage.Question) !=
                    MessageBoxResult.Yes)
                    return;

                item.Aktivan = false;
                if (DSPutniNaloziVrstaPutnogTroska.UpdatePutniNaloziVrstaPutnogTroska(item))
                {
                    NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!", MessageBoxButton.OK,
                        MessageBoxImage.Information);
                    LoadData();
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Insert mode starts from an empty form, so nothing from a previously selected row is
        /// carried into the new record.
        /// </summary>
        private void Dodaj()
        {
            try
            {
                DbActions_PutniNaloziVrstaPutnogTroska = HelpEnums.DatabaseActions.Insert;
                ResetTextData();
                SetStartValues();
                DataEnableDisable(true);
            }
            catch (Exception e)
            {
            }
        }

        #endregion

        private void btnDodajPutniNaloziVrstaPutnogTroska_Click(object sender, RoutedEventArgs e)
        {
            Dodaj();
        }

        private void btnUrediPutniNaloziVrstaPutnogTroska_Click(object sender, RoutedEventArgs e)
        {
            Uredi();
        }

        private void btnRemovePutniNaloziVrstaPutnogTroska_Click(object sender, RoutedEventArgs e)
        {
            Izbrisi();
        }




        private void FocusMainTextBoxForData()
        {

        }

        /// <summary>
        /// Validation runs before anything else. An IsChecked of null counts as false.
        /// </summary>
        private void btnSpremiPutniNaloziVrstaPutnogTroska_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (ValidacijaPutniNaloziVrstaPutnogTroska() == false)
                {
                    return;
                }

                switch (DbActions_PutniNaloziVrstaPutnogTroska)
                {
                    // A new record is always created with Aktivan true.
                    case HelpEnums.DatabaseActions.Insert:

                        var item = new PutniNaloziVrstaPutnogTroska();
                        item.Naziv = txtNaziv.Text;
                        item.Aktivan = true;
                        item.UlaziUJOPPD = txtUlaziUJoppd.IsChecked.HasValue ? txtUlaziUJoppd.IsChecked.Value : false;
                        item.InformativniTrosak = txtInfoTrosak.IsChecked.HasValue ? txtInfoTrosak.IsChecked.Value : false;
                        // The code is kept only while the JOPPD box is checked. If the box is
                        // unchecked and a code is typed, the record is saved with an empty
                        // OznakaUJOPPD.
                        if (item.UlaziUJOPPD)
                            item.OznakaUJOPPD = txtOznakaUJOPPD.Text;
                        else item.OznakaUJOPPD = "";
                        if (DSPutniNaloziVrstaPutnogTroska.AddPutniNaloziVrstaPutnogTroska(item))
                        {
                            NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1);
                        }
                        else
                        {
                            NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK,
                                MessageBoxImage.Error);
                        }


                        break;
                    case HelpEnums.DatabaseActions.Update:
                        // Update edits the selected grid object in place before saving it, so the
                        // grid shows the changed values even when the save fails.
                        var item2 = GetSelectedItem();
                        if (item2 == null)
                            NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK,
                                MessageBoxImage.Error);
                        else
                        {
                            item2.Naziv = txtNaziv.Text;
                            item2.UlaziUJOPPD = txtUlaziUJoppd.IsChecked.HasValue ? txtUlaziUJoppd.IsChecked.Value : false;
                            item2.InformativniTrosak = txtInfoTrosak.IsChecked.HasValue ? txtInfoTrosak.IsChecked.Value : false;
                            if (item2.UlaziUJOPPD)
                                item2.OznakaUJOPPD = txtOznakaUJOPPD.Text;
                            else item2.OznakaUJOPPD = "";
                            if (DSPutniNaloziVrstaPutnogTroska.UpdatePutniNaloziVrstaPutnogTroska(item2))
                            {
                                NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1);
                            }
                            else
                            {
                                NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK,
                                    MessageBoxImage.Error);
                            }
                        }

                        break;
                }

                // This runs whether the add or update succeeded or failed, so text typed into a
                // failed save is cleared.
                DataEnableDisable(false);
                ResetTextData();
                LoadData();
                DbActions_PutniNaloziVrstaPutnogTroska = HelpEnums.DatabaseActions.Undefined;
            }
            catch (Exception ex)
            {
                // After an exception, the form is locked and cleared but the grid is not reloaded.
                NXMsgBox.Show(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                DataEnableDisable(false);
                ResetTextData();
                DbActions_PutniNaloziVrstaPutnogTroska = HelpEnums.DatabaseActions.Undefined;
            }
        }

        /// <summary>
        /// All problems are collected before a single message is shown. For example, a checked
        /// JOPPD box with an empty code and an empty name gives two lines. The checks compare
        /// against the empty string only, so text made of spaces passes. An exception counts as
        /// invalid.
        /// </summary>
        private bool ValidacijaPutniNaloziVrstaPutnogTroska()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                if (txtUlaziUJoppd.IsChecked != null && ((bool)txtUlaziUJoppd.IsChecked && txtOznakaUJOPPD.Text == ""))
                {
                    sb.AppendLine("Potrebno je upisati oznaku JOPPD obrasca za odabranu vrstu putnog troška!");
                }

                if (txtNaziv.Text == "")
                {
                    sb.AppendLine("Potrebno je upisati naziv putnog troška!");
                }

                if (sb.Length > 0)
                {

                    NXMsgBox.Show("Neki podaci nisu ispravni: " + sb.ToString(), "Podaci!", MessageBoxButton.OK,
                        MessageBoxImage.Error);
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Acts only while the check box has keyboard focus, so changes made from code by
        /// FillDataInTxt or ResetTextData leave txtOznakaUJOPPD alone. A null IsChecked makes Value
        /// throw, and the catch then disables the code field.
        /// </summary>
        private void txtUlaziUJoppd_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!txtUlaziUJoppd.IsFocused) return;
                if (txtUlaziUJoppd.IsChecked.Value)
                {
                    txtOznakaUJOPPD.IsEnabled = true;
                }
                else
                {
                    txtOznakaUJOPPD.IsEnabled = false;
                }
            }
            catch
            {
                txtOznakaUJOPPD.IsEnabled = false;
            }
        }

        /// <summary>
        /// Only shows explanatory text and changes no state.
        /// </summary>
        private void btnInfoTrosak_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NXMsgBox.Show(
                    "Vrsta putnog troška koja je informativnog karaktera, služi za izračun stvarnog troška putovanja, uključujuči zakonski nepriznate stavke! Odabirom opcije, program ignorira ostale parametre i isključuje trošak iz obračuna!",
                    "Opširnije!", MessageBoxButton.OK,
                    MessageBoxImage.Information);
            }
            catch
            {
            }
        }
    }
}
