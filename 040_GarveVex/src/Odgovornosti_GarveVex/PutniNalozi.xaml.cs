/*
 * Event handlers for the travel-order screen, working on the order held in _selected and on the
 * form's input controls. Editing handlers first check ZatvorenNalog() and stop when it returns
 * false. Deleting transport cost rows only sets Aktivan to false and saves the row, and the grid
 * is then reloaded. Lookup buttons open a modal NXWindow, take the row selected in the dialog's
 * grid on OK, rebuild the combo boxes and queue focus back to the field. Amount handlers recompute
 * the per-diem totals, cloning copies an order header and its child rows under a new number, and
 * the report editor is driven by DbActions_PutniNaloziIzvjesce. Most handlers swallow exceptions,
 * so a failing step simply leaves the form as it was.
 */
using DataEvvarenMain;
using DataServicePutniNalozi;
using static HelpManager.HelpEnums;
using NXControlLibrary.UserControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using GarveVex.PutniNaloziViews;
using VizitUserData;

namespace GarveVex
{
    public partial class PutniNalozi : UserControl
    {
        /// <summary>
        /// Deactivates every transport cost row of the selected order after confirmation. The whole
        /// handler is inside a try whose catch shows the exception message.
        /// </summary>
        private void btnObrisiLoko_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // ZatvorenNalog() must return true before anything is changed; it is called before
                // the null check on _selected.
                if (!ZatvorenNalog())
                    return;
                if (this._selected == null)
                    return;
                if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati obračunate troškove prijevoza?", "Brisanje?", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    return;
                // Each row is saved by its own update call. If one update throws, rows already
                // saved stay inactive, the loop stops and the error message is shown instead of
                // the success note.
                foreach (PutniNaloziLokoVoznja naloziLokoVoznja in DSPutniNaloziLokoVoznja.GetPutniNaloziLokoVoznjaByPutniNalogId(this._selected.Id))
                {
                    naloziLokoVoznja.Aktivan = false;
                    DSPutniNaloziLokoVoznja.UpdatePutniNaloziLokoVoznja(naloziLokoVoznja);
                }
                // The grid is reloaded only after all rows were updated, so it shows the rows as
                // they are after the deactivation.
                NXMsgBox.ShowAutoHide("Obračun je uspješno obrisan!", "", 1);
                this.LoadDataLoko();
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Deactivates only the row selected in the transport cost grid. Unlike the delete-all
        /// handler, any exception here is swallowed without a message.
        /// </summary>
        private void btnIzbrisiLokoOdabrano_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!ZatvorenNalog())
                    return;
                // A missing selection, or a selected item that is not a PutniNaloziLokoVoznja,
                // gives null and ends the handler with no prompt.
                PutniNaloziLokoVoznja dataContext = this.dgPutniNaloziLoko.CustDataGrid.SelectedItem as PutniNaloziLokoVoznja;
                if (dataContext == null)
                    return;
                if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati odabranu stavku troškova prijevoza?", "Brisanje?", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                    return;
                dataContext.Aktivan = false;
                DSPutniNaloziLokoVoznja.UpdatePutniNaloziLokoVoznja(dataContext);
                NXMsgBox.ShowAutoHide("Stavka je uspješno obrisana!", "", 1);
                this.LoadDataLoko();
            }
            catch
            {
            }
        }

        private void dgPutniNaloziDnevniceObracun_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Turns the kilometre inputs on or off to match the chosen vehicle category.
        /// </summary>
        private void txtKategorijaPrijevoza_SelectionChanged(
          object sender,
          SelectionChangedEventArgs e)
        {
            // Runs only while the combo or one of its children has keyboard focus. Selection
            // changes made while focus is elsewhere, for example by code loading a record, leave
            // the kilometre fields and vehicle untouched.
            if (!((UIElement)this.txtKategorijaPrijevoza).IsKeyboardFocusWithin)
                return;
            // flag becomes true only when the selected category has RacunanjeKilometraze set. No
            // selection, or a category without it, disables the fields.
            bool flag;
            if (this.txtKategorijaPrijevoza.SelectedItem == null)
            {
                flag = false;
            }
            else
            {
                PutniNaloziKategorijaVozila selectedItem = this.txtKategorijaPrijevoza.SelectedItem as PutniNaloziKategorijaVozila;
                if (selectedItem != null && selectedItem.RacunanjeKilometraze)
                {
                    flag = true;
                }
                else
                {
                    // A category without kilometre counting also clears the selected vehicle and
                    // resets start and end odometer to 0, so no stale distance stays behind the
                    // disabled fields.
                    flag = false;
                    this.txtPrijevoznoSredstvo.SelectedItem = (object)null;
                    this.txtPocetnoStanjeKm.ValueAsDbl = 0.0;
                    this.txtZavrsnoStanjeKm.ValueAsDbl = 0.0;
                }
            }
            ((UIElement)this.txtPocetnoStanjeKm).IsEnabled = flag;
            ((UIElement)this.txtZavrsnoStanjeKm).IsEnabled = flag;
            ((UIElement)this.txtPrijedenoKmPlaniranje).IsEnabled = flag;
        }

        /// <summary>
        /// Recomputes the per-diem totals from amount, count and exchange rate.
        /// </summary>
        private void CalculateDnevnica()
        {
            try
            {
                // If no currency is selected, the cast gives null and this line throws. The catch
                // then swallows it and no totals change.
                if ((this.txtValutaDnevnice.SelectedItem as Valuta).ValutaKnjizenja)
                {
                    // For the posting currency no rate is applied: amount 50 × count 2 gives
                    // 100.00 in txtIznosKunski, and txtIznosUValuti is not touched.
                    decimal valueAsDcm1 = this.txtIznosDnevnice.ValueAsDcm;
                    decimal valueAsDcm2 = this.txtBrojDnevnica.ValueAsDcm;
                    decimal num = Math.Round(valueAsDcm1 * valueAsDcm2, 2);
                    this.txtIznosKunski.ValueAsDcm = num;
                }
                else
                {
                    // For other currencies both totals are set. Amount 50, count 2 and rate 7.5
                    // give 750.00 in txtIznosKunski and 100.00 in txtIznosUValuti.
                    decimal valueAsDcm3 = this.txtIznosDnevnice.ValueAsDcm;
                    decimal valueAsDcm4 = this.txtBrojDnevnica.ValueAsDcm;
                    decimal valueAsDcm5 = this.txtTecajVrijednost.ValueAsDcm;
                    // Each total is rounded once from the full product, so the local amount is not
                    // computed from the already rounded foreign amount.
                    decimal num1 = Math.Round(valueAsDcm3 * valueAsDcm4 * valueAsDcm5, 2);
                    decimal num2 = Math.Round(valueAsDcm3 * valueAsDcm4, 2);
                    this.txtIznosKunski.ValueAsDcm = num1;
                    this.txtIznosUValuti.ValueAsDcm = num2;
                }
                // Only when the per-diem record is in Update mode are the lunch and dinner boxes
                // cleared after recalculating. The new totals are the full amounts, so reductions
                // tied to those boxes no longer apply to them.
                if (this.DbActions_PutniNaloziDnevniceObracun != DatabaseActions.Update)
                    return;
                this.txtUkljucenRucakDnevnice.IsChecked = new bool?(false);
                this.txtUkljucenaVeceraDnevnice.IsChecked = new bool?(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Recalculates when the amount field is edited by the user.
        /// </summary>
        private void txtIznosDnevnice_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The focus test skips changes made by code, such as the ValueAsDcm assignments in
                // CalculateDnevnica or btnOdabirDnevnice_Click. If sender is not an NXNumTxt, the
                // null access throws and is swallowed.
                if (!(sender as NXNumTxt).IsFocused)
                    return;
                this.CalculateDnevnica();
                // Also refreshes the hours:minutes label from txtBrojSatiDnevnica.
                this.CalculateLabelBrojSatiMinute();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows the hours field as hours:minutes, treating the fractional part as a fraction of an
        /// hour.
        /// </summary>
        private void CalculateLabelBrojSatiMinute()
        {
            try
            {
                // The whole-hours part: 7.50 gives 7.
                int int32_1 = Convert.ToInt32(Math.Truncate(Convert.ToDecimal(this.txtBrojSatiDnevnica.ValueAsDcm)));
                // The fraction is scaled to minutes: 0.50 / 100 × 60 = 0.30, rounded to 2 places,
                // then × 100 = 30. So 7.50 shows 7:30 and 7.25 shows 7:15.
                int int32_2 = Convert.ToInt32(Math.Round((Convert.ToDecimal(this.txtBrojSatiDnevnica.ValueAsDcm) - Math.Truncate(Convert.ToDecimal(this.txtBrojSatiDnevnica.ValueAsDcm))) / 100M * 60M, 2) * 100M);
                // The constructed DateTime is discarded, but its constructor throws for an hour
                // above 23 or a minute above 59. Such input therefore drops to the catch.
                new DateTime(2000, 1, 1, int32_1, int32_2, 0);
                // Minutes are not zero-padded here: 7.05 gives 3 minutes and the text 7:3.
                this.lblBrojSatiMinute.Text = int32_1.ToString() + ":" + int32_2.ToString();
            }
            catch
            {
                // Any failure, including out-of-range hours, shows 00:00.
                this.lblBrojSatiMinute.Text = new DateTime(2000, 1, 1, 0, 0, 0).ToString("HH:mm");
            }
        }

        /// <summary>
        /// Lets the user pick a departure point from the destination list dialog.
        /// </summary>
        private void btnDodajTockePolaziste_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The dialog is modal; ShowDialog returns true only on confirm, and false or null
                // otherwise.
                NXWindow window = new NXWindow((UserControl)new PutniNaloziOdredisteUC(), false, "1", true);
                if (window.ShowDialog() == true)
                {
                    // The choice is read from the dialog's own grid after it closes. A dialog
                    // closed with nothing selected still reloads the combo boxes but sets no
                    // value.
                    PutniNaloziOdrediste selectedItem = (window.UserControl as PutniNaloziOdredisteUC).dgPutniNaloziOdrediste.CustDataGrid.SelectedItem as PutniNaloziOdrediste;
                    // LoadComboBoxes(true) runs before RefreshPolazistaOdredista, so the refreshed
                    // list can contain the chosen Id before SelectedValue is set.
                    this.LoadComboBoxes(true);
                    if (selectedItem != null)
                    {
                        this.RefreshPolazistaOdredista();
                        this.txtMjestoPolazisteTocke.SelectedValue = (object)selectedItem.Id;
                        // Focus is queued at Input priority instead of called directly, so it runs
                        // after the modal window has closed and the dispatcher has handled pending
                        // work.
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => this.txtMjestoPolazisteTocke.Focus()));
                    }
                }
                else
                {
                    // On cancel the departure list is still refreshed and focus returned, but
                    // LoadComboBoxes is not called.
                    this.RefreshPolazistaOdredista();
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => this.txtMjestoPolazisteTocke.Focus()));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the departure point; setting both SelectedItem and SelectedIndex leaves the combo
        /// with no item selected.
        /// </summary>
        private void btnSkiniPolazisteTocke_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.txtMjestoPolazisteTocke.SelectedItem = (object)null;
                this.txtMjestoPolazisteTocke.SelectedIndex = -1;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Picks a final destination for the header and adds its name to the free-text destination
        /// field.
        /// </summary>
        private void btnDodajKrajnjeOdredisteZaglavlje_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NXWindow window = new NXWindow((UserControl)new PutniNaloziOdredisteUC(), false, "1", true);
                if (window.ShowDialog() == true)
                {
                    // Without a confirmed selection nothing is written to the text field or the
                    // combo.
                    PutniNaloziOdredisteUC content = window.UserControl as PutniNaloziOdredisteUC;
                    PutniNaloziOdrediste selectedItem = content.dgPutniNaloziOdrediste.CustDataGrid.SelectedItem as PutniNaloziOdrediste;
                    if (selectedItem != null)
                    {
                        this.RefreshPolazistaOdredista();
                        // The text update has its own try, so a failure here, such as a null
                        // Naziv, still lets the combo selection below go ahead.
                        try
                        {
                            string input = this.txtPutniNaloziOdredisteText.Text;
                            PutniNaloziOdrediste naloziOdrediste = selectedItem;
                            string lower = naloziOdrediste != null ? naloziOdrediste.Naziv.ToLower() : (string)null;
                            // The name is added only if the text does not already contain it,
                            // compared case-insensitively and as a substring. With text "Zagreb",
                            // choosing "Split" gives "Zagreb; Split", and choosing "zagreb" leaves
                            // it as is.
                            if (lower != null && !input.ToLower().Contains(lower))
                            {
                                // The "; " separator is added only when the text is not empty, so
                                // the first name stands alone.
                                input = input + (input.Length > 0 ? "; " : "") + naloziOdrediste.Naziv;
                                this.txtPutniNaloziOdredisteText.Text = input;
                            }
                        }
                        catch
                        {
                        }
                        // The combo is set by Id after the lists were refreshed, so a newly added
                        // destination can be found.
                        this.txtMjestoOdredistaZaglavlje.SelectedValue = (object)selectedItem.Id;
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => this.txtMjestoOdredistaZaglavlje.Focus()));
                        Console.WriteLine(selectedItem.Id);
                    }
                }
                else
                {
                    // On cancel only the lists are refreshed and focus returned; the destination
                    // text is unchanged.
                    this.RefreshPolazistaOdredista();
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => this.txtMjestoOdredistaZaglavlje.Focus()));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Empties only the free-text destinations; the header destination combo keeps its
        /// selection.
        /// </summary>
        private void btnSkiniKrajnjeOdredisteZaglavlje_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.txtPutniNaloziOdredisteText.Text = "";
            }
            catch
            {
            }
        }

        /// <summary>
        /// Picks a vehicle for the header through the vehicle list dialog, following the same
        /// confirm, reload and refocus steps as the departure picker.
        /// </summary>
        private void btnDodajPrijevoznoSredstvoZaglavlje_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NXWindow window = new NXWindow((UserControl)new UCPrijevoznaSredstva(), false, "1", true);
                if (window.ShowDialog() == true)
                {
                    PutniNaloziPrijevoznaSredstva selectedItem = (window.UserControl as UCPrijevoznaSredstva).dgPutniNaloziPrijevoznaSredstva.CustDataGrid.SelectedItem as PutniNaloziPrijevoznaSredstva;
                    // Combo boxes are reloaded even if the dialog grid had no selected row.
                    this.LoadComboBoxes(true);
                    if (selectedItem != null)
                    {
                        this.RefreshPrijevoznaSredstva();
                        this.txtPrijevoznoSredstvoZaglavlje.SelectedValue = (object)selectedItem.Id;
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => this.txtPrijevoznoSredstvoZaglavlje.Focus()));
                        Console.WriteLine(selectedItem.Id);
                    }
                }
                else
                {
                    this.RefreshPrijevoznaSredstva();
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => this.txtPrijevoznoSredstvoZaglavlje.Focus()));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reloads both vehicle combos from the data service while keeping what each had selected.
        /// </summary>
        private void RefreshPrijevoznaSredstva()
        {
            try
            {
                // The current selections are saved first because replacing ItemsSource clears
                // them. An unset combo stays null and is not restored.
                int? selectedValue1 = new int?();
                int? selectedValue2 = new int?();
                if (this.txtPrijevoznoSredstvoZaglavlje.SelectedItem != null)
                    selectedValue1 = new int?((int)this.txtPrijevoznoSredstvoZaglavlje.SelectedValue);
                if (this.txtPrijevoznoSredstvo.SelectedItem != null)
                    selectedValue2 = new int?((int)this.txtPrijevoznoSredstvo.SelectedValue);
                this.listaPrijevoznihSredstavaZaglavlje = DSPutniNaloziPrijevoznaSredstva.GetAllPutniNaloziPrijevoznaSredstva(true).ToList<PutniNaloziPrijevoznaSredstva>();
                // Setting ItemsSource to null before assigning the list makes the combo drop its
                // old binding and take the items again.
                this.txtPrijevoznoSredstvoZaglavlje.ItemsSource = (IEnumerable)null;
                this.txtPrijevoznoSredstvoZaglavlje.ItemsSource = (IEnumerable)this.listaPrijevoznihSredstavaZaglavlje;
                this.listaPrijevoznihSredstava = DSPutniNaloziPrijevoznaSredstva.GetAllPutniNaloziPrijevoznaSredstva(true).ToList<PutniNaloziPrijevoznaSredstva>();
                ((ItemsControl)this.txtPrijevoznoSredstvo).ItemsSource = (IEnumerable)null;
                ((ItemsControl)this.txtPrijevoznoSredstvo).ItemsSource = (IEnumerable)this.listaPrijevoznihSredstavaZaglavlje;
                // Selections are restored by value, so they match by Id in the new item objects
                // and not by object reference.
                if (selectedValue1.HasValue)
                    this.txtPrijevoznoSredstvoZaglavlje.SelectedValue = (object)selectedValue1.Value;
                if (!selectedValue2.HasValue)
                    return;
                ((Selector)this.txtPrijevoznoSredstvo).SelectedValue = (object)selectedValue2.Value;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the header vehicle so that no item is selected.
        /// </summary>
        private void btnSkiniPrijevoznoSredstvoZaglavlje_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((Selector)this.txtPrijevoznoSredstvoZaglavlje).SelectedItem = (object)null;
                ((Selector)this.txtPrijevoznoSredstvoZaglavlje).SelectedIndex = -1;
            }
            catch
            {
            }
        }

        private void dgPutniNaloziZaglavlje_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Enables the border-crossing date only while the border-crossing box is checked.
        /// </summary>
        private void txtPrijelazGranice_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only a user click on the focused checkbox changes the date field; setting
                // IsChecked from code, for example when loading an order, does nothing here.
                if (!((UIElement)this.txtPrijelazGranice).IsFocused)
                    return;
                bool? isChecked = this.txtPrijelazGranice.IsChecked;
                if (isChecked.HasValue && isChecked.Value)
                {
                    ((UIElement)this.txtDatumVrijemePrijelazGraniceOdlazak).IsEnabled = true;
                }
                else
                {
                    ((UIElement)this.txtDatumVrijemePrijelazGraniceOdlazak).IsEnabled = false;
                    // When the box is cleared the date is emptied as well as disabled, so no
                    // leftover date stays on the form.
                    this.txtDatumVrijemePrijelazGraniceOdlazak.SelectedDate = new DateTime?();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the per-diem inputs from a rate chosen in the per-diem dialog.
        /// </summary>
        private void btnOdabirDnevnice_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NXWindow window = new NXWindow((UserControl)new PutniNaloziDnevniceUC(), false, "1", true);
                if (window.ShowDialog() == true)
                {
                    // The chosen rate is read from the dialog's grid. With no selected row the
                    // form is left unchanged, and LoadComboBoxes is not run.
                    PutniNaloziDnevnice selectedItem = (window.UserControl as PutniNaloziDnevniceUC).dgPutniNaloziDnevnice.CustDataGrid.SelectedItem as PutniNaloziDnevnice;
                    if (selectedItem != null)
                    {
                        this.LoadComboBoxes(true);
                        // The country list is reloaded so a rate added in the dialog can be
                        // selected. Countries are matched by Drzava_Id and shown by Naziv.
                        this.listaDnevnica = DSPutniNaloziDnevnice.GetAllPutniNaloziDnevnice(true);
                        ((ItemsControl)this.txtDrzaveDnevnica).ItemsSource = (IEnumerable)null;
                        ((ItemsControl)this.txtDrzaveDnevnica).ItemsSource = (IEnumerable)this.listaDnevnica;
                        ((Selector)this.txtDrzaveDnevnica).SelectedValuePath = "Drzava_Id";
                        ((ItemsControl)this.txtDrzaveDnevnica).DisplayMemberPath = "Naziv";
                        // Amount, currency and country are set from the chosen rate.
                        this.txtIznosDnevnice.ValueAsDcm = selectedItem.Iznos;
                        ((Selector)this.txtValutaDnevnice).SelectedValue = (object)selectedItem.Valuta_Id;
                        ((Selector)this.txtDrzaveDnevnica).SelectedValue = (object)selectedItem.Drzava_Id;
                        // The calculation is called directly because these assignments come from
                        // code. The focus check in txtIznosDnevnice_TextChanged would skip them.
                        this.CalculateDnevnica();
                    }
                }
                else
                {
                    // On cancel the combo boxes are reloaded and focus goes to the country list.
                    this.LoadComboBoxes(true);
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => this.txtDrzaveDnevnica.Focus()));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates a copy of the selected travel order with a new number, along with its advances,
        /// route items and travel costs.
        /// </summary>
        private void btnKlonirajPutniNalogZaglavlje_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this._selected == null)
                {
                    NXMsgBox.Show("Potrebno je odabrati putni nalog koji želite klonirati! ", "Kloniranje!", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else if (NXMsgBox.Show("Jeste li sigurni da želite klonirati odabrani putni nalog?", "Kloniranje?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                {
                    return;
                }
                else
                {
                    // The loading indicator is hidden on both the normal and the exception path,
                    // so it does not stay on screen.
                    NXLoad.Show("Kloniram putni nalog!", false, false, false);
                    // Most header fields are copied. The new order is open (Zatvoren false), gets
                    // the next number, is dated now, has no settlement date, and is credited to
                    // the logged-in user.
                    PutniNaloziZaglavlje naloziZaglavlje = new PutniNaloziZaglavlje()
                    {
                        Zatvoren = false,
                        MjestoIzdavanja_Id = this._selected.MjestoIzdavanja_Id,
                        MjestoPolazista_Id = this._selected.MjestoPolazista_Id,
                        MjestoTroska_Id = this._selected.MjestoTroska_Id,
                        NacinIsplate_Id = this._selected.NacinIsplate_Id,
                        Odrediste_Id = this._selected.Odrediste_Id,
                        Aktivan = true,
                        Broj = DSPutniNaloziZaglavlje.GetNextPutniNaloziBroj(),
                        Godina = this._selected.Godina,
                        Mjesec = this._selected.Mjesec,
                        Izvjesce = this._selected.Izvjesce,
                        Napomena = this._selected.Napomena,
                        OdredisteText = this._selected.OdredisteText,
                        OrganizacijskaJedinica_Id = this._selected.OrganizacijskaJedinica_Id,
                        Polazak = this._selected.Polazak,
                        Povratak = this._selected.Povratak,
                        PrijevoznoSredstvo_Id = this._selected.PrijevoznoSredstvo_Id,
                        RokZaIzvjesce = this._selected.RokZaIzvjesce,
                        Status_Id = this._selected.Status_Id,
                        SvrhaPutovanja = this._selected.SvrhaPutovanja,
                        TroskoviTerete = this._selected.TroskoviTerete,
                        UputeDjelatniku = this._selected.UputeDjelatniku,
                        Vozac = this._selected.Vozac,
                        DatumIzdavanja = new DateTime?(DateTime.Now),
                        DatumObracuna = new DateTime?(),
                        KorisnikId = PutniNaloziStatic.evvarenUser.KorisnikID,
                        NalogIzradio = PutniNaloziStatic.evvarenUser.KorisnikImePrezime,
                        Djelatnik_Id = this._selected.Djelatnik_Id
                    };
                    // flag only records whether the header was added. The message below is based
                    // on it alone, and the child rows are copied whatever its value.
                    bool flag = false;
                    if (DSPutniNaloziZaglavlje.AddPutniNaloziZaglavlje(naloziZaglavlje))
                        flag = true;
                    // Each child group has its own try, so a failure copying advances does not
                    // stop items or costs. Rows already added in a failing group stay in place.
                    try
                    {
                        // The child rows are linked to naloziZaglavlje.Id, which is read after
                        // AddPutniNaloziZaglavlje has run.
                        foreach (PutniNaloziAkontacije allPutniNaloziAkontacije in DSPutniNaloziAkontacije.GetAllPutniNaloziAkontacijeByZaglavljeId(this._selected.Id, true))
                        {
                            PutniNaloziAkontacije akontacije;
                            DSPutniNaloziAkontacije.AddPutniNaloziAkontacije(akontacije = new PutniNaloziAkontacije()
                            {
                                Iznos = allPutniNaloziAkontacije.Iznos,
                                NacinIsplate_Id = allPutniNaloziAkontacije.NacinIsplate_Id,
                                Napomena = allPutniNaloziAkontacije.Napomena,
                                PutniTroskoviZaglavlje_Id = naloziZaglavlje.Id,
                                TecajIznos = allPutniNaloziAkontacije.TecajIznos,
                                Valuta_Id = allPutniNaloziAkontacije.Valuta_Id,
                                Aktivan = true
                            });
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        // Route items are copied with their odometer readings and timestamps, but
                        // Vozac is always set to false on the copy.
                        foreach (PutniNaloziStavke allPutniNaloziStavke in DSPutniNaloziStavke.GetAllPutniNaloziStavkeByZaglavljeId(this._selected.Id, true))
                        {
                            PutniNaloziStavke Stavke;
                            DSPutniNaloziStavke.AddPutniNaloziStavke(Stavke = new PutniNaloziStavke()
                            {
                                MjestoOdredista_Id = allPutniNaloziStavke.MjestoOdredista_Id,
                                MjestoPolazista_Id = allPutniNaloziStavke.MjestoPolazista_Id,
                                PocetnoStanjeKm = allPutniNaloziStavke.PocetnoStanjeKm,
                                PrijevoznoSredstvo_Id = allPutniNaloziStavke.PrijevoznoSredstvo_Id,
                                PrviZapis = allPutniNaloziStavke.PrviZapis,
                                PutniNaloziKategorijaVozila_Id = allPutniNaloziStavke.PutniNaloziKategorijaVozila_Id,
                                PutniNaloziZaglavlje_Id = naloziZaglavlje.Id,
                                Vozac = new bool?(false),
                                ZavrsnoStanjeKm = allPutniNaloziStavke.ZavrsnoStanjeKm,
                                DatumVrijemeOdlaska = allPutniNaloziStavke.DatumVrijemeOdlaska,
                                DatumVrijemeDolaska = allPutniNaloziStavke.DatumVrijemeDolaska,
                                DatumVrijemePrijelazGraniceOdlazak = allPutniNaloziStavke.DatumVrijemePrijelazGraniceOdlazak,
                                DatumVrijemePrijelazGranicePovratak = allPutniNaloziStavke.DatumVrijemePrijelazGranicePovratak,
                                Aktivan = true
                            });
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        // Travel costs are copied with both requested and approved amounts, in
                        // local and foreign currency.
                        foreach (PutniNaloziPutniTroskovi putniTroskovi in DSPutniNaloziPutniTroskovi.GetAllPutniNaloziPutniTroskoviByZaglavljeId(this._selected.Id, true))
                        {
                            PutniNaloziPutniTroskovi Troskovi;
                            DSPutniNaloziPutniTroskovi.AddPutniNaloziPutniTroskovi(Troskovi = new PutniNaloziPutniTroskovi()
                            {
                                Iznos = putniTroskovi.Iznos,
                                IznosDev = putniTroskovi.IznosDev,
                                Naziv = putniTroskovi.Naziv,
                                OdobreniIznos = putniTroskovi.OdobreniIznos,
                                OdobreniIznosDev = putniTroskovi.OdobreniIznosDev,
                                PutniNaloziNacinPlacanja_Id = putniTroskovi.PutniNaloziNacinPlacanja_Id,
                                PutniNaloziZaglavlje_Id = naloziZaglavlje.Id,
                                TecajIznos = putniTroskovi.TecajIznos,
                                Valuta_Id = putniTroskovi.Valuta_Id,
                                VrstaTroska_Id = putniTroskovi.VrstaTroska_Id,
                                Aktivan = true
                            });
                        }
                    }
                    catch
                    {
                    }
                    if (flag)
                        NXMsgBox.ShowAutoHide("Putni nalog uspješno kloniran!", "Uspjeh!", 1);
                    else
                        NXMsgBox.Show("Putni nalog nije uspješno kloniran!", "Pogreška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    // The list is reloaded before the indicator is hidden, so the new order shows
                    // up after cloning.
                    this.LoadData();
                    NXLoad.Hide();
                }
            }
            catch
            {
                NXLoad.Hide();
            }
        }

        /// <summary>
        /// Opens a larger editor for the report text and copies the edited text back only on
        /// confirm.
        /// </summary>
        private void btnOpsirnijeIzvjesce_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The dialog starts with the current field text; cancelling leaves the field
                // unchanged.
                NXWindow dialog = new NXWindow((UserControl)new IzvjescePutniNalog(this.txtIzvjesce.Text), false, "1", true)
                {
                    Width = 450.0,
                    Height = 650.0
                };
                if (dialog.ShowDialog() != true)
                    return;
                string izvjesce = (dialog.UserControl as IzvjescePutniNalog).Izvjesce;
                this.txtIzvjesce.Text = izvjesce;
            }
            catch
            {
            }
        }

        private void txtValutaAkontacije_SelectionChanged(
          object sender,
          SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Appends the chosen template text to the report content, then clears the template combo.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                this.txtIzvjesceContent.Text = this.txtIzvjesceContent.Text + (this.cboPredlosci.SelectedItem as TextBlock).Text;
                // Resetting to -1 lets the same template be chosen again. The reset raises this
                // handler again with no selected item, and the null access that follows is
                // swallowed.
                this.cboPredlosci.SelectedIndex = -1;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Switches the report editor into Update mode and unlocks its controls.
        /// </summary>
        private void btnUrediIzvjesce_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!this.ZatvorenNalog())
                    return;
                this.DbActions_PutniNaloziIzvjesce = DatabaseActions.Update;
                this.DataEnableDisableIzvjesce(true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Discards report edits by restoring the saved report text, or an empty one if no order is
        /// selected, then locks the editor.
        /// </summary>
        private void btnPonistiIzvjese_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!this.ZatvorenNalog())
                    return;
                if (this._selected != null)
                    this.txtIzvjesceContent.Text = this._selected.Izvjesce;
                else
                    this.txtIzvjesceContent.Text = "";
                this.DataEnableDisableIzvjesce(false);
                this.DbActions_PutniNaloziIzvjesce = DatabaseActions.None;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the report text to the selected order, but only while the editor is in Update
        /// mode.
        /// </summary>
        private void btnSpremiIzvjesce_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!this.ZatvorenNalog())
                    return;
                if (this._selected == null)
                    return;
                if (this.DbActions_PutniNaloziIzvjesce == DatabaseActions.Update)
                {
                    // The text is written into _selected before saving, so after a failed update
                    // the in-memory order still holds the new text.
                    this._selected.Izvjesce = this.txtIzvjesceContent.Text;
                    if (DSPutniNaloziZaglavlje.UpdatePutniNaloziZaglavlje(this._selected))
                    {
                        NXMsgBox.ShowAutoHide("Izvješće uspjepno ažurirano!", "Izvješće!", 1);
                        // Success and failure both lock the editor and reset the mode; they differ
                        // only in the message shown.
                        this.DataEnableDisableIzvjesce(false);
                        this.DbActions_PutniNaloziIzvjesce = DatabaseActions.None;
                    }
                    else
                    {
                        NXMsgBox.Show("Izvješće nije uspješno ažurirano!", "Izvješće!", MessageBoxButton.OK, MessageBoxImage.Hand);
                        this.DataEnableDisableIzvjesce(false);
                        this.DbActions_PutniNaloziIzvjesce = DatabaseActions.None;
                    }
                }
            }
            catch
            {
                // An exception also ends edit mode, so the editor is not left half-open.
                this.DataEnableDisableIzvjesce(false);
                this.DbActions_PutniNaloziIzvjesce = DatabaseActions.None;
            }
        }

        private void dgPutniNaloziAkontacije_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void dgPutniNaloziStavke_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Applies the lunch reduction to the per-diem totals.
        /// </summary>
        private void txtUkljucenRucakDnevnice_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only a user click on the focused checkbox changes the totals, so code that sets
                // the box does not reduce them again.
                if (!((UIElement)this.txtUkljucenRucakDnevnice).IsFocused)
                    return;
                // The dinner state is read before dinner is unchecked; an unset (null) state
                // throws and is swallowed.
                bool valueOrDefault = this.txtUkljucenaVeceraDnevnice.IsChecked.Value;
                this.txtUkljucenaVeceraDnevnice.IsChecked = new bool?(false);
                decimal valueAsDcm1 = this.txtBrojDnevnica.ValueAsDcm;
                decimal valueAsDcm2 = this.txtTecajVrijednost.ValueAsDcm;
                decimal valueAsDcm3 = this.txtIznosDnevnice.ValueAsDcm;
                // The foreign amount decides which branch runs: above 0 it is reduced and the
                // local amount is recalculated from it, otherwise the local amount is reduced
                // directly.
                decimal num1 = this.txtIznosUValuti.ValueAsDcm;
                decimal num2 = this.txtIznosKunski.ValueAsDcm;
                if (num1 > 0M)
                {
                    // If dinner was checked, × 100 / 40 reverses a 40% factor first. A shown 40.00
                    // goes back to 100.00, which is then reduced to 70.00.
                    if (valueOrDefault)
                        num1 = Math.Round(100M * num1 / 40M, 2);
                    // The amount is cut to 70%. Foreign 100.00 gives 70.00, and with rate 7.5 the
                    // local amount becomes 525.00.
                    decimal num3 = Math.Round(num1 * 0.7M, 2);
                    this.txtIznosUValuti.ValueAsDcm = num3;
                    this.txtIznosKunski.ValueAsDcm = Math.Round(num3 * valueAsDcm2, 2);
                }
                else
                {
                    // Same reversal and 70% cut for the local amount alone when there is no
                    // foreign amount: 200.00 becomes 140.00.
                    if (valueOrDefault)
                        num2 = Math.Round(100M * num2 / 40M, 2);
                    this.txtIznosKunski.ValueAsDcm = Math.Round(num2 * 0.7M, 2);
                }
            }
            catch
            {
            }
        }
    }
}
