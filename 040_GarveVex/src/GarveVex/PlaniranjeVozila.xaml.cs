/*
 * Saves PutniNaloziStavke rows for the header held in _selected and drives the edit form for its
 * PutniNaloziDnevniceObracun rows, all within one partial UserControl. A save first runs
 * ValidacijaPutniNaloziStavke, then copies the form controls into a new or the selected entity
 * according to DbActions_PutniNaloziStavke, writes it through DSPutniNaloziStavke, and finally
 * reloads the view and reselects the saved row. The Dnevnice methods form a small mode cycle:
 * DodajDnevnice or UrediDnevnice set DbActions_PutniNaloziDnevniceObracun and unlock the form, and
 * the cancel path sets it back to None and locks the form again. Both grids load their rows by the
 * Id of _selected, and deleting a Dnevnice row only marks it inactive. Most methods catch and
 * discard exceptions, so failures in them show no message.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using DataServicePutniNalozi;
using HelpManager;
using NXControlLibrary.UserControls;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNalozi.xaml
    /// </summary>
    public partial class PutniNalozi : UserControl
    {
        #region "PutniNaloziStavke"

        /// <summary>
        /// Spremanje podataka u bazu
        /// </summary>
        private void btnSpremiPutniNaloziStavke_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Validation shows its own messages, so a false return just ends the save with the
                // form still open and the mode unchanged.
                if (!ValidacijaPutniNaloziStavke())
                    return;

                // Stays null unless an add succeeds or an update finds a selected row. The
                // reselection step after the switch reads it.
                PutniNaloziStavke itemSel = null;
                // For any action other than Add or Update nothing is written, but the lock, reset
                // and reload steps after the switch still run.
                switch (DbActions_PutniNaloziStavke)
                {
                    case HelpEnums.DatabaseActions.Add:
                        {
                            PutniNaloziStavke newItem = new PutniNaloziStavke();

                            // SelectedValue is unboxed straight to short, which works only if the
                            // combo's value is boxed as exactly a short. Any other boxed type
                            // throws InvalidCastException, which the outer handler shows as a
                            // message.
                            if (txtMjestoOdredista.SelectedItem != null)
                                newItem.MjestoOdredista_Id = (short)txtMjestoOdredista.SelectedValue;
                            else
                                newItem.MjestoOdredista_Id = null;

                            if (txtMjestoPolazisteTocke.SelectedItem != null)
                                newItem.MjestoPolazista_Id = (short)txtMjestoPolazisteTocke.SelectedValue;
                            else
                                newItem.MjestoPolazista_Id = null;

                            // Ties the new item to the header currently held in _selected; Update
                            // below leaves this link as stored.
                            newItem.PutniNaloziZaglavlje_Id = _selected.Id;

                            newItem.Vozac = txtVozac.IsChecked.Value ? true : false;

                            // Both odometer readings are copied as entered. A zero end reading
                            // gets here only if the user confirmed it during validation, when the
                            // category computes kilometres.
                            newItem.PocetnoStanjeKm = txtPocetnoStanjeKm.ValueAsI32;
                            newItem.ZavrsnoStanjeKm = txtZavrsnoStanjeKm.ValueAsI32;

                            if (txtDatumVrijemeDolaska.SelectedDate != null)
                                newItem.DatumVrijemeDolaska = txtDatumVrijemeDolaska.SelectedDate.Value;
                            else
                                newItem.DatumVrijemeDolaska = null;

                            if (txtDatumVrijemeOdlaska.SelectedDate != null)
                                newItem.DatumVrijemeOdlaska = txtDatumVrijemeOdlaska.SelectedDate.Value;
                            else
                                newItem.DatumVrijemeOdlaska = null;

                            // Unboxed as int, unlike the short place ids above, so the combo's
                            // value type must match exactly.
                            if (txtPrijevoznoSredstvo.SelectedItem != null)
                                newItem.PrijevoznoSredstvo_Id = (int)txtPrijevoznoSredstvo.SelectedValue;
                            else
                                newItem.PrijevoznoSredstvo_Id = null;

                            newItem.Aktivan = true;

                            if (txtKategorijaPrijevoza.SelectedItem != null)
                                newItem.PutniNaloziKategorijaVozila_Id = (int)txtKategorijaPrijevoza.SelectedValue;
                            else
                                newItem.PutniNaloziKategorijaVozila_Id = null;

                            // This check runs before the insert below, so it looks at the header's
                            // items without the one being added.
                            newItem.PrviZapis = DSPutniNaloziStavke.CheckIfFirstItem(_selected.Id, true) == true;

                            // The border date is kept only when the checkbox is ticked and a date
                            // is picked. An unticked or indeterminate box clears it. Validation
                            // already rejects a ticked box with no date, so the inner null branch
                            // is only a fallback.
                            if (txtPrijelazGranice.IsChecked != null)
                                if (txtPrijelazGranice.IsChecked.Value)
                                    if (txtDatumVrijemePrijelazGraniceOdlazak.SelectedDate != null)
                                        newItem.DatumVrijemePrijelazGraniceOdlazak = txtDatumVrijemePrijelazGraniceOdlazak.SelectedDate.Value;
                                    else
                                        newItem.DatumVrijemePrijelazGraniceOdlazak = null;
                                else
                                    newItem.DatumVrijemePrijelazGraniceOdlazak = null;
                            else
                                newItem.DatumVrijemePrijelazGraniceOdlazak = null;

                            newItem.Aktivan = true;

                            // itemSel is set only when the insert succeeds, so a failed add leaves
                            // no row to reselect.
                            if (DSPutniNaloziStavke.AddPutniNaloziStavke(newItem))
                            {
                                itemSel = newItem;
                                NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1);
                            }
                            else
                                NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                        break;
                    case HelpEnums.DatabaseActions.Update:
                        {
                            PutniNaloziStavke newItem = GetSelectedItemPlaniranje();
                            // With no selected row, break leaves the switch, but the lock, reset
                            // and reload after the switch still run.
                            if (newItem == null)
                            {
                                NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Hand);
                                break;
                            }
                            if (txtMjestoOdredista.SelectedItem != null)
                                newItem.MjestoOdredista_Id = (short)txtMjestoOdredista.SelectedValue;
                            else
                                newItem.MjestoOdredista_Id = null;

                            if (txtMjestoPolazisteTocke.SelectedItem != null)
                                newItem.MjestoPolazista_Id = (short)txtMjestoPolazisteTocke.SelectedValue;
                            else
                                newItem.MjestoPolazista_Id = null;

                            // Unlike Add, Update does not touch the header link or PrviZapis, so
                            // both keep their stored values.
                            newItem.Vozac = txtVozac.IsChecked.Value ? true : false;

                            newItem.PocetnoStanjeKm = txtPocetnoStanjeKm.ValueAsI32;
                            newItem.ZavrsnoStanjeKm = txtZavrsnoStanjeKm.ValueAsI32;

                            if (txtDatumVrijemeDolaska.SelectedDate != null)
                                newItem.DatumVrijemeDolaska = txtDatumVrijemeDolaska.SelectedDate.Value;
                            else
                                newItem.DatumVrijemeDolaska = null;

                            if (txtDatumVrijemeOdlaska.SelectedDate != null)
                                newItem.DatumVrijemeOdlaska = txtDatumVrijemeOdlaska.SelectedDate.Value;
                            else
                                newItem.DatumVrijemeOdlaska = null;

                            if (txtPrijevoznoSredstvo.SelectedItem != null)
                                newItem.PrijevoznoSredstvo_Id = (int)txtPrijevoznoSredstvo.SelectedValue;
                            else
                                newItem.PrijevoznoSredstvo_Id = null;

                            if (txtPrijelazGranice.IsChecked != null)
                                if (txtPrijelazGranice.IsChecked.Value)
                                    if (txtDatumVrijemePrijelazGraniceOdlazak.SelectedDate != null)
                                        newItem.DatumVrijemePrijelazGraniceOdlazak = txtDatumVrijemePrijelazGraniceOdlazak.SelectedDate.Value;
                                    else
                                        newItem.DatumVrijemePrijelazGraniceOdlazak = null;
                                else
                                    newItem.DatumVrijemePrijelazGraniceOdlazak = null;
                            else
                                newItem.DatumVrijemePrijelazGraniceOdlazak = null;

                            // Update also sets Aktivan back to true.
                            newItem.Aktivan = true;

                            if (txtKategorijaPrijevoza.SelectedItem != null)
                                newItem.PutniNaloziKategorijaVozila_Id = (int)txtKategorijaPrijevoza.SelectedValue;
                            else
                                newItem.PutniNaloziKategorijaVozila_Id = null;

                            if (DSPutniNaloziStavke.UpdatePutniNaloziStavke(newItem))
                                NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1);
                            else
                                NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Hand);

                            // Set whether or not the update succeeded, so the row is reselected in
                            // either case.
                            itemSel = newItem;
                        }
                        break;

                }
                // Whatever the switch did, the form is locked, cleared and reloaded, and the mode
                // goes back to None. A later save click therefore writes nothing until Add or
                // Update is chosen again.
                DataEnableDisablePlaniranje(false);
                ResetTextDataPlaniranje();
                LoadDataPlaniranje();
                DbActions_PutniNaloziStavke = HelpEnums.DatabaseActions.None;
                FillInfo(_selected);
                try
                {
                    // Matches by Id instead of by reference, so it finds the row in whatever list
                    // the grid holds after the reload. Any failure here, such as a null itemSel,
                    // is absorbed by the empty catch below and just leaves no row selected.
                    var itemRed = dgPutniNaloziStavke.CustDataGrid.Items.Cast<PutniNaloziStavke>().ToList().Where(x => x.Id == itemSel.Id).FirstOrDefault();
                    if (itemRed != null)
                        dgPutniNaloziStavke.CustDataGrid.SelectedItem = itemRed;


                }
                catch { }
            }
            catch (Exception ed)
            {
                // An exception anywhere above, including a failed unboxing cast, is shown to the
                // user. The form is then locked and cleared and the mode reset, but the grid is
                // not reloaded.
                NXMsgBox.Show(ed.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                DataEnableDisablePlaniranje(false);
                ResetTextDataPlaniranje();
                DbActions_PutniNaloziStavke = HelpEnums.DatabaseActions.None;
            }
        }

        /// <summary>
        /// Metoda za validaciju podataka
        /// </summary>
        private bool ValidacijaPutniNaloziStavke()
        {
            try
            {
                // Messages for every missing field are collected first and shown together in one
                // box.
                StringBuilder sb = new StringBuilder();


                // Both the departure and the arrival date are required.
                if (!txtDatumVrijemeOdlaska.SelectedDate.HasValue)
                    sb.AppendLine($" Potrebno je navesti vrijeme odlaska ");

                if (!txtDatumVrijemeDolaska.SelectedDate.HasValue)
                    sb.AppendLine($" Potrebno je navesti vrijeme dolaska ");

                // A border date is required only when the checkbox is ticked; an indeterminate box
                // counts as unticked.
                if (txtPrijelazGranice.IsChecked != null)
                    if (txtPrijelazGranice.IsChecked.Value)
                        if (!txtDatumVrijemePrijelazGraniceOdlazak.SelectedDate.HasValue)
                            sb.AppendLine($"Odabrali ste prijelaz granice! Potrebno je odabrati vrijeme prelaska granice!");
                bool ostaloVan = false;
                // The destination is required.
                if (txtMjestoOdredista.SelectedItem == null)
                    sb.AppendLine("Potrebno je odabrati odredište!");
                else
                {
                    var drzava = (txtMjestoOdredista.SelectedItem as PutniNaloziOdrediste).Drzava.Naziv;
                    if (drzava.ToUpper().Contains("HRVATSKA"))
                        ostaloVan = false;
                    else
                        ostaloVan = true;
                }

                if (txtDjelatnik.SelectedItem == null)
                    sb.AppendLine("Potrebno je odabrati djelatnika!");

                if (!txtDatumIzdavanja.SelectedDate.HasValue)
                    sb.AppendLine("Potrebno je odabrati datum izdavanja putnog naloga!");

                bool isFirst = DSPutniNaloziStavke.CheckIfFirstItem(_selected.Id,true);

                if (txtPrijevoznoSredstvo.SelectedItem == null)
                    sb.AppendLine("Potrebno je odabrati prijevozno sredstvo!");


                // The category is required. When it has RacunanjeKilometraze set, a zero end
                // reading needs an explicit Yes from the user.
                if (txtKategorijaPrijevoza.SelectedItem == null)
                {
                    sb.AppendLine("Potrebno je odabrati kategoriju vozila!");
                }
                else
                {
                    if ((txtKategorijaPrijevoza.SelectedItem as PutniNaloziKategorijaVozila).RacunanjeKilometraze)
                    {
                        // This prompt appears before the collected messages are shown, so
                        // answering No returns false at once and the user never sees the other
                        // missing fields. For example, with a category that computes kilometres
                        // and ZavrsnoStanjeKm at 0, Yes goes on to the remaining checks and No
                        // cancels the save.
                        if ((txtZavrsnoStanjeKm.ValueAsDbl == 0))
                            if (NXMsgBox.Show($"Jeste li sigurni da ne želite upisati završno stanje km ?", "Završno stanje km?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                                return false;
                    }
                }

                // Any collected message blocks the save, and all lines appear after the fixed
                // prefix in one message box.
                if (sb.Length > 0)
                {
                    NXMsgBox.Show("Neki podaci nisu ispravni: " + sb.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                // Any exception during the checks makes validation fail with no message shown, so
                // the save click then does nothing.
                return false;
            }
        }







        #endregion

        #region "Dnevnice"

        private void CustDataGrid_SelectionChangedDnevnice(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // A cleared selection, or an item of another type, gives null here and leaves the
                // form as it is.
                PutniNaloziDnevniceObracun selItem = (dgPutniNaloziDnevniceObracun.CustDataGrid.SelectedItem as PutniNaloziDnevniceObracun);
                if (selItem == null)
                    return;
                FillDataInTxtDnevnice(selItem);
            }
            catch
            {

            }

        }

        /// <summary>
        /// Metoda koja puni kontrole sa podacima
        /// </summary>
        /// <param name="item">Stavka sa podacima</param>
        private void FillDataInTxtDnevnice(PutniNaloziDnevniceObracun item)
        {
            try
            {
                if (item == null)
                    return;

                // Values are copied one to one into decimal controls through ValueAsDcm.
                txtBrojDnevnica.ValueAsDcm = item.BrojDnevnica;
                txtIznosKunski.ValueAsDcm = item.IznosKunski;
                txtIznosUValuti.ValueAsDcm = item.IznosUValuti;
                txtTecajVrijednost.ValueAsDcm = item.TecajVrijednost;
                txtValutaDnevnice.SelectedValue = item.Valuta_Id;
                txtIznosDnevnice.ValueAsDcm = item.IznosDnevnice;
                // Nullable fields fall back to 0 and false, so these controls always get a
                // definite value.
                txtBrojSatiDnevnica.ValueAsDcm = item.BrojSati == null ? 0 : item.BrojSati.Value;
                // The precomputed text from BrojSatMinute is shown as it is.
                lblBrojSatiMinute.Text = item.BrojSatMinute;
                txtDrzaveDnevnica.SelectedValue = item.Drzava_Id;

                txtUkljucenRucakDnevnice.IsChecked = item.UkljucenRucak == null ? false : item.UkljucenRucak.Value;
                txtUkljucenaVeceraDnevnice.IsChecked = item.UkljucenaVecera == null ? false : item.UkljucenaVecera.Value;

            }
            catch
            {

            }
        }

        private void ResetTextDataDnevnice()
        {
            try
            {
                // Numeric fields go back to zero through ValueAsDbl, while the hours field uses
                // ValueAsDcm; both end at zero.
                txtBrojDnevnica.ValueAsDbl = 0;
                txtIznosKunski.ValueAsDbl = 0;
                txtIznosUValuti.ValueAsDbl = 0;
                txtTecajVrijednost.ValueAsDbl = 0;
                // The currency combo gets both SelectedIndex -1 and SelectedItem null, leaving
                // nothing selected.
                txtValutaDnevnice.SelectedIndex = -1;
                txtValutaDnevnice.SelectedItem = null;
                txtIznosDnevnice.ValueAsDbl = 0;
                txtDrzaveDnevnica.SelectedItem = null;

                txtBrojSatiDnevnica.ValueAsDcm = 0;
                // The hours label shows "---" when no row is loaded.
                lblBrojSatiMinute.Text = "---";
                txtUkljucenRucakDnevnice.IsChecked = false;
                txtUkljucenaVeceraDnevnice.IsChecked = false;

            }
            catch
            {

            }
        }

        /// <summary>
        /// true opens the form for editing: the input controls and the save, select and cancel
        /// buttons are enabled, while the add, edit and remove buttons and the grid are disabled,
        /// so the selected row cannot change during an edit. false does the reverse, and the
        /// parameter defaults to true.
        /// </summary>
        private void DataEnableDisableDnevnice(bool value = true)
        {
            try
            {
                txtBrojDnevnica.IsEnabled = value;
                txtIznosKunski.IsEnabled = value;
                txtIznosUValuti.IsEnabled = value;
                txtTecajVrijednost.IsEnabled = value;
                txtValutaDnevnice.IsEnabled = value;
                txtIznosDnevnice.IsEnabled = value;
                btnSpremiPutniNaloziDnevniceObracun.IsEnabled = value;
                btnOdabirDnevnice.IsEnabled = value;
                btnPonistiPutniNaloziDnevniceObracun.IsEnabled = value;
                txtBrojSatiDnevnica.IsEnabled = value;
                lblBrojSatiMinute.IsEnabled = value;
                txtDrzaveDnevnica.IsEnabled = value;
                txtUkljucenRucakDnevnice.IsEnabled = value;
                txtUkljucenaVeceraDnevnice.IsEnabled = value;

                btnDodajPutniNaloziDnevniceObracun.IsEnabled = !value;
                btnUrediPutniNaloziDnevniceObracun.IsEnabled = !value;
                btnRemovePutniNaloziDnevniceObracun.IsEnabled = !value;
                dgPutniNaloziDnevniceObracun.IsEnabled = !value;
            }
            catch
            {

            }
        }

        private void LoadDataDnevnice()
        {
            try
            {
                // With no header in _selected, the grid is just emptied.
                if (_selected != null)
                {
                    // The grid is emptied before the fetch, so if the data service throws, the
                    // grid stays empty instead of showing the previous rows.
                    dgPutniNaloziDnevniceObracun.CustDataGrid.ItemsSource = null;

                    // The fetched rows are stored in listaSvihPutniNaloziDnevniceObracun and bound
                    // to the grid, so both refer to the same list.
                    listaSvihPutniNaloziDnevniceObracun = DSPutniNaloziDnevniceObracun.GetAllPutniNaloziDnevniceObracunByZaglavljeId(_selected.Id, true).ToList();
                    dgPutniNaloziDnevniceObracun.CustDataGrid.ItemsSource = listaSvihPutniNaloziDnevniceObracun;
                }
                else
                {
                    dgPutniNaloziDnevniceObracun.CustDataGrid.ItemsSource = null;
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Follows the same pattern as LoadDataDnevnice for the loko grid: clear first, then fill
        /// by the header Id, keeping the list in listaSvihPutniNaloziTroskoviPrijevoza as well.
        /// </summary>
        private void LoadDataLoko()
        {
            try
            {
                if (_selected != null)
                {
                    dgPutniNaloziLoko.CustDataGrid.ItemsSource = null;

                    listaSvihPutniNaloziTroskoviPrijevoza = DSPutniNaloziLokoVoznja.GetPutniNaloziLokoVoznjaByPutniNalogId(_selected.Id).ToList();
                    dgPutniNaloziLoko.CustDataGrid.ItemsSource = listaSvihPutniNaloziTroskoviPrijevoza;
                }
                else
                {
                    dgPutniNaloziLoko.CustDataGrid.ItemsSource = null;
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Metoda za poništavanje rada
        /// </summary>
        private void btnPonistiPutniNaloziDnevniceObracun_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clears the form, locks it, switches the outside controls back and sets the mode
                // to None, in that order.
                ResetTextDataDnevnice();
                DataEnableDisableDnevnice(false);
                ActivateOutsideControlsDnevnice(false);
                DbActions_PutniNaloziDnevniceObracun = HelpEnums.DatabaseActions.None;
            }
            catch
            {
                // If the reset or lock throws, the outside controls are still switched back with
                // false, but the mode is left as it was.
                ActivateOutsideControlsDnevnice(false);
            }
        }

        /// <summary>
        /// Osvjezenje podataka
        /// </summary>
        private void btnOsvjeziDnevnice_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reloads only the grid; values already in the form controls stay as they are.
                LoadDataDnevnice();
            }
            catch
            {

            }
        }

        private void SetStartValuesDnevnice()
        {
            try
            {
                // A new entry starts with BrojDnevnica at 1.
                txtBrojDnevnica.ValueAsDcm = 1;
                // Focus is queued at Input priority instead of being set now. DodajDnevnice calls
                // this before DataEnableDisableDnevnice(true), and a disabled control cannot take
                // focus, so the deferred call runs after the form is enabled.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, (System.Threading.ThreadStart)(() =>
                {
                    txtIznosDnevnice.Focus();
                }));
            }
            catch
            {

            }
        }

        /// <summary>
        /// Dohvat selektirane stavke
        /// </summary>
        private PutniNaloziDnevniceObracun GetSelectedItemDnevnice()
        {
            try
            {
                // Returns null when nothing is selected or the selection is not a
                // PutniNaloziDnevniceObracun.
                if (dgPutniNaloziDnevniceObracun.CustDataGrid.SelectedItem != null)
                    return dgPutniNaloziDnevniceObracun.CustDataGrid.SelectedItem as PutniNaloziDnevniceObracun;
                else
                    return null;
            }
            catch
            {
                return null;
            }
        }

        private void UrediDnevnice()
        {
            // With no selection, FillDataInTxtDnevnice returns early, so the form opens in Update
            // mode showing whatever values the controls already hold.
            PutniNaloziDnevniceObracun selItem = GetSelectedItemDnevnice();
            FillDataInTxtDnevnice(selItem);

            // The mode is set before the form is unlocked, and the outside controls are switched
            // last.
            DbActions_PutniNaloziDnevniceObracun = HelpEnums.DatabaseActions.Update;
            DataEnableDisableDnevnice(true);
            FocusMainTextBoxForDataDnevnice();

            ActivateOutsideControlsDnevnice(true);
        }

        private void IzbrisiDnevnice()
        {
            try
            {
                var selItem = GetSelectedItemDnevnice();

                // Nothing happens without a selected row, and the user must confirm with Yes
                // before anything is changed.
                if (selItem == null)
                {
                    NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                if (NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

                // Deleting only marks the row inactive and writes it back through the update call.
                // It is not removed from storage here.
                selItem.Aktivan = false;

                // The grid is reloaded only on success; a failed update shows no message.
                if (DSPutniNaloziDnevniceObracun.UpdatePutniNaloziDnevniceObracun(selItem))
                {
                    NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    LoadDataDnevnice();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Dodavanje stavke
        /// </summary>
        private void DodajDnevnice()
        {
            try
            {
                // The mode is set first, then the form is cleared and given its start values
                // before being unlocked, which lets the deferred focus in SetStartValuesDnevnice
                // land on an enabled control.
                DbActions_PutniNaloziDnevniceObracun = HelpEnums.DatabaseActions.Add;
                ResetTextDataDnevnice();
                SetStartValuesDnevnice();
                DataEnableDisableDnevnice(true);
                ActivateOutsideControlsDnevnice(true);
            }
            catch (Exception)
            {

            }
        }

        private void btnDodajPutniNaloziDnevniceObracun_Click(object sender, RoutedEventArgs e)
        {
            // ZatvorenNalog acts as a gate: when it returns false, the add does not start. The
            // same check guards the edit and remove handlers below.
            if (!ZatvorenNalog())
                return;

            DodajDnevnice();
        }

        private void btnUrediPutniNaloziDnevniceObracun_Click(object sender, RoutedEventArgs e)
        {
            if (!ZatvorenNalog())
                return;

            UrediDnevnice();
        }

        private void btnRemovePutniNaloziDnevniceObracun_Click(object sender, RoutedEventArgs e)
        {
            if (!ZatvorenNalog())
                return;

            IzbrisiDnevnice();
        }

        private void FocusMainTextBoxForDataDnevnice()
        {
        }

        #endregion
    }
}
