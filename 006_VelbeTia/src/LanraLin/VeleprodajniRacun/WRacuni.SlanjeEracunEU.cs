/*
 * Turns the invoice being edited in the WRacuni control into a stored document and an electronic
 * invoice sent through the MojERacun service, doing the work off the UI thread in a
 * BackgroundWorker DoWork handler. Form values are read through synchronous Dispatcher.Invoke
 * calls. The header is saved first, then its items, and then the totals are calculated. A PDF is
 * rendered or read from a file, and an eRacunCenter.EracunClass model is built with sender,
 * receiver, tax groups and lines. That model is serialized to XML by EracunCommunicator and sent,
 * and the outcome is recorded as a sent or failed entry whose XML may be archived to disk. The
 * handler relies on instance state kept by the control: stavkePreSave, dokRobno, ListaAttachment,
 * pathCustomRacun and uspjesnoPoslanPrethodni.
 */
using EracunCommunicator;
using NXControlLibrary.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Data;
using BrinoRen;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using System.IO;
using DataServiceAttached;
using DataServiceKPr;
using BelveRen;

using System.Net.Mail;
using MailMessage = System.Net.Mail.MailMessage;
using DataServiceRobno;
using DataManager;
using MojERacun;
using System.Windows.Documents;

namespace LanraLin.VeleprodajniRacun
{
    /// <summary>
    /// Interaction logic for WRacuni.xaml
    /// </summary>
    public partial class WRacuni : UserControl
    {
        /// <summary>
        /// Each failed step shows a message, hides NXLoad and returns early. Rows saved before that
        /// point stay in the database, because nothing in this method removes them. Exceptions that
        /// are not handled locally reach the outer catch at the bottom.
        /// </summary>
        private void Bw_DoWorkEracunEU(object sender, DoWorkEventArgs e)
        {
            try
            {
                //Zaglavlje
                decimal iznosPredujma;
                // The first business subject in the list is the issuer. If the list is empty,
                // poslSub stays null and the method stops at the check after the header is filled.
                var sub = DataServiceMaticni.DSPoslovniSubjekti.GetAll().ToList();
                string napomena = "";
                string oznakaNarudzbe = "";
                string oznakaValute = "";
                string brojUgovora = "";
                DataEvvarenMain.PoslovniSubjekt poslSub = null;
                if (sub.Count > 0)
                {
                    poslSub = sub[0];
                }
                DataEvvarenMain.eRacunDokumentZaglavlje dokZ = new DataEvvarenMain.eRacunDokumentZaglavlje();
                // Controls may only be read on the UI thread, and Invoke blocks until the lambda
                // finishes, so dokZ and the captured locals are filled before the next statement
                // runs. An empty date picker makes SelectedDate.Value throw, and an empty partner
                // makes the int unbox throw. Both end in the outer catch.
                this.Dispatcher.Invoke(() =>
                {
                    dokZ.Aktivan = true;
                    dokZ.BrojDokumenta = txtRacunBroj.Text;
                    dokZ.DatumDokument = txtDatumRacuna.SelectedDate.Value;
                    dokZ.DatumDospijeca = txtDatumDospijeca.SelectedDate.Value;
                    dokZ.DatumIsporuke = txtDatumisporuke.SelectedDate.Value;
                    dokZ.DatumPDV = txtDatumPDV.SelectedDate.Value;
                    if (poslSub != null)
                        dokZ.DokumentMjestoIzdavanja_Id = poslSub.Mjesto_Id;
                    dokZ.DatumIVrijemeIzdavanja = DateTime.Now;
                    dokZ.DokumentRobno_Id = dokRobno.Id;
                    dokZ.Fakturirao = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                    dokZ.GodinaDokument = txtDatumRacuna.SelectedDate.Value.Year;
                    dokZ.MjesecDokument = txtDatumRacuna.SelectedDate.Value.Month;
                    dokZ.Partner_Id = (int)txtPartnerNaziv.SelectedValue;
                    dokZ.PozivNabroj = txtPozivNaBroj.Text;
                    dokZ.DokumentOznaka = "";
                    // An empty note is stored as "-" instead of an empty string.
                    dokZ.Napomena = txtNapomena.Text == string.Empty ? "-" : txtNapomena.Text;
                    dokZ.OznakaNarudzbe = txtOznakaNarudzbe.Text;
                    dokZ.IBANPlacanja = txtPoslSubjektRacun.Text;
                    dokZ.BrojUgovora = txtBrojUgovora.Text;
                    // The model is "HR" plus the typed text, or "HR99" when the field is empty.
                    // For example, "01" gives "HR01". ModelPlacanja and Model always receive the
                    // same value.
                    dokZ.ModelPlacanja = "HR" + (txtModel.Text == "" ? "99" : txtModel.Text);
                    dokZ.Model = "HR" + (txtModel.Text == "" ? "99" : txtModel.Text);
                    dokZ.SifraPoslovneJedinice = txtSifraPoslovneJedinice.Text;
                    dokZ.RbrDokumenta = GetBrojDokumentaFiltriran();
                    dokZ.IznosPredujma = txtPredujam.ValueAsDcm;
                    napomena = dokZ.Napomena;
                    oznakaNarudzbe = dokZ.OznakaNarudzbe;
                    brojUgovora = dokZ.BrojUgovora;
                });

                // The header lambda has already run, but nothing is written to the database yet,
                // so returning here leaves no rows behind.
                if (poslSub == null)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        NXMsgBox.Show("Nedostaju podaci o poslovnom subjektu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                        NXLoad.Hide();
                    });
                    return;
                }
                // Saving the header returns its new id, or null on failure. From here on the
                // header exists even if a later step aborts.
                int? zagDokID = DataServiceRobno.DSRobnoData.AddZaglavljeDokumentaAndReturnID(dokZ);
                if (zagDokID == null)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        NXMsgBox.Show("Zaglavlje računa nije uspješno generirano!");
                        NXLoad.Hide();
                    });
                    return;
                }
                // Every item needs the header id as its foreign key before the bulk insert, so
                // items can only be saved after the header.
                foreach (DataEvvarenMain.eRacunDokumentStavke stavka in stavkePreSave)
                {
                    stavka.DokumentZaglavlje_Id = zagDokID.Value;
                }
                //Stavke dokumenta
                if (!DataServiceRobno.DSRobnoData.AddDokumentStavkeList(stavkePreSave))
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        NXMsgBox.Show("(X1589) Račun nije uspješno spremljen!", "Račun!", MessageBoxButton.OK, MessageBoxImage.Error);
                        NXLoad.Hide();
                    });
                    return;
                }
                // The selected account supplies the sender IBAN on the invoice model. If nothing
                // is selected, the IBAN assignment throws into the outer catch.
                DataEvvarenMain.PoslovniSubjektRacun posSubRacun = null;
                this.Dispatcher.Invoke(() =>
                {
                    oznakaValute = txtValuta.Text;
                    posSubRacun = txtPoslSubjektRacun.SelectedItem as DataEvvarenMain.PoslovniSubjektRacun;
                });
                // The partner entity is attached to dokZ because the sent and failed records read
                // its email, name, code and OIB later.
                DataEvvarenMain.Partner part = DataServiceMaticni.DSPartneri.GetById(dokZ.Partner_Id);
                dokZ.Partner = part;
                decimal ukupniIznos = 0m;
                iznosPredujma = 0m;
                decimal ukupniIznosBezPDVa = 0m;
                decimal ukupniIznosPDVa = 0m;
                decimal ukupanPopust = 0;
                // First pass over the items, with no rounding. A line's net amount is price ×
                // quantity minus the discount amount, since RabatIznos is an amount and not a
                // percent. For example, price 10, quantity 3 and discount 2 give net 28, and at
                // rate 25 that gives gross 35 and tax 7. The loop also attaches each article so
                // the second pass can read its name and code.
                foreach (var stavka in stavkePreSave)
                {
                    decimal ukupanIznosArtikla = (decimal)stavka.CijenaKn.Value * stavka.Kolicina - (stavka.RabatIznos.HasValue ? stavka.RabatIznos.Value : new decimal(0));
                    decimal ukupanIznosPorezaNaArtikl = 0m;
                    decimal artiklRabatUKunama = (stavka.RabatIznos.HasValue ? stavka.RabatIznos.Value : new decimal(0));
                    ukupniIznos += ukupanIznosArtikla * (1 + stavka.PoreznaStopa / 100);
                    ukupanIznosPorezaNaArtikl = (ukupanIznosArtikla * (1 + stavka.PoreznaStopa / 100) - ukupanIznosArtikla);
                    ukupniIznosBezPDVa += ukupanIznosArtikla;
                    ukupniIznosPDVa += ukupanIznosPorezaNaArtikl;
                    ukupanPopust += artiklRabatUKunama;
                    var art = DataServiceRobno.DSRobnoOsnovniPodaci.GetArtiklById(stavka.Artikal_Id);

                    stavka.eRacunArtikal = art;

                }
                // The invoice total is rounded away from zero to two decimals before the other
                // totals are derived from it.
                ukupniIznos = Math.Round(ukupniIznos, 2, MidpointRounding.AwayFromZero);


                // The net total is derived as the rounded total minus the rounded tax, so that net
                // plus tax always equals the total. For example, a total of 100.005 becomes
                // 100.01, tax of 20.0049 becomes 20.00, and net is therefore 80.01.
                ukupniIznosBezPDVa = Math.Round(ukupniIznos - Math.Round(ukupniIznosPDVa, 2, MidpointRounding.AwayFromZero), 2, MidpointRounding.AwayFromZero);

                // This rounded tax total is the target that the tax-group reconciliation loop
                // works toward further down.
                ukupniIznosPDVa = Math.Round(ukupniIznosPDVa, 2, MidpointRounding.AwayFromZero);
                ukupanPopust = Math.Round(ukupanPopust, 2, MidpointRounding.AwayFromZero);
                // The operator printed on the report is taken from the eRačun settings, falling
                // back to the user's full name when that is empty. Any exception while reading
                // these leaves "nepoznat".
                string operater = "nepoznat";
                try
                {
                    operater = VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.OznakaOperatera;
                    if (operater == "")
                    {
                        operater = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                    }
                }
                catch (Exception)
                {

                }

                string reportPdfString = "";

                bool customRacun = false;
                // A null checkbox state counts as unchecked. The advance amount is read again here
                // for the invoice model.
                this.Dispatcher.Invoke(() =>
                {
                    customRacun = (txtImamPrivitakRacun.IsChecked.HasValue ? txtImamPrivitakRacun.IsChecked.Value : false);
                    iznosPredujma = txtPredujam.ValueAsDcm;
                });
                // Without a custom invoice, a PDF is rendered from the report found by the three
                // codes, with dokZ.Id passed as the document key. An empty result aborts the send,
                // but the saved header and items remain.
                if (!customRacun)
                {
                    var reportStr = CallReport.GetReportStreamByCodes("ERA", "RAC", "001");

                    reportPdfString = ReportsStatic.CreatePDFFromStream(DataManager.ConnectionStringData.ConnStrEvvarenData, reportStr, dokZ.Id, operater, "parameter1");
                    if (reportPdfString == string.Empty)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            NXMsgBox.Show("(X8895)Račun nije uspješno generiran! Nije moguće poslati eRačun!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                            NXLoad.Hide();
                        });
                        NXLoad.Hide();
                        return;
                    }
                }
                else
                {
                    // With a custom invoice, the whole file at pathCustomRacun is read and
                    // base64-encoded as the PDF. A missing file throws into the outer catch.
                    reportPdfString = Convert.ToBase64String(File.ReadAllBytes(pathCustomRacun));
                }
                // The invoice PDF becomes an attachment named after the invoice number plus
                // ".pdf".
                eRacunAPI.AttachmentIn att = new eRacunAPI.AttachmentIn();

                att.Base64Value = reportPdfString;
                this.Dispatcher.Invoke(() =>
                {
                    att.Filename = txtRacunBroj.Text + ".pdf";
                });
                att.Type = ".pdf";
                // ListaAttachment is copied into a new list, so inserting the PDF at index 0 does
                // not change the control's own list. The PDF is always the first attachment.
                List<eRacunAPI.AttachmentIn> listaZaSlanje = ListaAttachment != null ? new List<eRacunAPI.AttachmentIn>(ListaAttachment) : new List<eRacunAPI.AttachmentIn>();
                listaZaSlanje.Insert(0, att);
                try
                {
                    var korisnikImePrezime = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;


                }
                catch (Exception)
                {

                }

                // CreateERacun takes EracunCommunicator.AttachmentIn objects, so each eRacunAPI
                // attachment is copied field by field into that type.
                var listTemp = new List<EracunCommunicator.AttachmentIn>();
                foreach (var att2 in listaZaSlanje)
                {
                    EracunCommunicator.AttachmentIn att3 = new EracunCommunicator.AttachmentIn();
                    att3.Base64Value = att2.Base64Value;
                    att3.Filename = att2.Filename;
                    att3.FilePath = att2.FilePath;
                    att3.Type = att2.Type;
                    listTemp.Add(att3);
                }
                // The "as" cast yields null when nothing is selected. ProfileID then becomes an
                // empty string.
                DataEvvarenMain.eRacun_PoslovniProces poslovniprocesEracun = new DataEvvarenMain.eRacun_PoslovniProces();
                this.Dispatcher.Invoke(() =>
                {
                    poslovniprocesEracun = txtEracunPoslovniProces.SelectedItem as DataEvvarenMain.eRacun_PoslovniProces;
                });
                // The sender part of the model comes from the business subject and its selected
                // account, and the receiver part comes from the partner. The country code is fixed
                // to "HR" for both parties.
                var rac = new eRacunCenter.EracunClass();
                rac.PodaciPosiljatelja.Adresa = poslSub.Adresa;
                rac.PodaciPosiljatelja.AdresaBroj = poslSub.AdresaBroj;
                rac.PodaciPosiljatelja.Email = poslSub.Email;
                rac.PodaciPosiljatelja.IBAN = posSubRacun.IBAN;
                rac.PodaciPosiljatelja.Mjesto = (poslSub.Mjesto != null ? poslSub.Mjesto.Naziv : "");
                rac.PodaciPosiljatelja.Naziv = poslSub.Naziv;
                rac.PodaciPosiljatelja.OdgovornaOsoba = poslSub.KontaktOsoba;
                rac.PodaciPosiljatelja.OIB = poslSub.OIB;
                rac.PodaciPosiljatelja.OznakaZemlje = "HR";
                rac.PodaciPosiljatelja.PostanskiBroj = (poslSub.Mjesto != null ? poslSub.Mjesto.ZIP : "");
                rac.PodaciPosiljatelja.VAT = "";
                rac.PodaciPosiljatelja.KorisnikKojiSaljeImePrezime = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                rac.PodaciPrimatelja.Adresa = part.Adresa;
                rac.PodaciPrimatelja.IBAN = "";
                rac.PodaciPrimatelja.AdresaBroj = part.Adresa;
                rac.PodaciPrimatelja.Email = part.Email;
                rac.PodaciPrimatelja.Mjesto = (part.Mjesto != null ? part.Mjesto.Naziv : "");
                rac.PodaciPrimatelja.Naziv = part.Naziv;
                rac.PodaciPrimatelja.OdgovornaOsoba = "";
                rac.PodaciPrimatelja.OIB = part.OIB;
                rac.PodaciPrimatelja.OznakaZemlje = "HR";
                rac.PodaciPrimatelja.PostanskiBroj = (part.Mjesto != null ? part.Mjesto.ZIP : "");
                // A partner without a tax number gets an empty VAT value instead of null.
                rac.PodaciPrimatelja.VAT = part.PorezniBroj == null ? "" : part.PorezniBroj;
                rac.PodaciPrimatelja.SifraPoslovneJedinice = dokZ.SifraPoslovneJedinice;
                rac.Racun.BrojRacuna = dokZ.BrojDokumenta;
                rac.Racun.DatumDospijeca = dokZ.DatumDospijeca;
                rac.Racun.DatumPDV = dokZ.DatumPDV;
                // The invoice date sent is the issue timestamp set in the header, not the date
                // picker value.
                rac.Racun.DatumRacuna = dokZ.DatumIVrijemeIzdavanja;
                rac.Racun.DatumIsporuke = dokZ.DatumIsporuke;
                rac.Racun.IznosRacuna = ukupniIznos;
                rac.Racun.IznosPredujma = iznosPredujma;
                rac.Racun.IznosRacunaBezPoreza = ukupniIznosBezPDVa;
                // The amount due is the total minus the advance. For example, 125.00 − 25.00 =
                // 100.00.
                rac.Racun.IznosZaPlacanje = (ukupniIznos - iznosPredujma);
                rac.Racun.Model = dokZ.Model;
                rac.Racun.PozivNaBroj = dokZ.PozivNabroj;
                rac.Racun.UkupanPopust = ukupanPopust;
                rac.Racun.UkupanPorez = ukupniIznosPDVa;
                rac.Racun.Napomena = napomena;
                rac.Racun.OznakaPonudeNarudzbe = oznakaNarudzbe;
                rac.Racun.BrojUgovora = dokZ.BrojUgovora;
                rac.Racun.OznakaValute = oznakaValute;
                rac.Racun.ProfileID = poslovniprocesEracun == null || poslovniprocesEracun.Oznaka == "" ? "" : poslovniprocesEracun.Oznaka;
                //obrada stavki
                foreach (var stavka in stavkePreSave)
                {
                    decimal tUkupanIznosArtikla = Math.Round(
                        (decimal)stavka.CijenaKn.Value * stavka.Kolicina - (stavka.RabatIznos.HasValue ? stavka.RabatIznos.Value : new decimal(0)), 2);
                    decimal ukupanIznosPorezaNaArtikl = Math.Round(
                        tUkupanIznosArtikla * stavka.PoreznaStopa / 100, 2);
                    decimal ukupanIznosSPorezomNaArtikl = Math.Round(
                        tUkupanIznosArtikla * (1 + stavka.PoreznaStopa / 100), 2);

                    eRacunCenter.RazradaPoreza razPoreza = new eRacunCenter.RazradaPoreza();
                    razPoreza.IznosPoreza = ukupanIznosSPorezomNaArtikl - tUkupanIznosArtikla;
                    razPoreza.NazivOslobodjenjaPoreza = "";
                    razPoreza.OporezivIznos = (ukupanIznosSPorezomNaArtikl - ukupanIznosPorezaNaArtikl);
                    razPoreza.OznakaValute = oznakaValute;
                    razPoreza.StopaPoreza = stavka.PoreznaStopa;
                    //obrada razrade poreza
                    if (stavka.PoreznaStopa == 0)
                    {
                        razPoreza.OslobodjenoPoreza = true;
                        if (stavka.IzjavaOslobodjenjaPDV_Id != null)
                        {
                            var izjava = DSRobnoOsnovniPodaci.GetIzjavaOslobodjenjaPDVById((int)stavka.IzjavaOslobodjenjaPDV_Id);
                            razPoreza.NazivOslobodjenjaPoreza = izjava.Opis;
                        }
                    }
                    // Groups are keyed by rate, tax name, exemption text and currency. A matching
                    // group absorbs the line.
                    var pr = rac.Racun.StavkePoreza.Where(y => y.StopaPoreza == razPoreza.StopaPoreza
                    && y.NazivPoreza == razPoreza.NazivPoreza
                    && y.NazivOslobodjenjaPoreza == razPoreza.NazivOslobodjenjaPoreza
                    && y.OznakaValute == razPoreza.OznakaValute
                    && y.StopaPoreza == razPoreza.StopaPoreza).FirstOrDefault();
                    // When merging, the taxable bases are added and the group tax is recomputed
                    // from the merged base, rounded away from zero. For example, two 0.02 lines at
                    // 25% each carry tax 0.00, but the merged base of 0.04 yields 0.01.
                    if (pr != null)
                    {
                        pr.IznosPoreza += razPoreza.IznosPoreza;
                        pr.OporezivIznos += razPoreza.OporezivIznos;
                        var tempZaRac = pr.OporezivIznos * (1 + pr.StopaPoreza / 100);
                        pr.IznosPoreza = Math.Round((tempZaRac - pr.OporezivIznos), 2,
                                    MidpointRounding.AwayFromZero);
                    }

                    else
                    {
                        rac.Racun.StavkePoreza.Add(razPoreza);
                    }
                    //Obrada stavki
                    eRacunCenter.StavkeRacuna strip = new eRacunCenter.StavkeRacuna();
                    strip.Kolicina = stavka.Kolicina;
                    strip.NazivArtikla = (stavka.eRacunArtikal == null ? "" : stavka.eRacunArtikal.Naziv);
                    strip.SifraArtikla = (stavka.eRacunArtikal == null ? "" : stavka.eRacunArtikal.Sifra);
                    var eRacunJedinicaMjere = new DataEvvarenMain.eRacunJedinicaMjere();
                    // The unit code is the short name of the unit whose id matches the item. It
                    // falls back to "H87" when no unit matches or the lookup throws.
                    try
                    {
                        eRacunJedinicaMjere = DataServiceRobno.DSRobnoOsnovniPodaci.GetAllJedMjere(true)
                            .Where(y => y.Id == stavka.JedinicaMjere_Id).FirstOrDefault();
                        if (eRacunJedinicaMjere != null)
                        {
                            strip.SifraJediniceMjere = eRacunJedinicaMjere.SkraceniNaziv;
                        }
                        else
                        {
                            strip.SifraJediniceMjere = "H87";
                        }
                    }
                    catch (Exception exJP)
                    {
                        strip.SifraJediniceMjere = "H87";
                        Console.WriteLine("Greška:" + exJP.Message);
                    }
                    // The line tax is gross minus net, rounded away from zero. The discount is
                    // carried as an amount, so the percentage stays 0.
                    strip.StopaPoreza = stavka.PoreznaStopa;
                    strip.IznosPoreza = Math.Round(ukupanIznosSPorezomNaArtikl - tUkupanIznosArtikla, 2, MidpointRounding.AwayFromZero);
                    strip.IznosSPorezom = tUkupanIznosArtikla;
                    strip.Cijena = (stavka.CijenaKn.HasValue ? stavka.CijenaKn.Value : new decimal(0));
                    strip.Popust = (stavka.RabatIznos.HasValue ? stavka.RabatIznos.Value : new decimal(0));
                    if (strip.StopaPoreza == 0)
                    {
                        strip.OslobodjenoPoreza = true;
                    }
                    else
                    {
                        strip.OslobodjenoPoreza = false;
                    }
                    strip.PopustPostotak = 0;
                    // Every line gets the same scheme id and tax type text, including zero-rate
                    // lines flagged as exempt.
                    strip.PoreznaSchemaID = "VAT";
                    strip.OznakaValute = oznakaValute;
                    strip.PorezTipOpis = "StandardRated";

                    rac.Racun.StavkeRacuna.Add(strip);
                }


                // Because group taxes are rounded per group, their sum can differ from the header
                // tax total by a few cents. This loop corrects that difference.
                var rPorezWithDecimals = rac.Racun.StavkePoreza.Sum(x => x.IznosPoreza);

                var closeRound = false;
                // Each pass walks the groups and moves each distinct rate's tax by one cent toward
                // the target, at most once per pass. broWric is rebuilt every pass, and the walk
                // stops adjusting once the sums match. For example, with target 20.00 and groups
                // 12.01 and 8.01, the first pass gives 12.00 and 8.00, and the next pass exits.
                while (!closeRound)
                {
                    List<decimal> broWric = new List<decimal>();
                    if (rPorezWithDecimals != ukupniIznosPDVa)
                    {
                        foreach (var rzpor in rac.Racun.StavkePoreza)
                        {
                            if (rPorezWithDecimals != ukupniIznosPDVa)
                            {
                                bool zaradi = false;
                                if (rPorezWithDecimals > ukupniIznosPDVa)
                                {
                                    zaradi = true;
                                }
                                if (broWric.Contains(rzpor.StopaPoreza))
                                {
                                    //ako je ova stopa vec prosla 
                                }
                                else
                                {
                                    rPorezWithDecimals -= rzpor.IznosPoreza;
                                    if (zaradi)
                                    {
                                        rzpor.IznosPoreza -= new decimal(0.01);
                                    }
                                    else
                                    {
                                        rzpor.IznosPoreza += new decimal(0.01);
                                    }

                                    rPorezWithDecimals += rzpor.IznosPoreza;
                                    broWric.Add(rzpor.StopaPoreza);
                                }
                            }

                        }
                        // Another pass starts so that the while condition re-checks the sum. The
                        // loop only ends when the difference is zero.
                        continue;
                    }
                    closeRound = true;
                }
                Console.WriteLine();
                // The model and the attachments are serialized for the MojERacun provider. The
                // result is turned into an XML string whether it comes back as UTF-8 bytes, a
                // string or an XmlDocument. Any other type leaves the string empty.
                var racunToSend = EracunCommunicator.MainCommunicator.CreateERacun(
                    EracunCommunicator.EracunProviders.MojERacun, rac, listTemp, "", "");

                string racunToSendString = "";
                if (racunToSend.GetType() == typeof(byte[]))
                {
                    byte[] racunByte = racunToSend as byte[];
                    racunToSendString = System.Text.Encoding.UTF8.GetString(racunByte);
                }
                else if (racunToSend.GetType() == typeof(string))
                {
                    racunToSendString = racunToSend as string;
                }
                else if (racunToSend.GetType() == typeof(System.Xml.XmlDocument))
                {
                    racunToSendString = (racunToSend as System.Xml.XmlDocument).InnerXml;
                }
                string xmlRacun = racunToSendString;
                string brojRacunaAlTernativni = "";
                // Both the sent record and the failed record are prepared, but only one is saved,
                // depending on the send outcome.
                DataEvvarenMain.eRacun_Poslani posalti = new DataEvvarenMain.eRacun_Poslani();
                DataEvvarenMain.eRacun_Neuspjeh neuspjehObj = new DataEvvarenMain.eRacun_Neuspjeh();
                posalti.Aktivan = true;
                posalti.BrojDokumenta = dokZ.BrojDokumenta;
                posalti.DatumSlanja = DateTime.Now;
                posalti.Iznos = ukupniIznos;
                posalti.Mail = dokZ.Partner.Email;
                posalti.NazivPartnera = dokZ.Partner.Naziv;
                // RacunId stays empty until a successful response supplies the electronic id.
                posalti.RacunId = "";
                posalti.SifraPartnera = dokZ.Partner.Sifra;
                posalti.DatumDokumenta = dokZ.DatumDokument;
                posalti.IsRead = true;
                posalti.OIBPartnera = dokZ.Partner.OIB;
                posalti.Poslao = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                posalti.OznakaValute = oznakaValute;
                // Index 0 is always the generated PDF, so only a count above one means the user
                // added extra attachments.
                var imaLiAttachmenta = false;
                if (listaZaSlanje != null && listaZaSlanje.Count > 1)
                {
                    imaLiAttachmenta = true;
                }
                posalti.ContainsAttachmets = imaLiAttachmenta;
                posalti.Xml = xmlRacun;
                // LoadXml throws on an empty or malformed string. Bad serializer output therefore
                // ends in the outer catch before anything is sent or recorded.
                var resultValidation = new System.Xml.XmlDocument();
                resultValidation.LoadXml(xmlRacun);

                // The request carries the XML together with the credentials, software id and
                // company OIB held in the static eRačun arguments.
                var queryForSend = new MojERacun.QuerySend();
                queryForSend.File = xmlRacun;
                queryForSend.Username = eRacunAPI.StaticsAndConstants.Args.ERacunIdNumber;
                queryForSend.Password = eRacunAPI.StaticsAndConstants.Args.ERacunPass;
                queryForSend.SoftwareId = eRacunAPI.StaticsAndConstants.SOFTWAREID;
                queryForSend.CompanyId = eRacunAPI.StaticsAndConstants.Args.Oib;

                MojERacun.ResponseMojERacun response = null;
                MojERacun.ResponseError responseError = null;



                // Send returns true on success and fills response. On failure it may fill
                // responseError, which the error message uses.
                if (MojERacun.APICommunicator.Send(
                    queryForSend, out response, out responseError)
                    )
                {

                    try { System.IO.File.WriteAllText("info7.txt", "korak3"); } catch (Exception) { }
                    // The provider's electronic id is stored before the record is added, so the
                    // saved entry links to the sent document.
                    posalti.RacunId = response.ElectronicId;
                    DataServiceERacun.DSeRacun.AddPoslani(posalti);
                    try
                    {
                        // Archiving happens only when the setting is present and true. An XML
                        // record named by a new GUID is linked to posalti.Id, and the XML bytes
                        // are written under the configured location.
                        if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.HasValue)
                        {
                            if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.Value == true)
                            {
                                DataEvvarenMain.eRacunXMLs xml = new DataEvvarenMain.eRacunXMLs();
                                xml.PoslaniId = posalti.Id;
                                xml.Aktivan = true;
                                xml.Extension = "xml";
                                Guid gId = Guid.NewGuid();
                                xml.GUID = gId.ToString();
                                xml.SevenZip = true;
                                xml.FileNam = gId.ToString();
                                xml.DocumentDateTime = posalti.DatumDokumenta;
                                xml.DateSaved = DateTime.Now;
                                if (DataServiceAttached.DSeRacunXMLs.AddeRacunXMLs(xml))
                                {
                                    byte[] fileBA = System.Text.Encoding.Default.GetBytes(posalti.Xml);
                                    if (fileBA != null)
                                    {
                                        // On a successful write, the XML is cleared from the sent
                                        // record, so it then lives only on disk. On failure, the
                                        // XML record is marked inactive and the sent record keeps
                                        // its XML.
                                        if (DataServiceAttached.SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(xml, DataServiceAttached.SaveAndFetchDocuments.VrstaRacuna.izlazni, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.LokacijaXMLEracun, fileBA))
                                        {
                                            posalti.Xml = "";
                                            DataServiceERacun.DSeRacun.UpdatePoslani(posalti);
                                        }
                                        else
                                        {
                                            xml.Aktivan = false;
                                            DataServiceAttached.DSeRacunXMLs.UpdateeRacunXMLs(xml);
                                        }
                                    }
                                    fileBA = null;
                                    GC.Collect();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                        Console.WriteLine("Greška:" + ex.Message);
                    }

                    // The success flag and ResetRacun run on the UI thread after the message,
                    // clearing the form for the next invoice.
                    this.Dispatcher.Invoke(() =>
                    {
                        NXMsgBox.ShowAutoHide("eRačun uspješno poslan!", "eRacun!", 1);
                        uspjesnoPoslanPrethodni = true;
                        ResetRacun();
                    });
                }
                else
                {
                    try { System.IO.File.WriteAllText("info8.txt", "korak3"); } catch (Exception) { }
                    // The failed record keeps the generated XML and an empty RacunId, because no
                    // electronic id was returned.
                    neuspjehObj.Aktivan = true;
                    neuspjehObj.BrojDokumenta = dokZ.BrojDokumenta;
                    neuspjehObj.DatumSlanja = DateTime.Now;
                    neuspjehObj.Iznos = ukupniIznos;
                    neuspjehObj.Mail = dokZ.Partner.Email;
                    neuspjehObj.NazivPartnera = dokZ.Partner.Naziv;
                    neuspjehObj.RacunId = brojRacunaAlTernativni;
                    neuspjehObj.SifraPartnera = dokZ.Partner.Sifra;
                    neuspjehObj.DatumDokumenta = dokZ.DatumDokument;
                    neuspjehObj.IsRead = true;
                    neuspjehObj.OIBPartnera = dokZ.Partner.OIB;
                    neuspjehObj.Xml = xmlRacun;
                    neuspjehObj.DatumNeuspjeha = DateTime.Now;
                    neuspjehObj.ContainsAttachmets = imaLiAttachmenta;
                    neuspjehObj.Poslao = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                    neuspjehObj.OznakaValute = oznakaValute;
                    DataServiceERacun.DSeRacun.AddNeposlani(neuspjehObj);
                    try
                    {
                        // This archiving mirrors the success branch, but it links through
                        // NeuspjehId and uses the failure document kind.
                        if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.HasValue)
                        {
                            if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.Value == true)
                            {
                                DataEvvarenMain.eRacunXMLs xml = new DataEvvarenMain.eRacunXMLs();
                                xml.NeuspjehId = neuspjehObj.Id;
                                xml.Aktivan = true;
                                xml.Extension = "xml";
                                Guid gId = Guid.NewGuid();
                                xml.GUID = gId.ToString();
                                xml.SevenZip = true;
                                xml.FileNam = gId.ToString();
                                xml.DocumentDateTime = neuspjehObj.DatumDokumenta;
                                xml.DateSaved = DateTime.Now;
                                if (DataServiceAttached.DSeRacunXMLs.AddeRacunXMLs(xml))
                                {
                                    byte[] fileBA = System.Text.Encoding.Default.GetBytes(neuspjehObj.Xml);
                                    if (fileBA != null)
                                    {
                                        if (DataServiceAttached.SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(xml, DataServiceAttached.SaveAndFetchDocuments.VrstaRacuna.neuspjeh, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.LokacijaXMLEracun, fileBA))
                                        {
                                            neuspjehObj.Xml = "";
                                            DataServiceERacun.DSeRacun.UpdateNeuspjeh(neuspjehObj);
                                        }
                                        else
                                        {
                                            xml.Aktivan = false;
                                            DataServiceAttached.DSeRacunXMLs.UpdateeRacunXMLs(xml);
                                        }
                                    }
                                    fileBA = null;
                                    GC.Collect();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        NXMsgBox.Show("(X9999)Greška! " + ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                        NXLoad.Hide();
                        Console.WriteLine("Greška:" + ex.Message);
                    }

                    // The provider's error text is appended when the response carried an error
                    // object. Otherwise only the generic message is shown.
                    this.Dispatcher.Invoke(() =>
                    {
                        if (responseError != null)
                        {
                            NXMsgBox.Show("eRacun nije uspješno poslan! \r\n" + APICommunicator.GetErrorMessageFromResponse(responseError), "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else
                        {
                            NXMsgBox.Show("eRacun nije uspješno poslan! ", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }

                    });
                }

                // Both send branches reach this point, so the loader is hidden whatever the
                // outcome.
                NXLoad.Hide();
            }
            catch (Exception ex)
            {
                // Anything thrown and not caught earlier is shown with code X7855, for example an
                // empty date, a missing custom file or unparsable XML. Saved rows are not rolled
                // back.
                this.Dispatcher.Invoke(() =>
                {
                    NXMsgBox.Show("(X7855)Greška! " + ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                    NXLoad.Hide();
                });
            }
        }
    }
}
