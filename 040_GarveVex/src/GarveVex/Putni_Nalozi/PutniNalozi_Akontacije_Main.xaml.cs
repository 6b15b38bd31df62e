/*
 * Lets the user save advance payments for the selected travel-order header and add, edit or
 * soft-delete that header's route items in a form next to a grid. Saving an advance validates the
 * form, then builds or updates an entity from the controls and sends it to the data service.
 * Afterwards it clears and disables the form, reloads the grid and reselects the saved row by Id.
 * Route items follow the same pattern: the buttons check ZatvorenNalog, set
 * DbActions_PutniNaloziStavke, fill or prefill the fields, and switch between browsing and editing
 * with DataEnableDisablePlaniranje. All of this shares the header `_selected`, the two DbActions
 * mode fields and the grid contents.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using DataEvvarenMain;
using DataServicePutniNalozi;
using HelpManager;
using NXControlLibrary.UserControls;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNalozi.xaml
    /// </summary>
    public partial class PutniNalozi : UserControl
    {
        #region PutniNaloziAkonacije
        /// <summary>
        /// Which branch runs depends on the mode set before the click. In every mode the form is
        /// then disabled, cleared and reloaded, and the mode is set back to NoAction. With NoAction
        /// neither branch runs, so only that cleanup happens.
        /// </summary>
        private void btnSpremiPutniNaloziAkontacije_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // ValidacijaPutniNaloziAkontacije shows its own message, so returning here keeps
                // the form in its current mode with the entered values intact.
                if (!ValidacijaPutniNaloziAkontacije())
                    return;

                // Holds the entity whose Id is reselected after the reload. It stays null when an
                // add fails.
                PutniNaloziAkontacije itemSel = null;

                switch (DbActions_PutniNaloziAkontacije)
                {
                    case HelpEnums.DatabaseActions.Add:

                        PutniNaloziAkontacije item = new PutniNaloziAkontacije();
                        item.Iznos = txtIznosAkontacije.ValueAsDcm;
                        item.PutniTroskoviZaglavlje_Id = _selected.Id;
                        // Validation has already rejected a missing date, so .Value does not throw
                        // here.
                        item.DatumIsplate = txtDatumIsplateAkontacije.SelectedDate.Value;
                        item.TecajIznos = txtTecajIznosAkontacije.ValueAsDcm;
                        item.Napomena = txtNapomenaAkontacije.Text;
                        item.IznosDev = txtIznosDevAkontacija.ValueAsDcm;
                        // On add, an empty currency combo leaves Valuta_Id at its default. The
                        // cast unboxes SelectedValue, so a boxed value of any type other than
                        // short throws and is reported by the outer catch.
                        if (txtValutaAkontacije.SelectedItem != null)
                            item.Valuta_Id = (short)txtValutaAkontacije.SelectedValue;

                        // Validation already requires a payment method, so this check only guards
                        // the unboxing cast.
                        if (txtNacinIsplateAkontacije.SelectedItem != null)
                            item.NacinIsplate_Id = (int)txtNacinIsplateAkontacije.SelectedValue;
                        item.Aktivan = true;

                        // itemSel is set only on success, and the reselection below reads item.Id
                        // after this call.
                        if (DSPutniNaloziAkontacije.AddPutniNaloziAkontacije(item))
                        {
                            NXMsgBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1);
                            itemSel = item;
                        }
                        else
                            NXMsgBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                        break;

                    case HelpEnums.DatabaseActions.Edit:

                        // Edit changes the object currently selected in the grid in place. If
                        // nothing is selected, it reports failure and still falls through to the
                        // shared cleanup.
                        PutniNaloziAkontacije edit = GetSelectedItemAkontacije();
                        if (edit == null)
                        {
                            NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                            break;
                        }

                        edit.Iznos = txtIznosAkontacije.ValueAsDcm;
                        edit.PutniTroskoviZaglavlje_Id = _selected.Id;
                        edit.DatumIsplate = txtDatumIsplateAkontacije.SelectedDate.Value;
                        edit.TecajIznos = txtTecajIznosAkontacije.ValueAsDcm;
                        edit.IznosDev = txtIznosDevAkontacija.ValueAsDcm;
                        // Unlike add, edit writes null when the combo is empty, so clearing the
                        // currency or payment method removes the stored value.
                        if (txtValutaAkontacije.SelectedItem != null)
                            edit.Valuta_Id = (short)txtValutaAkontacije.SelectedValue;
                        else
                            edit.Valuta_Id = null;
                        edit.Napomena = txtNapomenaAkontacije.Text;

                        if (txtNacinIsplateAkontacije.SelectedItem != null)
                            edit.NacinIsplate_Id = (int)txtNacinIsplateAkontacije.SelectedValue;
                        else
                            edit.NacinIsplate_Id = null;

                        if (DSPutniNaloziAkontacije.UpdatePutniNaloziAkontacije(edit))
                            NXMsgBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1);
                        else
                            NXMsgBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Error);
                        // Set whether or not the update succeeded, so the edited row is reselected
                        // either way.
                        itemSel = edit;
                        break;
                }

                // Order matters: the grid is reloaded before reselection, and the mode is reset
                // only after the form is disabled.
                DataEnableDisableAkontacije(false);
                ResetTextDataAkontacije();
                LoadDataAkontacije();
                ActivateOutsideControlsAkontacije(false);
                DbActions_PutniNaloziAkontacije = HelpEnums.DatabaseActions.NoAction;

                try
                {
                    //default
                    PutniNaloziAkontacije a = dgPutniNaloziAkontacije.CustDataGrid.Items.Cast<PutniNaloziAkontacije>().ToList()
                        .Where(x => x.Id == itemSel.Id).FirstOrDefault();
                    if (a != null)
                        dgPutniNaloziAkontacije.CustDataGrid.SelectedItem = a;
                }
                catch { }

            }
            catch (Exception ex)
            {
                // On an exception the form is cleared and the mode is reset, but the grid is not
                // reloaded and ActivateOutsideControlsAkontacije is not called.
                NXMsgBox.Show(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                DataEnableDisableAkontacije(false);
                ResetTextDataAkontacije();
                DbActions_PutniNaloziAkontacije = HelpEnums.DatabaseActions.NoAction;
            }
        }

        /// <summary>
        /// Collects every problem into one message so the user sees all missing fields at once. The
        /// rules are: a date is required, a payment method is required, the amount must be nonzero,
        /// and a foreign amount may not go with a currency flagged ValutaKnjizenja.
        /// </summary>
        private bool ValidacijaPutniNaloziAkontacije()
        {
            try
            {
                StringBuilder message = new StringBuilder();

                if (txtDatumIsplateAkontacije.SelectedDate.HasValue == false)
                    message.AppendLine(" Potrebno je navesti datum isplate ");

                if (txtNacinIsplateAkontacije.SelectedItem == null)
                    message.AppendLine(" Potrebno je odabrati način isplate ");

                // Only exactly zero fails; a negative amount such as -10 passes.
                if (txtIznosAkontacije.ValueAsDbl == 0)
                    message.AppendLine(" Potrebno je upisati iznos isplate ");

                if (txtValutaAkontacije.SelectedItem != null)
                {
                    var a = txtValutaAkontacije.SelectedItem as Valuta;
                    // Example: a currency with ValutaKnjizenja true and IznosDev 50 is rejected,
                    // while IznosDev 0 passes. When no currency is selected, the foreign amount is
                    // not checked at all.
                    if (a != null && a.ValutaKnjizenja && txtIznosDevAkontacija.ValueAsDbl != 0)
                        message.AppendLine("Upisan je devizni iznos a nije odabrana devizna valuta. Potrebno je odabrati deviznu valutu!");
                }

                if (message.Length > 0)
                {
                    // AppendLine puts each problem on its own line after the prefix.
                    NXMsgBox.Show("Neki podaci nisu ispravni: " + message.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
                else
                    return true;
            }
            catch (Exception) { return false; }

        }
        #endregion

        #region "Stavke"

        /// <summary>
        /// Shows the clicked route item in the form. A null selection, such as after the
        /// ItemsSource is cleared, leaves the fields unchanged.
        /// </summary>
        private void CustDataGrid_SelectionChangedPlaniranje(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                PutniNaloziStavke selectedItem = dgPutniNaloziStavke.CustDataGrid.SelectedItem as PutniNaloziStavke;

                if (selectedItem == null)
                    return;
                else
                    FillDataInTxtPlaniranje(selectedItem);
            }
            catch { }
        }

        /// <summary>
        /// Each nullable Id either selects the matching combo value or clears the combo, and
        /// missing odometer readings become 0. txtPrijedenoKmPlaniranje is not filled here.
        /// </summary>
        private void FillDataInTxtPlaniranje(PutniNaloziStavke item)
        {
            try
            {
                if (item == null)
                    return;

                //mjesto polazista
                if (item.MjestoPolazista_Id.HasValue)
                    txtMjestoPolazisteTocke.SelectedValue = item.MjestoPolazista_Id.Value;
                else
                    txtMjestoPolazisteTocke.SelectedItem = null;

                //mjesto odredista
                if (item.MjestoOdredista_Id.HasValue)
                    txtMjestoOdredista.SelectedValue = item.MjestoOdredista_Id.Value;
                else
                    txtMjestoOdredista.SelectedItem = null;

                //prijevozno sredstvo
                if (item.PrijevoznoSredstvo_Id.HasValue)
                    txtPrijevoznoSredstvo.SelectedValue = item.PrijevoznoSredstvo_Id.Value;
                else
                    txtPrijevoznoSredstvo.SelectedItem = null;

                // pocetno stanje km
                if (item.PocetnoStanjeKm.HasValue)
                    txtPocetnoStanjeKm.ValueAsI32 = item.PocetnoStanjeKm.Value;
                else
                    txtPocetnoStanjeKm.ValueAsI32 = 0;

                //zavrsno stanje km
                if (item.ZavrsnoStanjeKm.HasValue)
                    txtZavrsnoStanjeKm.ValueAsI32 = item.ZavrsnoStanjeKm.Value;
                else
                    txtZavrsnoStanjeKm.ValueAsI32 = 0;

                //kategorija prijevoza
                if (item.PutniNaloziKategorijaVozila_Id.HasValue)
                    txtKategorijaPrijevoza.SelectedValue = item.PutniNaloziKategorijaVozila_Id;
                else
                    txtKategorijaPrijevoza.SelectedItem = null;

                // The border-crossing checkbox is derived only from whether the item has a
                // departure border-crossing time.
                if (item.DatumVrijemePrijelazGraniceOdlazak != null)
                {
                    txtPrijelazGranice.IsChecked = true;
                    txtDatumVrijemePrijelazGraniceOdlazak.SelectedDate = item.DatumVrijemePrijelazGraniceOdlazak;
                }
                else
                {
                    txtPrijelazGranice.IsChecked = false;
                    txtDatumVrijemePrijelazGraniceOdlazak.SelectedDate = null;
                }

                //datum i vrijeme odlaska
                txtDatumVrijemeOdlaska.SelectedDate = item.DatumVrijemeOdlaska;

                //datum i vrijeme dolaska
                txtDatumVrijemeDolaska.SelectedDate = item.DatumVrijemeDolaska;

                //vozac
                txtVozac.IsChecked = item.Vozac;
                // The border date picker is enabled only when the driver checkbox is true; false
                // or null disables it. In UrediPlaniranje, DataEnableDisablePlaniranje runs next
                // and its last assignment disables the picker, so the state set here lasts only
                // until then.
                if (txtVozac.IsChecked.HasValue)
                    if (txtVozac.IsChecked.Value)
                        txtDatumVrijemePrijelazGraniceOdlazak.IsEnabled = true;
                    else
                        txtDatumVrijemePrijelazGraniceOdlazak.IsEnabled = false;
                else
                    txtDatumVrijemePrijelazGraniceOdlazak.IsEnabled = false;
            }
            catch { }
        }

        /// <summary>
        /// Combos get both SelectedIndex -1 and SelectedItem null. The border picker ends up empty,
        /// unchecked and disabled.
        /// </summary>
        private void ResetTextDataPlaniranje()
        {
            try
            {
                txtMjestoPolazisteTocke.SelectedIndex = -1;
                txtMjestoPolazisteTocke.SelectedItem = null;
                txtMjestoOdredista.SelectedIndex = -1;
                txtMjestoOdredista.SelectedItem = null;
                txtPrijevoznoSredstvo.SelectedIndex = -1;
                txtPrijevoznoSredstvo.SelectedItem = null;
                txtPocetnoStanjeKm.ValueAsDbl = 0;
                txtZavrsnoStanjeKm.ValueAsDbl = 0;
                txtDatumVrijemeOdlaska.SelectedDate = null;
                txtDatumVrijemeDolaska.SelectedDate = null;
                txtVozac.IsChecked = false;
                txtKategorijaPrijevoza.SelectedItem = null;
                txtKategorijaPrijevoza.SelectedIndex = -1;
                txtPrijedenoKmPlaniranje.ValueAsI32 = 0;
                txtDatumVrijemePrijelazGraniceOdlazak.SelectedDate = null;
                txtPrijelazGranice.IsChecked = false;
                txtDatumVrijemePrijelazGraniceOdlazak.IsEnabled = false;
            }
            catch { }
        }

        /// <summary>
        /// true means editing: the fields and the save/cancel buttons turn on, while the
        /// add/edit/remove buttons and the grid turn off. The grid selection therefore cannot
        /// change in the middle of an edit.
        /// </summary>
        private void DataEnableDisablePlaniranje(bool value = true)
        {
            try
            {
                txtMjestoPolazisteTocke.IsEnabled = value;
                txtMjestoOdredista.IsEnabled = value;
                txtPrijevoznoSredstvo.IsEnabled = value;
                txtPocetnoStanjeKm.IsEnabled = value;
                txtZavrsnoStanjeKm.IsEnabled = value;
                txtDatumVrijemeOdlaska.IsEnabled = value;
                txtDatumVrijemeDolaska.IsEnabled = value;
                // Overridden by the assignment below, so after this method the border picker is
                // disabled whatever value is passed.
                txtDatumVrijemePrijelazGraniceOdlazak.IsEnabled = value;
                txtVozac.IsEnabled = value;
                btnPonistiPutniNaloziStavke.IsEnabled = value;
                btnSpremiPutniNaloziStavke.IsEnabled = value;
                btnDodajOdrediste.IsEnabled = value;
                btnSkiniOdrediste.IsEnabled = value;
                btnDodajPrijevoznoSredstvo.IsEnabled = value;
                btnSkiniPrijevoznoSredstvo.IsEnabled = value;
                txtKategorijaPrijevoza.IsEnabled = value;
                btnDodajKategorijuPrijevoza.IsEnabled = value;
                btnSkiniKategorijuPrijevoza.IsEnabled = value;
                btnDodajTockePolaziste.IsEnabled = value;
                btnSkiniPolazisteTocke.IsEnabled = value;
                txtPrijedenoKmPlaniranje.IsEnabled = value;
                txtPrijelazGranice.IsEnabled = value;
                txtDatumVrijemePrijelazGraniceOdlazak.IsEnabled = false;

                // The browsing controls get the inverse of value, so exactly one of the two groups
                // is active.
                btnDodajPutniNaloziStavke.IsEnabled = !value;
                btnUrediPutniNaloziStavke.IsEnabled = !value;
                btnRemovePutniNaloziStavke.IsEnabled = !value;
                dgPutniNaloziStavke.IsEnabled = !value;
            }
            catch { }
        }

        /// <summary>
        /// A null header leaves the grid empty. Exceptions are swallowed, so a failed fetch also
        /// leaves it empty.
        /// </summary>
        private void LoadDataPlaniranje()
        {
            try
            {
                if (_selected != null)
                {
                    // The ItemsSource is cleared before the service call, so if the call throws
                    // the grid shows nothing rather than the previous header's rows.
                    dgPutniNaloziStavke.CustDataGrid.ItemsSource = null;
                    listaSvihPutniNaloziStavke = DSPutniNaloziStavke.GetAllPutniNaloziStavkeByZaglavljeId(_selected.Id, true).ToList();
                    dgPutniNaloziStavke.ReloadData = true;
                    dgPutniNaloziStavke.CustDataGrid.ItemsSource = listaSvihPutniNaloziStavke;
                }
                else
                    dgPutniNaloziStavke.CustDataGrid.ItemsSource = null;
            }
            catch { }
        }

        /// <summary>
        /// Cancel clears and disables the form. The catch still resets the mode, so a failure here
        /// cannot leave the mode at Add or Edit.
        /// </summary>
        private void btnPonistiPutniNaloziStavke_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ResetTextDataPlaniranje();
                DataEnableDisablePlaniranje(false);
                DbActions_PutniNaloziStavke = HelpEnums.DatabaseActions.NoAction;
            }
            catch { DbActions_PutniNaloziStavke = HelpEnums.DatabaseActions.NoAction; }
        }

        /// <summary>
        /// Refreshing reloads only the grid; the edit mode and form contents are untouched.
        /// </summary>
        private void btnOsvjeziPlaniranje_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadDataPlaniranje();
            }
            catch { }
        }

        /// <summary>
        /// Prefills a new route item. With an empty grid the values come from the header. Otherwise
        /// the route continues from the last row: its destination becomes the new starting point
        /// and its arrival becomes the new departure. Example: a last row A→B arriving at 14:00
        /// gives a new row starting at B and departing at 14:00.
        /// </summary>
        private void SetStartValuesPlaniranje()
        {
            try
            {
                //morao sam ovako jer mi kod dodavanja u grid broj reda u gridu postavlja da to nije nula nego 1 ili koji je red
                if (dgPutniNaloziStavke.CustDataGrid.Items.Count == 0)
                {
                    if (_selected != null)
                    {
                        if (_selected.PrijevoznoSredstvo_Id.HasValue)
                        {
                            txtPrijevoznoSredstvo.SelectedValue = _selected.PrijevoznoSredstvo_Id.Value;
                            // Calls the selection handler directly, so its logic also runs for
                            // this programmatic selection.
                            txtPrijevoznoSredstvo_SelectionChanged(true, null);
                        }

                        // This inner try isolates the vehicle/category step, so a failure there
                        // does not skip the place, date and driver prefill below.
                        try
                        {
                            if (txtPrijevoznoSredstvo.SelectedItem != null)
                            {
                                var prijevoznoSredstvo = txtPrijevoznoSredstvo.SelectedItem as PutniNaloziPrijevoznaSredstva;
                                // The category follows the vehicle. If the category is missing or
                                // has RacunanjeKilometraze false, the vehicle is cleared and
                                // odometer readings are zeroed. The km fields are enabled only
                                // when mileage counting applies.
                                txtKategorijaPrijevoza.SelectedValue = prijevoznoSredstvo.Kategorija_Id;
                                bool po = false;
                                if (txtKategorijaPrijevoza.SelectedItem == null)
                                    po = false;
                                else
                                {
                                    var kat = txtKategorijaPrijevoza.SelectedItem as PutniNaloziKategorijaVozila;
                                    if (kat != null && kat.RacunanjeKilometraze)
                                        po = true;
                                    else
                                    {
                                        po = false;
                                        txtPrijevoznoSredstvo.SelectedItem = null;
                                        txtPocetnoStanjeKm.ValueAsDbl = 0;
                                        txtZavrsnoStanjeKm.ValueAsDbl = 0;
                                    }
                                }
                                txtPocetnoStanjeKm.IsEnabled = po;
                                txtZavrsnoStanjeKm.IsEnabled = po;
                                txtPrijedenoKmPlaniranje.IsEnabled = po;
                            }
                        }
                        catch { }

                        if (_selected.MjestoPolazista_Id.HasValue)
                            txtMjestoPolazisteTocke.SelectedValue = _selected.MjestoPolazista_Id.Value;

                        if (_selected.Odrediste_Id.HasValue)
                            txtMjestoOdredista.SelectedValue = _selected.Odrediste_Id.Value;

                        if (_selected.Polazak.HasValue)
                            txtDatumVrijemeOdlaska.SelectedDate = _selected.Polazak;

                        if (_selected.Vozac)
                            txtVozac.IsChecked = true;
                    }
                }
                else
                {
                    // Uses the last row as the grid currently lists it.
                    var selected = dgPutniNaloziStavke.CustDataGrid.Items[dgPutniNaloziStavke.CustDataGrid.Items.Count - 1] as PutniNaloziStavke;
                    if (selected != null)
                    {
                        if (selected.PrijevoznoSredstvo_Id.HasValue)
                        {
                            txtPrijevoznoSredstvo.SelectedValue = selected.PrijevoznoSredstvo_Id.Value;
                            txtPrijevoznoSredstvo_SelectionChanged(true, null);
                        }
                        // Unlike the header branch, this sets only the category; the km fields
                        // keep their enabled state.
                        try
                        {
                            if (txtPrijevoznoSredstvo.SelectedItem != null)
                            {
                                var prijevoznoSredstvo = txtPrijevoznoSredstvo.SelectedItem as PutniNaloziPrijevoznaSredstva;
                                txtKategorijaPrijevoza.SelectedValue = prijevoznoSredstvo.Kategorija_Id;
                            }
                        }
                        catch { }

                        if (selected.MjestoOdredista_Id.HasValue)
                            txtMjestoPolazisteTocke.SelectedValue = selected.MjestoOdredista_Id.Value;

                        if (selected.DatumVrijemeDolaska.HasValue)
                            txtDatumVrijemeOdlaska.SelectedDate = selected.DatumVrijemeDolaska;

                        // The driver flag comes from the header, not from the previous row.
                        if (_selected.Vozac)
                            txtVozac.IsChecked = true;
                    }
                }

                // Focus is deferred because DodajPlaniranje enables the fields only after this
                // method returns. The queued callback runs after the combo is enabled, so it can
                // take focus.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                {
                    txtMjestoPolazisteTocke.Focus();
                }));
            }
            catch { }
        }

        /// <summary>
        /// Returns null when nothing is selected or the selection is not a PutniNaloziStavke.
        /// </summary>
        private PutniNaloziStavke GetSelectedItemPlaniranje()
        {
            try
            {
                if (dgPutniNaloziStavke.CustDataGrid.SelectedItem != null)
                    return dgPutniNaloziStavke.CustDataGrid.SelectedItem as PutniNaloziStavke;
                else
                    return null;
            }
            catch { return null; }
        }

        /// <summary>
        /// Has no try, so exceptions from the fill or enable steps reach the click handler.
        /// </summary>
        private void UrediPlaniranje()
        {
            if (ZatvorenNalog() == false)
                return;

            var item = GetSelectedItemPlaniranje();
            if (item == null)
                return;
            FillDataInTxtPlaniranje(item);
            DbActions_PutniNaloziStavke = HelpEnums.DatabaseActions.Edit;
            DataEnableDisablePlaniranje(true);
            FocusMainTextBoxForDataPlaniranje();
        }

        /// <summary>
        /// Deletion is soft: the item is marked inactive and saved through the update call. The
        /// grid reloads only on success; a failed update shows nothing and leaves the in-memory
        /// item with Aktivan false.
        /// </summary>
        private void IzbrisiPlaniranje()
        {
            try
            {
                if (ZatvorenNalog() == false)
                    return;

                var item = GetSelectedItemPlaniranje();
                if (item == null)
                {
                    NXMsgBox.Show("Molimo odaberite stavku za brisanje!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                else
                {
                    var pom = NXMsgBox.Show("Brisanje odabrane stavke ?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question);

                    if (pom != MessageBoxResult.Yes)
                        return;
                }
                // The flag is set before the user sees any result, which is why a failed update
                // leaves it changed.
                item.Aktivan = false;
                if (DSPutniNaloziStavke.UpdatePutniNaloziStavke(item))
                {
                    NXMsgBox.Show("Odabrana stavka uspješno izbrisana!", "Brisanje!", MessageBoxButton.OK, MessageBoxImage.Information);
                    LoadDataPlaniranje();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Order: set the mode, clear old values, prefill, then enable. Clearing first keeps a
        /// previously viewed item's values from leaking into the new one.
        /// </summary>
        private void DodajPlaniranje()
        {
            try
            {
                if (ZatvorenNalog() == false)
                    return;

                DbActions_PutniNaloziStavke = HelpEnums.DatabaseActions.Add;
                ResetTextDataPlaniranje();
                SetStartValuesPlaniranje();
                DataEnableDisablePlaniranje(true);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// ZatvorenNalog is checked here and again inside DodajPlaniranje, so it is evaluated twice
        /// per click.
        /// </summary>
        private void btnDodajPutniNaloziStavke_Click(object sender, RoutedEventArgs e)
        {
            if (ZatvorenNalog() == false)
                return;

            DodajPlaniranje();
        }

        /// <summary>
        /// As with add, ZatvorenNalog runs both here and in UrediPlaniranje.
        /// </summary>
        private void btnUrediPutniNaloziStavke_Click(object sender, RoutedEventArgs e)
        {
            if (ZatvorenNalog() == false)
                return;

            UrediPlaniranje();
        }

        /// <summary>
        /// IzbrisiPlaniranje repeats this check before asking for confirmation.
        /// </summary>
        private void btnRemovePutniNaloziStavke_Click(object sender, RoutedEventArgs e)
        {
            if (ZatvorenNalog() == false)
                return;

            IzbrisiPlaniranje();
        }

        /// <summary>
        /// Called at the end of UrediPlaniranje; its body is empty, so the edit flow moves focus
        /// nowhere.
        /// </summary>
        private void FocusMainTextBoxForDataPlaniranje()
        {
        }
        #endregion
    }
}
