/*
 * Runs as a background work handler that turns the invoice form into a saved document header with
 * items, a PDF, a structured e-invoice and a send request to the e-invoice provider's API,
 * recorded as "eOdobrenje". Form values are read and written through Dispatcher.Invoke. If
 * validation, the header save, the item save or PDF creation fails, the work stops with a message
 * and the loading indicator hidden. Totals and a per-rate tax breakdown come from the
 * stavkePreSave list, which also receives the new header id and article data. The send result is
 * stored as a sent or failed row, with its XML optionally moved to the file system; a success
 * resets the form, and any exception shows a coded error.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using DataServiceRobno;
using eRacunAPI;
using NXControlLibrary.UserControls;
using BrinoRen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace LanraLin.VeleprodajniRacun
{
    /// <summary>
    /// Interaction logic for WRacuni.xaml
    /// </summary>
    public partial class WRacuni : UserControl
    {
        /// <summary>
        /// Runs on the worker side, so every read of a control and every message box goes through
        /// Dispatcher.Invoke, because WPF controls may only be touched from their own thread; plain
        /// locals carry values out of those lambdas.
        /// </summary>
        private void Bw_DoWorkEOdobrenjaEU(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The first business subject in the list is used as the issuer; an empty list
                // leaves poslSub null, which the validation step below rejects before anything is
                // saved.
                List<PoslovniSubjekt> subjekti = DataServiceMaticni.DSPoslovniSubjekti.GetAll().ToList();
                // These locals are filled inside Dispatcher lambdas and read later outside them;
                // oznakaValute is only filled after the items are saved.
                string napomena = "";
                string oznakaNarudzbe = "";
                string oznakaValute = "";
                string brojUgovora = "";
                PoslovniSubjekt poslSub = null;

                if (subjekti.Count > 0)
                {
                    poslSub = subjekti[0];
                }
                eRacunDokumentZaglavlje dokZ = new eRacunDokumentZaglavlje();
                // The header is built entirely from form fields in one UI-thread call.
                // SelectedDate.Value and the int cast of SelectedValue throw when nothing is
                // selected, and that lands in the outer catch.
                Dispatcher.Invoke(() =>
                {
                    dokZ.Aktivan = true;
                    dokZ.BrojDokumenta = txtRacunBroj.Text;
                    dokZ.DatumDokument = txtDatumRacuna.SelectedDate.Value;
                    dokZ.DatumDospijeca = txtDatumDospijeca.SelectedDate.Value;
                    dokZ.DatumIsporuke = txtDatumisporuke.SelectedDate.Value;
                    dokZ.DatumPDV = txtDatumPDV.SelectedDate;
                    if (poslSub != null)
                    {
                        dokZ.DokumentMjestoIzdavanja_Id = poslSub.Mjesto_Id;
                    }
                    dokZ.DatumIVrijemeIzdavanja = DateTime.Now;
                    // Marks the header with the Odobrenja flag; the sent and failed records below
                    // use the matching type text "eOdobrenje".
                    dokZ.Odobrenja = true;
                    dokZ.DokumentRobno_Id = dokRobno.Id;
                    dokZ.Fakturirao = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                    dokZ.GodinaDokument = txtDatumRacuna.SelectedDate.Value.Year;
                    dokZ.MjesecDokument = txtDatumRacuna.SelectedDate.Value.Month;
                    dokZ.Partner_Id = (int)txtPartnerNaziv.SelectedValue;
                    dokZ.PozivNabroj = txtPozivNaBroj.Text;
                    dokZ.DokumentOznaka = "";
                    // An empty note is stored as "-" rather than an empty string, and the same
                    // value is later copied into the e-invoice note.
                    dokZ.Napomena = txtNapomena.Text == string.Empty ? "-" : txtNapomena.Text;
                    dokZ.OznakaNarudzbe = txtOznakaNarudzbe.Text;
                    dokZ.IBANPlacanja = txtPoslSubjektRacun.Text;
                    dokZ.BrojUgovora = txtBrojUgovora.Text;
                    // Both model fields get the same value: "HR" plus the model text, or "HR99"
                    // when the field is empty, so "01" becomes "HR01".
                    dokZ.ModelPlacanja = "HR" + (txtModel.Text == "" ? "99" : txtModel.Text);
                    dokZ.Model = "HR" + (txtModel.Text == "" ? "99" : txtModel.Text);
                    dokZ.SifraPoslovneJedinice = txtSifraPoslovneJedinice.Text;
                    dokZ.RbrDokumenta = GetBrojDokumentaFiltriran();
                    dokZ.IznosPredujma = txtPredujam.ValueAsDcm;
                    napomena = dokZ.Napomena;
                    oznakaNarudzbe = dokZ.OznakaNarudzbe;
                    brojUgovora = dokZ.BrojUgovora;
                });
                // Validation runs only after the header is built and before anything is written.
                // It requires an issuer, a bank account item of type PoslovniSubjektRacun and a
                // business process item of type eRacun_PoslovniProces.
                bool nedostajuPodaci = false;
                Dispatcher.Invoke(() =>
                {
                    nedostajuPodaci = poslSub == null || !(txtPoslSubjektRacun.SelectedItem is PoslovniSubjektRacun) || !(txtEracunPoslovniProces.SelectedItem is eRacun_PoslovniProces);
                });
                if (nedostajuPodaci)
                {
                    Dispatcher.Invoke(() =>
                    {
                        NXMsgBox.Show("Nedostaju podaci o poslovnom subjektu, računu ili poslovnom procesu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                        NXLoad.Hide();
                    });
                    return;
                }
                // The header must be saved first because its returned id is the foreign key
                // written into every item; a null id stops the work.
                int? idZ = DataServiceRobno.DSRobnoData.AddZaglavljeDokumentaAndReturnID(dokZ);

                if (idZ == null)
                {
                    Dispatcher.Invoke(() =>
                    {
                        NXMsgBox.Show("Zaglavlje računa nije uspješno generirano!");
                        NXLoad.Hide();
                    });
                    return;
                }

                // Each pending item gets the new header id before the list is saved in one call.
                foreach (var item in stavkePreSave)
                {
                    item.DokumentZaglavlje_Id = idZ.Value;
                }
                // A false result from the bulk item save stops the work before any PDF or
                // e-invoice is produced.
                if (!DSRobnoData.AddDokumentStavkeList(stavkePreSave))
                {
                    Dispatcher.Invoke(() =>
                    {
                        NXMsgBox.Show("(X1589) Račun nije uspješno spremljen!", "Račun!", MessageBoxButton.OK, MessageBoxImage.Error);
                        NXLoad.Hide();
                    });
                    return;
                }
                PoslovniSubjektRacun posSubRacun = null;
                Dispatcher.Invoke(() =>
                {
                    oznakaValute = txtValuta.Text;
                    posSubRacun = txtPoslSubjektRacun.SelectedItem as PoslovniSubjektRacun;
                });
                // The partner is loaded by id and attached to the header, because the sent and
                // failed records below read partner email, name, code and OIB through
                // dokZ.Partner.
                var partner = DSPartneri.GetById(dokZ.Partner_Id);
                dokZ.Partner = partner;
                decimal iznosIDV = 0;
                decimal iznosPredujma = 0;
                decimal iznosSaPdv = 0;
                decimal iznosPdv = 0;
                decimal UkupanPopust = 0;
                // Each line amount is computed as price times quantity minus the absolute
                // discount, and tax as a percentage of that. The values are rounded per item and
                // then summed. For example, price 10.00, quantity 3, discount 2.00 and rate 25
                // give 28.00 net, 7.00 tax and 35.00 gross.
                foreach (eRacunDokumentStavke stavka in stavkePreSave)
                {
                    // CijenaKn.Value throws if an item has no price, which ends in the outer
                    // catch.
                    decimal iznosStavke = stavka.CijenaKn.Value * stavka.Kolicina - (stavka.RabatIznos.HasValue ? stavka.RabatIznos.Value : 0);
                    decimal porez = iznosStavke * stavka.PoreznaStopa / 100;
                    decimal popust = stavka.RabatIznos.HasValue ? stavka.RabatIznos.Value : 0;
                    iznosSaPdv += Math.Round(iznosStavke + porez, 2);
                    iznosIDV += Math.Round(iznosStavke, 2);
                    iznosPdv += Math.Round(porez, 2);
                    UkupanPopust += Math.Round(popust, 2);
                    // The article is attached to the item so its name and code can fill the
                    // e-invoice line further down.
                    var eracunArtikal = DSRobnoOsnovniPodaci.GetArtiklById(stavka.Artikal_Id);
                    stavka.eRacunArtikal = eracunArtikal;
                }
                string operater = "nepoznat";
                // The operator name comes from the e-invoice settings, falls back to the user's
                // full name when that setting is empty, and stays "nepoznat" if reading the
                // settings throws.
                try
                {
                    operater = VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.OznakaOperatera;
                    if (operater == "")
                    {
                        operater = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                    }
                }
                catch
                {

                }
                string base64Racun = "";
                bool customRacun = false;

                Dispatcher.Invoke(() =>
                {
                    // A null IsChecked counts as unchecked, so the PDF is generated from the
                    // report. The advance amount is read again here for the totals.
                    customRacun = txtImamPrivitakRacun.IsChecked.HasValue && txtImamPrivitakRacun.IsChecked.Value;
                    iznosPredujma = txtPredujam.ValueAsDcm;
                });

                // Without a custom attachment, the PDF is rendered from the report found by the
                // three codes, using the data connection string, the header id and the operator;
                // an empty base64 result means generation failed and stops the work.
                if (!customRacun)
                {
                    System.IO.MemoryStream ms = CallReport.GetReportStreamByCodes("ERA", "RAC", "003");
                    base64Racun = ReportsStatic.CreatePDFFromStream(DataManager.ConnectionStringData.ConnStrEvvarenData, ms, dokZ.Id, operater);
                    if (base64Racun == string.Empty)
                    {
                        // MOže pisati lida greška samo kazati da nije uspjelo generiranje u pdf
                        Dispatcher.Invoke(() =>
                        {
                            NXMsgBox.Show("(X8895)Račun nije uspješno generiran! Nije moguće poslati eRačun!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                            NXLoad.Hide();
                        });
                        return;
                    }
                }
                else
                {
                    // With the checkbox set, the file at pathCustomRacun is sent as is; a missing
                    // file throws into the outer catch.
                    base64Racun = Convert.ToBase64String(System.IO.File.ReadAllBytes(pathCustomRacun));
                }
                
                // The main invoice PDF is named after the invoice number with a ".pdf" extension.
                AttachmentIn att = new AttachmentIn();
                att.Base64Value = base64Racun;
                Dispatcher.Invoke(() =>
                {
                    att.Filename = txtRacunBroj.Text + ".pdf";
                });
                att.Type = ".pdf";
                // A new list is built so the ListaAttachment field is not changed. The invoice PDF
                // is inserted at index 0, so it always comes first, ahead of any extra
                // attachments.
                List<AttachmentIn> listaZaSlanje = ListaAttachment != null ? new List<AttachmentIn>(ListaAttachment) : new List<AttachmentIn>();
                listaZaSlanje.Insert(0, att);

                string userLog = "";
                try
                {
                    userLog = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                }
                catch
                {

                }

                // Each attachment is copied field by field into the communicator's own
                // AttachmentIn type, which is what CreateERacun expects.
                List<EracunCommunicator.AttachmentIn> atts = new List<EracunCommunicator.AttachmentIn>();
                foreach (var item in listaZaSlanje)
                {
                    EracunCommunicator.AttachmentIn attIn = new EracunCommunicator.AttachmentIn();
                    attIn.Base64Value = item.Base64Value;
                    attIn.Filename = item.Filename;
                    attIn.FilePath = item.FilePath;
                    attIn.Type = item.Type;
                    atts.Add(attIn);
                }

                // Sender data comes from the first business subject and the selected bank account.
                // The country is fixed to "HR", the VAT field is left empty, and a missing place
                // gives an empty place name and postal code.
                eRacunCenter.EracunClass eRacun = new eRacunCenter.EracunClass();
                eRacun.PodaciPosiljatelja.Adresa = poslSub.Adresa;
                eRacun.PodaciPosiljatelja.AdresaBroj = poslSub.AdresaBroj;
                eRacun.PodaciPosiljatelja.Email = poslSub.Email;
                eRacun.PodaciPosiljatelja.IBAN = posSubRacun.IBAN;
                eRacun.PodaciPosiljatelja.Mjesto = poslSub.Mjesto != null ? poslSub.Mjesto.Naziv : "";
                eRacun.PodaciPosiljatelja.Naziv = poslSub.Naziv;
                eRacun.PodaciPosiljatelja.OdgovornaOsoba = poslSub.KontaktOsoba;
                eRacun.PodaciPosiljatelja.OIB = poslSub.OIB;
                eRacun.PodaciPosiljatelja.OznakaZemlje = "HR";
                eRacun.PodaciPosiljatelja.PostanskiBroj = poslSub.Mjesto != null ? poslSub.Mjesto.ZIP : "";
                eRacun.PodaciPosiljatelja.VAT = "";
                eRacun.PodaciPosiljatelja.KorisnikKojiSaljeImePrezime = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                // Receiver data comes from the loaded partner, with its tax number used as VAT and
                // the business unit code taken from the header.
                eRacun.PodaciPrimatelja.Adresa = partner.Adresa;
                eRacun.PodaciPrimatelja.IBAN = "";
                eRacun.PodaciPrimatelja.AdresaBroj = partner.Adresa;
                eRacun.PodaciPrimatelja.Email = partner.Email;
                eRacun.PodaciPrimatelja.Mjesto = partner.Mjesto != null ? partner.Mjesto.Naziv : "";
                eRacun.PodaciPrimatelja.Naziv = partner.Naziv;
                eRacun.PodaciPrimatelja.OdgovornaOsoba = "";
                eRacun.PodaciPrimatelja.OIB = partner.OIB;
                eRacun.PodaciPrimatelja.OznakaZemlje = "HR";
                eRacun.PodaciPrimatelja.PostanskiBroj = partner.Mjesto != null ? partner.Mjesto.ZIP : "";
                eRacun.PodaciPrimatelja.VAT = partner.PorezniBroj;
                eRacun.PodaciPrimatelja.SifraPoslovneJedinice = dokZ.SifraPoslovneJedinice;

                // The placeholder instance is replaced by the selected business process, which the
                // validation above required to be present; its Oznaka becomes the ProfileID.
                eRacun_PoslovniProces poslovniprocesEracun = new eRacun_PoslovniProces();
                Dispatcher.Invoke(() => {
                    poslovniprocesEracun = txtEracunPoslovniProces.SelectedItem as eRacun_PoslovniProces;
                });
                eRacun.Racun.BrojRacuna = dokZ.BrojDokumenta;
                eRacun.Racun.DatumDospijeca = dokZ.DatumDospijeca;
                eRacun.Racun.DatumPDV = dokZ.DatumPDV;
                eRacun.Racun.DatumIsporuke = dokZ.DatumIsporuke;
                eRacun.Racun.DatumRacuna = dokZ.DatumIVrijemeIzdavanja;
                eRacun.Racun.IznosRacuna = iznosSaPdv;
                eRacun.Racun.IznosPredujma = iznosPredujma;
                eRacun.Racun.IznosRacunaBezPoreza = iznosIDV;
                // The amount to pay is the gross total minus the advance; for example, 35.00 gross
                // with a 10.00 advance gives 25.00.
                eRacun.Racun.IznosZaPlacanje = iznosSaPdv - iznosPredujma;
                eRacun.Racun.Model = dokZ.Model;
                eRacun.Racun.PozivNaBroj = dokZ.PozivNabroj;
                eRacun.Racun.UkupanPopust = UkupanPopust;
                eRacun.Racun.UkupanPorez = iznosPdv;
                eRacun.Racun.Napomena = napomena;
                eRacun.Racun.OznakaPonudeNarudzbe = oznakaNarudzbe;
                eRacun.Racun.BrojUgovora = dokZ.BrojUgovora;
                eRacun.Racun.OznakaValute = oznakaValute;
                eRacun.Racun.ProfileID = poslovniprocesEracun.Oznaka == "" ? "" : poslovniprocesEracun.Oznaka;




                // Dodati stavkex

                foreach (eRacunDokumentStavke stavka in stavkePreSave)
                {
                    // The line values are recomputed with rounding at each step: net 28.00, tax
                    // 7.00 and gross 35.00 for the example above. The taxable amount is then gross
                    // minus tax, 28.00.
                    decimal vrijednostPorezaIOpustaST = Math.Round(stavka.CijenaKn.Value * stavka.Kolicina - (stavka.RabatIznos.HasValue ? stavka.RabatIznos.Value : 0), 2);
                    decimal vrijednostPorezaST = Math.Round((vrijednostPorezaIOpustaST) * stavka.PoreznaStopa / 100, 2);
                    decimal vrijednostIznosaSDBezPopustaSt = Math.Round((vrijednostPorezaIOpustaST) * (1 + (stavka.PoreznaStopa / 100)), 2);
                    eRacunCenter.RazradaPoreza razPoreza = new eRacunCenter.RazradaPoreza();
                    razPoreza.IznosPoreza = vrijednostPorezaST;
                    razPoreza.NazivOslobodjenjaPoreza = "";
                    razPoreza.OporezivIznos = vrijednostIznosaSDBezPopustaSt - vrijednostPorezaST;
                    razPoreza.OznakaValute = oznakaValute;
                    razPoreza.StopaPoreza = stavka.PoreznaStopa;
                    // A zero rate marks the breakdown as tax-exempt and, when an exemption
                    // declaration id is set, takes its description as the exemption name.
                    if (stavka.PoreznaStopa == 0)
                    {
                        razPoreza.OslobodjenoPoreza = true;
                        if (stavka.IzjavaOslobodjenjaPDV_Id.HasValue)
                        {
                            eRacunIzjavaOslobodjenjaPDV izjava = DSRobnoOsnovniPodaci.GetIzjavaOslobodjenjaPDVById(stavka.IzjavaOslobodjenjaPDV_Id.Value);
                            razPoreza.NazivOslobodjenjaPoreza = izjava.Opis;
                        }
                    }
                    // Breakdown entries are grouped by rate, tax name, exemption name and
                    // currency. The first item of a group adds a new entry and later items add to
                    // it, so two 25% items of 28.00/7.00 and 12.00/3.00 give one entry of
                    // 40.00/10.00. Different exemption texts keep otherwise equal zero-rate items
                    // apart.
                    var vrstaPoreza = eRacun.Racun.StavkePoreza.Where(y => y.StopaPoreza == razPoreza.StopaPoreza && y.NazivPoreza == razPoreza.NazivPoreza && y.NazivOslobodjenjaPoreza == razPoreza.NazivOslobodjenjaPoreza && y.OznakaValute == razPoreza.OznakaValute && y.StopaPoreza == razPoreza.StopaPoreza).FirstOrDefault();
                    if (vrstaPoreza != null)
                    {
                        vrstaPoreza.IznosPoreza += razPoreza.IznosPoreza;
                        vrstaPoreza.OporezivIznos += razPoreza.OporezivIznos;
                    }
                    else
                    {
                        eRacun.Racun.StavkePoreza.Add(razPoreza);
                    }

                    // Stavke računa
                    eRacunCenter.StavkeRacuna stavkaRacuna = new eRacunCenter.StavkeRacuna();
                    stavkaRacuna.Kolicina = stavka.Kolicina;
                    stavkaRacuna.NazivArtikla = stavka.eRacunArtikal == null ? "" : stavka.eRacunArtikal.Naziv;
                    stavkaRacuna.SifraArtikla = stavka.eRacunArtikal == null ? "" : stavka.eRacunArtikal.Sifra;
                    try
                    {
                        // The unit-of-measure list is fetched again for every item and matched by
                        // id. When no unit matches, or the lookup throws, the line uses the code
                        // "H87" and the error is only written to the console.
                        eRacunJedinicaMjere jedMjera = DSRobnoOsnovniPodaci.GetAllJedMjere(true).Where(y => y.Id == stavka.JedinicaMjere_Id).FirstOrDefault();
                        if (jedMjera != null)
                        {
                            stavkaRacuna.SifraJediniceMjere = jedMjera.SkraceniNaziv;
                        }
                        else
                        {
                            stavkaRacuna.SifraJediniceMjere = "H87";
                        }
                    }
                    catch (Exception exJedMj)
                    {
                        stavkaRacuna.SifraJediniceMjere = "H87";
                        Console.WriteLine("Greška:" + exJedMj.Message);
                    }
                    stavkaRacuna.StopaPoreza = stavka.PoreznaStopa;
                    stavkaRacuna.IznosPoreza = vrijednostPorezaST;
                    stavkaRacuna.IznosSPorezom = vrijednostPorezaIOpustaST;
                    stavkaRacuna.Cijena = stavka.CijenaKn.HasValue ? stavka.CijenaKn.Value : 0;
                    stavkaRacuna.Popust = stavka.RabatIznos.HasValue ? stavka.RabatIznos.Value : 0;
                    // The exemption flag on the line follows the rate alone: zero means exempt,
                    // anything else means not exempt.
                    if (stavkaRacuna.StopaPoreza == 0)
                    {
                        stavkaRacuna.OslobodjenoPoreza = true;
                    }
                    else
                    {
                        stavkaRacuna.OslobodjenoPoreza = false;
                    }
                    // Every line has a percentage discount of 0, the "VAT" scheme and
                    // "StandardRated" as its tax type description, whatever its actual rate.
                    stavkaRacuna.PopustPostotak = 0;
                    stavkaRacuna.PoreznaSchemaID = "VAT";
                    stavkaRacuna.OznakaValute = oznakaValute;
                    stavkaRacuna.PorezTipOpis = "StandardRated";
                    eRacun.Racun.StavkeRacuna.Add(stavkaRacuna);
                }

                // The structured document is built for the provider together with the converted
                // attachments. The result may come back as bytes, a string or an XmlDocument, and
                // the checks below turn each form into an XML string.
                object obj = EracunCommunicator.MainCommunicator.CreateERacun(EracunCommunicator.EracunProviders.MojERacun, eRacun, atts, "", "", false, true);


                string xml = "";
                if (obj.GetType() == typeof(byte[]))
                {
                    byte[] xmldata = obj as byte[];
                    // A byte array is decoded as UTF-8.
                    xml = Encoding.UTF8.GetString(xmldata);
                }
                else if (obj.GetType() == typeof(string))
                {
                    xml = (string)obj;
                }
                else if (obj.GetType() == typeof(System.Xml.XmlDocument))
                {
                    xml = ((System.Xml.XmlDocument)obj).InnerXml;
                }

                // If the result was none of the three handled types, xml stays empty and LoadXml
                // below throws XmlException, which the outer catch reports.
                string zaSlanje = xml;
                string racunId = "";

                // Both records are created up front, but only one is filled and saved, depending
                // on the send outcome.
                eRacun_Poslani poslani = new eRacun_Poslani();
                eRacun_Neuspjeh neuspjeh = new eRacun_Neuspjeh();

                poslani.Aktivan = true;
                poslani.BrojDokumenta = dokZ.BrojDokumenta;
                poslani.DatumSlanja = DateTime.Now;
                poslani.Iznos = iznosSaPdv;
                poslani.Mail = dokZ.Partner.Email;
                poslani.NazivPartnera = dokZ.Partner.Naziv;
                poslani.RacunId = "";
                poslani.SifraPartnera = dokZ.Partner.Sifra;
                poslani.DatumDokumenta = dokZ.DatumDokument;
                poslani.IsRead = true;
                poslani.OIBPartnera = dokZ.Partner.OIB;
                poslani.Poslao = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                poslani.TipDokumenta = "eOdobrenje";
                poslani.OznakaValute = oznakaValute;

                bool sadrziAttachmet = false;
                // More than one entry means there are extra attachments beside the invoice PDF
                // itself.
                if (listaZaSlanje != null && listaZaSlanje.Count > 1)
                {
                    sadrziAttachmet = true;
                }
                poslani.ContainsAttachmets = sadrziAttachmet;

                poslani.Xml = zaSlanje;

                // Parsing the XML here means malformed content stops with an exception before
                // anything is sent.
                var doc = new System.Xml.XmlDocument();
                doc.LoadXml(zaSlanje);

                // The send request carries the XML plus the e-invoice id number, password and OIB
                // from the startup arguments, and the fixed software id.
                MojERacun.QuerySend query = new MojERacun.QuerySend();
                query.File = zaSlanje;
                query.Username = StaticsAndConstants.Args.ERacunIdNumber;
                query.Password = StaticsAndConstants.Args.ERacunPass;
                query.SoftwareId = StaticsAndConstants.SOFTWAREID;
                query.CompanyId = StaticsAndConstants.Args.Oib;
                MojERacun.ResponseMojERacun response = null;
                MojERacun.ResponseError erro = null;
                // Send reports success through its return value and fills either the response or
                // the error out parameter.
                if (MojERacun.APICommunicator.Send(query, out response, out erro))
                {
                    // The electronic id returned by the service is stored on the sent record
                    // before it is saved, so the record links to the remote document.
                    poslani.RacunId = response.ElectronicId;
                    DataServiceERacun.DSeRacun.AddPoslani(poslani);
                    // Optional file-system storage is attempted only when the setting has a value
                    // and it is true. Any exception here is only written to the console and does
                    // not change the success outcome.
                    try
                    {
                        if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.HasValue)
                        {
                            if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.Value)
                            {
                                // The metadata row is written first, with a fresh GUID as its file
                                // name and SevenZip set, so the file saver receives the saved row.
                                eRacunXMLs xmlRacun = new eRacunXMLs();
                                xmlRacun.PoslaniId = poslani.Id;
                                xmlRacun.Aktivan = true;
                                xmlRacun.Extension = "xml";
                                Guid guid = Guid.NewGuid();
                                xmlRacun.GUID = guid.ToString();
                                xmlRacun.SevenZip = true;
                                xmlRacun.FileNam = guid.ToString();
                                xmlRacun.DocumentDateTime = poslani.DatumDokumenta;
                                xmlRacun.DateSaved = DateTime.Now;
                                bool success = DataServiceAttached.DSeRacunXMLs.AddeRacunXMLs(xmlRacun);
                                if (success)
                                {
                                    byte[] bytesFile = Encoding.Default.GetBytes(poslani.Xml);
                                    if (bytesFile != null)
                                    {
                                        bool successSaveLocal = DataServiceAttached.SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(xmlRacun, DataServiceAttached.SaveAndFetchDocuments.VrstaRacuna.Poslani, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.LokacijaXMLEracun, bytesFile);
                                        // After a successful file write, the XML column on the
                                        // sent record is cleared and the record updated; a failed
                                        // write instead deactivates the metadata row, so the XML
                                        // stays in the database.
                                        if (successSaveLocal)
                                        {
                                            poslani.Xml = "";
                                            DataServiceERacun.DSeRacun.UpdatePoslani(poslani);
                                        }
                                        else
                                        {
                                            xmlRacun.Aktivan = false;
                                            DataServiceAttached.DSeRacunXMLs.UpdateeRacunXMLs(xmlRacun);
                                        }
                                    }
                                    // The byte array reference is dropped and a garbage collection
                                    // is requested right after the save attempt.
                                    bytesFile = null;
                                    GC.Collect();
                                }

                            }
                        }
                    }
                    catch (Exception exLocalDBSave)
                    {
                        Console.WriteLine("Greška:" + exLocalDBSave.Message);
                    }
                    // On success a short auto-hiding message is shown, and the flag and ResetRacun
                    // run on the UI thread to clear the form for the next invoice.
                    Dispatcher.Invoke(() =>
                    {
                        NXControlLibrary.UserControls.NXMsgBox.ShowAutoHide("eRačun uspješno poslan!", "eRacun!", 1);
                        uspjesnoPoslanPrethodni = true;
                        ResetRacun();
                    });
                }
                else
                {
                    // Pisati da nije poslano
                    neuspjeh.Aktivan = true;
                    neuspjeh.BrojDokumenta = dokZ.BrojDokumenta;
                    neuspjeh.DatumSlanja = DateTime.Now;
                    neuspjeh.Iznos = iznosSaPdv;
                    neuspjeh.Mail = dokZ.Partner.Email;
                    neuspjeh.NazivPartnera = dokZ.Partner.Naziv;
                    neuspjeh.RacunId = racunId;
                    neuspjeh.SifraPartnera = dokZ.Partner.Sifra;
                    neuspjeh.DatumDokumenta = dokZ.DatumDokument;
                    neuspjeh.IsRead = true;
                    neuspjeh.OIBPartnera = dokZ.Partner.OIB;
                    neuspjeh.Xml = zaSlanje;
                    neuspjeh.DatumNeuspjeha = DateTime.Now;
                    neuspjeh.ContainsAttachmets = sadrziAttachmet;
                    neuspjeh.TipDokumenta = "eOdobrenje";
                    neuspjeh.Poslao = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                    neuspjeh.OznakaValute = oznakaValute;
                    DataServiceERacun.DSeRacun.AddNeposlani(neuspjeh);
                    // The same optional file storage as for sent invoices, but linked through
                    // NeuspjehId and saved under the failed-invoice type.
                    try
                    {
                        if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.HasValue)
                        {
                            if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.PohraniXMLRacuneNaFileSystem.Value)
                            {
                                eRacunXMLs xmlRacun = new eRacunXMLs();
                                xmlRacun.NeuspjehId = neuspjeh.Id;
                                xmlRacun.Aktivan = true;
                                xmlRacun.Extension = "xml";
                                Guid guid = Guid.NewGuid();
                                xmlRacun.GUID = guid.ToString();
                                xmlRacun.SevenZip = true;
                                xmlRacun.FileNam = guid.ToString();
                                xmlRacun.DocumentDateTime = neuspjeh.DatumDokumenta;
                                xmlRacun.DateSaved = DateTime.Now;
                                bool success = DataServiceAttached.DSeRacunXMLs.AddeRacunXMLs(xmlRacun);
                                if (success)
                                {
                                    byte[] bytesFile = Encoding.Default.GetBytes(neuspjeh.Xml);
                                    if (bytesFile != null)
                                    {
                                        bool successSaveLocal = DataServiceAttached.SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(xmlRacun, DataServiceAttached.SaveAndFetchDocuments.VrstaRacuna.Neuspjeh, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.LokacijaXMLEracun, bytesFile);
                                        if (successSaveLocal)
                                        {
                                            neuspjeh.Xml = "";
                                            DataServiceERacun.DSeRacun.UpdateNeuspjeh(neuspjeh);
                                        }
                                        else
                                        {
                                            xmlRacun.Aktivan = false;
                                            DataServiceAttached.DSeRacunXMLs.UpdateeRacunXMLs(xmlRacun);
                                        }
                                    }
                                    bytesFile = null;
                                    GC.Collect();
                                }

                            }
                        }
                    }
                    catch (Exception exLocalDBSave)
                    {
                        Console.WriteLine("Greška:" + exLocalDBSave.Message);
                    }
                    Dispatcher.Invoke(() =>
                    {
                        // When the service returned an error object, its message is appended to
                        // the failure text; otherwise a generic failure message is shown.
                        if (erro != null)
                        {
                            NXControlLibrary.UserControls.NXMsgBox.Show("eRacun nije uspješno poslan! \r\n" + MojERacun.APICommunicator.GetErrorMessageFromResponse(erro), "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else
                        {
                            NXControlLibrary.UserControls.NXMsgBox.Show("eRacun nije uspješno poslan! ", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    });
                }

                // Reached after either send branch; the earlier failure paths hide the loading
                // indicator themselves before returning.
                NXLoad.Hide();
            }
            catch (Exception ex)
            {

                // Any exception from the whole sequence, including missing dates, a missing price
                // or unparseable XML, is shown with its message and code X7855, and the loading
                // indicator is hidden.
                Dispatcher.Invoke(() =>
                {
                    NXMsgBox.Show("(X7855)Greška! " + ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                    NXLoad.Hide();
                });
            }
        }
    }
}
