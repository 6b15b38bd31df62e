/*
 * Code-behind for a trip order screen. It loads lookup lists from data services and binds them to
 * combo boxes. When a header row is picked in the grid, it shows that order's summary in five
 * label groups and copies its fields into the edit controls. CustDataGrid_SelectionChanged drives
 * the per-row work: it calls FillInfo for every selection change, including an empty one, and
 * FillDataInTxt only for a real row. FillDataInTxt picks combo entries by SelectedValue, which
 * relies on the ItemsSource and SelectedValuePath that LoadComboBoxes sets. Each method catches
 * its own exceptions, so a failure leaves the screen partly filled instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DataEvvarenMain;
using DataEvvarenReports;
using DataServicePutniNalozi;
using NXControlLibrary;
using QuavaRo;
using DataServiceMaticni;
using DataServicePostavke;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNalozi.xaml
    /// </summary>
    public partial class PutniNalozi : UserControl
    {
        /// <summary>
        /// Fetches every lookup list into the class's list fields, then queues the binding of those
        /// lists to the combo boxes on the UI thread. Each combo gets ItemsSource,
        /// DisplayMemberPath and SelectedValuePath, and its selection is cleared.
        /// </summary>
        private void LoadComboBoxes(bool refresh = false)
        {
            try
            {
                // With refresh true the method returns before loading anything, so the rest of the
                // body only ever runs with refresh false.
                if (refresh)
                    return;

                // The departure, destination, point and header lists come from separate ToList
                // calls, so each combo is bound to its own List object rather than sharing one.
                listaPolazista = DSPutniNaloziOdrediste.GetAllPutniNaloziOdrediste(true).ToList();
                listaMjestoIzdavanja = DSMjesto.GetAllMjesto(true).ToList();
                listaDjelatnika = DSDjelatnik.GetAllDjelatnik(true).ToList();
                listaOdredista = DSPutniNaloziOdrediste.GetAllPutniNaloziOdrediste(true).ToList();
                listaPolazistaTocke = DSPutniNaloziOdrediste.GetAllPutniNaloziOdrediste(true).ToList();
                listaOdredistaZaglavlje = DSPutniNaloziOdrediste.GetAllPutniNaloziOdrediste(true).ToList();
                listaValutaAkontacija = DSValuta.GetAllValuta(true).ToList();
                listaDnevnica = DSPutniNaloziDnevnice.GetAllPutniNaloziDnevnice(true);
                listaPrijevoznihSredstava = DSPutniNaloziPrijevoznaSredstva.GetAllPutniNaloziPrijevoznaSredstva(true);
                listaPrijevoznihSredstavaZaglavlje = DSPutniNaloziPrijevoznaSredstva.GetAllPutniNaloziPrijevoznaSredstva(true);
                listaNacinaIsplate = DSPutniNaloziNaciniPlacanja.GetAllPutniNaloziNaciniPlacanja(true);
                listaNacinaIsplateAkontacije = DSPutniNaloziNaciniPlacanja.GetAllPutniNaloziNaciniPlacanja(true);
                listaKategorijaVozila = DSPutniNaloziKategorijaVozila.GetAllPutniNaloziKategorijaVozila(true);
                listaOrgJedinica = DSOrganizacijskaJedinica.GetAllOrganizacijskaJedinica(true);
                listaMjestaTroska = DSMjestoTroska.GetAllMjestoTroska(true);
                // Both currency lists get the entries from listaValutaAkontacija by AddRange,
                // which appends to whatever they already hold. When the currency lookup returns
                // null they are left as they were.
                if (listaValutaAkontacija != null)
                {
                    listaValutaPutniTroskovi.AddRange(listaValutaAkontacija);
                    listaValutaDnevnice.AddRange(listaValutaAkontacija);
                }
                listaNacinaPlacanja = DSPutniNaloziNaciniPlacanja.GetAllPutniNaloziNaciniPlacanja(true);
                listaVrsteTroskova = DSPutniNaloziVrstaPutnogTroska.GetAllPutniNaloziVrstaPutnogTroska(true);


                if (!refresh)
                {
                    // BeginInvoke only queues the delegate, so LoadComboBoxes returns before any
                    // combo is bound. An exception thrown inside the delegate happens later on the
                    // dispatcher and is not caught by this method's catch block.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        var selectedDjelatnik = txtDjelatnik.SelectedItem as Djelatnik;

                        txtDjelatnik.ItemsSource = listaDjelatnika;
                        txtDjelatnik.DisplayMemberPath = "ImePrezime";
                        txtDjelatnik.SelectedValuePath = "Id";

                        // Unlike the other combos, the status list is not kept in a field; it is
                        // fetched here, on the UI thread, when the delegate runs.
                        txtStatus.ItemsSource = DSPutniNaloziStatus.GetAllPutniNaloziStatus(true);
                        txtStatus.DisplayMemberPath = "Naziv";
                        txtStatus.SelectedValuePath = "Id";

                        txtMjestoIzdavanja.ItemsSource = listaMjestoIzdavanja;
                        txtMjestoIzdavanja.DisplayMemberPath = "Naziv";
                        txtMjestoIzdavanja.SelectedValuePath = "Id";

                        // SelectedIndex -1 leaves the combo with no entry chosen, so nothing shows
                        // until FillDataInTxt sets a value.
                        if (!refresh)
                            txtMjestoIzdavanja.SelectedIndex = -1;

                        txtMjestoPolazista.ItemsSource = listaPolazista;
                        txtMjestoPolazista.DisplayMemberPath = "Naziv";
                        txtMjestoPolazista.SelectedValuePath = "Id";

                        if (!refresh)
                            txtMjestoPolazista.SelectedIndex = -1;

                        txtMjestoPolazisteTocke.ItemsSource = listaPolazistaTocke;
                        txtMjestoPolazisteTocke.DisplayMemberPath = "Naziv";
                        txtMjestoPolazisteTocke.SelectedValuePath = "Id";

                        if (!refresh)
                            txtMjestoPolazisteTocke.SelectedIndex = -1;

                        txtMjestoOdredista.ItemsSource = listaOdredista;
                        txtMjestoOdredista.DisplayMemberPath = "Naziv";
                        txtMjestoOdredista.SelectedValuePath = "Id";

                        if (!refresh)
                            txtMjestoOdredista.SelectedIndex = -1;

                        txtMjestoOdredistaZaglavlje.ItemsSource = listaOdredistaZaglavlje;
                        txtMjestoOdredistaZaglavlje.DisplayMemberPath = "Naziv";
                        txtMjestoOdredistaZaglavlje.SelectedValuePath = "Id";

                        if (!refresh)
                            txtMjestoOdredistaZaglavlje.SelectedIndex = -1;

                        txtDrzaveDnevnica.ItemsSource = listaDnevnica;
                        txtDrzaveDnevnica.DisplayMemberPath = "Naziv";
                        // This combo uses Drzava_Id as its value path, so its SelectedValue is the
                        // country id of the entry rather than an Id.
                        txtDrzaveDnevnica.SelectedValuePath = "Drzava_Id";

                        if (!refresh)
                            txtDrzaveDnevnica.SelectedIndex = -1;

                        txtMjestoTroska.ItemsSource = listaMjestaTroska;
                        txtMjestoTroska.DisplayMemberPath = "Naziv";
                        txtMjestoTroska.SelectedValuePath = "Id";

                        if (!refresh)
                            txtMjestoTroska.SelectedIndex = -1;

                        txtOrgJedinica.ItemsSource = listaOrgJedinica;
                        txtOrgJedinica.DisplayMemberPath = "Naziv";
                        txtOrgJedinica.SelectedValuePath = "Id";

                        if (!refresh)
                            txtOrgJedinica.SelectedIndex = -1;

                        txtValutaAkontacije.ItemsSource = listaValutaAkontacija;
                        txtValutaAkontacije.DisplayMemberPath = "Naziv";
                        txtValutaAkontacije.SelectedValuePath = "Id";

                        if (!refresh)
                            txtValutaAkontacije.SelectedIndex = -1;


                        txtNacinIsplate.ItemsSource = listaNacinaIsplate;
                        txtNacinIsplate.DisplayMemberPath = "Naziv";
                        txtNacinIsplate.SelectedValuePath = "Id";

                        if (!refresh)
                            txtNacinIsplate.SelectedIndex = -1;

                        txtNacinIsplateAkontacije.ItemsSource = listaNacinaIsplateAkontacije;
                        txtNacinIsplateAkontacije.DisplayMemberPath = "Naziv";
                        txtNacinIsplateAkontacije.SelectedValuePath = "Id";

                        if (!refresh)
                            txtNacinIsplateAkontacije.SelectedIndex = -1;

                        // Travel costs and per diems each have their own currency combo bound to a
                        // separate list that holds the same entries as the advance currencies.
                        txtValuta.ItemsSource = listaValutaPutniTroskovi;
                        txtValuta.DisplayMemberPath = "Naziv";
                        txtValuta.SelectedValuePath = "Id";

                        if (!refresh)
                            txtValuta.SelectedIndex = -1;

                        txtValutaDnevnice.ItemsSource = listaValutaDnevnice;
                        txtValutaDnevnice.DisplayMemberPath = "Naziv";
                        txtValutaDnevnice.SelectedValuePath = "Id";

                        if (!refresh)
                            txtValutaDnevnice.SelectedIndex = -1;

                        txtPutniNaloziNacinPlacanja.ItemsSource = listaNacinaPlacanja;
                        txtPutniNaloziNacinPlacanja.DisplayMemberPath = "Naziv";
                        txtPutniNaloziNacinPlacanja.SelectedValuePath = "Id";

                        if (!refresh)
                            txtPutniNaloziNacinPlacanja.SelectedIndex = -1;

                        txtVrstaTroska.ItemsSource = listaVrsteTroskova;
                        txtVrstaTroska.DisplayMemberPath = "Naziv";
                        txtVrstaTroska.SelectedValuePath = "Id";

                        if (!refresh)
                            txtVrstaTroska.SelectedIndex = -1;

                        txtPrijevoznoSredstvo.ItemsSource = listaPrijevoznihSredstava;
                        txtPrijevoznoSredstvo.DisplayMemberPath = "Naziv";
                        txtPrijevoznoSredstvo.SelectedValuePath = "Id";

                        if (!refresh)
                            txtPrijevoznoSredstvo.SelectedIndex = -1;

                        txtPrijevoznoSredstvoZaglavlje.ItemsSource = listaPrijevoznihSredstavaZaglavlje;
                        txtPrijevoznoSredstvoZaglavlje.DisplayMemberPath = "Naziv";
                        txtPrijevoznoSredstvoZaglavlje.SelectedValuePath = "Id";

                        if (!refresh)
                            txtPrijevoznoSredstvoZaglavlje.SelectedIndex = -1;

                        txtKategorijaPrijevoza.ItemsSource = listaKategorijaVozila;
                        txtKategorijaPrijevoza.DisplayMemberPath = "Naziv";
                        txtKategorijaPrijevoza.SelectedValuePath = "Id";

                        if (!refresh)
                            txtKategorijaPrijevoza.SelectedIndex = -1;
                    }), null);
                }
            }
            catch (Exception e)
            {
                // Any failure while loading the lists is only written to the console; combos whose
                // lists were not reached keep their previous binding, because the dispatcher call
                // is never queued.
                Console.WriteLine(e.Message);
                Console.WriteLine();
            }
        }


        /// <summary>
        /// Handles a change of selection in the header grid; a selection that is not a
        /// PutniNaloziZaglavlje, or none at all, gives null.
        /// </summary>
        private void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var selectedItem = dgPutniNaloziZaglavlje.CustDataGrid.SelectedItem as PutniNaloziZaglavlje;

                // FillInfo is called before the null check on purpose: with null it blanks all
                // summary labels, so clearing the grid selection also clears the tabs.
                FillInfo(selectedItem);

                // The edit controls are only overwritten for a real row; with no selection they
                // keep the last values shown.
                if (selectedItem == null)
                    return;

                FillDataInTxt(selectedItem);
            }
            catch { }
        }

        /// <summary>
        /// Fills the same header summary (date, number, employee, final destination, departure,
        /// starting point, return, total hours) into five label groups, one per tab, or blanks them
        /// all for null.
        /// </summary>
        private void FillInfo(PutniNaloziZaglavlje item)
        {
            try
            {
                // For null every label is set to an empty string, except the warning label, which
                // is set to "-".
                if (item == null)
                {
                    lblDnevniceDatumNaloga.Text = "";
                    lblDnevnicePutniNalogBroj.Text = "";
                    lblDnevnicePutniNalogDjelatnik.Text = "";
                    lblDnevnicePutniNalogKrajnjeOdrediste.Text = "";
                    lblDnevnicePutniNalogPolazak.Text = "";
                    lblDnevnicePutniNalogPolaziste.Text = "";
                    lblDnevnicePutniNalogPovratak.Text = "";
                    lblDnevniceUkupnoSati.Text = "";
                    lblUpozorenje.Text = "-";

                    lblPlaniranjeDatumNaloga.Text = "";
                    lblPlaniranjePutniNalogBroj.Text = "";
                    lblPlaniranjePutniNalogDjelatnik.Text = "";
                    lblPlaniranjePutniNalogKrajnjeOdrediste.Text = "";
                    lblPlaniranjePutniNalogPolazak.Text = "";
                    lblPlaniranjePutniNalogPolaziste.Text = "";
                    lblPlaniranjePutniNalogPovratak.Text = "";
                    lblPlaniranjeUkupnoSati.Text = "";

                    lblPredujamDatumNaloga.Text = "";
                    lblPredujamPutniNalogBroj.Text = "";
                    lblPredujamPutniNalogDjelatnik.Text = "";
                    lblPredujamPutniNalogKrajnjeOdrediste.Text = "";
                    lblPredujamPutniNalogPolazak.Text = "";
                    lblPredujamPutniNalogPolaziste.Text = "";
                    lblPredujamPutniNalogPovratak.Text = "";
                    lblPredujamUkupnoSati.Text = "";

                    lblPutniTroskoviDatumNaloga.Text = "";
                    lblPutniTroskoviPutniNalogBroj.Text = "";
                    lblPutniTroskoviPutniNalogDjelatnik.Text = "";
                    lblPutniTroskoviPutniNalogKrajnjeOdrediste.Text = "";
                    lblPutniTroskoviPutniNalogPolazak.Text = "";
                    lblPutniTroskoviPutniNalogPolaziste.Text = "";
                    lblPutniTroskoviPutniNalogPovratak.Text = "";
                    lblPutniTroskoviUkupnoSati.Text = "";

                    lblTroskoviPrijevozaDatumNaloga.Text = "";
                    lblTroskoviPrijevozaPutniNalogBroj.Text = "";
                    lblTroskoviPrijevozaPutniNalogDjelatnik.Text = "";
                    lblTroskoviPrijevozaPutniNalogKrajnjeOdrediste.Text = "";
                    lblTroskoviPrijevozaPutniNalogPolazak.Text = "";
                    lblTroskoviPrijevozaPutniNalogPolaziste.Text = "";
                    lblTroskoviPrijevozaPutniNalogPovratak.Text = "";
                    lblTroskoviPrijevozaUkupnoSati.Text = "";


                    return;
                }

                // sati holds the minutes suffix and realniSati the whole hours; both keep their
                // empty/zero start values if the calculation below fails.
                var sati = "";
                decimal realniSati = 0;

                // If the item lookup fails, returns no items, or has no departure or arrival
                // times, the exception is swallowed here. The hours labels then show "-", and the
                // warning label keeps whatever text it had.
                try
                {
                    // The trip length spans all items of the order: from the earliest departure of
                    // any item to the latest arrival of any item.
                    var stavke = DSPutniNaloziStavke.GetAllPutniNaloziStavkeByZaglavljeId(item.Id, true);
                    var minimalnoVrijeme = stavke.Min(x => x.DatumVrijemeOdlaska);
                    var maksimalnoVrijeme = stavke.Max(x => x.DatumVrijemeDolaska);

                    var razlika = maksimalnoVrijeme.Value - minimalnoVrijeme.Value;
                    // The hours are rounded to two decimals before the minutes are taken. For
                    // example, 10 h 20 min gives 10.33; the whole part is 10, and 0.33 × 60 = 19.8
                    // rounds to 20, giving " i 20 minuta".
                    realniSati = Math.Round((decimal)razlika.TotalHours, 2);
                    decimal celiDio = Math.Floor(realniSati);

                    int preostaliDioUMinutima = (int)Math.Round((realniSati - celiDio) * 60);

                    // The minutes suffix is added only when the remainder rounds to more than
                    // zero, so a span of exactly 10 hours shows just "10 h ".
                    if (preostaliDioUMinutima > 0)
                        sati = " i " + preostaliDioUMinutima.ToString() + " minuta";

                    // From here on realniSati holds only whole hours, and the labels print that
                    // number followed by the minutes suffix.
                    realniSati = celiDio;

                    Console.WriteLine();


                    // The warning uses the unrounded span, so anything past exactly 30 days, even
                    // by a minute, triggers it.
                    if (razlika.TotalDays > 30)
                    {
                        lblUpozorenje.Text = "Upozorenje: Putovanje traje duže od 30 dana! ";
                    }
                    else
                    {
                        lblUpozorenje.Text = "";
                    }
                }
                catch { }


                // Dates are shown as day.month.year and times in 24-hour form; any missing date,
                // or a missing destination or starting point id, shows "-".
                lblDnevniceDatumNaloga.Text = item.DatumIzdavanja.HasValue ? item.DatumIzdavanja.Value.ToString("dd.MM.yyyy") : "-";
                lblDnevnicePutniNalogBroj.Text = item.Broj.ToString();
                lblDnevnicePutniNalogDjelatnik.Text = item.Djelatnik.ImePrezime.ToString();
                lblDnevnicePutniNalogKrajnjeOdrediste.Text = item.Odrediste_Id.HasValue ? item.PutniNaloziOdrediste.Naziv : "-";
                lblDnevnicePutniNalogPolazak.Text = item.Polazak.HasValue ? item.Polazak.Value.ToString("dd.MM.yyyy HH:mm") : "-";
                lblDnevnicePutniNalogPolaziste.Text = item.MjestoPolazista_Id.HasValue ? item.PutniNaloziOdrediste1.Naziv : "-";
                lblDnevnicePutniNalogPovratak.Text = item.Povratak.HasValue ? item.Povratak.Value.ToString("dd.MM.yyyy HH:mm") : "-";
                // A whole-hours value of zero shows "-" instead of a duration.
                lblDnevniceUkupnoSati.Text = realniSati == 0 ? "-" : 
                    realniSati.ToString() + " h " + sati;

                
                // The remaining four tab groups receive exactly the same values as the per diem
                // group above, so a change to one format has to be repeated in each.
                lblPlaniranjeDatumNaloga.Text = item.DatumIzdavanja.HasValue ? item.DatumIzdavanja.Value.ToString("dd.MM.yyyy") : "-";
                lblPlaniranjePutniNalogBroj.Text = item.Broj.ToString();
                lblPlaniranjePutniNalogDjelatnik.Text = item.Djelatnik.ImePrezime.ToString();
                lblPlaniranjePutniNalogKrajnjeOdrediste.Text = item.Odrediste_Id.HasValue ? item.PutniNaloziOdrediste.Naziv : "-";
                lblPlaniranjePutniNalogPolazak.Text = item.Polazak.HasValue ? item.Polazak.Value.ToString("dd.MM.yyyy HH:mm") : "-";
                lblPlaniranjePutniNalogPolaziste.Text = item.MjestoPolazista_Id.HasValue ? item.PutniNaloziOdrediste1.Naziv : "-";
                lblPlaniranjePutniNalogPovratak.Text = item.Povratak.HasValue ? item.Povratak.Value.ToString("dd.MM.yyyy HH:mm") : "-";
                lblPlaniranjeUkupnoSati.Text = realniSati == 0 ? "-" :
                    realniSati.ToString() + " h " + sati;

                
                lblPredujamDatumNaloga.Text = item.DatumIzdavanja.HasValue ? item.DatumIzdavanja.Value.ToString("dd.MM.yyyy") : "-";
                lblPredujamPutniNalogBroj.Text = item.Broj.ToString();
                lblPredujamPutniNalogDjelatnik.Text = item.Djelatnik.ImePrezime.ToString();
                lblPredujamPutniNalogKrajnjeOdrediste.Text = item.Odrediste_Id.HasValue ? item.PutniNaloziOdrediste.Naziv : "-";
                lblPredujamPutniNalogPolazak.Text = item.Polazak.HasValue ? item.Polazak.Value.ToString("dd.MM.yyyy HH:mm") : "-";
                lblPredujamPutniNalogPolaziste.Text = item.MjestoPolazista_Id.HasValue ? item.PutniNaloziOdrediste1.Naziv : "-";
                lblPredujamPutniNalogPovratak.Text = item.Povratak.HasValue ? item.Povratak.Value.ToString("dd.MM.yyyy HH:mm") : "-";
                lblPredujamUkupnoSati.Text = realniSati == 0 ? "-" :
                    realniSati.ToString() + " h " + sati;

                
                lblPutniTroskoviDatumNaloga.Text = item.DatumIzdavanja.HasValue ? item.DatumIzdavanja.Value.ToString("dd.MM.yyyy") : "-";
                lblPutniTroskoviPutniNalogBroj.Text = item.Broj.ToString();
                lblPutniTroskoviPutniNalogDjelatnik.Text = item.Djelatnik.ImePrezime.ToString();
                lblPutniTroskoviPutniNalogKrajnjeOdrediste.Text = item.Odrediste_Id.HasValue ? item.PutniNaloziOdrediste.Naziv : "-";
                lblPutniTroskoviPutniNalogPolazak.Text = item.Polazak.HasValue ? item.Polazak.Value.ToString("dd.MM.yyyy HH:mm") : "-";
                lblPutniTroskoviPutniNalogPolaziste.Text = item.MjestoPolazista_Id.HasValue ? item.PutniNaloziOdrediste1.Naziv : "-";
                lblPutniTroskoviPutniNalogPovratak.Text = item.Povratak.HasValue ? item.Povratak.Value.ToString("dd.MM.yyyy HH:mm") : "-";
                lblPutniTroskoviUkupnoSati.Text = realniSati == 0 ? "-" :
                    realniSati.ToString() + " h " + sati;

                
                lblTroskoviPrijevozaDatumNaloga.Text = item.DatumIzdavanja.HasValue ? item.DatumIzdavanja.Value.ToString("dd.MM.yyyy") : "-";
                lblTroskoviPrijevozaPutniNalogBroj.Text = item.Broj.ToString();
                lblTroskoviPrijevozaPutniNalogDjelatnik.Text = item.Djelatnik.ImePrezime.ToString();
                lblTroskoviPrijevozaPutniNalogKrajnjeOdrediste.Text = item.Odrediste_Id.HasValue ? item.PutniNaloziOdrediste.Naziv : "-";
                lblTroskoviPrijevozaPutniNalogPolazak.Text = item.Polazak.HasValue ? item.Polazak.Value.ToString("dd.MM.yyyy HH:mm") : "-";
                lblTroskoviPrijevozaPutniNalogPolaziste.Text = item.MjestoPolazista_Id.HasValue ? item.PutniNaloziOdrediste1.Naziv : "-";
                lblTroskoviPrijevozaPutniNalogPovratak.Text = item.Povratak.HasValue ? item.Povratak.Value.ToString("dd.MM.yyyy HH:mm") : "-";
                lblTroskoviPrijevozaUkupnoSati.Text = realniSati == 0 ? "-" :
                    realniSati.ToString() + " h " + sati;

            }
            catch { }
        }

        /// <summary>
        /// Copies the header's fields into the edit controls. Lookup combos are chosen by
        /// SelectedValue, which matches against the Id (or other value path) set in LoadComboBoxes.
        /// </summary>
        private void FillDataInTxt(PutniNaloziZaglavlje item)
        {
            try
            {
                if (item == null)
                    return;

                txtBroj.ValueAsI32 = item.Broj;

                // The employee is set by id with no null branch, unlike the lookups below.
                txtDjelatnik.SelectedValue = item.Djelatnik_Id;

                txtPolazak.SelectedDate = item.Polazak;

                txtPovratak.SelectedDate = item.Povratak;

                txtSvrhaPutovanja.Text = (item.SvrhaPutovanja);

                txtUputeDjelatniku.Text = (item.UputeDjelatniku);

                // Each optional lookup either selects by id or clears the selection with
                // SelectedItem = null. Without the clear, the combo would keep the entry from the
                // previously shown order.
                if (item.Status_Id.HasValue)
                    txtStatus.SelectedValue = item.Status_Id;
                else
                    txtStatus.SelectedItem = null;

                if (item.MjestoIzdavanja_Id.HasValue)
                    txtMjestoIzdavanja.SelectedValue = item.MjestoIzdavanja_Id;
                else
                    txtMjestoIzdavanja.SelectedItem = null;

                txtDatumObracuna.SelectedDate = item.DatumObracuna;

                // A missing report deadline empties the text box instead of leaving the previous
                // order's number.
                if (item.RokZaIzvjesce.HasValue)
                    txtRokZaIzvjesce.ValueAsI32 = item.RokZaIzvjesce.Value;
                else
                    txtRokZaIzvjesce.Text = "";

                txtDatumIzdavanja.SelectedDate = item.DatumIzdavanja;

                // The header's driver flag goes straight into the check box.
                txtVozacZaglavlje.IsChecked = item.Vozac;

                if (item.NacinIsplate_Id.HasValue)
                    txtNacinIsplate.SelectedValue = item.NacinIsplate_Id.Value;
                else
                    txtNacinIsplate.SelectedItem = null;

                txtTroskoviTerete.Text = (item.TroskoviTerete);

                if (item.MjestoPolazista_Id.HasValue)
                    txtMjestoPolazista.SelectedValue = item.MjestoPolazista_Id.Value;
                else
                    txtMjestoPolazista.SelectedItem = null;

                // The header's destination and transport fill the header-specific combos, not the
                // txtMjestoOdredista and txtPrijevoznoSredstvo combos bound to their own lists.
                if (item.Odrediste_Id.HasValue)
                    txtMjestoOdredistaZaglavlje.SelectedValue = item.Odrediste_Id.Value;
                else
                    txtMjestoOdredistaZaglavlje.SelectedItem = null;

                if (item.PrijevoznoSredstvo_Id.HasValue)
                    txtPrijevoznoSredstvoZaglavlje.SelectedValue = item.PrijevoznoSredstvo_Id.Value;
                else
                    txtPrijevoznoSredstvoZaglavlje.SelectedItem = null;

                // The free-text fields are assigned directly, so null values from the header
                // replace any previous text.
                txtPutniNaloziOdredisteText.Text = item.OdredisteText;
                txtIzvjesce.Text = item.Izvjesce;
                txtNapomena.Text = item.Napomena;

                if (item.OrganizacijskaJedinica_Id.HasValue)
                    txtOrgJedinica.SelectedValue = item.OrganizacijskaJedinica_Id.Value;
                else
                    txtOrgJedinica.SelectedItem = null;

                if (item.MjestoTroska_Id.HasValue)
                    txtMjestoTroska.SelectedValue = item.MjestoTroska_Id.Value;
                else
                    txtMjestoTroska.SelectedItem = null;
            }
            catch { }

        }
    }
}
