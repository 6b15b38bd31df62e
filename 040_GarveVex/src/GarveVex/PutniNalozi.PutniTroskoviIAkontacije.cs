/*
 * Manages two editable detail grids for the travel order held in `_selected`: its
 * PutniNaloziPutniTroskovi rows and its PutniNaloziAkontacije rows. Add, edit and remove handlers
 * first pass the ZatvorenNalog guard. Add and edit then set the section's DbActions mode, clear or
 * fill the input controls, and switch into edit mode, which enables the inputs and locks the grid
 * and the add/edit/remove buttons. Saving the cost section validates the inputs, inserts or
 * updates through the data service, leaves edit mode, reloads the grid from the service and
 * reselects the saved row by Id. Cancel clears the inputs and sets the mode back to None. Removal
 * marks a row inactive and stores it through the update call.
 */
using DataEvvarenMain;
using DataServiceEventLog;
using DataServiceMaticni;
using DataServicePutniNalozi;
using HelpManager;
using NXControlLibrary.UserControls;
using System;
using System.Data;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows;
using System.Windows.Controls;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNalozi.xaml
    /// </summary>
    public partial class PutniNalozi : UserControl
    {
        #region Putni nalozi putni troskovi

        //fill data when we edit or add new row
        private void FillDataInTxtPutniTroskovi(PutniNaloziPutniTroskovi item)
        {
            // Every step sits inside the try, so a failing assignment such as a SelectedValue cast
            // stops the fill silently; controls set before the failure keep their new values.
            try
            {
                // Called from UrediPutniTroskovi with the grid's selected row. A null item leaves
                // the inputs unchanged.
                if (item == null)
                    return;

                txtVrstaTroska.SelectedValue = item.VrstaTroska_Id;
                txtNaziv.Text = item.Naziv;

                // The nullable amounts are copied only when present. A null Iznos, IznosDev or
                // TecajIznos leaves whatever value the control already shows.
                if (item.Iznos != null)
                    txtIznos.ValueAsDcm = (decimal)item.Iznos;

                if (item.IznosDev != null)
                    txtIznosDev.ValueAsDcm = (decimal)item.IznosDev;

                // A missing currency or payment method clears the combo with index -1. The Update
                // branch of the save handler then writes null for that field.
                if (item.Valuta_Id != null)
                    txtValuta.SelectedValue = (Int16)item.Valuta_Id;
                else
                    txtValuta.SelectedIndex = -1;

                if (item.PutniNaloziNacinPlacanja_Id != null)
                    txtPutniNaloziNacinPlacanja.SelectedValue = item.PutniNaloziNacinPlacanja_Id;
                else
                    txtPutniNaloziNacinPlacanja.SelectedIndex = -1;

                if (item.TecajIznos != null)
                    txtVrijednostTecaja.ValueAsDcm = (decimal)item.TecajIznos;

            }
            catch { }
        }

        //clear text user control
        private void ResetTextDataPutniTroskovi()
        {
            try
            {
                // Both the index and the item are cleared on each combo. Validation and save test
                // SelectedItem, so a cleared combo counts as nothing chosen.
                txtVrstaTroska.SelectedIndex = -1;
                txtVrstaTroska.SelectedItem = null;
                txtNaziv.Text = "";
                // Amounts return to 0, which ValidacijaPutniNaloziPutniTroskovi reports as a
                // missing Iznos.
                txtIznos.ValueAsDcm = 0;
                txtIznosDev.ValueAsDcm = 0;
                txtVrijednostTecaja.ValueAsDcm = 0;
                txtValuta.SelectedIndex = -1;
                txtValuta.SelectedItem = null;
                txtPutniNaloziNacinPlacanja.SelectedItem = null;
                txtPutniNaloziNacinPlacanja.SelectedIndex = -1;

            }
            catch { }
        }

        //disable / enaable text user control
        private void DataEnableDisablePutniTroskovi(bool value = true)
        {
            try
            {

                // Passing true enters edit mode: the inputs and the save/cancel buttons are
                // enabled, and add, edit, remove and the grid get the opposite value. Passing
                // false reverses all of them.
                txtVrstaTroska.IsEnabled = value;
                txtNaziv.IsEnabled = value;
                txtValuta.IsEnabled = value;
                txtPutniNaloziNacinPlacanja.IsEnabled = value;
                txtIznos.IsEnabled = value;
                txtIznosDev.IsEnabled = value;
                txtVrijednostTecaja.IsEnabled = value;

                btnPonistiPutniNaloziPutniTroskovi.IsEnabled = value;
                btnSpremiPutniNaloziPutniTroskovi.IsEnabled = value;



                btnDodajPutniNaloziPutniTroskovi.IsEnabled = !value;
                btnUrediPutniNaloziPutniTroskovi.IsEnabled = !value;
                // The grid stays disabled while editing so its selection cannot change. This
                // matters because the Update branch of the save handler reads the selected row
                // again at save time; it does not store the row when editing starts.
                dgPutniNaloziPutniTroskovi.IsEnabled = !value;
                btnRemovePutniNaloziPutniTroskovi.IsEnabled = !value;
            }
            catch { }
        }

        //method for refreshing data in data grid
        private void LoadDataPutniTroskovi()
        {
            try
            {
                // With no order selected the grid is emptied. Otherwise the rows for
                // `_selected.Id` are read again from the service.
                if (_selected != null)
                {
                    // The source is detached before the newly built list is assigned. The grid
                    // then binds to fresh objects and drops the old ones, including any that were
                    // changed in memory.
                    dgPutniNaloziPutniTroskovi.CustDataGrid.ItemsSource = null;

                    // The same list instance is kept in the field and bound to the grid.
                    listaSvihPutniNaloziPutniTroskovi = DSPutniNaloziPutniTroskovi.GetAllPutniNaloziPutniTroskoviByZaglavljeId(_selected.Id, true).ToList();

                    dgPutniNaloziPutniTroskovi.ReloadData = true;
                    dgPutniNaloziPutniTroskovi.CustDataGrid.ItemsSource = listaSvihPutniNaloziPutniTroskovi;
                }
                else
                    dgPutniNaloziPutniTroskovi.CustDataGrid.ItemsSource = null;
            }
            catch { }
        }

        //button for cancel 
        private void btnPonistiPutniNaloziPutniTroskovi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cancel discards the input, leaves edit mode and returns the mode to None, which
                // restores the browsing state.
                ResetTextDataPutniTroskovi();
                DataEnableDisablePutniTroskovi(false);
                ActivateOutsideControlsPutniTroskovi(false);
                DbActions_PutniNaloziPutniTroskovi = HelpEnums.DatabaseActions.None;
            }
            catch
            {
                // If a step throws, the outside controls are still switched back with false.
                ActivateOutsideControlsPutniTroskovi(false);
            }
        }

        //set default values when button add clicked
        private void SetStartValuesPutniTroskovi()
        {
            try
            {
                //set default currency
                Valuta valuta = DSValute.GetDefaultValuta();
                // If no default currency is returned, the currency box stays as
                // ResetTextDataPutniTroskovi left it just before this call.
                if (valuta != null)
                    txtValuta.SelectedValue = valuta.Id;

                //focus first object
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input,
                   new System.Threading.ThreadStart(delegate { txtVrstaTroska.Focus(); }));
            }
            catch { }
        }

       
        private PutniNaloziPutniTroskovi GetSelectedItemPutniTroskovi()
        {
            try
            {
                // The as-cast gives null for any object that is not a PutniNaloziPutniTroskovi.
                // Every caller treats null as "no selection".
                if (dgPutniNaloziPutniTroskovi.CustDataGrid.SelectedItem != null)
                {
                    PutniNaloziPutniTroskovi item = dgPutniNaloziPutniTroskovi.CustDataGrid.SelectedItem as PutniNaloziPutniTroskovi;

                    return item;
                }

                return null;
            }
            catch { return null; }
           
        }

        //method when edit put data in datapickers
        private void UrediPutniTroskovi()
        {
            // Edit needs a selected row. Without one the method returns without a message, unlike
            // delete, which warns.
            PutniNaloziPutniTroskovi item = GetSelectedItemPutniTroskovi();

            if (item == null)
                return;
            FillDataInTxtPutniTroskovi(item);
            // The mode is set to Update so that the save handler modifies the selected row instead
            // of inserting a new one.
            DbActions_PutniNaloziPutniTroskovi = HelpEnums.DatabaseActions.Update;
            DataEnableDisablePutniTroskovi(true);
            FocusMainTextBoxForDataPutniTroskovi();
            ActivateOutsideControlsPutniTroskovi(true);
        }

        private void IzbrisiPutniTroskovi()
        {

            try
            {
                PutniNaloziPutniTroskovi item = GetSelectedItemPutniTroskovi();

                if (item == null)
                {
                    // The warning is shown when no row is selected; nothing is changed.
                    NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // The row is changed only if the user answers Yes.
                MessageBoxResult answer = NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (answer == MessageBoxResult.Yes)
                {
                    // The row is not removed from storage. It is marked inactive and stored
                    // through the update call, then the grid is reloaded from the service.
                    item.Aktivan = false;

                    // If the update reports failure, no message is shown and the grid is not
                    // reloaded.
                    if (DSPutniNaloziPutniTroskovi.UpdatePutniNaloziPutniTroskovi(item))
                    {
                       
                        NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Information);
                        LoadDataPutniTroskovi();
                    }

                }
            }
            catch (Exception ex)
            {

            }
        }

        private void DodajPutniTroskovi()
        {
            try
            {
                // The mode is set first. Then the inputs are cleared and given default values, and
                // only after that are they enabled.
                DbActions_PutniNaloziPutniTroskovi = HelpEnums.DatabaseActions.Create;

                ResetTextDataPutniTroskovi();
                SetStartValuesPutniTroskovi();
                DataEnableDisablePutniTroskovi(true);
                ActivateOutsideControlsPutniTroskovi(true);
            }
            catch (Exception ex)
            {
            }
        }

        //button for add new row in data grid
        private void btnDodajPutniNaloziPutniTroskovi_Click(object sender, RoutedEventArgs e)
        {
            // Every add, edit and remove handler in both sections goes through ZatvorenNalog,
            // which returns true only for an open order.
            if (!ZatvorenNalog()) return;
            DodajPutniTroskovi();
        }

        //button edit
        private void btnUrediPutniNaloziPutniTroskovi_Click(object sender, RoutedEventArgs e)
        {
            if (!ZatvorenNalog()) return;
            UrediPutniTroskovi();
        }

        //button for remove row
        private void btnRemovePutniNaloziPutniTroskovi_Click(object sender, RoutedEventArgs e)
        {
            if (!ZatvorenNalog()) return;
            IzbrisiPutniTroskovi();
        }

        private void FocusMainTextBoxForDataPutniTroskovi()
        {
        }
        
        //button for save data
        private void btnSpremiPutniNaloziPutniTroskovi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Validation runs first. If it fails, the form stays in edit mode with the user's
                // input kept.
                if (!ValidacijaPutniNaloziPutniTroskovi())
                    return;

                PutniNaloziPutniTroskovi itemSel = null;

                //create item for insert in DB
                switch (DbActions_PutniNaloziPutniTroskovi)
                {
                    // Create builds a new row for the current header `_selected.Id`, copies all
                    // inputs into it and marks it active. Each optional combo sets its id only
                    // when something is selected.
                    case HelpEnums.DatabaseActions.Create:
                        PutniNaloziPutniTroskovi itemCreate = new PutniNaloziPutniTroskovi();

                        itemCreate.Iznos = txtIznos.ValueAsDcm;
                        itemCreate.IznosDev = txtIznosDev.ValueAsDcm;
                        itemCreate.TecajIznos = txtVrijednostTecaja.ValueAsDcm;

                        itemCreate.PutniNaloziZaglavlje_Id = _selected.Id;

                        if (txtVrstaTroska.SelectedItem != null)
                            itemCreate.VrstaTroska_Id = (int)txtVrstaTroska.SelectedValue;

                        itemCreate.Naziv = txtNaziv.Text;

                        if (txtValuta.SelectedItem != null)
                            itemCreate.Valuta_Id = (Int16)txtValuta.SelectedValue;

                        if (txtPutniNaloziNacinPlacanja.SelectedItem != null)
                            itemCreate.PutniNaloziNacinPlacanja_Id = (int)txtPutniNaloziNacinPlacanja.SelectedValue;

                        itemCreate.Aktivan = true;

                        // Only a successful insert sets itemSel, which later drives reselection in
                        // the grid.
                        if (DSPutniNaloziPutniTroskovi.AddPutniNaloziPutniTroskovi(itemCreate))
                        {
                            NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1);
                            itemSel = itemCreate;
                        }
                        else
                        {
                            NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                        }

                        break;
                    case HelpEnums.DatabaseActions.Update:
                       
                        // Update edits the grid's own selected object in place. Because the grid
                        // was locked during editing, this is the same row that was loaded into the
                        // inputs.
                        PutniNaloziPutniTroskovi itemUpdate = GetSelectedItemPutniTroskovi();


                        if (itemUpdate == null)
                        {
                            NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else
                        {
                            itemUpdate.Iznos = txtIznos.ValueAsDcm;
                            itemUpdate.IznosDev = txtIznosDev.ValueAsDcm;
                            itemUpdate.TecajIznos = txtVrijednostTecaja.ValueAsDcm;

                            // Unlike Create, an empty combo here explicitly writes null, so
                            // clearing a choice is stored.
                            if (txtVrstaTroska.SelectedItem != null)
                                itemUpdate.VrstaTroska_Id = (int)txtVrstaTroska.SelectedValue;
                            else
                                itemUpdate.VrstaTroska_Id = null;

                            itemUpdate.Naziv = txtNaziv.Text;

                            if (txtValuta.SelectedItem != null)
                                itemUpdate.Valuta_Id = (Int16)txtValuta.SelectedValue;
                            else
                                itemUpdate.Valuta_Id = null;

                            if (txtPutniNaloziNacinPlacanja.SelectedItem != null)
                                itemUpdate.PutniNaloziNacinPlacanja_Id = (int)txtPutniNaloziNacinPlacanja.SelectedValue;
                            else
                                itemUpdate.PutniNaloziNacinPlacanja_Id = null;

                            if (DSPutniNaloziPutniTroskovi.UpdatePutniNaloziPutniTroskovi(itemUpdate))
                            {
                                NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1);
                            }
                            else
                            {
                                NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);

                            }

                            // itemSel is set whether or not the update succeeded, so the row is
                            // reselected after the reload in both cases.
                            itemSel = itemUpdate;

                        }
                        break;
                }

                //enable/disable text box for data
                DataEnableDisablePutniTroskovi(false);
                ResetTextDataPutniTroskovi();

                //reload data on data grid and back to normal
                LoadDataPutniTroskovi();
                ActivateOutsideControlsPutniTroskovi(false);
                DbActions_PutniNaloziPutniTroskovi = HelpEnums.DatabaseActions.None;

                // This inner catch stops a failed lookup from reaching the outer handler and
                // showing an error. One example is itemSel still being null after a failed insert
                // while the grid has rows.
                try
                {
                    // Select added / updated item from dgPutniNaloziPutniTroskovi
                    PutniNaloziPutniTroskovi pnt = dgPutniNaloziPutniTroskovi.CustDataGrid.Items.Cast<PutniNaloziPutniTroskovi>().ToList().Where(x => x.Id == itemSel.Id).FirstOrDefault();
                    if (pnt != null)
                        dgPutniNaloziPutniTroskovi.CustDataGrid.SelectedItem = pnt;
                }
                catch { }

            }
            catch (Exception ex)
            {
                // On an exception the message is shown, edit mode ends, the input is discarded and
                // the mode is reset to None.
                NXMsgBox.Show(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                DataEnableDisablePutniTroskovi(false);
                ResetTextDataPutniTroskovi();
                DbActions_PutniNaloziPutniTroskovi = HelpEnums.DatabaseActions.None;
            }
        }

        private bool ValidacijaPutniNaloziPutniTroskovi()
        {
            try
            {
                // All failed checks are collected before anything is shown, so the user sees every
                // problem in one message. For example, a blank name together with no cost type
                // produces two lines.
                System.Text.StringBuilder sb_UserInput = new System.Text.StringBuilder();

                // Only an exact zero is rejected, so negative amounts pass. IznosDev, TecajIznos
                // and the currency are not checked.
                if (txtIznos.ValueAsDcm == 0)
                    sb_UserInput.AppendLine("Potrebno je unijeti iznos putnog troška!");

                // Trim makes a name made only of spaces count as empty.
                if (txtNaziv.Text.Trim() == "")
                    sb_UserInput.AppendLine("Potrebno je unijeti naziv putnog troška!");

                if (txtVrstaTroska.SelectedItem == null)
                    sb_UserInput.AppendLine("Potrebno je odabrati vrstu putnog troška!");

                if (txtPutniNaloziNacinPlacanja.SelectedItem == null)
                    sb_UserInput.AppendLine("Potrebno je odabrati način plaćanja putnog troška!");

                if (sb_UserInput.Length > 0)
                {
                    NXMsgBox.Show("Neki podaci nisu ispravni: " + sb_UserInput.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception during the checks counts as invalid, so the save does not go
                // ahead.
                return false;
            }
        }
        #endregion

        #region Putni nalozi akontacije

        /// <summary>
        /// Selecting a grid row shows its values in the inputs, even outside edit mode. The direct
        /// cast throws for an item of another type, and the empty catch absorbs that.
        /// </summary>
        private void CustDataGrid_SelectionChangedAkontacije(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                PutniNaloziAkontacije item = (PutniNaloziAkontacije)dgPutniNaloziAkontacije.CustDataGrid.SelectedItem;
                if (item == null)
                    return;

                FillDataInTxtAkontacije(item);
            }
            catch
            {
            }

        }
        
        //fill data when we edit or add new row
        private void FillDataInTxtAkontacije(PutniNaloziAkontacije item)
        {
            try
            {
                if (item == null)
                    return;

                // Iznos is assigned without a null check. IznosDev and TecajIznos fall back to 0
                // when null, so no value from a previously shown row remains.
                txtIznosAkontacije.ValueAsDcm = item.Iznos;

                if (item.IznosDev != null)
                    txtIznosDevAkontacija.ValueAsDcm = (decimal)item.IznosDev;
                else
                    txtIznosDevAkontacija.ValueAsDcm = 0;

                txtDatumIsplateAkontacije.SelectedDate = item.DatumIsplate;

                // A missing currency or payout method clears the combo through SelectedItem =
                // null.
                if (item.Valuta_Id != null)
                    txtValutaAkontacije.SelectedValue = (Int16)item.Valuta_Id;
                else
                    txtValutaAkontacije.SelectedItem = null;

                txtTecajIznosAkontacije.ValueAsDcm = item.TecajIznos != null ? (decimal)item.TecajIznos : 0;

                txtNapomenaAkontacije.Text = item.Napomena;

                if (item.NacinIsplate_Id != null)
                    txtNacinIsplateAkontacije.SelectedValue = item.NacinIsplate_Id.Value;
                else
                    txtNacinIsplateAkontacije.SelectedItem = null;

            }
            catch { }
        }

        //clear text user control
        private void ResetTextDataAkontacije()
        {
            try
            {

                txtIznosAkontacije.ValueAsDbl = 0;
                txtIznosDevAkontacija.ValueAsDcm = 0;
                // The date stays empty until SetStartValuesAkontacije fills it in during an add.
                txtDatumIsplateAkontacije.SelectedDate = null;
                txtValutaAkontacije.SelectedItem = null;
                txtTecajIznosAkontacije.ValueAsDcm = 0;
                txtNacinIsplateAkontacije.SelectedItem = null;

                txtNapomenaAkontacije.Text = "";

            }
            catch { }
        }

        //disable / enaable text user control
        private void DataEnableDisableAkontacije(bool value = true)
        {
            try
            {

                // This is the same edit-mode switch as DataEnableDisablePutniTroskovi, applied to
                // this section's inputs and buttons.
                txtIznosAkontacije.IsEnabled = value;
                txtDatumIsplateAkontacije.IsEnabled = value;
                txtValutaAkontacije.IsEnabled = value;
                txtTecajIznosAkontacije.IsEnabled = value;
                btnPonistiPutniNaloziAkontacije.IsEnabled = value;
                btnSpremiPutniNaloziAkontacije.IsEnabled = value;
                txtNapomenaAkontacije.IsEnabled = value;
                txtNacinIsplateAkontacije.IsEnabled = value;
                txtIznosDevAkontacija.IsEnabled = value;

                btnDodajPutniNaloziAkontacije.IsEnabled = !value;
                btnUrediPutniNaloziAkontacije.IsEnabled = !value;
                btnRemovePutniNaloziAkontacije.IsEnabled = !value;
                // The locked grid stops the user from changing the selection while editing.
                // Otherwise CustDataGrid_SelectionChangedAkontacije would overwrite the inputs.
                dgPutniNaloziAkontacije.IsEnabled = !value;

            }
            catch { }
        }

        //method for refreshing data in data grid
        private void LoadDataAkontacije()
        {
            try
            {
                // This follows the same reload pattern as LoadDataPutniTroskovi, here for the
                // PutniNaloziAkontacije rows of `_selected.Id`.
                if (_selected != null)
                {
                    dgPutniNaloziAkontacije.CustDataGrid.ItemsSource = null;

                    listaSvihPutniNaloziAkontacije = DSPutniNaloziAkontacije.GetAllPutniNaloziAkontacijeByZaglavljeId(_selected.Id, true).ToList();

                    dgPutniNaloziAkontacije.ReloadData = true;
                    dgPutniNaloziAkontacije.CustDataGrid.ItemsSource = listaSvihPutniNaloziAkontacije;
                }
                else
                    dgPutniNaloziAkontacije.CustDataGrid.ItemsSource = null;
            }
            catch { }
        }

        //button for cancel 
        private void btnPonistiPutniNaloziAkontacije_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ResetTextDataAkontacije();
                DataEnableDisableAkontacije(false);
                ActivateOutsideControlsAkontacije(false);
                // As in the cost section, cancel returns this section to browsing mode with no
                // pending action.
                DbActions_PutniNaloziAkontacije = HelpEnums.DatabaseActions.None;
            }
            catch
            {
                // If a step throws, the outside controls are still switched back with false.
                ActivateOutsideControlsAkontacije(false);
            }
        }

        private void btnOsvjeziAkontacije_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Refresh only reads the rows again. It does not change the mode or the input
                // values.
                LoadDataAkontacije();
            }
            catch { }
        }

        //set default values when button add clicked
        private void SetStartValuesAkontacije()
        {
            try
            {
                //set default currency
                Valuta valuta = DSValute.GetDefaultValuta();

                // The default currency's Id is used directly. If GetDefaultValuta returns null,
                // the access throws and the catch skips the remaining defaults, including the
                // payout date and the focus.
                txtValutaAkontacije.SelectedValue = valuta.Id;

                //set inital values and initial dates for beginning
                txtIznosAkontacije.ValueAsDcm = 0;
                txtIznosDevAkontacija.ValueAsDcm = 0;
                // The payout date starts as the order's DatumIzdavanja.
                txtDatumIsplateAkontacije.SelectedDate = _selected.DatumIzdavanja;

                //focus first object
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input,
                   new System.Threading.ThreadStart(delegate { txtDatumIsplateAkontacije.Focus(); }));
            }
            catch { }
        }

        private PutniNaloziAkontacije GetSelectedItemAkontacije()
        {
            try
            {
                // The as-cast gives null for any other item type, and callers read null as "no
                // selection".
                if (dgPutniNaloziAkontacije.CustDataGrid.SelectedItem != null)
                {
                    PutniNaloziAkontacije item = dgPutniNaloziAkontacije.CustDataGrid.SelectedItem as PutniNaloziAkontacije;

                    return item;
                }

                return null;
            }
            catch { return null; }
        }

        //method when edit put data in datapickers
        private void UrediAkontacije()
        {
            // This follows the same edit flow as UrediPutniTroskovi. The inputs usually already
            // show this row through the selection handler and are filled again here.
            PutniNaloziAkontacije item = GetSelectedItemAkontacije();

            if (item == null)
                return;
            FillDataInTxtAkontacije(item);
            // Update mode tells the save step of this section to change the selected row.
            DbActions_PutniNaloziAkontacije = HelpEnums.DatabaseActions.Update;
            DataEnableDisableAkontacije(true);
            FocusMainTextBoxForDataAkontacije();
            ActivateOutsideControlsAkontacije(true);
        }

        private void IzbrisiAkontacije()
        {

            try
            {
                PutniNaloziAkontacije item = GetSelectedItemAkontacije();

                if (item == null)
                {
                    // With nothing selected the user is warned and no data changes.
                    NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                MessageBoxResult answer = NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (answer == MessageBoxResult.Yes)
                {
                    // As in the cost section, the row is marked inactive, stored with the update
                    // call, and the grid is reloaded only if that call succeeds.
                    item.Aktivan = false;

                    if (DSPutniNaloziAkontacije.UpdatePutniNaloziAkontacije(item))
                    {
                        NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Information);
                        LoadDataAkontacije();
                    }

                }
            }
            catch (Exception ex)
            {

            }
        }

        private void DodajAkontacije()
        {
            try
            {
                // The mode is set first, then the inputs are cleared, given defaults and enabled,
                // in the same order as DodajPutniTroskovi.
                DbActions_PutniNaloziAkontacije = HelpEnums.DatabaseActions.Create;

                ResetTextDataAkontacije();
                SetStartValuesAkontacije();
                DataEnableDisableAkontacije(true);
                ActivateOutsideControlsAkontacije(true);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns true only when `_selected` is open. A closed order shows a warning and returns
        /// false. A null `_selected` throws inside the try, and the catch also returns false, so
        /// the guarded action does not run.
        /// </summary>
        private bool ZatvorenNalog()
        {
            try
            {
                if (_selected.Zatvoren)
                {
                    NXMsgBox.Show("Odabrani putni nalog je zatvoren! Otvorite putni nalog za nastavak!", "Putni nalog!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }

                return true;
            }
            catch { return false; }
        }

        //button for add new row in data grid
        private void btnDodajPutniNaloziAkontacije_Click(object sender, RoutedEventArgs e)
        {
            // A closed order stops the add before any input is cleared or the mode is changed.
            if (!ZatvorenNalog()) return;

            DodajAkontacije();
        }

        //button for edit new row in data grid
        private void btnUrediPutniNaloziAkontacije_Click(object sender, RoutedEventArgs e)
        {
            // A closed order stops the edit before the inputs are refilled.
            if (!ZatvorenNalog()) return;

            UrediAkontacije();
        }

        //button for remove row
        private void btnRemovePutniNaloziAkontacije_Click(object sender, RoutedEventArgs e)
        {
            // A closed order stops removal before the confirmation prompt is shown.
            if (!ZatvorenNalog()) return;

            IzbrisiAkontacije();
        }

        private void FocusMainTextBoxForDataAkontacije()
        {
        }
        #endregion

    }
}
