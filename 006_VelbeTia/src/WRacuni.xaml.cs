/*
 * Issues the current wholesale invoice as an electronic invoice through the Fina provider, running
 * as a background worker's work handler. The handler reads the form on the UI thread through
 * synchronous Dispatcher.Invoke calls. It stores the document header and then its items. It totals
 * the items, attaches a PDF of the invoice ahead of any extra attachments, and builds an
 * EracunClass with sender, recipient, totals, a tax breakdown and invoice lines. It then sends the
 * invoice and logs the outcome as a sent or a failed record. Each stop path shows a message box
 * and hides the NXLoad overlay.
 */
using DataManager;
using DataEvvarenMain;
using DataEvvarenReports;
using DataServiceERacun;
using DataServiceMaticni;
using DataServiceRobno;
using eRacunCenter;
using EracunCommunicator;
using NXControlLibrary.UserControls;
using BrinoRen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace LanraLin.VeleprodajniRacun
{
    /// <summary>
    /// Interaction logic for WRacuni.xaml
    /// </summary>
    public partial class WRacuni : UserControl
    {
        /// <summary>
        /// Runs off the UI thread, so every read of a form control goes through Dispatcher.Invoke;
        /// the outer catch turns any exception into a message, including an empty date picker, no
        /// partner selected or no bank account selected.
        /// </summary>
        private void Bw_DoWorkFina(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The first business subject returned becomes the issuer; when there are none,
                // poslSub stays null and the method stops after the header is filled.
                List<PoslovniSubjekt> ListaPoslovnih = DSPoslovniSubjekti.GetAll().ToList();
                string napomena = "", oznakaNarudzbe = "",oznakaValute="",brojUgovora="";

                PoslovniSubjekt poslSub = null;

                if (ListaPoslovnih.Count > 0)
                {
                    poslSub = ListaPoslovnih[0];
                }

                eRacunDokumentZaglavlje dokZ = new eRacunDokumentZaglavlje();
                // Invoke blocks until the delegate finishes on the UI thread, so the header and
                // the napomena, oznakaNarudzbe and brojUgovora locals are filled before the next
                // statement runs.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    dokZ.Aktivan = true;
                    dokZ.BrojDokumenta = txtRacunBroj.Text;
                    dokZ.DatumDokument = txtDatumRacuna.SelectedDate.Value;
                    dokZ.DatumDospijeca = txtDatumDospijeca.SelectedDate.Value;
                    dokZ.DatumIsporuke = txtDatumisporuke.SelectedDate.Value;
                    dokZ.DatumPDV = txtDatumPDV.SelectedDate;
                    if (poslSub != null) dokZ.DokumentMjestoIzdavanja_Id = poslSub.Mjesto_Id;
                    dokZ.DatumIVrijemeIzdavanja = DateTime.Now;
                    dokZ.DokumentRobno_Id = dokRobno.Id;
                    dokZ.Fakturirao = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                    dokZ.GodinaDokument = txtDatumRacuna.SelectedDate.Value.Year;
                    dokZ.MjesecDokument = txtDatumRacuna.SelectedDate.Value.Month;
                    dokZ.Partner_Id = (int)txtPartnerNaziv.SelectedValue;
                    dokZ.PozivNabroj = txtPozivNaBroj.Text;
                    dokZ.DokumentOznaka = "";
                    // An empty note is stored as "-" rather than an empty string, and that value
                    // is later copied into the e-invoice.
                    dokZ.Napomena = txtNapomena.Text == String.Empty ? "-" : txtNapomena.Text;
                    dokZ.OznakaNarudzbe = txtOznakaNarudzbe.Text;
                    dokZ.IBANPlacanja = txtPoslSubjektRacun.Text;
                    dokZ.BrojUgovora = txtBrojUgovora.Text;

                
                    // The payment model is prefixed with "HR" and defaults to 99 when the field is
                    // empty, so "" gives "HR99" and "01" gives "HR01"; both properties get the
                    // same value.
                    dokZ.ModelPlacanja = "HR" + (txtModel.Text == "" ? "99" : txtModel.Text);
                    dokZ.Model = "HR" + (txtModel.Text == "" ? "99" : txtModel.Text);
                    
                    dokZ.SifraPoslovneJedinice = txtSifraPoslovneJedinice.Text;

                    dokZ.RbrDokumenta = GetBrojDokumentaFiltriran();

                    dokZ.IznosPredujma = txtPredujam.ValueAsDcm;

                    napomena = dokZ.Napomena;
                    oznakaNarudzbe = dokZ.OznakaNarudzbe;
                    brojUgovora = dokZ.BrojUgovora;
                }));
                
                // This check comes after the header is filled, which is why the header code guards
                // poslSub before reading Mjesto_Id; nothing has been saved yet when it returns
                // here.
                if (poslSub == null)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        NXMsgBox.Show("Nedostaju podaci o poslovnom subjektu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                        NXLoad.Hide();
                    }));

                    return;
                }

                // A null id means the header was not stored, and processing stops before any items
                // are written.
                int? intZaglavljeDokId = DSRobnoData.AddZaglavljeDokumentaAndReturnID(dokZ);

                if (intZaglavljeDokId == null)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        NXMsgBox.Show("Zaglavlje računa nije uspješno generirano!");
                        NXLoad.Hide();
                    }));

                    return;
                }

                // Every pending item must carry the new header id before the list is saved, so the
                // items link to this document.
                foreach (eRacunDokumentStavke st in stavkePreSave)
                {
                    st.DokumentZaglavlje_Id = intZaglavljeDokId.Value;
                }

                // Items are saved in one call; if it reports false the method stops, and the
                // header saved above is left in place.
                if (DSRobnoData.AddDokumentStavkeList(stavkePreSave) == false)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        NXMsgBox.Show("(X1589ss) Račun nije uspješno spremljen!", "Račun!", MessageBoxButton.OK, MessageBoxImage.Hand);
                        NXLoad.Hide();
                    }));
                    return;
                }

                PoslovniSubjektRacun posSubRacun = null;
                this.Dispatcher.Invoke(new Action(() =>
                {
                    oznakaValute = txtValuta.Text;

                    posSubRacun = txtPoslSubjektRacun.SelectedItem as PoslovniSubjektRacun;
                }));

                // The partner is loaded once and attached to the header, because the sent and
                // failed records below read its email, name, code and OIB through dokZ.Partner.
                Partner partner = DSPartneri.GetById(dokZ.Partner_Id);

                dokZ.Partner = partner;

                decimal total = 0;
                decimal iznosPredujma = 0;

                decimal ukupanPorez = 0;
                decimal ukupnaOsnovica = 0;
                decimal iznosUkupanRabata = 0;

                // For each item the net base is price times quantity minus the discount amount,
                // and tax is that base times the rate over 100; each figure is rounded to two
                // decimals before it is summed. Example: price 12.50, quantity 2 and discount 5
                // give a base of 20, tax of 5 at 25% and a total of 25. Math.Round rounds
                // midpoints to even, so 2.345 becomes 2.34.
                foreach (eRacunDokumentStavke stavka in stavkePreSave)
                {
                    decimal osnovica = stavka.CijenaKn.Value * stavka.Kolicina - (stavka.RabatIznos.HasValue ? stavka.RabatIznos.Value : 0);
                    decimal porez = osnovica * stavka.PoreznaStopa / 100;
                    decimal rabat = stavka.RabatIznos.HasValue ? stavka.RabatIznos.Value : 0;

                    total += Math.Round(osnovica + porez, 2);

                    ukupnaOsnovica += Math.Round(osnovica, 2);
                    ukupanPorez += Math.Round(porez, 2);
                    iznosUkupanRabata += Math.Round(rabat, 2);

                    // The article loaded here is kept on the item so that the invoice lines built
                    // later can take its name and code.
                    eRacunArtikal art = DSRobnoOsnovniPodaci.GetArtiklById(stavka.Artikal_Id);
                    stavka.eRacunArtikal = art;
                }

                // The operator label falls back in steps: the operator code from the e-invoice
                // settings, then the user's full name when that code is empty, and "nepoznat" if
                // reading either of them throws.
                string operater = "nepoznat";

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

                string base64String = "";

                bool customRacun = false;

                this.Dispatcher.Invoke(new Action(() =>
                {
                    customRacun = txtImamPrivitakRacun.IsChecked.HasValue && txtImamPrivitakRacun.IsChecked.Value;
                    iznosPredujma = txtPredujam.ValueAsDcm;
                }));

                // Without a user-supplied invoice file, the PDF comes from the report found by the
                // codes ERA/RAC/001 and is rendered for dokZ.Id; an empty result means no PDF was
                // produced, and sending is aborted.
                if (!customRacun)
                {
                    MemoryStream reportStream = CallReport.GetReportStreamByCodes("ERA", "RAC", "001");

                    base64String =
                        ReportsStatic.CreatePDFFromStream(ConnectionStringData.ConnStrEvvarenData, reportStream, dokZ.Id,
                            operater, "parameter1");

                    if (base64String == String.Empty)
                    {
                        Dispatcher.Invoke(new Action(() =>
                        {
                            NXMsgBox.Show("(X8895)Račun nije uspješno generiran! Nije moguće poslati eRačun!",
                                "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                            NXLoad.Hide();
                        }));

                        return;
                    }
                }
                else
                {
                    // When the custom-invoice box is checked, the file at pathCustomRacun is read
                    // whole and Base64-encoded in place of the generated report.
                    base64String = Convert.ToBase64String(File.ReadAllBytes(pathCustomRacun));
                }


                eRacunAPI.AttachmentIn att = new eRacunAPI.AttachmentIn
                {
                    Base64Value = base64String,
                };

                this.Dispatcher.Invoke(new Action(() =>
                {
                    att.Filename = txtRacunBroj.Text + ".pdf";
                }));

                att.Type = ".pdf";

                // ListaAttachment is copied into a new list, so inserting the invoice at index 0
                // does not change the shared list; the invoice PDF is always the first attachment.
                List<eRacunAPI.AttachmentIn> listaZaSlanje = ListaAttachment != null ? new List<eRacunAPI.AttachmentIn>(ListaAttachment) : new List<eRacunAPI.AttachmentIn>();
                listaZaSlanje.Insert(0, att);

                string korisnik = "";

                try
                {
                    korisnik = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                }
                catch
                {

                }

                List<EracunCommunicator.AttachmentIn> zaSlanje = new List<EracunCommunicator.AttachmentIn>();

                // The attachments are converted field by field from the eRacunAPI type to the
                // EracunCommunicator type that the communicator calls expect.
                foreach (eRacunAPI.AttachmentIn at in listaZaSlanje)
                {
                    EracunCommunicator.AttachmentIn att1 = new EracunCommunicator.AttachmentIn();
                    att1.Base64Value = at.Base64Value;
                    att1.Filename = at.Filename;
                    att1.FilePath = at.FilePath;
                    att1.Type = at.Type;

                    zaSlanje.Add(att1);
                }

                eRacun_PoslovniProces poslovniprocesEracun = new eRacun_PoslovniProces();

                // A null selection is allowed here; it leaves ProfileID empty further down.
                Dispatcher.Invoke(new Action(() => { poslovniprocesEracun = txtEracunPoslovniProces.SelectedItem as eRacun_PoslovniProces; }));

                // Sender data comes from the business subject and the chosen bank account, and
                // recipient data comes from the partner; both country codes are fixed to "HR", and
                // a missing place gives an empty city and postal code.
                EracunClass eRacun = new EracunClass();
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

                eRacun.Racun.BrojRacuna = dokZ.BrojDokumenta;
                eRacun.Racun.DatumDospijeca = dokZ.DatumDospijeca;
                eRacun.Racun.DatumPDV = dokZ.DatumPDV;
                eRacun.Racun.DatumRacuna = dokZ.DatumIVrijemeIzdavanja;
                eRacun.Racun.DatumIsporuke = dokZ.DatumIsporuke;
                // The amount payable is the rounded gross total minus the advance, so a total of
                // 125.00 with a 25.00 advance gives 100.00.
                eRacun.Racun.IznosRacuna = total;
                eRacun.Racun.IznosPredujma = iznosPredujma;
                eRacun.Racun.IznosRacunaBezPoreza = ukupnaOsnovica;
                eRacun.Racun.IznosZaPlacanje = total - iznosPredujma;
                eRacun.Racun.Model = dokZ.Model;
                eRacun.Racun.PozivNaBroj = dokZ.PozivNabroj;
                eRacun.Racun.UkupanPopust = iznosUkupanRabata;
                eRacun.Racun.UkupanPorez = ukupanPorez;
                eRacun.Racun.Napomena = napomena;
                eRacun.Racun.OznakaPonudeNarudzbe = oznakaNarudzbe;
                eRacun.Racun.BrojUgovora = dokZ.BrojUgovora;
                eRacun.Racun.OznakaValute = oznakaValute;
                eRacun.Racun.ProfileID = poslovniprocesEracun == null || poslovniprocesEracun.Oznaka == "" ? "" : poslovniprocesEracun.Oznaka;

                // This second pass builds one invoice line and one tax-breakdown entry per item,
                // rounding the base first and deriving the tax from that rounded base.
                foreach (eRacunDokumentStavke stavka in stavkePreSave)
                {
                    decimal OsnovicaZaStavku = Math.Round(
                        stavka.CijenaKn.Value * stavka.Kolicina -
                        (stavka.RabatIznos.HasValue ? stavka.RabatIznos.Value : 0), 2);
                    decimal IznosPorezaZaStavku = Math.Round(OsnovicaZaStavku * stavka.PoreznaStopa / 100, 2);

                    // The taxable amount is the rounded gross minus the rounded tax; a base of 100
                    // at 25% gives 125 - 25 = 100.
                    decimal OpOsviticaZaStavku = Math.Round(OsnovicaZaStavku * (1M + stavka.PoreznaStopa / 100), 2);

                    RazradaPoreza razPoreza = new RazradaPoreza();

                    razPoreza.IznosPoreza = IznosPorezaZaStavku;

                    razPoreza.NazivOslobodjenjaPoreza = "";

                    razPoreza.OporezivIznos = OpOsviticaZaStavku - IznosPorezaZaStavku;

                    razPoreza.OznakaValute = oznakaValute;

                    razPoreza.StopaPoreza = stavka.PoreznaStopa;

                    // A zero rate marks the entry as exempt, and when the item names an exemption
                    // statement, that statement's description becomes the exemption text.
                    if (stavka.PoreznaStopa == 0)
                    {
                        razPoreza.OslobodjenoPoreza = true;

                        if (stavka.IzjavaOslobodjenjaPDV_Id.HasValue)
                        {
                            eRacunIzjavaOslobodjenjaPDV izjava = DSRobnoOsnovniPodaci.GetIzjavaOslobodjenjaPDVById(stavka.IzjavaOslobodjenjaPDV_Id.Value);
                            razPoreza.NazivOslobodjenjaPoreza = izjava.Opis;
                        }
                    }

                    // Entries that match on rate, tax name, exemption text and currency are merged
                    // by adding their amounts; for example, two 25% items with bases 20 and 30
                    // become one entry with a taxable amount of 50 and tax of 12.50.
                    RazradaPoreza porez = eRacun.Racun.StavkePoreza.Where(y => y.StopaPoreza == razPoreza.StopaPoreza && y.NazivPoreza == razPoreza.NazivPoreza && y.NazivOslobodjenjaPoreza == razPoreza.NazivOslobodjenjaPoreza && y.OznakaValute == razPoreza.OznakaValute && y.StopaPoreza == razPoreza.StopaPoreza).FirstOrDefault();

                    if (porez != null)
                    {
                        porez.IznosPoreza += razPoreza.IznosPoreza;
                        porez.OporezivIznos += razPoreza.OporezivIznos;
                    }
                    else
                    {
                        eRacun.Racun.StavkePoreza.Add(razPoreza);
                    }

                    StavkeRacuna sRacuna = new StavkeRacuna();
                    sRacuna.Kolicina = stavka.Kolicina;
                    sRacuna.NazivArtikla = stavka.eRacunArtikal == null ? "" : stavka.eRacunArtikal.Naziv;
                    sRacuna.SifraArtikla = stavka.eRacunArtikal == null ? "" : stavka.eRacunArtikal.Sifra;

                    try
                    {
                        // The unit code is the short name of the item's unit of measure; when the
                        // unit is not found or the lookup throws, the fixed code "H87" is used
                        // instead.
                        eRacunJedinicaMjere jedMjere = DSRobnoOsnovniPodaci.GetAllJedMjere(true).Where(y => y.Id == stavka.JedinicaMjere_Id).FirstOrDefault();

                        if (jedMjere != null)
                        {
                            sRacuna.SifraJediniceMjere = jedMjere.SkraceniNaziv;
                        }
                        else
                        {
                            sRacuna.SifraJediniceMjere = "H87";
                        }
                    }
                    catch (Exception ex)
                    {
                        sRacuna.SifraJediniceMjere = "H87";
                        Console.WriteLine("Greška:" + ex.Message);
                    }

                    sRacuna.StopaPoreza = stavka.PoreznaStopa;
                    sRacuna.IznosPoreza = IznosPorezaZaStavku;
                    sRacuna.IznosSPorezom = OsnovicaZaStavku;
                    sRacuna.Cijena = stavka.CijenaKn.HasValue ? stavka.CijenaKn.Value : 0;
                    sRacuna.Popust = stavka.RabatIznos.HasValue ? stavka.RabatIznos.Value : 0;

                    // The exempt flag on the line follows the rate alone: zero means exempt, and
                    // any other rate does not.
                    if (sRacuna.StopaPoreza == 0)
                    {
                        sRacuna.OslobodjenoPoreza = true;
                    }
                    else
                    {
                        sRacuna.OslobodjenoPoreza = false;
                    }

                    sRacuna.PopustPostotak = 0;
                    sRacuna.PoreznaSchemaID = "VAT";
                    sRacuna.OznakaValute = oznakaValute;
                    sRacuna.PorezTipOpis = "StandardRated";


                    eRacun.Racun.StavkeRacuna.Add(sRacuna);
                }

                // A FinaB2B setting with no value is treated as false.
                bool finaB2B = VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.FinaB2B.HasValue ? VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.FinaB2B.Value : false;

                // The communicator's result is turned into text: a byte array is decoded as UTF-8,
                // a string is used as it is, and any other type leaves an empty string. That text
                // is stored as the Xml of whichever record is logged.
                object messaggio = MainCommunicator.CreateERacun(EracunCommunicator.EracunProviders.Fina, eRacun, zaSlanje, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword, finaB2B, false);

                string s3 = "";

                if (messaggio.GetType() == typeof(byte[]))
                {
                    byte[] bi = messaggio as byte[];
                    s3 = Encoding.UTF8.GetString(bi);
                }
                else if (messaggio.GetType() == typeof(string))
                {
                    s3 = messaggio as string;
                }

                string s4 = s3;

                string error = "";
                string eFT_StatusId = "";

                // Both records are prepared from the header and partner data; only one of them is
                // saved, depending on the send result.
                eRacun_Poslani eRacunP = new eRacun_Poslani();
                eRacun_Neuspjeh eRacunN = new eRacun_Neuspjeh();
                eRacunP.Aktivan = true;
                eRacunP.BrojDokumenta = dokZ.BrojDokumenta;
                eRacunP.DatumSlanja = DateTime.Now;
                eRacunP.Iznos = total;
                eRacunP.Mail = dokZ.Partner.Email;
                eRacunP.NazivPartnera = dokZ.Partner.Naziv;
                eRacunP.RacunId = "";
                eRacunP.SifraPartnera = dokZ.Partner.Sifra;
                eRacunP.DatumDokumenta = dokZ.DatumDokument;
                eRacunP.IsRead = true;
                eRacunP.OIBPartnera = dokZ.Partner.OIB;
                eRacunP.Poslao = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                eRacunP.OznakaValute = oznakaValute;
                bool containsAttachments = false;

                if (listaZaSlanje != null && listaZaSlanje.Count > 1 ) // jer cemo stavljati i svoj račun u attachement
                {
                    containsAttachments = true;
                }

                eRacunP.ContainsAttachmets = containsAttachments;
                
                eRacunP.Xml = s4;

                string xml = null;

                // PosaljiRacun performs the send: on success xml carries the value stored as
                // RacunId, and on failure error carries the message shown to the user.
                bool res = MainCommunicator.PosaljiRacun(eRacun, zaSlanje, EracunCommunicator.EracunProviders.Fina, ref xml, ref error, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.FinaB2B.HasValue ? VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.FinaB2B.Value : false, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificateLocation, VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.FinaCertificatePassword);

                
                if (res)
                {
                    // The sent record is stored only after a successful send, and the form is then
                    // reset on the UI thread, with the flag marking that the previous invoice went
                    // out.
                    eRacunP.RacunId = xml;

                    DSeRacun.AddPoslani(eRacunP);

                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        NXMsgBox.ShowAutoHide("eRačun uspješno poslan!", "eRacun!", 1);
                        uspjesnoPoslanPrethodni = true;
                        ResetRacun();
                    }));
                }
                else
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        NXMsgBox.Show("eRačun nije uspješno poslan!" + "\r\n" + "Poruka greške: " + error, "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }));

                    // The failed record mirrors the sent one, adds the time of failure, and is
                    // stored after the error message has been shown.
                    eRacunN.Aktivan = true;
                    eRacunN.BrojDokumenta = dokZ.BrojDokumenta;
                    eRacunN.DatumSlanja = DateTime.Now;
                    eRacunN.Iznos = total;
                    eRacunN.Mail = dokZ.Partner.Email;
                    eRacunN.NazivPartnera = dokZ.Partner.Naziv;
                    eRacunN.RacunId = eFT_StatusId;
                    eRacunN.SifraPartnera = dokZ.Partner.Sifra;
                    eRacunN.DatumDokumenta = dokZ.DatumDokument;
                    eRacunN.IsRead = true;
                    eRacunN.OIBPartnera = dokZ.Partner.OIB;
                    eRacunN.Xml = s4;
                    eRacunN.DatumNeuspjeha = DateTime.Now;
                    eRacunN.ContainsAttachmets = containsAttachments;
                    eRacunN.Poslao = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                    eRacunN.OznakaValute = oznakaValute;

                    DSeRacun.AddNeposlani(eRacunN);
                }
               
                // Both the success and the failure branch reach this point; the early returns
                // above hide the overlay themselves.
                NXLoad.Hide();
            }
            catch (Exception ex)
            {
                // Any exception thrown earlier in the method ends up here; whatever was already
                // saved (header, items or a log record) stays stored.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    NXMsgBox.Show("(X7855)Greška! " + ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    NXLoad.Hide();
                }));
            }
        }
    }
}
