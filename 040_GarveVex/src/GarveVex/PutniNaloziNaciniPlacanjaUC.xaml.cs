/*
 * Keeps a grid of PutniNaloziNaciniPlacanja records with a small edit form: rows are loaded from
 * DSPutniNaloziNaciniPlacanja, selecting a row copies its fields into the form, and the add, edit,
 * save, cancel and delete buttons write changes back. DbActions_PutniNaloziNaciniPlacanja is the
 * shared state. Dodaj sets it to Insert, Uredi sets it to Update, and the save handler branches on
 * it before returning it to Unknown. The form and the save button are enabled only by Dodaj and
 * Uredi, so a save must follow an add or an edit. Delete does not remove a row but marks it
 * inactive through the update call.
 */
using DataEvvarenMain;
using DataServicePutniNalozi;
using static HelpManager.HelpEnums;
using NXControlLibrary.UserControls;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace GarveVex
{
    public partial class PutniNaloziNaciniPlacanjaUC : UserControl
    {
        /// <summary>
        /// Holds the pending form action, where Unknown means nothing is being added or edited. It
        /// is public, so code outside this control can read or set it.
        /// </summary>
        public DatabaseActions DbActions_PutniNaloziNaciniPlacanja { get; set; }
        /// <summary>
        /// Backs the grid. LoadData replaces this with a new list each time instead of refilling
        /// it.
        /// </summary>
        List<PutniNaloziNaciniPlacanja> listaSvihPutniNaloziNaciniPlacanja = new List<PutniNaloziNaciniPlacanja>();


        public PutniNaloziNaciniPlacanjaUC()
        {
            this.InitializeComponent();
            DbActions_PutniNaloziNaciniPlacanja = DatabaseActions.Unknown;
            // The grid has to exist before its SelectionChanged can be subscribed, because the
            // handler is attached to this instance.
            dgPutniNaloziNaciniPlacanja.CustDataGrid = new DGPutniNaloziNaciniPlacanja();
            dgPutniNaloziNaciniPlacanja.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;

            // The combo shows each tax mark's Naziv, and its SelectedValue is the Sifra. That
            // Sifra is what gets stored in and matched against PoreznaOznaka.
            txtPoreznaOznaka.ItemsSource = ListePoreznihOznaka.GetPorezneOznake();
            txtPoreznaOznaka.DisplayMemberPath = "Naziv";
            txtPoreznaOznaka.SelectedValuePath = "Sifra";

            // Starts idle: rows are loaded, the form is locked and blank, and the action is
            // Unknown.
            LoadData();
            DataEnableDisable(false);
            ResetTextData();
        }

        private void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // A cleared selection, such as the one left by LoadData detaching the grid, gives
                // null and leaves the form alone. Selecting a row while an add or edit is pending
                // overwrites the form with that row's values.
                PutniNaloziNaciniPlacanja item = dgPutniNaloziNaciniPlacanja.CustDataGrid.SelectedItem as PutniNaloziNaciniPlacanja;
                if (item == null)
                    return;
                FillDataInTxt(item);
            }
            catch
            {
            }
        }

        private void FillDataInTxt(PutniNaloziNaciniPlacanja item)
        {
            try
            {
                if (item == null)
                    return;
                txtNaziv.Text = item.Naziv;
                // An empty PoreznaOznaka clears the combo; any other value is selected by matching
                // it to a Sifra.
                if (item.PoreznaOznaka != "")
                    txtPoreznaOznaka.SelectedValue = item.PoreznaOznaka;
                else
                    txtPoreznaOznaka.SelectedItem = null;

                txtVlasnistvoTvrtke.IsChecked = item.VlasnistvoTvrtke;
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
                txtPoreznaOznaka.SelectedItem = null;
                txtVlasnistvoTvrtke.IsChecked = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Locks or unlocks the form, and the default true unlocks it. Save and cancel are switched
        /// together with the fields, so they can be used only while the form is open.
        /// </summary>
        void DataEnableDisable(bool value = true)
        {
            try
            {
                txtNaziv.IsEnabled = value;
                txtPoreznaOznaka.IsEnabled = value;
                btnSpremiPutniNaloziNaciniPlacanja.IsEnabled = value;
                btnPonistiPutniNaloziNaciniPlacanja.IsEnabled = value;
                txtVlasnistvoTvrtke.IsEnabled = value;
            }
            catch
            {
            }
        }

        private void LoadData()
        {
            try
            {
                // Detaching first makes the grid drop its old rows. If the fetch throws, the
                // exception is swallowed and the grid stays empty instead of showing old data.
                dgPutniNaloziNaciniPlacanja.CustDataGrid.ItemsSource = null;
                listaSvihPutniNaloziNaciniPlacanja = DSPutniNaloziNaciniPlacanja.GetAllPutniNaloziNaciniPlacanja(true).ToList();
                dgPutniNaloziNaciniPlacanja.CustDataGrid.ItemsSource = listaSvihPutniNaloziNaciniPlacanja;
            }
            catch
            {
            }
        }

        private void btnPonistiPutniNaloziNaciniPlacanja_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cancel throws away the form input without touching the database and returns to
                // the idle state.
                ResetTextData();
                DataEnableDisable(false);
                DbActions_PutniNaloziNaciniPlacanja = DatabaseActions.Unknown;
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

        void SetStartValues()
        {
            try
            {

                // Focus is deferred to Input priority because Dodaj calls this before
                // DataEnableDisable(true). A disabled text box cannot take focus, so the call has
                // to run after Dodaj returns, when the box is enabled.
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(delegate {
                    txtNaziv.Focus();
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the selected row or null. The object is the same instance held in
        /// listaSvihPutniNaloziNaciniPlacanja, so changing it changes the grid's data in memory.
        /// </summary>
        PutniNaloziNaciniPlacanja GetSelectedItem()
        {
            try
            {
                // Provjera da li je odabran red i pokretanje operacija uređenja
                if (dgPutniNaloziNaciniPlacanja.CustDataGrid.SelectedItem != null)
                {
                    // Očitavanje iz selektiranog reda
                    PutniNaloziNaciniPlacanja selRow = dgPutniNaloziNaciniPlacanja.CustDataGrid.SelectedItem as PutniNaloziNaciniPlacanja;
                    return selRow;
                }
                return null;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Enters Update mode without checking for a selection. With no row selected, the form
        /// keeps its current content, and the later save reports failure because GetSelectedItem
        /// returns null.
        /// </summary>
        void Uredi()
        {
            var itemPonude = GetSelectedItem();
            FillDataInTxt(itemPonude);
            // postaviti aktivna polja za unos.
            DbActions_PutniNaloziNaciniPlacanja = DatabaseActions.Update;
            DataEnableDisable(true);
            FocusMainTextBoxForData();
        }
        void Izbrisi()
        {
            try
            {
                var itemPonude = GetSelectedItem();
                if (itemPonude == null)
                {
                    NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                if (NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;
                // Deletion is soft: the row is flagged Aktivan = false and written with the update
                // call. The flag is set on the grid's own object before the call, so it stays in
                // memory until the next reload even if the update returns false.
                itemPonude.Aktivan = false;
                if (DSPutniNaloziNaciniPlacanja.UpdatePutniNaloziNaciniPlacanja(itemPonude))
                {
                    NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    LoadData();
                }
            }
            catch (Exception ex)
            {
            }
        }
        void Dodaj()
        {
            try
            {
                // Insert mode starts from a blank form, and the new record is built only at save
                // time.
                DbActions_PutniNaloziNaciniPlacanja = DatabaseActions.Insert;
                ResetTextData();
                SetStartValues();
                DataEnableDisable(true);
            }
            catch (Exception ex)
            {
            }
        }

        private void btnDodajPutniNaloziNaciniPlacanja_Click(object sender, RoutedEventArgs e)
        {
            Dodaj();
        }

        private void btnUrediPutniNaloziNaciniPlacanja_Click(object sender, RoutedEventArgs e)
        {
            Uredi();
        }

        private void btnRemovePutniNaloziNaciniPlacanja_Click(object sender, RoutedEventArgs e)
        {
            Izbrisi();
        }

        void FocusMainTextBoxForData()
        {
            
        }

        private void btnSpremiPutniNaloziNaciniPlacanja_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both branches copy the form into a record the same way: Naziv as typed,
                // PoreznaOznaka from the combo's Sifra value, and an indeterminate check box
                // counted as false.
                if (!ValidacijaPutniNaloziNaciniPlacanja())
                    return;
                switch (DbActions_PutniNaloziNaciniPlacanja)
                {
                    case DatabaseActions.Insert:
                        // Add
                        PutniNaloziNaciniPlacanja newItem = new PutniNaloziNaciniPlacanja();
                        newItem.Naziv = txtNaziv.Text;
                        newItem.Aktivan = true;
                        // Validation has already required a selected tax mark, so the empty-string
                        // branch is not reached from this handler.
                        if (txtPoreznaOznaka.SelectedItem != null)
                            newItem.PoreznaOznaka = txtPoreznaOznaka.SelectedValue.ToString();
                        else
                            newItem.PoreznaOznaka = "";
                        if (txtVlasnistvoTvrtke.IsChecked != null)
                            newItem.VlasnistvoTvrtke = (bool)txtVlasnistvoTvrtke.IsChecked;
                        else
                            newItem.VlasnistvoTvrtke = false;

                        if (DSPutniNaloziNaciniPlacanja.AddPutniNaloziNaciniPlacanja(newItem))
                        {
                            NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1);
                        }
                        else
                        {
                            NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                        break;
                    case DatabaseActions.Update:
                        // Update
                        PutniNaloziNaciniPlacanja editItem = GetSelectedItem();
                        if (editItem == null)
                        {
                            NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                        else
                        {
                            editItem.Naziv = txtNaziv.Text;
                            if (txtPoreznaOznaka.SelectedItem != null)
                                editItem.PoreznaOznaka = txtPoreznaOznaka.SelectedValue.ToString();
                            else
                                editItem.PoreznaOznaka = "";
                            if (txtVlasnistvoTvrtke.IsChecked != null)
                                editItem.VlasnistvoTvrtke = (bool)txtVlasnistvoTvrtke.IsChecked;
                            else
                                editItem.VlasnistvoTvrtke = false;
                            if (DSPutniNaloziNaciniPlacanja.UpdatePutniNaloziNaciniPlacanja(editItem))
                            {
                                NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1);
                            }
                            else
                            {
                                NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                        }

                        break;


                    // An Unknown action saves nothing but still runs the reset below.
                    default:
                        break;
                }


                // Whether the write succeeded or failed, the form is locked and cleared, the grid
                // is reloaded and the action is reset. A failed save therefore loses the typed
                // input.
                DataEnableDisable(false);
                ResetTextData();
                LoadData();
                DbActions_PutniNaloziNaciniPlacanja = DatabaseActions.Unknown;
            }
            catch (Exception ex)
            {
                // On an exception the form is locked and cleared, but the action state is kept and
                // the grid is not reloaded.
                NXMsgBox.Show(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                DataEnableDisable(false);
                ResetTextData();
            }
        }

        private bool ValidacijaPutniNaloziNaciniPlacanja()
        {
            try
            {
                StringBuilder errMessage = new StringBuilder();
                // Only an exactly empty name fails, so whitespace passes. Every problem is
                // collected first, so one message lists all the missing fields.
                if (txtNaziv.Text == "")
                    errMessage.AppendLine("Potrebno je upisati naziv!");
                if (txtPoreznaOznaka.SelectedItem == null)
                    errMessage.AppendLine("Potrebno je odabrati poreznu oznaku!");

                if (errMessage.Length > 0)
                {
                    NXMsgBox.Show("Neki podaci nisu ispravni: " + errMessage.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                return true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Explains the VlasnistvoTvrtke check box. It only shows a message and changes no state.
        /// </summary>
        private void btnInfoVlasnistvo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NXMsgBox.Show("Uključiti ukoliko se radi o kartici tvrtke, ili npr. računu koji je na tvrtku, općenito trošak koji na bilo koji način pokriva tvrtka." +
                    " Opcija mora biti isključena ukoliko se radi o gotovini ili kartici djelatnika! Važno zbog obračuna troškova!", "Opširnije!", MessageBoxButton.OK, MessageBoxImage.Asterisk);

            }
            catch
            {
            }
        }
    }
}
