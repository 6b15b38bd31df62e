/*
 * Runs the e-invoice code against local files and a local server. RacunSTriStavke builds one
 * three-line invoice, and ProvjeriIznose checks its amounts in UBL documents read back from
 * compressed files, from a signed byte array and from the MojERacunPosluzitelj that
 * PokreniMojERacun starts on a free loopback port. Tests that talk to that server redirect the
 * static MojERacun.APICommunicator.ServerUrl and eRacunAPI.StaticsAndConstants.Args, and restore
 * both in finally, because PosaljiKaoWRacuni reads its credentials from Args. Database lookups are
 * expected to fail, and the tests assert the resulting empty values and error messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using DataEvvarenMain;
using DataServiceAttached;
using MojERacunApiStandIn;
using Xunit;

namespace Program.Tests
{
    public class EInvoiceTests
    {
        /// <summary>
        /// These are the UBL 2 aggregate and basic component namespaces, used to find elements in
        /// every parsed invoice.
        /// </summary>
        static readonly XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        static readonly XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        /// <summary>
        /// Račun s tri stavke kako ga WRacuni (006) puni za CreateERacun: neto iznos stavke u IznosSPorezom, rabat već oduzet
        /// (Popust), PDV stavke, razrada poreza po stopama i zbrojevi zaglavlja
        /// </summary>
        static eRacunCenter.EracunClass RacunSTriStavke(string broj)
        {
            var racun = new eRacunCenter.EracunClass();
            racun.PodaciPosiljatelja.OIB = "12345678901";
            racun.PodaciPosiljatelja.Naziv = "Dobavljač d.o.o.";
            racun.PodaciPosiljatelja.IBAN = "HR1210010051863000160";
            racun.PodaciPrimatelja.OIB = "10987654321";
            racun.PodaciPrimatelja.Naziv = "Kupac d.o.o.";
            racun.Racun.BrojRacuna = broj;
            racun.Racun.DatumRacuna = new DateTime(2026, 5, 4);
            racun.Racun.OznakaValute = "EUR";
            foreach (var (naziv, kolicina, cijena, rabat, stopa) in new[] { ("Usluga", 2m, 50m, 10m, 25m), ("Knjiga", 1m, 100m, 0m, 13m), ("Izvoz", 3m, 10.5m, 0m, 0m) })
            {
                // Line net is price × quantity less discount, rounded to cents, and tax is net ×
                // rate / 100. This gives 2 × 50 − 10 = 90 with 22.50 tax, 100 with 13.00, and 3 ×
                // 10.5 = 31.50 with 0.00, the zero rate also marking that line exempt.
                decimal neto = Math.Round(cijena * kolicina - rabat, 2), porez = Math.Round(neto * stopa / 100, 2);
                racun.Racun.StavkeRacuna.Add(new eRacunCenter.StavkeRacuna { NazivArtikla = naziv, Kolicina = kolicina, Cijena = cijena, Popust = rabat, StopaPoreza = stopa, OslobodjenoPoreza = stopa == 0, IznosPoreza = porez, IznosSPorezom = neto, OznakaValute = "EUR" });
                // Each line adds its own tax breakdown entry, and the three lines have different
                // rates, so there are three rate groups.
                racun.Racun.StavkePoreza.Add(new eRacunCenter.RazradaPoreza { StopaPoreza = stopa, OslobodjenoPoreza = stopa == 0, OporezivIznos = neto, IznosPoreza = porez, OznakaValute = "EUR" });
            }
            // The header totals are set by hand and must agree with the lines: 90 + 100 + 31.50 =
            // 221.50, tax 22.50 + 13.00 = 35.50, total 257.00. UkupanPopust is the single line
            // discount already taken off the first line.
            racun.Racun.IznosRacunaBezPoreza = 221.50m;
            racun.Racun.UkupanPorez = 35.50m;
            racun.Racun.IznosRacuna = 257.00m;
            racun.Racun.UkupanPopust = 10m;
            racun.Racun.IznosZaPlacanje = 257.00m;
            return racun;
        }

        /// <summary>
        /// The attachment is ASCII text starting with a PDF header, not a complete PDF. Its .pdf
        /// Type is what the tests expect to come out as mimeCode application/pdf.
        /// </summary>
        static List<EracunCommunicator.AttachmentIn> PdfRacuna(string broj) =>
            new List<EracunCommunicator.AttachmentIn> { new EracunCommunicator.AttachmentIn { Filename = broj + ".pdf", Type = ".pdf", Base64Value = Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4 " + broj)) } };

        /// <summary>
        /// Stavke i zbrojevi primljenog UBL računa: iznos i PDV svake stavke, zbrojevi koji se slažu, bez popusta na razini dokumenta
        /// </summary>
        static void ProvjeriIznose(XDocument x)
        {
            Assert.Equal(new[] { "90.00", "100.00", "31.50" }, x.Root.Elements(cac + "InvoiceLine").Select(l => (string)l.Element(cbc + "LineExtensionAmount")));
            // The first line keeps its 10.00 discount as a line AllowanceCharge, and
            // LegalMonetaryTotal must have no AllowanceTotalAmount, so the discount is not taken
            // off a second time.
            Assert.Equal("10.00", (string)x.Root.Elements(cac + "InvoiceLine").First().Element(cac + "AllowanceCharge").Element(cbc + "Amount"));
            Assert.Equal(new[] { "22.50", "13.00", "0.00" }, x.Root.Element(cac + "TaxTotal").Elements(cac + "TaxSubtotal").Select(t => (string)t.Element(cbc + "TaxAmount")));
            XElement ukupno = x.Root.Element(cac + "LegalMonetaryTotal");
            // The line sum equals the tax-exclusive total, and the tax-inclusive total equals the
            // payable amount: 221.50 + 35.50 = 257.00.
            Assert.Equal(new[] { "221.50", "221.50", "257.00", "257.00" }, new[] { "LineExtensionAmount", "TaxExclusiveAmount", "TaxInclusiveAmount", "PayableAmount" }.Select(n => (string)ukupno.Element(cbc + n)));
            Assert.Null(ukupno.Element(cbc + "AllowanceTotalAmount"));
            Assert.Equal("35.50", (string)x.Root.Element(cac + "TaxTotal").Element(cbc + "TaxAmount"));
        }

        static MojERacunPosluzitelj PokreniMojERacun()
        {
            // Binding to port 0 lets the system pick a free loopback port, which is read and
            // released so the server can listen on it.
            var slobodan = new TcpListener(IPAddress.Loopback, 0);
            slobodan.Start();
            int port = ((IPEndPoint)slobodan.LocalEndpoint).Port;
            slobodan.Stop();
            var posluzitelj = new MojERacunPosluzitelj(port);
            // The first account matches the sender company in RacunSTriStavke and the second the
            // recipient, so one invoice can be sent by one and received by the other.
            posluzitelj.DodajKorisnika("1001", "tajna", "12345678901");
            posluzitelj.DodajKorisnika("2002", "lozinka", "10987654321");
            posluzitelj.Pokreni();
            return posluzitelj;
        }

        /// <summary>
        /// Kao WRacuni (006): CreateERacun za moj-eRačun, InnerXml dokumenta, APICommunicator.Send s podacima iz StaticsAndConstants.Args
        /// </summary>
        static bool PosaljiKaoWRacuni(eRacunCenter.EracunClass racun, out MojERacun.ResponseMojERacun odgovor, out MojERacun.ResponseError greska)
        {
            // For the MojERacun provider, CreateERacun returns an XmlDocument, and its InnerXml
            // becomes the File text. The empty strings take the place of the certificate path and
            // password passed in the Fina test.
            object dokument = EracunCommunicator.MainCommunicator.CreateERacun(EracunCommunicator.EracunProviders.MojERacun, racun, PdfRacuna(racun.Racun.BrojRacuna), "", "");
            // Username, password and company come from the static Args, so a caller must set Args
            // before sending.
            var upit = new MojERacun.QuerySend { File = ((XmlDocument)dokument).InnerXml, Username = eRacunAPI.StaticsAndConstants.Args.ERacunIdNumber, Password = eRacunAPI.StaticsAndConstants.Args.ERacunPass, SoftwareId = eRacunAPI.StaticsAndConstants.SOFTWAREID, CompanyId = eRacunAPI.StaticsAndConstants.Args.Oib };
            return MojERacun.APICommunicator.Send(upit, out odgovor, out greska);
        }

        [Fact]
        public void SentInvoiceXmlIsStoredOnFileSystemAndFetchedById()
        {
            // Each run gets a fresh folder under the temp path, and finally removes it with
            // everything saved below it.
            string lokacija = Path.Combine(Path.GetTempPath(), "eracun-" + Guid.NewGuid().ToString("N"));
            string xmlRacun = ((XmlDocument)EracunCommunicator.MainCommunicator.CreateERacun(EracunCommunicator.EracunProviders.MojERacun, RacunSTriStavke("9-1-1"), PdfRacuna("9-1-1"), "", "")).InnerXml;
            try
            {
                Guid g = Guid.NewGuid();
                // With SevenZip set, the saved files are expected with a .lzma suffix. GUID and
                // FileNam are both g, the name under which the test then looks for the files.
                var zapis = new eRacunXMLs { PoslaniId = 17, Aktivan = true, Extension = "xml", GUID = g.ToString(), SevenZip = true, FileNam = g.ToString(), DateSaved = DateTime.Now };
                // Outgoing documents land in the Poslani subfolder. The XML is encoded with
                // Encoding.Default here and decoded with the same encoding below, so the text
                // round-trips.
                Assert.True(SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(zapis, SaveAndFetchDocuments.VrstaRacuna.izlazni, lokacija, Encoding.Default.GetBytes(xmlRacun)));
                // The delivered signed copy goes to Dostavljeni with a _potpisan suffix, and only
                // its existence is checked.
                Assert.True(SaveAndFetchDocuments.SaveERacunDostavljeniSignedXmlOnFileSystem(zapis, lokacija, Encoding.UTF8.GetBytes(xmlRacun)));

                // .lzma (5 bajtova svojstava, 8 bajtova duljine, podaci) kako ga čita i 7-Zip
                byte[] datoteka = File.ReadAllBytes(Path.Combine(lokacija, "Poslani", g + ".xml.lzma"));
                // A file under half the XML length shows that the content was compressed rather
                // than copied.
                Assert.True(datoteka.Length < xmlRacun.Length / 2);
                // LzmaStream gets the 5 property bytes, the compressed data from offset 13 with
                // its length, and the unpacked length read from bytes 5 to 12.
                using (var lz = new SharpCompress.Compressors.LZMA.LzmaStream(datoteka.Take(5).ToArray(), new MemoryStream(datoteka, 13, datoteka.Length - 13), datoteka.Length - 13, BitConverter.ToInt64(datoteka, 5)))
                using (var r = new StreamReader(lz, Encoding.Default))
                    ProvjeriIznose(XDocument.Parse(r.ReadToEnd()));
                Assert.True(File.Exists(Path.Combine(lokacija, "Dostavljeni", g + "_potpisan.xml.lzma")));

                // dohvat po Id-u zapisa (kao WPoslani) traži zapis u bazi; bez SQL Servera zapisa nema i XML je prazan
                Assert.Equal("", SaveAndFetchDocuments.GetSavedERacunPoslaniXML(17, lokacija));
            }
            finally
            {
                // The folder may not exist if saving failed early, and Directory.Delete would
                // throw on a missing path.
                if (Directory.Exists(lokacija))
                    Directory.Delete(lokacija, true);
            }
        }

        [Fact]
        public void FinaInvoiceIsSignedXmlBytesWithLineAmounts()
        {
            string mapa = Path.Combine(Path.GetTempPath(), "fina-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mapa);
            string p12 = Path.Combine(mapa, "posiljatelj.p12");
            try
            {
                // A fresh 2048-bit RSA key and a self-signed certificate, issuer equal to subject,
                // serve as the sender's signing certificate.
                var kljucevi = new Org.BouncyCastle.Crypto.Generators.RsaKeyPairGenerator();
                kljucevi.Init(new Org.BouncyCastle.Crypto.KeyGenerationParameters(new Org.BouncyCastle.Security.SecureRandom(), 2048));
                var par = kljucevi.GenerateKeyPair();
                var izdavatelj = new Org.BouncyCastle.Asn1.X509.X509Name("CN=Dobavljac d.o.o., O=12345678901, C=HR");
                var gen = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
                gen.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.ValueOf(1));
                gen.SetIssuerDN(izdavatelj);
                gen.SetSubjectDN(izdavatelj);
                // The certificate is valid from a day back to 30 days ahead, so it is in force
                // when signing runs.
                gen.SetNotBefore(DateTime.UtcNow.AddDays(-1));
                gen.SetNotAfter(DateTime.UtcNow.AddDays(30));
                gen.SetPublicKey(par.Public);
                var bcCert = gen.Generate(new Org.BouncyCastle.Crypto.Operators.Asn1SignatureFactory("SHA256WITHRSA", par.Private));
                var spremnik = new Org.BouncyCastle.Pkcs.Pkcs12StoreBuilder().Build();
                // The key and certificate are stored under one alias in a password-protected
                // PKCS#12 file, which CreateERacun receives as a path plus password.
                spremnik.SetKeyEntry("posiljatelj", new Org.BouncyCastle.Pkcs.AsymmetricKeyEntry(par.Private), new[] { new Org.BouncyCastle.Pkcs.X509CertificateEntry(bcCert) });
                using (var fs = File.Create(p12))
                    spremnik.Save(fs, "lozinka".ToCharArray(), new Org.BouncyCastle.Security.SecureRandom());

                // kao WRacuni (006, FINA): CreateERacun(Fina, ...), bajtovi u UTF-8 tekst za eRacun_Poslani.Xml
                object potpisan = EracunCommunicator.MainCommunicator.CreateERacun(EracunCommunicator.EracunProviders.Fina, RacunSTriStavke("7-1-1"), PdfRacuna("7-1-1"), p12, "lozinka", false, false);
                // For the Fina provider CreateERacun returns a byte array, decoded here as UTF-8
                // XML; IsType fails the test on any other result.
                string xml = Encoding.UTF8.GetString(Assert.IsType<byte[]>(potpisan));

                // PreserveWhitespace keeps the text exactly as it was signed, because dropping
                // whitespace would change the digested content and CheckSignature would fail.
                var dok = new XmlDocument { PreserveWhitespace = true };
                dok.LoadXml(xml);
                var potpis = new System.Security.Cryptography.Xml.SignedXml(dok);
                // The first Signature element in the XML-DSig namespace is the one verified.
                potpis.LoadXml((XmlElement)dok.GetElementsByTagName("Signature", System.Security.Cryptography.Xml.SignedXml.XmlDsigNamespaceUrl)[0]);
                // The true argument checks only the signature value against the certificate's key,
                // not a certificate chain, which the self-signed certificate would not pass.
                Assert.True(potpis.CheckSignature(new System.Security.Cryptography.X509Certificates.X509Certificate2(bcCert.GetEncoded()), true));
                XDocument x = XDocument.Parse(xml);
                ProvjeriIznose(x);
                // Exactly one embedded document must exist, the invoice PDF.
                Assert.Equal("application/pdf", (string)x.Descendants(cbc + "EmbeddedDocumentBinaryObject").Single().Attribute("mimeCode"));

                // izmijenjen iznos: potpis više ne vrijedi
                dok.GetElementsByTagName("PayableAmount", cbc.NamespaceName)[0].InnerText = "1.00";
                // potpis was built over dok, so changing PayableAmount there breaks the reference
                // digest, and the same check now returns false.
                Assert.False(potpis.CheckSignature(new System.Security.Cryptography.X509Certificates.X509Certificate2(bcCert.GetEncoded()), true));
            }
            finally
            {
                Directory.Delete(mapa, true);
            }
        }

        [Fact]
        public void UblInvoiceTotalsPerTaxRateAndAttachmentsReadBack()
        {
            var zag = new eRacunDokumentZaglavlje
            {
                BrojDokumenta = "12-1-1", DatumDokument = new DateTime(2026, 3, 2), IBANPlacanja = "HR1210010051863000160",
                Partner = new Partner { Naziv = "Kupac d.o.o.", OIB = "10987654321", Adresa = "Ilica 1" }
            };
            // Only active lines count, so the third line must not appear. That leaves 2 × 50 − 10
            // = 90 at 25% and 100 at 13%.
            var stavke = new List<eRacunDokumentStavke>
            {
                new eRacunDokumentStavke { Aktivan = true, Kolicina = 2, CijenaKn = 50m, RabatIznos = 10m, PoreznaStopa = 25m, eRacunArtikal = new eRacunArtikal { Naziv = "Usluga", Sifra = "U1" } },
                new eRacunDokumentStavke { Aktivan = true, Kolicina = 1, CijenaKn = 100m, PoreznaStopa = 13m, eRacunArtikal = new eRacunArtikal { Naziv = "Knjiga", Sifra = "K1" } },
                new eRacunDokumentStavke { Aktivan = false, Kolicina = 5, CijenaKn = 999m, PoreznaStopa = 25m }
            };
            var ps = new PoslovniSubjekt { Naziv = "Dobavljač d.o.o.", OIB = "12345678901", Adresa = "Vukovarska 2" };
            string pdf = Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4 racun"));

            // The last argument, 20, is taken off the amount to pay: tax-exclusive 190.00, plus
            // 22.50 + 13.00 tax, gives 225.50, and less 20 that is the payable 205.50.
            XmlDocument doc = eRacunAPI.eRacunCommunicator.CreateXmlERacunNG(zag, stavke, ps, null, pdf, new List<eRacunAPI.AttachmentIn>(), "op", "kor", 20m);
            XDocument x = XDocument.Parse(doc.OuterXml);

            var ukupno = x.Root.Element(cac + "LegalMonetaryTotal");
            Assert.Equal("190.00", (string)ukupno.Element(cbc + "TaxExclusiveAmount"));
            Assert.Equal("225.50", (string)ukupno.Element(cbc + "TaxInclusiveAmount"));
            Assert.Equal("205.50", (string)ukupno.Element(cbc + "PayableAmount"));
            Assert.Equal(new[] { "22.50", "13.00" }, x.Root.Element(cac + "TaxTotal").Elements(cac + "TaxSubtotal").Select(t => (string)t.Element(cbc + "TaxAmount")));
            Assert.Equal(2, x.Root.Elements(cac + "InvoiceLine").Count());

            // RootPathFolders is set first because, with true, GetListOfAttachments writes each
            // attachment to a file and returns its path, leaving Base64Value empty.
            eRacunAPI.StaticsAndConstants.Args.RootPathFolders = Path.GetTempPath();
            var privitci = eRacunAPI.eRacunCommunicator.GetListOfAttachments(x, true);
            Assert.Single(privitci);
            Assert.Equal("application/pdf", privitci[0].Type);
            Assert.Equal("", privitci[0].Base64Value);
            // The file holds the decoded bytes of the PDF passed to CreateXmlERacunNG.
            Assert.Equal("%PDF-1.4 racun", File.ReadAllText(privitci[0].FilePath));
            File.Delete(privitci[0].FilePath);
        }

        [Fact]
        public void ReminderIsWrappedInMojERacunEnvelopeWithPdf()
        {
            var opomena = new eRacun_Opomene { DatumOpomene = new DateTime(2026, 4, 1), IznosOpomene = 150.25m, OpomenaText = "Molimo podmirite dug." };
            var ps = new PoslovniSubjekt { Naziv = "Dobavljač d.o.o.", OIB = "12345678901" };
            var privitci = new List<eRacunAPI.AttachmentIn> { new eRacunAPI.AttachmentIn { Filename = "ugovor.png", Type = ".png", Base64Value = "iVBO" } };
            // kao wOpomena (006): PDF opomene s vrstom ".pdf" ubačen na početak popisa privitaka
            var pdf = new eRacunAPI.AttachmentIn { Filename = "OP-7.pdf", Type = ".pdf", Base64Value = Convert.ToBase64String(new byte[] { 1, 2, 3 }) };
            privitci.Insert(0, pdf);

            XmlDocument doc = eRacunAPI.eRacunCommunicator.CreateOpomena("Kupac d.o.o.", "10987654321", "OP-7", opomena, "kupac@example.com", ps, privitci);
            XDocument x = XDocument.Parse(doc.OuterXml);
            // mer is the namespace of the OutgoingDocumentsData envelope and its Header.
            XNamespace mer = "http://ubl.moj-eracun.hr/v1.2/xsd";

            Assert.Equal(mer + "OutgoingDocumentsData", x.Root.Name);
            Assert.Equal("10987654321", (string)x.Root.Element(mer + "Header").Element(mer + "Recipient").Element(mer + "CompanyID"));
            // The reminder itself is a UBL Reminder-2 document nested inside the envelope.
            XElement reminder = x.Descendants(XName.Get("Reminder", "urn:oasis:names:specification:ubl:schema:xsd:Reminder-2")).Single();
            Assert.Equal("OP-7", (string)reminder.Element(cbc + "ID"));
            Assert.Equal("150.25", (string)reminder.Descendants(cbc + "PayableAmount").Single());
            XElement pdfUOmotnici = x.Descendants(cbc + "EmbeddedDocumentBinaryObject").Single();
            // Only the PDF is embedded, as the base64 of bytes 1, 2, 3, which is AQID. The PNG is
            // only named in the Note.
            Assert.Equal("AQID", (string)pdfUOmotnici);
            Assert.Equal("application/pdf", (string)pdfUOmotnici.Attribute("mimeCode"));
            Assert.Contains("Privitak: ugovor.png", (string)reminder.Element(cbc + "Note"));
            // CreateOpomena also writes the full envelope XML back onto the opomena object it was
            // given.
            Assert.Equal(doc.OuterXml, opomena.XML);
        }

        [Fact]
        public void InvoiceSentThroughMojERacunReachesRecipientOnceOnly()
        {
            // The server address and Args are static, so the old values are kept and put back in
            // finally.
            string staraAdresa = MojERacun.APICommunicator.ServerUrl;
            eRacunAPI.eRacunArgs stariArgs = eRacunAPI.StaticsAndConstants.Args;
            // The server is disposed when the using block ends, after finally has restored the
            // statics.
            using (var posluzitelj = PokreniMojERacun())
            {
                MojERacun.APICommunicator.ServerUrl = posluzitelj.Adresa;
                try
                {
                    // These are the sender's credentials and company, matching the first
                    // registered account.
                    eRacunAPI.StaticsAndConstants.Args = new eRacunAPI.eRacunArgs("1001", "tajna", "12345678901");
                    MojERacun.ResponseMojERacun poslan;
                    MojERacun.ResponseError greska;
                    // greska?.Message supplies the failure text, or null when no error object came
                    // back.
                    Assert.True(PosaljiKaoWRacuni(RacunSTriStavke("5-1-1"), out poslan, out greska), greska?.Message);
                    // Sending the same invoice number again must be refused with code 409, which
                    // keeps the recipient's inbox to the single document checked below.
                    Assert.False(PosaljiKaoWRacuni(RacunSTriStavke("5-1-1"), out _, out greska));
                    Assert.Equal(409, greska.Code);

                    // primatelj kao WUlazni (006): popis ulaznih, vrste dokumenata, XML po ElectronicId
                    var upit = new MojERacun.QueryReceive { Username = "2002", Password = "lozinka", CompanyId = "10987654321", SoftwareId = "test" };
                    // The recipient's inbox must hold exactly one document, with the ElectronicId
                    // that the send returned.
                    var ulazni = MojERacun.APICommunicator.GetInboxByPeriod(upit).Single();
                    Assert.Equal(poslan.ElectronicId, ulazni.ElectronicId);
                    // The document type is found by id in the type list and compared in lower
                    // case.
                    Assert.Equal("einvoice", MojERacun.APICommunicator.GetDocumentTypes(upit).Single(t => t.id == ulazni.DocumentTypeId).name.ToLower());
                    // Setting ElectronicId on the query selects the document to download.
                    upit.ElectronicId = ulazni.ElectronicId;
                    XDocument x = XDocument.Parse(MojERacun.APICommunicator.GetInvoiceByElectronicId(upit));
                    Assert.Equal("5-1-1", (string)x.Root.Element(cbc + "ID"));
                    ProvjeriIznose(x);
                    Assert.Equal("application/pdf", (string)x.Descendants(cbc + "EmbeddedDocumentBinaryObject").Single().Attribute("mimeCode"));
                }
                finally
                {
                    MojERacun.APICommunicator.ServerUrl = staraAdresa;
                    eRacunAPI.StaticsAndConstants.Args = stariArgs;
                }
            }
        }

        [Fact]
        public void InboxAndStatusComeFromMojERacunUpToTheDatabase()
        {
            string staraAdresa = MojERacun.APICommunicator.ServerUrl;
            eRacunAPI.eRacunArgs stariArgs = eRacunAPI.StaticsAndConstants.Args;
            using (var posluzitelj = PokreniMojERacun())
            {
                MojERacun.APICommunicator.ServerUrl = posluzitelj.Adresa;
                try
                {
                    // The six-argument form of Args receives the sender account twice.
                    eRacunAPI.StaticsAndConstants.Args = new eRacunAPI.eRacunArgs("1001", "tajna", "12345678901", "1001", "tajna", "12345678901");
                    Assert.True(PosaljiKaoWRacuni(RacunSTriStavke("6-1-1"), out MojERacun.ResponseMojERacun poslan, out _));

                    // pošiljatelj (Main, 006): GetStatus čita izlazne s moj-eRačuna i traži ih u eRacun_Poslani
                    string poruka = "";
                    // Opening the database connection fails after the sent documents are read, so
                    // GetStatus returns false with this prefix and the connection error text.
                    Assert.False(eRacunAPI.eRacunCommunicator.GetStatus(false, "", null, ref poruka));
                    Assert.StartsWith("Greška kod osvježavanja statusa: ", poruka);
                    Assert.Contains("failed on Open", poruka);

                    // primatelj (WUlazni, 006): GetInbox čita ulazne i prije preuzimanja provjerava bazu; dokument ostaje nepreuzet
                    eRacunAPI.StaticsAndConstants.Args = new eRacunAPI.eRacunArgs("2002", "lozinka", "10987654321", "2002", "lozinka", "10987654321");
                    string rezultat = "";
                    // GetInbox fails the same way, on opening the connection, and returns false.
                    Assert.False(eRacunAPI.eRacunCommunicator.GetInbox(true, "test", null, null, ref rezultat, "Ana Anić"));
                    Assert.StartsWith("Greška kod preuzimanja primljenih dokumenata: ", rezultat);
                    Assert.Contains("failed on Open", rezultat);
                    // The outbox is read with the sender account, and the sent document's StatusId
                    // must still be 30 after the failed GetInbox.
                    var upit = new MojERacun.Query { Username = "1001", Password = "tajna", CompanyId = "12345678901" };
                    Assert.Equal(30, MojERacun.APICommunicator.GetOutboxByPeriod(upit).Single(d => d.ElectronicId == poslan.ElectronicId).StatusId);
                }
                finally
                {
                    MojERacun.APICommunicator.ServerUrl = staraAdresa;
                    eRacunAPI.StaticsAndConstants.Args = stariArgs;
                }
            }
        }
    }
}
