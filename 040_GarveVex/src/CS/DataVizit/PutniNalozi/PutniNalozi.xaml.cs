/*
 * Part of a WPF user control for travel orders. It calculates per diems and private-vehicle
 * mileage costs for the selected order header `_selected`, and keeps the odometer fields
 * consistent as the user types. The per diem handler splits each order item by departure and
 * destination country. It merges the results per country, moves leftover foreign hours onto the
 * domestic country, converts foreign amounts with the exchange rate of the day, and saves one row
 * per country. The mileage flow needs two clicks: `btnObracunLoko_Click` presets the rate and
 * shows its panel, then `btnPotvrdiObracunLoko_Click` saves one row per qualifying item. Both
 * calculations refuse to run while their grid already holds rows, so the existing result has to be
 * cancelled first.
 */
using NXControlLibrary.UserControls;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Data.Entity;
using DataEvvarenMain;
using System.Collections.Generic;
using System.Linq;
using DataServiceMaticni;
using System;
using DataServicePutniNalozi;
using NXDeviznoPoslovanje;
using System.Threading;
using System.Windows.Threading;
using DataServicePostavke;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNalozi.xaml
    /// </summary>
    public partial class PutniNalozi : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Opens the transport-category editor as a modal `NXWindow`, then refreshes the category
        /// combo box and tries to preselect the category the user left selected in the editor's
        /// grid. All exceptions are swallowed, so a failure leaves the combo box as it was.
        /// </summary>
        private void btnDodajKategorijuPrijevoza_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                NXWindow nxwin = new NXWindow(new GarveVex.PutniNaloziKategorijaVozilaUC());
                var dialog = nxwin.ShowDialog();
                // `ShowDialog` returns a nullable bool, so null and false both take the else
                // branch, which only reloads and refocuses.
                if (dialog != null && (bool)dialog)
                {
                    // The selection is read from the editor's own grid before anything is
                    // reloaded; `d` is null when nothing was selected or the item is not a
                    // `PutniNaloziKategorijaVozila`.
                    var d = (nxwin.UserControl as PutniNaloziKategorijaVozilaUC).dgPutniNaloziKategorijaVozila.CustDataGrid.SelectedItem as PutniNaloziKategorijaVozila;
                    LoadComboBoxes(true);
                    if (d != null)
                    {
                        listaKategorijaVozila = DataServicePutniNalozi.DSPutniNaloziKategorijaVozila.GetAllPutniNaloziKategorijaVozila(true).ToList();
                        // Setting `ItemsSource` to null before assigning the fresh list makes the
                        // combo box rebind to the new instances, so `SelectedValue` can then match
                        // `d.Id`.
                        txtKategorijaPrijevoza.ItemsSource = null;
                        txtKategorijaPrijevoza.ItemsSource = listaKategorijaVozila;
                        txtKategorijaPrijevoza.SelectedValue = d.Id;

                        Console.WriteLine(d.Id);

                        // Focus is queued at Input priority rather than set at once, so it is
                        // applied after the dispatcher has handled the pending work from closing
                        // the dialog.
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Input, (ThreadStart)delegate ()
                        {
                            txtKategorijaPrijevoza.Focus();
                        });
                    }
                }
                else
                {
                    LoadComboBoxes(true);
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Input, (ThreadStart)delegate ()
                    {
                        txtKategorijaPrijevoza.Focus();
                    });
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Clears both the selected item and the index, so the combo box shows no category at all.
        /// </summary>
        private void btnSkiniKategorijuPrijevoza_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtKategorijaPrijevoza.SelectedItem = null;
                txtKategorijaPrijevoza.SelectedIndex = -1;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps the end odometer reading equal to start plus distance while the user edits the
        /// distance box. For example, start 12000 and distance 350 give 12350.
        /// </summary>
        private void txtPrijedenoKm_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The focus test means only user typing in `txtPrijedenoKmPlaniranje` drives this.
                // When `CalculateKm` writes that box while the user is typing in the start or end
                // box, the end reading is not recomputed, which avoids a loop between the fields.
                if (txtPrijedenoKmPlaniranje.IsKeyboardFocusWithin)
                {
                    txtZavrsnoStanjeKm.ValueAsI32 = txtPocetnoStanjeKm.ValueAsI32 + txtPrijedenoKmPlaniranje.ValueAsI32;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Runs on edits of the odometer readings; `CalculateKm` is called on every change, even
        /// when focus is elsewhere.
        /// </summary>
        private void txtPocetnoStanjeKm_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtPocetnoStanjeKm.IsKeyboardFocusWithin || txtZavrsnoStanjeKm.IsKeyboardFocusWithin)
            {
                CalculateIznos();
            }

            CalculateKm();
        }

        private void CalculateIznos()
        {
            try
            {
                int pocetno = txtPocetnoStanjeKm.ValueAsI32;
                int zavrsno = txtZavrsnoStanjeKm.ValueAsI32;


            }
            catch (Exception e)
            {

            }
        }
        private void CalculateKm()
        {
            try
            {
                int pocetno = txtPocetnoStanjeKm.ValueAsI32;
                int zavrsno = txtZavrsnoStanjeKm.ValueAsI32;
                // Distance is end minus start. For example, 12000 to 12350 gives 350; an end
                // reading below the start is written as a negative distance.
                txtPrijedenoKmPlaniranje.ValueAsI32 = zavrsno - pocetno;
                CalculateIznos();
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Converts a span of hours into a count of per diems. Whole days come from rounding
        /// hours/24 to the nearest integer, and a half or full extra per diem is added for the
        /// leftover hours. Any exception returns 0.
        /// </summary>
        private decimal IzracunajBrojDnevnica(decimal ukupnoSati)
        {
            try
            {
                decimal sat = new decimal(24);
                decimal ukupnoDnevnica = new decimal(0);
                // `MidpointRounding.ToEven` rounds exact halves to the even integer. So 36h (1.5)
                // becomes 2 days and 60h (2.5) becomes 2 days.
                decimal dnevniceiSati = Math.Round((ukupnoSati / sat), MidpointRounding.ToEven);
                // The rounded day count is 0 for hours up to and including 12. In that range, 8 up
                // to 12 hours gives 0.5, exactly 12 gives 1.0, and under 8 hours falls through and
                // returns 0.
                if (dnevniceiSati == 0)
                {
                    if (ukupnoSati >= 8 && ukupnoSati < 12)
                        return 0.50m;
                    else if (ukupnoSati >= 12 && ukupnoSati <= 24)
                        return 1.00m;
                }
                else
                {
                    decimal ukupnoCeliSatiDnevnica = dnevniceiSati * sat;
                    // The remainder can be negative because the days were rounded to the nearest
                    // integer, not down. For example, 40h rounds to 2 days, the remainder is -8,
                    // and the result is 2. For 34h, 1 day leaves 10h, giving 1.5. For 60h, 2 days
                    // leave 12h, giving 3.
                    decimal satiZaNase = ukupnoSati - ukupnoCeliSatiDnevnica;
                    decimal neceleDnevnice = 0;
                    if (satiZaNase >= 8 && satiZaNase < 12)
                        neceleDnevnice = 0.50m;
                    else if (satiZaNase >= 12 && satiZaNase <= 24)
                        neceleDnevnice = 1.00m;

                    ukupnoDnevnica = dnevniceiSati + neceleDnevnice;
                }

                return ukupnoDnevnica;
            }
            catch (Exception)
            {
                return 0.00m;
            }
        }
        /// <summary>
        /// Returns the hours left over after the whole per diems, keeping only leftovers between 0
        /// and 8 hours; spans that already earned a half or full per diem return 0.
        /// </summary>
        private decimal IzracunajRazlikuSati(decimal ukupnoSati, decimal ukupnoDnevnica)
        {
            try
            {
                decimal sat = new decimal(24);
                decimal ostatakSati = 0.00m;
                decimal dnevniceiSati = Math.Round((ukupnoSati / sat), MidpointRounding.ToEven);
                if (dnevniceiSati == 0)
                {
                    if (ukupnoSati >= 8 && ukupnoSati < 12)
                        return 0.00m;
                    else if (ukupnoSati >= 12 && ukupnoSati <= 24)
                        return 0.00m;
                    else
                        ostatakSati = ukupnoSati;
                }
                else
                {
                    // For example, 30h leaves 6h, which is kept, and 34h leaves 10h, which is more
                    // than 8 and becomes 0. Hours below one rounded day (under 8h) are returned
                    // whole from the branch above.
                    ostatakSati = ukupnoSati % 24;
                    if (ostatakSati < 0 || ostatakSati > 8)
                        ostatakSati = 0;

                    return ostatakSati;
                }

                return ostatakSati;
            }
            catch (Exception)
            {
                return 0.00m;
            }
        }

        /// <summary>
        /// Calculates and saves per diems for the selected order. Items are turned into per-country
        /// time segments, the segments are merged per country, leftover foreign hours go to the
        /// domestic country, and one row per country with a non-zero count is saved. Any problem
        /// found while building segments cancels the run before anything is saved.
        /// </summary>
        private void btnObracunDnevnica_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                // `.Value` on a null `IsChecked` throws; that exception is handled by the outer
                // catch, which shows the error and reloads the grid.
                bool ukljuciRucak = txtOdabirRucakDnevnica.IsChecked.Value;
                bool ukljuciVecere = txtOdabirRucakIVeceraDnevnica.IsChecked.Value;
                StringBuilder stringBuilder = new StringBuilder();

                if (_selected == null)
                    return;

                // A non-empty result grid means a calculation already exists; it must be cancelled
                // with `btnObrisiDnevnice_Click` before a new one can be saved.
                if (dgPutniNaloziDnevniceObracun.CustDataGrid.Items.Count > 0)
                {
                    NXMsgBox.Show("Program je uočio da postoje obračunate dnevnice! Potrebno je poništiti trenutni obračun!", "Dnevnice!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                List<ObracunDnevnicaInterno> obracuniPoDrzavama = new();
                // Items are sorted by departure time because each segment may start at the
                // previous item's end, carried in the two variables below.
                List<PutniNaloziStavke> stavke = DSPutniNaloziStavke.GetAllPutniNaloziStavkeByZaglavljeId(_selected.Id).OrderBy(x => x.DatumVrijemeOdlaska).ToList();
                if (stavke == null || stavke.Count == 0)
                {
                    NXMsgBox.ShowAutoHide("Ne postoje stavke za obračun dnevnica!", "Stavke!");
                    return;
                }
                // These hold the start and end of the previous segment across loop iterations.
                // When the previous end is earlier than the current departure, the gap in between
                // is added to the current segment.
                DateTime? datumOdlaskaStare = null;
                DateTime? datumDolaskaStare = null;

                for (int i = 0; i < stavke.Count; i++)
                {
                    try
                    {
                        var stavka = stavke[i];
                        short polaznaId = stavke[i].PutniNaloziOdrediste.Drzava.Id;
                        short odredisnaId = stavke[i].PutniNaloziOdrediste1.Drzava.Id;
                        var polaznaDrzava = DSDrzava.GetDrzavaById(polaznaId);
                        var odredisnaDrzava = DSDrzava.GetDrzavaById(odredisnaId);
                        // Only an item that starts and ends in the same country with code "hr" or
                        // "hrv" becomes a single domestic segment. Items within one other country
                        // still go through the two-segment path below, and both segments land on
                        // the same country.
                        if (polaznaId == odredisnaId)
                        {
                            if (odredisnaDrzava.Kod.ToLower().Trim() == "hrv" || odredisnaDrzava.Kod.ToLower().Trim() == "hr")
                            {
                                var domacaInternaDnevnica = DSPutniNaloziDnevnice.GetDnevnicaByDrzavaId(polaznaId);
                                if (domacaInternaDnevnica == null)
                                {
                                    stringBuilder.AppendLine($"Nije pronađena dnevnica za državu {polaznaDrzava.Naziv} ! \r\nMoguće poteškoće: provjerite katalog država, oznaku države!");
                                    continue;
                                }

                                ObracunDnevnicaInterno obracunDnevnica = new ObracunDnevnicaInterno(odredisnaId, 0.00m, domacaInternaDnevnica.Iznos, domacaInternaDnevnica.Valuta_Id.Value, !(odredisnaDrzava.Kod.ToLower().Trim() == "hrv" || odredisnaDrzava.Kod.ToLower().Trim() == "hr"));

                                DateTime? datumOdlaska = null;
                                DateTime? datumDolaska = null;

                                datumOdlaska = stavke[i].DatumVrijemeOdlaska;
                                // For example, if the previous item arrived at 10:00 and this one
                                // departs at 14:00, the segment is counted from 10:00 to this
                                // item's arrival.
                                if (datumDolaskaStare.HasValue && datumDolaskaStare.Value < stavke[i].DatumVrijemeOdlaska)
                                    datumOdlaska = datumDolaskaStare;
                                datumDolaska = stavke[i].DatumVrijemeDolaska;
                                var ukupniSati = datumDolaska.Value - datumOdlaska.Value;

                                obracunDnevnica.BrojSati = (decimal)ukupniSati.TotalHours;

                                datumOdlaskaStare = stavke[i].DatumVrijemeOdlaska;
                                datumDolaskaStare = stavke[i].DatumVrijemeDolaska;

                                obracunDnevnica.Polazak = datumOdlaska;
                                obracunDnevnica.Povratak = datumDolaska;

                                obracunDnevnica.UkupnoDnevnica = IzracunajBrojDnevnica((decimal)ukupniSati.TotalHours);

                                obracuniPoDrzavama.Add(obracunDnevnica);
                                continue;
                            }
                        }

                        // Two segments are built here: the departure country up to the border
                        // crossing, and the destination country from the crossing to arrival. A
                        // missing rate here throws a null reference, which the per-item catch
                        // reports with the item's 1-based number.
                        var polaznaInternaDnevnica = DSPutniNaloziDnevnice.GetDnevnicaByDrzavaId(polaznaId);
                        ObracunDnevnicaInterno odredisnaPolaznaDnevnica = new ObracunDnevnicaInterno(polaznaId, 0.00m, polaznaInternaDnevnica.Iznos, polaznaInternaDnevnica.Valuta_Id.Value, !(polaznaDrzava.Kod.ToLower().Trim() == "hrv" || polaznaDrzava.Kod.ToLower().Trim() == "hr"));
                        {
                            //odredisna polazna
                            DateTime? datumOdlaska = null;
                            DateTime? datumDolaska = null;

                            datumOdlaska = stavke[i].DatumVrijemeOdlaska;
                            if (datumDolaskaStare.HasValue && datumDolaskaStare.Value < stavke[i].DatumVrijemeOdlaska)
                                datumOdlaska = datumDolaskaStare;
                            // With no border-crossing time, the departure-country segment ends at
                            // the departure time, so it holds only any carried-over gap, or zero
                            // hours.
                            datumDolaska = stavke[i].DatumVrijemePrijelazGraniceOdlazak;
                            if (!datumDolaska.HasValue)
                                datumDolaska = stavke[i].DatumVrijemeOdlaska;
                            var ukupniSati = datumDolaska.Value - datumOdlaska.Value;

                            odredisnaPolaznaDnevnica.BrojSati = (decimal)ukupniSati.TotalHours;

                            datumOdlaskaStare = stavke[i].DatumVrijemeOdlaska;
                            datumDolaskaStare = stavke[i].DatumVrijemePrijelazGraniceOdlazak;
                            if (!datumDolaskaStare.HasValue)
                                datumDolaskaStare = stavke[i].DatumVrijemeOdlaska;

                            odredisnaPolaznaDnevnica.UkupnoDnevnica = IzracunajBrojDnevnica((decimal)ukupniSati.TotalHours);
                            odredisnaPolaznaDnevnica.Polazak = datumOdlaska;
                            odredisnaPolaznaDnevnica.Povratak = datumDolaska;

                            obracuniPoDrzavama.Add(odredisnaPolaznaDnevnica);

                        }
                        //odredisna strana dnevnica
                        var odredisnaInternaDnevnica = DSPutniNaloziDnevnice.GetDnevnicaByDrzavaId(odredisnaId);
                        ObracunDnevnicaInterno polaznaOdredisnaDnevnica = new ObracunDnevnicaInterno(odredisnaId, 0.00m, odredisnaInternaDnevnica.Iznos, odredisnaInternaDnevnica.Valuta_Id.Value, !(odredisnaDrzava.Kod.ToLower().Trim() == "hrv" || odredisnaDrzava.Kod.ToLower().Trim() == "hr"));
                        {
                            DateTime? datumOdlaska = null;
                            DateTime? datumDolaska = null;

                            // Here `datumDolaskaStare` has just been set to the crossing time, so
                            // the comparison never moves the start earlier. With no crossing the
                            // lifted comparison is false, and the start falls back to the
                            // departure time below.
                            datumOdlaska = stavke[i].DatumVrijemePrijelazGraniceOdlazak;
                            if (datumDolaskaStare.HasValue && datumDolaskaStare.Value < stavke[i].DatumVrijemePrijelazGraniceOdlazak)
                                datumOdlaska = datumDolaskaStare;
                            if (!datumOdlaska.HasValue)
                                datumOdlaska = stavke[i].DatumVrijemeOdlaska;
                            datumDolaska = stavke[i].DatumVrijemeDolaska;
                            var ukupniSati = datumDolaska.Value - datumOdlaska.Value;

                            polaznaOdredisnaDnevnica.BrojSati = (decimal)ukupniSati.TotalHours;

                            // With no crossing time, the stored previous start becomes this item's
                            // arrival rather than its departure.
                            datumOdlaskaStare = stavke[i].DatumVrijemePrijelazGraniceOdlazak;
                            if (!datumOdlaskaStare.HasValue)
                                datumOdlaskaStare = stavke[i].DatumVrijemeDolaska;
                            datumDolaskaStare = stavke[i].DatumVrijemeDolaska;

                            polaznaOdredisnaDnevnica.UkupnoDnevnica = IzracunajBrojDnevnica((decimal)ukupniSati.TotalHours);
                            polaznaOdredisnaDnevnica.Polazak = datumOdlaska;
                            polaznaOdredisnaDnevnica.Povratak = datumDolaska;

                            obracuniPoDrzavama.Add(polaznaOdredisnaDnevnica);
                        }
                    }
                    catch (Exception ep)
                    {
                        Console.WriteLine(ep.Message);
                        // Errors are collected per item so that one message can list every failing
                        // item before the run is cancelled.
                        stringBuilder.AppendLine($"Greška pri obračunu stavke {i + 1}: {ep.Message}");
                    }

                }

                // Nothing has been saved yet at this point, so stopping here leaves the database
                // unchanged.
                if (stringBuilder.Length > 0)
                {
                    NXMsgBox.Show($"Nije moguće obračunati dnevnice! Pronađeni su potencijalni problemi!\r\n{stringBuilder.ToString()}", "Obračun!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                // Builds one merged record per country, in order of the country's first segment,
                // taking the rate and currency from that first segment.
                List<ObracunDnevnicaInterno> obracuniPoDrzavamaGrupirano = new();
                foreach (var item in obracuniPoDrzavama)
                {
                    if (obracuniPoDrzavamaGrupirano.Where(x => x.DrzavaId == item.DrzavaId).FirstOrDefault() == null)
                    {

                        List<ObracunDnevnicaInterno> sveISte = obracuniPoDrzavama.Where(x => x.DrzavaId == item.DrzavaId).ToList();
                        DateTime? datumPolaska = null;
                        DateTime? datumPovratka = null;
                        ObracunDnevnicaInterno objeking = new ObracunDnevnicaInterno(item.DrzavaId, 0.00m, item.IznosJedneDn, item.ValutaId, item.StranaValuta);
                        bool prekoSati = false;
                        for (int i = 0; i < sveISte.Count; i++)
                        {
                            var zapis = sveISte[i];
                            objeking.UkupnoDnevnica += zapis.UkupnoDnevnica;
                            objeking.BrojSati += zapis.BrojSati;
                            // Once any segment earned no per diem but has hours, the flag stays
                            // set, and the count is recomputed from the summed hours instead of
                            // summed per segment. For example, two 6h domestic segments give 0 +
                            // 0, but 12h total gives 1.0.
                            if (zapis.UkupnoDnevnica == 0.00m && zapis.BrojSati > 0.00m)
                                prekoSati = true;

                            if (prekoSati)
                            {
                                objeking.UkupnoDnevnica = IzracunajBrojDnevnica(objeking.BrojSati);
                            }

                            // Recomputed from the running totals on every pass, so the value from
                            // the last segment is the one kept; departure comes from the first
                            // segment and return from the last.
                            objeking.OstatakSati = IzracunajRazlikuSati(objeking.BrojSati, objeking.UkupnoDnevnica);
                            if (i == 0)
                                datumPolaska = zapis.Polazak;

                            if (i + 1 == sveISte.Count)
                                datumPovratka = zapis.Povratak;

                        }

                        objeking.Polazak = datumPolaska;
                        objeking.Povratak = datumPovratka;

                        obracuniPoDrzavamaGrupirano.Add(objeking);
                    }
                }
                // The first record with `StranaValuta` false takes over every foreign country's
                // leftover hours. For example, domestic 5h (0 per diems) plus 4 foreign leftover
                // hours gives 9h, which becomes 0.5 per diem. The foreign records keep their own
                // `BrojSati` unchanged.
                var internaDrzava = obracuniPoDrzavamaGrupirano.Where(x => x.StranaValuta == false).FirstOrDefault();
                if (internaDrzava != null)
                {
                    foreach (var ost in obracuniPoDrzavamaGrupirano)
                    {
                        if (ost.StranaValuta == true)
                        {
                            internaDrzava.OstatakSati += ost.OstatakSati;
                            internaDrzava.BrojSati += ost.OstatakSati;
                            ost.OstatakSati = 0.00m;
                        }
                    }
                    internaDrzava.UkupnoDnevnica = IzracunajBrojDnevnica(internaDrzava.BrojSati);
                }

                foreach (var drzava in obracuniPoDrzavamaGrupirano)
                {
                    PutniNaloziDnevniceObracun ob = new PutniNaloziDnevniceObracun();

                    // Countries whose total comes to zero per diems get no row.
                    if (drzava.UkupnoDnevnica == 0)
                        continue;

                    ob.BrojDnevnica = drzava.UkupnoDnevnica;
                    ob.Valuta_Id = drzava.ValutaId;
                    if (drzava.StranaValuta)
                    {
                        StringBuilder sbSpasi = new StringBuilder();
                        double? tecaj = DSTecajneListe.GetTecajByValutaID(drzava.ValutaId, DateTime.Today, ref sbSpasi, HNBAPIRoutes.HNBInternaSifraBanke);
                        // The rate lookup reports problems through `sbSpasi`. Stopping here leaves
                        // the rows already added for earlier countries in this loop saved.
                        if (sbSpasi.Length > 0)
                        {
                            NXMsgBox.Show($"Nije moguće obračunati dnevnice!\r\n{sbSpasi.ToString()}", "Obračun!", MessageBoxButton.OK, MessageBoxImage.Hand);
                            LoadDataDnevnice();
                            return;
                        }
                        if (tecaj.HasValue)
                        {
                            ob.TecajVrijednost = Convert.ToDecimal(tecaj.Value);
                        }
                        else
                        {
                            // When no rate is returned, 1.00 is used, so the local amount equals
                            // the foreign amount.
                            ob.TecajVrijednost = 1.00m;
                        }

                        // For example, 1.5 per diems at 60.00 with a rate of 7.5 give
                        // `IznosUValuti` 90.00 and `IznosKunski` 675.00.
                        ob.IznosUValuti = Math.Round(drzava.UkupnoDnevnica * drzava.IznosJedneDn, 2);
                        ob.IznosKunski = Math.Round(drzava.UkupnoDnevnica * drzava.IznosJedneDn * ob.TecajVrijednost, 2);
                    }
                    else
                    {
                        ob.IznosUValuti = 0.00m;
                        // Domestic rows have no foreign amount; the local amount is just per diems
                        // times the daily amount.
                        ob.IznosKunski = Math.Round(drzava.UkupnoDnevnica * drzava.IznosJedneDn, 2);
                    }

                    ob.Drzava_Id = drzava.DrzavaId;
                    ob.DatumVrijemeOdlazak = drzava.Polazak;
                    ob.DatumVrijemePovratak = drzava.Povratak;
                    ob.PutniNaloziZaglavlje_Id = _selected.Id;
                    ob.BrojSati = drzava.BrojSati;
                    ob.BrojDnevnica = drzava.UkupnoDnevnica;
                    ob.IznosDnevnice = drzava.IznosJedneDn;
                    ob.Aktivan = true;
                    ob.UkljucenRucak = false;
                    ob.UkljucenaVecera = false;
                    // Domestic rows never set a rate here, so unless the rate is above zero the
                    // unit amount is copied without conversion.
                    if (ob.TecajVrijednost > 0.00m)
                        ob.IznosDnevniceKunski = Math.Round(ob.IznosDnevnice * ob.TecajVrijednost, 2);
                    else
                        ob.IznosDnevniceKunski = ob.IznosDnevnice;

                    // The unreduced amounts are captured first, so the lunch and dinner reductions
                    // below each start from the full values.
                    var tecaj1 = ob.TecajVrijednost;
                    var vaut = ob.IznosUValuti;
                    var kune = ob.IznosKunski;

                    // With lunch included, the amount is multiplied by 0.7. For example, 90.00
                    // becomes 63.00, and the local amount is reconverted with the same rate.
                    if (ukljuciRucak)
                    {
                        ob.UkljucenRucak = true;
                        if (ob.IznosUValuti > 0.00m)
                        {
                            decimal valutaRuda;
                            valutaRuda = 0.00m;
                            valutaRuda = Math.Round(vaut * 0.7m, 2);
                            ob.IznosUValuti = valutaRuda;
                            ob.IznosKunski = Math.Round(valutaRuda * tecaj1, 2);
                        }
                        else
                        {
                            ob.IznosKunski = Math.Round(kune * 0.7m, 2);
                        }
                    }

                    // Because this also starts from the unreduced snapshot, checking both boxes
                    // leaves 40% of the original, for example 90.00 becomes 36.00, not 0.7 × 0.4
                    // of it.
                    if (ukljuciVecere)
                    {
                        ob.UkljucenaVecera = true;
                        if (ob.IznosUValuti > 0.00m)
                        {
                            decimal valutaVecera;
                            valutaVecera = 0.00m;
                            valutaVecera = Math.Round(vaut * 0.4m, 2);
                            ob.IznosUValuti = valutaVecera;
                            ob.IznosKunski = Math.Round(valutaVecera * tecaj1, 2);
                        }
                        else
                        {
                            ob.IznosKunski = Math.Round(kune * 0.4m, 2);
                        }
                    }

                    DSPutniNaloziDnevniceObracun.AddPutniNaloziDnevniceObracun(ob);
                }

                // Called directly with null sender and arguments after every row has been saved.
                btnOdustaniObracunDnevnica_Click(null, null);
                NXMsgBox.ShowAutoHide("Obračun završen!", "Obračun");
                LoadDataDnevnice();
            }
            catch (Exception ex)
            {
                NXMsgBox.Show($"Greška prilikom obračuna dnevnica!\r\n{ex.Message}", "Obračun!", MessageBoxButton.OK, MessageBoxImage.Hand);
                LoadDataDnevnice();
            }
        }

        /// <summary>
        /// Starts the mileage calculation by showing the rate panel, preset to 0.50 per km. Nothing
        /// is calculated until the rate is confirmed with `btnPotvrdiObracunLoko_Click`. The call
        /// stops early when `ZatvorenNalog()` returns false or no order is selected.
        /// </summary>
        private void btnObracunLoko_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!ZatvorenNalog())
                    return;

                if (_selected == null)
                    return;

                txtVrijednostLokoPoKm.ValueAsDcm = 0.50m;

                VisibleObracunLoko();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Shows or hides, with Collapsed, the four controls of the mileage-rate panel together;
        /// with no argument it shows them.
        /// </summary>
        private void VisibleObracunLoko(Visibility vis = Visibility.Visible)
        {
            try
            {
                lblVrijednostPoKmLoko.Visibility = vis;
                txtVrijednostLokoPoKm.Visibility = vis;
                btnPotvrdiObracunLoko.Visibility = vis;
                btnOdustaniLokoObracun.Visibility = vis;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Cancels the per diem calculation by setting `Aktivan` to false on each saved row and
        /// updating it, rather than deleting the rows. The user must confirm first.
        /// </summary>
        private void btnObrisiDnevnice_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!ZatvorenNalog())
                    return;

                if (_selected == null)
                    return;

                if (NXMsgBox.Show("Jeste li sigurni da želite poništiti obračunate dnevnice?!", "Poništiti obračun?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

                List<PutniNaloziDnevniceObracun> listaDnevnica = DSPutniNaloziDnevniceObracun.GetAllPutniNaloziDnevniceObracunByZaglavljeId(_selected.Id).ToList();
                if (listaDnevnica == null || listaDnevnica.Count == 0)
                {
                    NXMsgBox.ShowAutoHide("Ne postoje stavke dnevnica!", "Stavke!");
                    return;
                }

                foreach (var dnevnica in listaDnevnica)
                {
                    dnevnica.Aktivan = false;
                    DataServicePutniNalozi.DSPutniNaloziDnevniceObracun.UpdatePutniNaloziDnevniceObracun(dnevnica);
                }

                NXMsgBox.ShowAutoHide("Dnevnice su obrisane!", "Troškovi!");
                LoadDataDnevnice();
            }
            catch (Exception ex)
            {
                NXMsgBox.Show($"Greška prilikom poništavanja dnevnica!\r\n{ex.Message}", "Troškovi!", MessageBoxButton.OK, MessageBoxImage.Hand);
                LoadDataDnevnice();
            }
        }

        /// <summary>
        /// Creates one mileage row for each item on the selected order where the employee drove a
        /// privately owned vehicle, using the rate from the panel. The panel is hidden only after
        /// the run succeeds.
        /// </summary>
        private void btnPotvrdiObracunLoko_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Console.WriteLine();
                if (_selected == null)
                    return;

                // Rows already in the mileage grid block a second run until they are cancelled.
                if (dgPutniNaloziLoko.CustDataGrid.Items.Count > 0)
                {
                    NXMsgBox.Show("Prijevozni troškovi su već obračunati! Poništite obračun!", "Obračun!", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // Unlike the per diem calculation, these items are not re-sorted, so "previous
                // item" below means the previous one in the order returned.
                List<PutniNaloziStavke> stavke = DataServicePutniNalozi.DSPutniNaloziStavke.GetAllPutniNaloziStavkeByZaglavljeId(_selected.Id).ToList();
                if (stavke == null || stavke.Count == 0)
                {
                    NXMsgBox.ShowAutoHide("Ne postoje stavke za obračun putnih troškova!", "Stavke!");
                    return;
                }

                NXLoad.Show("Obračun troškova prijevoza.. Pričekajte molim..", false);

                for (int i = 0; i < stavke.Count; i++)
                {
                    var stavka = stavke[i];
                    {
                        // Only items with `Vozac` explicitly true are priced; null or false are
                        // skipped.
                        if (stavka.Vozac.HasValue)
                        {
                            if (!stavka.Vozac.Value)
                                continue;
                        }
                        else
                            continue;

                        try
                        {
                            // Non-private vehicles are skipped. If this lookup throws, for example
                            // because the item has no vehicle or no ownership id, the exception is
                            // swallowed and the item is still priced.
                            if (!DSPutniNaloziVlasnistvoVozila.GetPutniNaloziVlasnistvoVozilaById(stavka.PutniNaloziPrijevoznaSredstva.Vlasnistvo_Id.Value).Privatno)
                            {
                                NXLoad.Hide();
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                        }


                        PutniNaloziLokoVoznja plv = new PutniNaloziLokoVoznja();

                        plv.Aktivan = true;
                        plv.PutniNalogZaglavlje_Id = _selected.Id;
                        plv.CijenaPoKm = txtVrijednostLokoPoKm.ValueAsDcm;

                        // A missing odometer reading counts as 0 in the difference, while the
                        // stored readings keep their nulls.
                        decimal pocetnoStanje = 0.00m;
                        decimal zavrsnoStanje = 0.00m;

                        if (stavka.PocetnoStanjeKm.HasValue)
                            pocetnoStanje = stavka.PocetnoStanjeKm.Value;
                        if (stavka.ZavrsnoStanjeKm.HasValue)
                            zavrsnoStanje = stavka.ZavrsnoStanjeKm.Value;

                        plv.PocetnoStanjeKm = stavka.PocetnoStanjeKm;
                        plv.ZavrsnoStanjeKm = stavka.ZavrsnoStanjeKm;

                        var razlijka = zavrsnoStanje - pocetnoStanje;

                        // Only a zero distance is skipped; a negative difference still produces a
                        // row with a negative amount.
                        if (razlijka == 0.00m)
                            continue;

                        // For example, 350 km at 0.50 gives 175.00.
                        plv.UkupanIznos = Math.Round(razlijka * plv.CijenaPoKm.Value, 2);
                        // A new number is fetched for each row as it is created.
                        plv.Broj = DSPutniNaloziLokoVoznja.GetNextPutniLokoBroj();
                        plv.Djelatnik_Id = _selected.Djelatnik_Id;
                        plv.Godina = _selected.Godina;
                        plv.Mjesec = _selected.Mjesec;
                        plv.Napomena = "";
                        plv.OstaliTroskoviIznos = 0.00m;
                        plv.Polazak = stavka.DatumVrijemeOdlaska;
                        plv.Povratak = stavka.DatumVrijemeDolaska;
                        plv.PrijevoznoSredstvo_Id = stavka.PrijevoznoSredstvo_Id.Value;
                        plv.PripadaPutnomNalogu = true;
                        plv.Relacija = "";
                        // The first item, or one with no `PrviZapis` value, describes its own
                        // departure and destination. Later items run from the previous item's
                        // destination to their own. If a name cannot be read, the route stays
                        // empty.
                        if (!stavka.PrviZapis.HasValue || stavka.PrviZapis.Value == true)
                        {
                            //prvi
                            try
                            {
                                plv.Relacija = stavka.PutniNaloziOdrediste.Naziv + " - " + stavka.PutniNaloziOdrediste1.Naziv;
                            }
                            catch { }
                        }
                        else
                        {
                            //nisi prvi
                            try
                            {
                                if (i > 0)
                                {
                                    var prosliZapis = stavke[i - 1];
                                    plv.Relacija = prosliZapis.PutniNaloziOdrediste1.Naziv + " - " + stavka.PutniNaloziOdrediste1.Naziv;
                                }
                            }
                            catch { }
                        }
                        plv.Svrha = "PUTNI TROŠKOVI PUTNOG NALOGA";

                        DataServicePutniNalozi.DSPutniNaloziLokoVoznja.AddPutniNaloziLokoVoznja(plv);
                    }

                }

                // On success the panel is collapsed; if an exception reaches the catch below, only
                // the loader is hidden and rows added so far remain saved.
                NXLoad.Hide();
                NXMsgBox.ShowAutoHide("Troškovi prijevoza su obračunati.", "Troškovi!");
                LoadDataLoko();

                VisibleObracunLoko(Visibility.Collapsed);
            }
            catch (Exception ex)
            {
                NXLoad.Hide();
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Closes the rate panel without calculating anything.
        /// </summary>
        private void btnOdustaniLokoObracun_Click(object sender, RoutedEventArgs e)
        {
            VisibleObracunLoko(Visibility.Collapsed);
        }
    }
}
