/*
 * Handles the PutniNalozi user control's per-diem save, tab switching, place and vehicle lookups,
 * and odometer prefill. Each sub-area has its own DbActions_* mode. While a mode is not None,
 * TabControl_SelectionChanged keeps the user on that area's tab, and the per-diem save handler
 * sets its mode back to None to release the tab. _selected, the header row read on every tab
 * change, supplies the parent Id for new rows and the DatumObracuna check for the cost tabs.
 * Lookup handlers open a modal NXWindow, reload the combo lists from the database and select what
 * the user picked.
 */
using DataEvvarenMain;
using DataServicePostavke;
using DataServicePutniNalozi;
using HelpManager;
using NXControlLibrary.UserControls;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Brushes = System.Windows.Media.Brushes;
using MessageBox = NXControlLibrary.UserControls.NXMsgBox;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNalozi.xaml
    /// </summary>
    public partial class PutniNalozi : UserControl
    {
        /// <summary>
        /// Writes the form into a PutniNaloziDnevniceObracun row, inserting or updating depending
        /// on DbActions_PutniNaloziDnevniceObracun. Nothing happens unless
        /// ValidacijaPutniNaloziDnevniceObracun passes. After that the form leaves edit mode and
        /// the grid is reloaded, even when the mode was None and neither case ran.
        /// </summary>
        private void btnSpremiPutniNaloziDnevniceObracun_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!ValidacijaPutniNaloziDnevniceObracun())
                    return;
                // Holds the row to reselect after the reload. It stays null when the add fails or
                // when the mode matches no case.
                PutniNaloziDnevniceObracun itemSel = null;
                switch (DbActions_PutniNaloziDnevniceObracun)
                {
                    case HelpEnums.DatabaseActions.ADD:
                        PutniNaloziDnevniceObracun item = new PutniNaloziDnevniceObracun();
                        // A new row is linked to the header through _selected.Id, so a header must
                        // be selected before ADD mode. If _selected is null, this line throws and
                        // the outer catch reports it.
                        item.PutniNaloziZaglavlje_Id = _selected.Id;
                        item.BrojDnevnica = txtBrojDnevnica.ValueAsDcm;
                        item.TecajVrijednost = txtTecajVrijednost.ValueAsDcm;
                        item.IznosUValuti = txtIznosUValuti.ValueAsDcm;
                        item.IznosKunski = txtIznosKunski.ValueAsDcm;
                        item.BrojSati = txtBrojSatiDnevnica.ValueAsDcm;
                        // IsChecked is bool?, so .Value requires the check box to be checked or
                        // unchecked; an indeterminate (null) state throws here.
                        item.UkljucenRucak = txtUkljucenRucakDnevnice.IsChecked.Value;
                        item.UkljucenaVecera = txtUkljucenaVeceraDnevnice.IsChecked.Value;
                        if(txtDrzaveDnevnica.SelectedItem != null)
                        {
                            // SelectedValue must hold a boxed short. Unboxing any other type, such
                            // as a boxed int, throws InvalidCastException, which ends up in the
                            // outer catch and is shown as an error.
                            item.Drzava_Id = (short)txtDrzaveDnevnica.SelectedValue;
                        }
                        else
                        {
                            item.Drzava_Id = null;
                        }
                        // With no currency selected, Valuta_Id is not assigned in the ADD path and
                        // keeps the new object's initial value.
                        if (txtValutaDnevnice.SelectedItem != null)
                        {
                            item.Valuta_Id = (short)txtValutaDnevnice.SelectedValue;
                        }
                        item.IznosDnevnice = txtIznosDnevnice.ValueAsDcm;
                        item.Aktivan = true;
                        // The data service reports success as a bool. Only on true is the new row
                        // remembered for reselection and the auto-hiding success note shown.
                        if (DSPutniNaloziDnevniceObracun.AddPutniNaloziDnevniceObracun(item))
                        {
                            itemSel = item;
                            MessageBox.ShowAutoHide("Stavka uspješno dodana!", "Uspjeh!", 1);
                        }
                        else
                            MessageBox.Show("Stavka nije uspješno dodana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Hand);
                        break;
                    case HelpEnums.DatabaseActions.UPDATE:
                        {
                            // UPDATE changes the row object selected in the grid in place instead
                            // of building a new one, so its Id and header link stay as they were.
                            // With no row selected, the update is reported as failed and nothing
                            // is written.
                            PutniNaloziDnevniceObracun tempItem = GetSelectedItemDnevnice();
                            if (tempItem == null)
                            {
                                MessageBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                            else
                            {
                                // Sets the same fields as ADD, except the header link. Here a
                                // missing currency or country is written as null, which clears any
                                // earlier value.
                                tempItem.BrojDnevnica = txtBrojDnevnica.ValueAsDcm;
                                tempItem.TecajVrijednost = txtTecajVrijednost.ValueAsDcm;
                                tempItem.IznosUValuti = txtIznosUValuti.ValueAsDcm;
                                tempItem.BrojSati = txtBrojSatiDnevnica.ValueAsDcm;
                                tempItem.UkljucenRucak = txtUkljucenRucakDnevnice.IsChecked.Value;
                                tempItem.UkljucenaVecera = txtUkljucenaVeceraDnevnice.IsChecked.Value;
                                tempItem.IznosKunski = txtIznosKunski.ValueAsDcm;
                                if (txtValutaDnevnice.SelectedItem != null)
                                {
                                    tempItem.Valuta_Id = (short)txtValutaDnevnice.SelectedValue;
                                }
                                else
                                {
                                    tempItem.Valuta_Id = null;
                                }
                                if (txtDrzaveDnevnica.SelectedItem != null)
                                {
                                    tempItem.Drzava_Id = (short)txtDrzaveDnevnica.SelectedValue;
                                }
                                else
                                {
                                    tempItem.Drzava_Id = null;
                                }
                                tempItem.IznosDnevnice = txtIznosDnevnice.ValueAsDcm;
                                tempItem.Aktivan = true;
                                if (DSPutniNaloziDnevniceObracun.UpdatePutniNaloziDnevniceObracun(tempItem))
                                {
                                    MessageBox.ShowAutoHide("Stavka uspješno ažurirana!", "Uspjeh!", 1);
                                }
                                else
                                    MessageBox.Show("Stavka nije uspješno ažurirana!", "Neuspjeh!", MessageBoxButton.OK, MessageBoxImage.Hand);
                                // Set even when the update call returns false, so the edited row
                                // is reselected after the reload either way.
                                itemSel = tempItem;
                            }
                        }
                        break;
                }
                // Whatever the switch did, the fields are locked and cleared and the grid is
                // refilled from the database. Setting the mode back to None then releases the tab
                // lock that TabControl_SelectionChanged applies while this mode is active.
                DataEnableDisableDnevnice(false);
                ResetTextDataDnevnice();
                LoadDataDnevnice();
                ActivateOutsideControlsDnevnice(false);
                DbActions_PutniNaloziDnevniceObracun = HelpEnums.DatabaseActions.None;
                try
                {
                    // LoadDataDnevnice refills the grid, so the saved row is found again by Id
                    // among the grid's current items. If itemSel is null and the grid has rows,
                    // reading itemSel.Id throws and the empty catch skips reselection.
                    var upd_item = dgPutniNaloziDnevniceObracun.CustDataGrid.Items.Cast<PutniNaloziDnevniceObracun>().ToList().Where(x => x.Id == itemSel.Id).FirstOrDefault();
                    if (upd_item != null)
                    {
                        dgPutniNaloziDnevniceObracun.CustDataGrid.SelectedItem = upd_item;
                    }
                }
                catch { }
            }
            catch (Exception ex)
            {
                // On an exception, the message is shown and the form leaves edit mode, but the
                // grid is not reloaded on this path.
                MessageBox.Show(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                DataEnableDisableDnevnice(false);
                ResetTextDataDnevnice();
                DbActions_PutniNaloziDnevniceObracun = HelpEnums.DatabaseActions.None;
            }
        }
        /// <summary>
        /// Collects every failed check into one message so the user sees all problems at once.
        /// Returns true only when the amount, the country and the hour count are all set; a zero
        /// amount or zero hours counts as missing, and the currency is not checked. Any exception
        /// while reading the fields returns false without a message.
        /// </summary>
        private bool ValidacijaPutniNaloziDnevniceObracun()
        {
            try
            {
                StringBuilder msg = new StringBuilder();
                if (txtIznosKunski.ValueAsDcm == 0)
                {
                    msg.AppendLine("Ne postoji obračunati iznos dnevnice!");
                }
                if(txtDrzaveDnevnica.SelectedItem == null)
                {
                    msg.AppendLine("Potrebno je odabrati državu za koju obračunavamo dnevnicu!");
                }
                if (txtBrojSatiDnevnica.ValueAsDcm == 0)
                {
                    msg.AppendLine("Potrebno je upisati broj sati!");
                }
                if (msg.Length > 0)
                {
                    MessageBox.Show("Neki podaci nisu ispravni: " + msg.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Copies the selected header's Izvjesce text into the editor. With no header selected, the
        /// editor keeps its current text.
        /// </summary>
        private void LoadDataIzvjesce()
        {
            try
            {
                if (_selected == null)
                    return;
                txtIzvjesceContent.Text = _selected.Izvjesce;
            }
            catch { }
            
        }
        /// <summary>
        /// The report editor and the template combo are always enabled or disabled together.
        /// </summary>
        private void DataEnableDisableIzvjesce(bool value)
        {
            txtIzvjesceContent.IsEnabled = value;
            cboPredlosci.IsEnabled = value;
        }
        /// <summary>
        /// Runs on every tab change. First it refreshes _selected, then applies guards in order: a
        /// sub-area in add or edit mode pins the user to its tab, no selected header forces the
        /// header tab, and the cost tabs need a DatumObracuna. Only after that is interniDok
        /// updated and the matching data loaded.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                _selected = GetSelectedItem();
                // The guard only acts when the tab being edited is visible and the user has moved
                // away from it. Staying on that tab passes the check.
                if (tabPutniNalozi.IsVisible && DbActions_PutniNaloziZaglavlje != HelpEnums.DatabaseActions.None)
                {
                    if (!tabPutniNalozi.IsSelected)
                    {
                        MessageBox.Show("Uslijed ste uređivanja ili dodavanja nove stavke! Klikom na poništi ili spremi možete selektirati sljedeću kategoriju putnog nalog!", "Upozorenje!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        // Selecting the edited tab again raises this handler once more. On that
                        // pass the tab is selected, so its guard lets it through.
                        tabPutniNalozi.IsSelected = true;
                        return;
                    }
                }
                if (tabAkontacije.IsVisible && DbActions_PutniNaloziAkontacije != HelpEnums.DatabaseActions.None)
                {
                    if (!tabAkontacije.IsSelected)
                    {
                        MessageBox.Show("Uslijed ste uređivanja ili dodavanja nove stavke! Klikom na poništi ili spremi možete selektirati sljedeću kategoriju putnog nalog!", "Upozorenje!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        tabAkontacije.IsSelected = true;
                        return;
                    }
                }
                if (tabIzvjescePutovanja.IsVisible && DbActions_PutniNaloziIzvjesce != HelpEnums.DatabaseActions.None)
                {
                    if (!tabIzvjescePutovanja.IsSelected)
                    {
                        MessageBox.Show("Uslijed ste uređivanja ili dodavanja nove stavke! Klikom na poništi ili spremi možete selektirati sljedeću kategoriju putnog nalog!", "Upozorenje!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        tabIzvjescePutovanja.IsSelected = true;
                        return;
                    }
                }
                // This lock is released when btnSpremiPutniNaloziDnevniceObracun_Click resets
                // DbActions_PutniNaloziDnevniceObracun to None after a save or an error.
                if (tabPutniNaloziOdobreneDnevnice.IsVisible && DbActions_PutniNaloziDnevniceObracun != HelpEnums.DatabaseActions.None)
                {
                    if (!tabPutniNaloziOdobreneDnevnice.IsSelected)
                    {
                        MessageBox.Show("Uslijed ste uređivanja ili dodavanja nove stavke! Klikom na poništi ili spremi možete selektirati sljedeću kategoriju putnog nalog!", "Upozorenje!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        tabPutniNaloziOdobreneDnevnice.IsSelected = true;
                        return;
                    }
                }
                if (tabPutniNaloziPlanPuta.IsVisible && DbActions_PutniNaloziStavke != HelpEnums.DatabaseActions.None)
                {
                    if (!tabPutniNaloziPlanPuta.IsSelected)
                    {
                        MessageBox.Show("Uslijed ste uređivanja ili dodavanja nove stavke! Klikom na poništi ili spremi možete selektirati sljedeću kategoriju putnog nalog!", "Upozorenje!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        tabPutniNaloziPlanPuta.IsSelected = true;
                        return;
                    }
                }
                if (tabPutniNaloziPutniTroskovi.IsVisible && DbActions_PutniNaloziPutniTroskovi != HelpEnums.DatabaseActions.None)
                {
                    if (!tabPutniNaloziPutniTroskovi.IsSelected)
                    {
                        MessageBox.Show("Uslijed ste uređivanja ili dodavanja nove stavke! Klikom na poništi ili spremi možete selektirati sljedeću kategoriju putnog nalog!", "Upozorenje!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        tabPutniNaloziPutniTroskovi.IsSelected = true;
                        return;
                    }
                }
                // Every other tab works on _selected, so with no header selected the header tab is
                // forced and nothing is loaded.
                if (_selected == null)
                {
                    tabPutniNalozi.IsSelected = true;
                    return;
                }
                // The five tabs checked here need the header's DatumObracuna; tabAkontacije and
                // the header tab do not. Without a date, the user is sent back to the header tab
                // with instructions.
                if (tabPutniNaloziTroskoviPrijevoza.IsSelected || tabPutniNaloziOdobreneDnevnice.IsSelected || tabPutniNaloziPlanPuta.IsSelected || tabPutniNaloziPutniTroskovi.IsSelected || tabIzvjescePutovanja.IsSelected)
                {
                    if (_selected.DatumObracuna == null)
                    {
                        MessageBox.Show("Potrebno je odabrati datum obračuna odabranog putnog naloga! (Pomoć -> Odaberite putni nalog -> Klikom na uredi postavite datum obračuna putnog naloga. Spremite putni nalog i možete nastaviti obračun troškova)", "Datum obračuna!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        tabPutniNalozi.IsSelected = true;
                        return;
                    }
                }
                // interniDok records which tab's data is loaded. A TabControl has one selected
                // item, so at most one branch below changes it. If the result equals the previous
                // value, the handler ends, so repeated events for the same tab do not reload its
                // data.
                InterniDokumenti prevDok = interniDok;
                if (tabPutniNalozi.IsSelected)
                {
                    interniDok = InterniDokumenti.PutniNalog;
                }
                if (tabPutniNaloziTroskoviPrijevoza.IsSelected)
                {
                    interniDok = InterniDokumenti.PrijevozniTroskovi;
                }
                if (tabAkontacije.IsSelected)
                {
                    interniDok = InterniDokumenti.Akontacija;
                }
                if (tabPutniNaloziPlanPuta.IsSelected)
                {
                    interniDok = InterniDokumenti.Stavke;
                }
                if (tabPutniNaloziOdobreneDnevnice.IsSelected)
                {
                    interniDok = InterniDokumenti.Dnevnice;
                }
                if (tabPutniNaloziPutniTroskovi.IsSelected)
                {
                    interniDok = InterniDokumenti.PutniTroskovi;
                }
                if (tabIzvjescePutovanja.IsSelected)
                {
                    interniDok = InterniDokumenti.Izvjesce;
                }
                if (prevDok == interniDok)
                    return;
                // InterniDokumenti.PutniNalog has no case, so switching to the header tab loads
                // nothing here.
                switch (interniDok)
                {
                    case InterniDokumenti.Akontacija:
                        LoadDataAkontacije();
                        break;
                    case InterniDokumenti.Dnevnice:
                        LoadDataDnevnice();
                        break;
                    case InterniDokumenti.PutniTroskovi:
                        LoadDataPutniTroskovi();
                        break;
                    case InterniDokumenti.Stavke:
                        LoadDataPlaniranje();
                        break;
                    case InterniDokumenti.PrijevozniTroskovi:
                        LoadDataLoko();
                        break;
                    case InterniDokumenti.Izvjesce:
                        LoadDataIzvjesce();
                        break;
                }
            }
            catch { }
            
        }
        /// <summary>
        /// Opens the place lookup dialog modally. On confirmation, the row selected in the dialog's
        /// grid becomes the choice in txtMjestoOdredista. On any other result, the place combos are
        /// still reloaded so they match the database.
        /// </summary>
        private void btnDodajOdrediste_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NXControlLibrary.UserControls.NXWindow nxWindow = new NXControlLibrary.UserControls.NXWindow(new PutniNaloziOdredisteUC(), false, "1", true);
                bool? res = nxWindow.ShowDialog();
                // Only an explicit true from ShowDialog counts as confirmation; null and false
                // take the refresh-only branch.
                if (res != null && res == true)
                {


                    PutniNaloziOdrediste item = (nxWindow.UserControl as PutniNaloziOdredisteUC).dgPutniNaloziOdrediste.CustDataGrid.SelectedItem as PutniNaloziOdrediste;
                    LoadComboBoxes(true);
                    if (item != null)
                    {
                        // RefreshPolazistaOdredista first restores the four previous selections,
                        // and then the new item's Id overrides the destination. In the opposite
                        // order, the restore would overwrite the new pick.
                        RefreshPolazistaOdredista();
                        txtMjestoOdredista.SelectedValue = item.Id;
                        Console.WriteLine(item.Id);
                        // Focus is queued at Input priority, so it runs after this handler returns
                        // and pending higher-priority dispatcher work such as layout is processed,
                        // instead of immediately.
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => { txtMjestoOdredista.Focus(); }));
                    }
                }
                else
                {
                    RefreshPolazistaOdredista();
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => { txtMjestoOdredista.Focus(); }));
                }
            }
            catch { }
        }
        /// <summary>
        /// Follows the same flow as btnDodajOdrediste_Click, but the picked row goes into
        /// txtMjestoPolazista. listaPolazista is reloaded right after the dialog closes, whatever
        /// the result, and again inside RefreshPolazistaOdredista.
        /// </summary>
        private void btnDodajOdredisteZaglavlje_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NXControlLibrary.UserControls.NXWindow nxWindow = new NXControlLibrary.UserControls.NXWindow(new PutniNaloziOdredisteUC(), false, "1", true);
                bool? res = nxWindow.ShowDialog();
                listaPolazista = DSPutniNaloziOdrediste.GetAllPutniNaloziOdrediste(true).ToList();
                txtMjestoPolazista.ItemsSource = null;
                txtMjestoPolazista.ItemsSource = listaPolazista;
                if (res != null && res == true)
                {


                    LoadComboBoxes(true);
                    PutniNaloziOdrediste item = (nxWindow.UserControl as PutniNaloziOdredisteUC).dgPutniNaloziOdrediste.CustDataGrid.SelectedItem as PutniNaloziOdrediste;
                    if (item != null)
                    {
                        RefreshPolazistaOdredista();
                        txtMjestoPolazista.SelectedValue = item.Id;
                        Console.WriteLine(item.Id);
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => { txtMjestoPolazista.Focus(); }));
                    }
                }
                else
                {
                    RefreshPolazistaOdredista();
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => { txtMjestoPolazista.Focus(); }));
                }
            }
            catch { }
        }
        /// <summary>
        /// Reloads the four place combos while keeping each one's selection. Selected Ids are saved
        /// as short, each list is fetched and rebound, then the Ids are restored through
        /// SelectedValue; an Id no longer in the list leaves that combo with no selection. Each
        /// combo gets its own list from a separate query, so no two share a collection instance.
        /// Errors are only written to the console.
        /// </summary>
        private void RefreshPolazistaOdredista()
        {
            try
            {
                short? selectedPolaziste = null;
                short? selectedOdredisteZaglavlje = null;
                short? selectedOdrediste = null;
                short? selectedPolazisteTocke = null;
                if (txtMjestoPolazista.SelectedItem != null)
                {
                    selectedPolaziste = (short)txtMjestoPolazista.SelectedValue;
                }
                if (txtMjestoOdredistaZaglavlje.SelectedItem != null)
                {
                    selectedOdredisteZaglavlje = (short)txtMjestoOdredistaZaglavlje.SelectedValue;
                }
                if (txtMjestoOdredista.SelectedItem != null)
                {
                    selectedOdrediste = (short)txtMjestoOdredista.SelectedValue;
                }
                if (txtMjestoPolazisteTocke.SelectedItem != null)
                {
                    selectedPolazisteTocke = (short)txtMjestoPolazisteTocke.SelectedValue;
                }
                listaPolazista = DSPutniNaloziOdrediste.GetAllPutniNaloziOdrediste(true).ToList();
                // Setting ItemsSource to null first empties the combo and drops its selection
                // before the new list is bound. That is why the Ids were saved beforehand.
                txtMjestoPolazista.ItemsSource = null;
                txtMjestoPolazista.ItemsSource = listaPolazista;

                listaOdredistaZaglavlje = DSPutniNaloziOdrediste.GetAllPutniNaloziOdrediste(true).ToList();
                txtMjestoOdredistaZaglavlje.ItemsSource = null;
                txtMjestoOdredistaZaglavlje.ItemsSource = listaOdredistaZaglavlje;

                listaOdredista = DSPutniNaloziOdrediste.GetAllPutniNaloziOdrediste(true).ToList();
                txtMjestoOdredista.ItemsSource = null;
                txtMjestoOdredista.ItemsSource = listaOdredista;

                listaPolazistaTocke = DSPutniNaloziOdrediste.GetAllPutniNaloziOdrediste(true).ToList();
                txtMjestoPolazisteTocke.ItemsSource = null;
                txtMjestoPolazisteTocke.ItemsSource = listaPolazistaTocke;
                // A combo that had nothing selected is explicitly cleared instead of keeping
                // whatever the rebind left.
                if (selectedPolaziste.HasValue)
                {
                    txtMjestoPolazista.SelectedValue = selectedPolaziste.Value;
                }
                else
                {
                    txtMjestoPolazista.SelectedItem = null;
                }
                if (selectedOdredisteZaglavlje.HasValue)
                {
                    txtMjestoOdredistaZaglavlje.SelectedValue = selectedOdredisteZaglavlje.Value;
                }
                else
                {
                    txtMjestoOdredistaZaglavlje.SelectedItem = null;
                }
                if (selectedOdrediste.HasValue)
                {
                    txtMjestoOdredista.SelectedValue = selectedOdrediste.Value;
                }
                else
                {
                    txtMjestoOdredista.SelectedItem = null;
                }
                if (selectedPolazisteTocke.HasValue)
                {
                    txtMjestoPolazisteTocke.SelectedValue = selectedPolazisteTocke.Value;
                }
                else
                {
                    txtMjestoPolazisteTocke.SelectedItem = null;
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        //btnSkiniOdredisteZaglavlje
        private void btnSkiniOdredisteZaglavlje_Click(object sender, RoutedEventArgs e)
        {
            // Clears txtMjestoPolazista. Setting both SelectedItem to null and SelectedIndex to -1
            // leaves the combo showing no entry.
            try
            {
                txtMjestoPolazista.SelectedItem = null;
                txtMjestoPolazista.SelectedIndex = -1;
            }
            catch { }
        }
        //btnSkiniOdrediste
        private void btnSkiniOdrediste_Click(object sender, RoutedEventArgs e)
        {
            // Clears txtMjestoOdredista the same way, leaving the other place combos untouched.
            try
            {
                txtMjestoOdredista.SelectedItem = null;
                txtMjestoOdredista.SelectedIndex = -1;
            }
            catch { }
        }
    
        /// <summary>
        /// Clears the vehicle choice. txtPrijevoznoSredstvo_SelectionChanged returns early when
        /// nothing is selected, so the odometer fields keep their last values and enabled state.
        /// </summary>
        private void btnSkiniPrijevoznoSredstvo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtPrijevoznoSredstvo.SelectedItem = null;
                txtPrijevoznoSredstvo.SelectedIndex = -1;
            }
            catch { }
        }
        /// <summary>
        /// Opens the vehicle lookup dialog. On confirmation, the vehicle selected in the dialog's
        /// grid is chosen in txtPrijevoznoSredstvo after the list is refreshed; otherwise the list
        /// is only refreshed. In both cases, focus is sent back to the combo through the
        /// dispatcher.
        /// </summary>
        private void btnDodajPrijevoznoSredstvo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NXControlLibrary.UserControls.NXWindow nxWindow = new NXControlLibrary.UserControls.NXWindow(new UCPrijevoznaSredstva(), false, "1", true);
                bool? res = nxWindow.ShowDialog();
                if (res != null && res == true)
                {


                    PutniNaloziPrijevoznaSredstva item = (nxWindow.UserControl as UCPrijevoznaSredstva).dgPutniNaloziPrijevoznaSredstva.CustDataGrid.SelectedItem as PutniNaloziPrijevoznaSredstva;
                    LoadComboBoxes(true);
                    if (item != null)
                    {
                        RefreshPrijevoznaSredstva();
                        txtPrijevoznoSredstvo.SelectedValue = item.Id;
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => { txtPrijevoznoSredstvo.Focus(); }));
                    }
                }
                else
                {
                    RefreshPrijevoznaSredstva();
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => { txtPrijevoznoSredstvo.Focus(); }));
                }
            }
            catch { }

        }
        /// <summary>
        /// Prefills the odometer fields for the chosen vehicle. It proceeds only when the combo has
        /// keyboard focus, as after a user pick, or when code calls it with a boxed true as sender;
        /// a selection made by code without focus does nothing.
        /// </summary>
        private void txtPrijevoznoSredstvo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                bool fromCode = false;
                try
                {
                    // The cast succeeds only when code passes a bool as sender. A control as
                    // sender makes the cast throw, which is caught and leaves fromCode false.
                    fromCode = (bool)sender;
                }
                catch { }
                if (!fromCode && !txtPrijevoznoSredstvo.IsKeyboardFocusWithin)
                {
                    return;
                }
                if (txtPrijevoznoSredstvo.SelectedItem == null)
                {
                    return;
                }
                // The vehicle's PutniNaloziKategorijaVozila.RacunanjeKilometraze flag decides
                // whether odometer readings apply. If it is false, both fields are disabled and
                // keep their values.
                if (!(txtPrijevoznoSredstvo.SelectedItem as PutniNaloziPrijevoznaSredstva).PutniNaloziKategorijaVozila.RacunanjeKilometraze)
                {
                    txtPocetnoStanjeKm.IsEnabled = false;
                    txtZavrsnoStanjeKm.IsEnabled = false;
                }
                else
                {
                    txtPocetnoStanjeKm.IsEnabled = true;
                    txtZavrsnoStanjeKm.IsEnabled = true;
                    // kmCijeli is taken from the planned distance field, and the end reading is
                    // always the start plus this value. SelectedValue is unboxed as int below, so
                    // the vehicle combo's value must be a boxed int, while the place combos hold
                    // short.
                    int kmCijeli = txtPrijedenoKmPlaniranje.ValueAsI32;
                    //dohvati zadnje stanje
                    int zadnjeStanje = DSPutniNaloziLokoVoznja.GetLastStanjeByVoziloId((int)txtPrijevoznoSredstvo.SelectedValue);
                    // A last reading of 0 is treated as no recorded history for the vehicle, so
                    // the vehicle's own PocetnaKilometraza becomes the start.
                    if (zadnjeStanje == 0)
                    {
                        //postavi na pocetnu kilometrazu od prijevoznog sredstva
                        PutniNaloziPrijevoznaSredstva item = txtPrijevoznoSredstvo.SelectedItem as PutniNaloziPrijevoznaSredstva;
                        // PocetnaKilometraza is nullable. When it is empty, .Value throws, and the
                        // outer catch leaves both fields enabled with their previous values.
                        txtPocetnoStanjeKm.ValueAsI32 = (int)item.PocetnaKilometraza.Value;
                        txtZavrsnoStanjeKm.ValueAsI32 = (int)item.PocetnaKilometraza.Value;
                        txtZavrsnoStanjeKm.ValueAsI32 += kmCijeli;
                    }
                    else
                    {
                        //postavi na zadnje stanje
                        txtPocetnoStanjeKm.ValueAsI32 = zadnjeStanje;
                        // Example: with 120 in txtPrijedenoKmPlaniranje and a last recorded
                        // reading of 45300, the start becomes 45300 and the end becomes 45420.
                        txtZavrsnoStanjeKm.ValueAsI32 = zadnjeStanje;
                        txtZavrsnoStanjeKm.ValueAsI32 += kmCijeli;
                    }

                }

            }
            catch { }


        }
    }
}
