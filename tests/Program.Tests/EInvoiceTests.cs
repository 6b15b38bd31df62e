using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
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
                decimal neto = Math.Round(cijena * kolicina - rabat, 2), porez = Math.Round(neto * stopa / 100, 2);
                racun.Racun.StavkeRacuna.Add(new eRacunCenter.StavkeRacuna { NazivArtikla = naziv, Kolicina = kolicina, Cijena = cijena, Popust = rabat, StopaPoreza = stopa, OslobodjenoPoreza = stopa == 0, IznosPoreza = porez, IznosSPorezom = neto, OznakaValute = "EUR" });
                racun.Racun.StavkePoreza.Add(new eRacunCenter.RazradaPoreza { StopaPoreza = stopa, OslobodjenoPoreza = stopa == 0, OporezivIznos = neto, IznosPoreza = porez, OznakaValute = "EUR" });
            }
            racun.Racun.IznosRacunaBezPoreza = 221.50m;
            racun.Racun.UkupanPorez = 35.50m;
            racun.Racun.IznosRacuna = 257.00m;
            racun.Racun.UkupanPopust = 10m;
            racun.Racun.IznosZaPlacanje = 257.00m;
            return racun;
        }

        static List<EracunCommunicator.AttachmentIn> PdfRacuna(string broj) =>
            new List<EracunCommunicator.AttachmentIn> { new EracunCommunicator.AttachmentIn { Filename = broj + ".pdf", Type = ".pdf", Base64Value = Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4 " + broj)) } };

        /// <summary>
        /// Stavke i zbrojevi primljenog UBL računa: iznos i PDV svake stavke, zbrojevi koji se slažu, bez popusta na razini dokumenta
        /// </summary>
        static void ProvjeriIznose(XDocument x)
        {
            Assert.Equal(new[] { "90.00", "100.00", "31.50" }, x.Root.Elements(cac + "InvoiceLine").Select(l => (string)l.Element(cbc + "LineExtensionAmount")));
            Assert.Equal("10.00", (string)x.Root.Elements(cac + "InvoiceLine").First().Element(cac + "AllowanceCharge").Element(cbc + "Amount"));
            Assert.Equal(new[] { "22.50", "13.00", "0.00" }, x.Root.Element(cac + "TaxTotal").Elements(cac + "TaxSubtotal").Select(t => (string)t.Element(cbc + "TaxAmount")));
            XElement ukupno = x.Root.Element(cac + "LegalMonetaryTotal");
            Assert.Equal(new[] { "221.50", "221.50", "257.00", "257.00" }, new[] { "LineExtensionAmount", "TaxExclusiveAmount", "TaxInclusiveAmount", "PayableAmount" }.Select(n => (string)ukupno.Element(cbc + n)));
            Assert.Null(ukupno.Element(cbc + "AllowanceTotalAmount"));
            Assert.Equal("35.50", (string)x.Root.Element(cac + "TaxTotal").Element(cbc + "TaxAmount"));
        }

        static MojERacunPosluzitelj PokreniMojERacun()
        {
            var slobodan = new TcpListener(IPAddress.Loopback, 0);
            slobodan.Start();
            int port = ((IPEndPoint)slobodan.LocalEndpoint).Port;
            slobodan.Stop();
            var posluzitelj = new MojERacunPosluzitelj(port);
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
            object dokument = EracunCommunicator.MainCommunicator.CreateERacun(EracunCommunicator.EracunProviders.MojERacun, racun, PdfRacuna(racun.Racun.BrojRacuna), "", "");
            var upit = new MojERacun.QuerySend { File = ((XmlDocument)dokument).InnerXml, Username = eRacunAPI.StaticsAndConstants.Args.ERacunIdNumber, Password = eRacunAPI.StaticsAndConstants.Args.ERacunPass, SoftwareId = eRacunAPI.StaticsAndConstants.SOFTWAREID, CompanyId = eRacunAPI.StaticsAndConstants.Args.Oib };
            return MojERacun.APICommunicator.Send(upit, out odgovor, out greska);
        }

        /// <summary>
        /// Certifikat pošiljatelja (samopotpisan) u .p12 s lozinkom "lozinka", kao FinaCertificateLocation/FinaCertificatePassword
        /// </summary>
        static Org.BouncyCastle.X509.X509Certificate CertifikatPosiljatelja(string p12)
        {
            var kljucevi = new Org.BouncyCastle.Crypto.Generators.RsaKeyPairGenerator();
            kljucevi.Init(new Org.BouncyCastle.Crypto.KeyGenerationParameters(new Org.BouncyCastle.Security.SecureRandom(), 2048));
            var par = kljucevi.GenerateKeyPair();
            var izdavatelj = new Org.BouncyCastle.Asn1.X509.X509Name("CN=Dobavljac d.o.o., O=12345678901, C=HR");
            var gen = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
            gen.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.ValueOf(1));
            gen.SetIssuerDN(izdavatelj);
            gen.SetSubjectDN(izdavatelj);
            gen.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            gen.SetNotAfter(DateTime.UtcNow.AddDays(30));
            gen.SetPublicKey(par.Public);
            var bcCert = gen.Generate(new Org.BouncyCastle.Crypto.Operators.Asn1SignatureFactory("SHA256WITHRSA", par.Private));
            var spremnik = new Org.BouncyCastle.Pkcs.Pkcs12StoreBuilder().Build();
            spremnik.SetKeyEntry("posiljatelj", new Org.BouncyCastle.Pkcs.AsymmetricKeyEntry(par.Private), new[] { new Org.BouncyCastle.Pkcs.X509CertificateEntry(bcCert) });
            using (var fs = File.Create(p12))
                spremnik.Save(fs, "lozinka".ToCharArray(), new Org.BouncyCastle.Security.SecureRandom());
            return bcCert;
        }

        /// <summary>
        /// Podaci moj-eRačuna kako ih Main (006) daje 001 (StaticsAndConstants.Args): isti račun i za demo
        /// </summary>
        static eRacunAPI.eRacunArgs Prijava(string korisnik, string lozinka, string oib) => new eRacunAPI.eRacunArgs(korisnik, lozinka, oib, korisnik, lozinka, oib);

        [Fact]
        public void SentInvoiceXmlIsStoredOnFileSystemAndFetchedById()
        {
            string lokacija = Path.Combine(Path.GetTempPath(), "eracun-" + Guid.NewGuid().ToString("N"));
            string xmlRacun = ((XmlDocument)EracunCommunicator.MainCommunicator.CreateERacun(EracunCommunicator.EracunProviders.MojERacun, RacunSTriStavke("9-1-1"), PdfRacuna("9-1-1"), "", "")).InnerXml;
            try
            {
                Guid g = Guid.NewGuid();
                var zapis = new eRacunXMLs { PoslaniId = 17, Aktivan = true, Extension = "xml", GUID = g.ToString(), SevenZip = true, FileNam = g.ToString(), DateSaved = DateTime.Now };
                Assert.True(SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(zapis, SaveAndFetchDocuments.VrstaRacuna.izlazni, lokacija, Encoding.Default.GetBytes(xmlRacun)));
                Assert.True(SaveAndFetchDocuments.SaveERacunDostavljeniSignedXmlOnFileSystem(zapis, lokacija, Encoding.UTF8.GetBytes(xmlRacun)));

                // .lzma (5 bajtova svojstava, 8 bajtova duljine, podaci) kako ga čita i 7-Zip
                byte[] datoteka = File.ReadAllBytes(Path.Combine(lokacija, "Poslani", g + ".xml.lzma"));
                Assert.True(datoteka.Length < xmlRacun.Length / 2);
                using (var lz = new SharpCompress.Compressors.LZMA.LzmaStream(datoteka.Take(5).ToArray(), new MemoryStream(datoteka, 13, datoteka.Length - 13), datoteka.Length - 13, BitConverter.ToInt64(datoteka, 5)))
                using (var r = new StreamReader(lz, Encoding.Default))
                    ProvjeriIznose(XDocument.Parse(r.ReadToEnd()));
                Assert.True(File.Exists(Path.Combine(lokacija, "Dostavljeni", g + "_potpisan.xml.lzma")));

                // dohvat po Id-u zapisa (kao WPoslani) traži zapis u bazi; bez SQL Servera zapisa nema i XML je prazan
                Assert.Equal("", SaveAndFetchDocuments.GetSavedERacunPoslaniXML(17, lokacija));
            }
            finally
            {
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
                var bcCert = CertifikatPosiljatelja(p12);

                // kao WRacuni (006, FINA): CreateERacun(Fina, ...), bajtovi u UTF-8 tekst za eRacun_Poslani.Xml
                object potpisan = EracunCommunicator.MainCommunicator.CreateERacun(EracunCommunicator.EracunProviders.Fina, RacunSTriStavke("7-1-1"), PdfRacuna("7-1-1"), p12, "lozinka", false, false);
                string xml = Encoding.UTF8.GetString(Assert.IsType<byte[]>(potpisan));

                var dok = new XmlDocument { PreserveWhitespace = true };
                dok.LoadXml(xml);
                var potpis = new System.Security.Cryptography.Xml.SignedXml(dok);
                potpis.LoadXml((XmlElement)dok.GetElementsByTagName("Signature", System.Security.Cryptography.Xml.SignedXml.XmlDsigNamespaceUrl)[0]);
                Assert.True(potpis.CheckSignature(new System.Security.Cryptography.X509Certificates.X509Certificate2(bcCert.GetEncoded()), true));
                XDocument x = XDocument.Parse(xml);
                ProvjeriIznose(x);
                Assert.Equal("application/pdf", (string)x.Descendants(cbc + "EmbeddedDocumentBinaryObject").Single().Attribute("mimeCode"));

                // izmijenjen iznos: potpis više ne vrijedi
                dok.GetElementsByTagName("PayableAmount", cbc.NamespaceName)[0].InnerText = "1.00";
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
            var stavke = new List<eRacunDokumentStavke>
            {
                new eRacunDokumentStavke { Aktivan = true, Kolicina = 2, CijenaKn = 50m, RabatIznos = 10m, PoreznaStopa = 25m, eRacunArtikal = new eRacunArtikal { Naziv = "Usluga", Sifra = "U1" } },
                new eRacunDokumentStavke { Aktivan = true, Kolicina = 1, CijenaKn = 100m, PoreznaStopa = 13m, eRacunArtikal = new eRacunArtikal { Naziv = "Knjiga", Sifra = "K1" } },
                new eRacunDokumentStavke { Aktivan = false, Kolicina = 5, CijenaKn = 999m, PoreznaStopa = 25m }
            };
            var ps = new PoslovniSubjekt { Naziv = "Dobavljač d.o.o.", OIB = "12345678901", Adresa = "Vukovarska 2" };
            string pdf = Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4 racun"));

            XmlDocument doc = eRacunAPI.eRacunCommunicator.CreateXmlERacunNG(zag, stavke, ps, null, pdf, new List<eRacunAPI.AttachmentIn>(), "op", "kor", 20m);
            XDocument x = XDocument.Parse(doc.OuterXml);

            var ukupno = x.Root.Element(cac + "LegalMonetaryTotal");
            Assert.Equal("190.00", (string)ukupno.Element(cbc + "TaxExclusiveAmount"));
            Assert.Equal("225.50", (string)ukupno.Element(cbc + "TaxInclusiveAmount"));
            Assert.Equal("205.50", (string)ukupno.Element(cbc + "PayableAmount"));
            Assert.Equal(new[] { "22.50", "13.00" }, x.Root.Element(cac + "TaxTotal").Elements(cac + "TaxSubtotal").Select(t => (string)t.Element(cbc + "TaxAmount")));
            Assert.Equal(2, x.Root.Elements(cac + "InvoiceLine").Count());

            eRacunAPI.StaticsAndConstants.Args.RootPathFolders = Path.GetTempPath();
            var privitci = eRacunAPI.eRacunCommunicator.GetListOfAttachments(x, true);
            Assert.Single(privitci);
            Assert.Equal("application/pdf", privitci[0].Type);
            Assert.Equal("", privitci[0].Base64Value);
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
            XNamespace mer = "http://ubl.moj-eracun.hr/v1.2/xsd";

            Assert.Equal(mer + "OutgoingDocumentsData", x.Root.Name);
            Assert.Equal("10987654321", (string)x.Root.Element(mer + "Header").Element(mer + "Recipient").Element(mer + "CompanyID"));
            XElement reminder = x.Descendants(XName.Get("Reminder", "urn:oasis:names:specification:ubl:schema:xsd:Reminder-2")).Single();
            Assert.Equal("OP-7", (string)reminder.Element(cbc + "ID"));
            Assert.Equal("150.25", (string)reminder.Descendants(cbc + "PayableAmount").Single());
            XElement pdfUOmotnici = x.Descendants(cbc + "EmbeddedDocumentBinaryObject").Single();
            Assert.Equal("AQID", (string)pdfUOmotnici);
            Assert.Equal("application/pdf", (string)pdfUOmotnici.Attribute("mimeCode"));
            Assert.Contains("Privitak: ugovor.png", (string)reminder.Element(cbc + "Note"));
            Assert.Equal(doc.OuterXml, opomena.XML);
        }

        [Fact]
        public void InvoiceSentThroughMojERacunReachesRecipientOnceOnly()
        {
            string staraAdresa = MojERacun.APICommunicator.ServerUrl;
            eRacunAPI.eRacunArgs stariArgs = eRacunAPI.StaticsAndConstants.Args;
            using (var posluzitelj = PokreniMojERacun())
            {
                MojERacun.APICommunicator.ServerUrl = posluzitelj.Adresa;
                try
                {
                    eRacunAPI.StaticsAndConstants.Args = new eRacunAPI.eRacunArgs("1001", "tajna", "12345678901");
                    MojERacun.ResponseMojERacun poslan;
                    MojERacun.ResponseError greska;
                    Assert.True(PosaljiKaoWRacuni(RacunSTriStavke("5-1-1"), out poslan, out greska), greska?.Message);
                    Assert.False(PosaljiKaoWRacuni(RacunSTriStavke("5-1-1"), out _, out greska));
                    Assert.Equal(409, greska.Code);

                    // primatelj kao WUlazni (006): popis ulaznih, vrste dokumenata, XML po ElectronicId
                    var upit = new MojERacun.QueryReceive { Username = "2002", Password = "lozinka", CompanyId = "10987654321", SoftwareId = "test" };
                    var ulazni = MojERacun.APICommunicator.GetInboxByPeriod(upit).Single();
                    Assert.Equal(poslan.ElectronicId, ulazni.ElectronicId);
                    Assert.Equal("einvoice", MojERacun.APICommunicator.GetDocumentTypes(upit).Single(t => t.id == ulazni.DocumentTypeId).name.ToLower());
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
                    eRacunAPI.StaticsAndConstants.Args = Prijava("1001", "tajna", "12345678901");
                    Assert.True(PosaljiKaoWRacuni(RacunSTriStavke("6-1-1"), out MojERacun.ResponseMojERacun poslan, out _));

                    // pogrešna lozinka: moj-eRačun odbija prijavu (401), GetStatus i GetInbox to javljaju svojom greškom
                    eRacunAPI.StaticsAndConstants.Args = Prijava("1001", "pogresna", "12345678901");
                    string poruka = "";
                    Assert.False(eRacunAPI.eRacunCommunicator.GetStatus(false, "", null, ref poruka));
                    Assert.Equal("Greška kod osvježavanja statusa: Greška 401: Neispravno korisničko ime, lozinka ili OIB tvrtke.", poruka);
                    string rezultat = "";
                    Assert.False(eRacunAPI.eRacunCommunicator.GetInbox(true, "test", null, null, ref rezultat, "Ana Anić"));
                    Assert.Equal("Greška kod preuzimanja primljenih dokumenata: Greška 401: Neispravno korisničko ime, lozinka ili OIB tvrtke.", rezultat);

                    // pošiljatelj (Main, 006): GetStatus traži izlazni dokument koji je moj-eRačun vratio, po ElectronicId, u eRacun_Poslani
                    eRacunAPI.StaticsAndConstants.Args = Prijava("1001", "tajna", "12345678901");
                    string sql = Assert.Single(PoslaniSql.Snimi(() => Assert.False(eRacunAPI.eRacunCommunicator.GetStatus(false, "", null, ref poruka))));
                    Assert.Contains("FROM [dbo].[eRacun_Poslani] AS", sql);
                    Assert.EndsWith("@p__linq__0=" + poslan.ElectronicId, sql);
                    Assert.StartsWith("Greška kod osvježavanja statusa: ", poruka);

                    // primatelj (WUlazni, 006): GetInbox prije preuzimanja traži ulazni dokument u eRacun_Ulazni; dokument ostaje nepreuzet
                    eRacunAPI.StaticsAndConstants.Args = Prijava("2002", "lozinka", "10987654321");
                    sql = Assert.Single(PoslaniSql.Snimi(() => Assert.False(eRacunAPI.eRacunCommunicator.GetInbox(true, "test", null, null, ref rezultat, "Ana Anić"))));
                    Assert.Contains("FROM [dbo].[eRacun_Ulazni] AS", sql);
                    Assert.EndsWith("@p__linq__0=" + poslan.ElectronicId, sql);
                    Assert.StartsWith("Greška kod preuzimanja primljenih dokumenata: ", rezultat);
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

        /// <summary>
        /// Posao uz moj-eRačun stand-in s računima 1001 i 2002; adresa servisa i podaci 001 (Args) poslije se vraćaju
        /// </summary>
        static void UzMojERacun(Action posao)
        {
            string staraAdresa = MojERacun.APICommunicator.ServerUrl;
            eRacunAPI.eRacunArgs stariArgs = eRacunAPI.StaticsAndConstants.Args;
            using (var posluzitelj = PokreniMojERacun())
            {
                MojERacun.APICommunicator.ServerUrl = posluzitelj.Adresa;
                try { posao(); }
                finally
                {
                    MojERacun.APICommunicator.ServerUrl = staraAdresa;
                    eRacunAPI.StaticsAndConstants.Args = stariArgs;
                }
            }
        }

        static eRacunCenter.PodaciPosiljatelja NasaTvrtka() => new eRacunCenter.PodaciPosiljatelja { OIB = "12345678901", Naziv = "Dobavljač d.o.o.", OznakaZemlje = "HR" };

        /// <summary>
        /// Dvije stavke kako ih WRacuni (006) daje 001: prva s rabatom 10.00 (2 x 50.00), druga bez rabata
        /// </summary>
        static XmlDocument RacunSRabatomNaPrvojStavci(string broj)
        {
            var zag = new eRacunDokumentZaglavlje
            {
                BrojDokumenta = broj, DatumDokument = new DateTime(2026, 3, 2), IBANPlacanja = "HR1210010051863000160",
                Partner = new Partner { Naziv = "Kupac d.o.o.", OIB = "10987654321", Adresa = "Ilica 1" }
            };
            var stavke = new List<eRacunDokumentStavke>
            {
                new eRacunDokumentStavke { Aktivan = true, Kolicina = 2, CijenaKn = 50m, RabatIznos = 10m, PoreznaStopa = 25m, eRacunArtikal = new eRacunArtikal { Naziv = "Usluga", Sifra = "U1" } },
                new eRacunDokumentStavke { Aktivan = true, Kolicina = 1, CijenaKn = 100m, RabatIznos = 0m, PoreznaStopa = 13m, eRacunArtikal = new eRacunArtikal { Naziv = "Knjiga", Sifra = "K1" } }
            };
            var ps = new PoslovniSubjekt { Naziv = "Dobavljač d.o.o.", OIB = "12345678901", Adresa = "Vukovarska 2" };
            return eRacunAPI.eRacunCommunicator.CreateXmlERacunNG(zag, stavke, ps, null, Convert.ToBase64String(Encoding.ASCII.GetBytes("%PDF-1.4 " + broj)), new List<eRacunAPI.AttachmentIn>(), "op", "Ana Anić");
        }

        [Fact]
        public void SendERacunDeliversLineDiscountAndReportsARepeatedNumber()
        {
            UzMojERacun(() =>
            {
                eRacunAPI.StaticsAndConstants.Args = Prijava("1001", "tajna", "12345678901");
                XmlDocument racun = RacunSRabatomNaPrvojStavci("14-1-1");
                Assert.True(eRacunAPI.eRacunCommunicator.SendERacun(racun, "14-1-1", out string id, out bool postoji, out bool greskaERacuna, out string greska), greska);
                Assert.False(postoji || greskaERacuna);

                // isti broj drugi put: moj-eRačun ga odbija (409), SendERacun javlja da račun već postoji
                Assert.False(eRacunAPI.eRacunCommunicator.SendERacun(racun, "14-1-1", out _, out postoji, out greskaERacuna, out greska));
                Assert.True(postoji && greskaERacuna);
                Assert.Equal("Račun 14-1-1 nije poslan: Dokument 14-1-1 je već poslan.", greska);

                // primatelj: količina, cijena, rabat stavke i neto iznos stavke
                var upit = new MojERacun.QueryReceive { Username = "2002", Password = "lozinka", CompanyId = "10987654321", SoftwareId = "test", ElectronicId = id };
                XDocument x = XDocument.Parse(MojERacun.APICommunicator.GetInvoiceByElectronicId(upit));
                Assert.Equal(new[] { "2 x 50.00 - 10.00 = 90.00", "1 x 100.00 - 0 = 100.00" }, x.Root.Elements(cac + "InvoiceLine").Select(l =>
                    (string)l.Element(cbc + "InvoicedQuantity") + " x " + (string)l.Element(cac + "Price").Element(cbc + "PriceAmount") + " - " +
                    ((string)l.Element(cac + "AllowanceCharge")?.Element(cbc + "Amount") ?? "0") + " = " + (string)l.Element(cbc + "LineExtensionAmount")));
                Assert.Equal("false", (string)x.Root.Element(cac + "InvoiceLine").Element(cac + "AllowanceCharge").Element(cbc + "ChargeIndicator"));
                Assert.Equal("190.00", (string)x.Root.Element(cac + "LegalMonetaryTotal").Element(cbc + "LineExtensionAmount"));
            });
        }

        [Fact]
        public void SendEOpomenaReachesRecipientAsReminder()
        {
            UzMojERacun(() =>
            {
                // kao wOpomena (006): CreateOpomena s PDF-om opomene, zatim slanje
                var opomena = new eRacun_Opomene { DatumOpomene = new DateTime(2026, 4, 1), IznosOpomene = 150.25m, OpomenaText = "Molimo podmirite dug." };
                var pdf = new List<eRacunAPI.AttachmentIn> { new eRacunAPI.AttachmentIn { Filename = "OP-8.pdf", Type = ".pdf", Base64Value = Convert.ToBase64String(new byte[] { 1, 2, 3 }) } };
                eRacunAPI.eRacunCommunicator.CreateOpomena("Kupac d.o.o.", "10987654321", "OP-8", opomena, "kupac@example.com", new PoslovniSubjekt { Naziv = "Dobavljač d.o.o.", OIB = "12345678901" }, pdf);

                eRacunAPI.StaticsAndConstants.Args = Prijava("1001", "pogresna", "12345678901");
                Assert.False(eRacunAPI.eRacunCommunicator.SendEOpomena(opomena, out string id, out string greska));
                Assert.Equal("Opomena OP-8 nije poslana: Neispravno korisničko ime, lozinka ili OIB tvrtke.", greska);
                Assert.Null(opomena.OpomenaID);

                eRacunAPI.StaticsAndConstants.Args = Prijava("1001", "tajna", "12345678901");
                Assert.True(eRacunAPI.eRacunCommunicator.SendEOpomena(opomena, out id, out greska), greska);
                Assert.Equal(id, opomena.OpomenaID);
                var ulazna = MojERacun.APICommunicator.GetInboxByPeriod(new MojERacun.Query { Username = "2002", Password = "lozinka", CompanyId = "10987654321" }).Single();
                Assert.Equal((id, "OP-8", "eReminder", "12345678901"), (ulazna.ElectronicId, ulazna.DocumentNr, ulazna.DocumentTypeName, ulazna.SenderBusinessNumber));
            });
        }

        [Fact]
        public void GetStatusNeuspjeliLooksUpOnlyTheUndeliveredInvoice()
        {
            UzMojERacun(() =>
            {
                eRacunAPI.StaticsAndConstants.Args = Prijava("1001", "tajna", "12345678901");
                Assert.True(PosaljiKaoWRacuni(RacunSTriStavke("8-1-1"), out _, out _));
                // kupac bez računa na moj-eRačunu: dokument se ne može dostaviti (status 50)
                var bezPrimatelja = RacunSTriStavke("8-2-1");
                bezPrimatelja.PodaciPrimatelja.OIB = "11111111119";
                Assert.True(PosaljiKaoWRacuni(bezPrimatelja, out MojERacun.ResponseMojERacun neuspjeli, out _));

                string greska = null;
                string sql = Assert.Single(PoslaniSql.Snimi(() => Assert.False(eRacunAPI.eRacunCommunicator.GetStatusNeuspjeli(false, null, out greska, true))));
                Assert.Contains("FROM [dbo].[eRacun_Poslani] AS", sql);
                Assert.EndsWith("@p__linq__0=" + neuspjeli.ElectronicId, sql);
                Assert.StartsWith("Greška kod osvježavanja statusa: ", greska);
            });
        }

        [Fact]
        public void OtkaziRacunReadsTheSentInvoiceById()
        {
            var poslani = new eRacun_Poslani { Id = 41, BrojDokumenta = "6-1-1", RacunId = "1000001", Aktivan = true };
            string greska = null;
            string sql = Assert.Single(PoslaniSql.Snimi(() => Assert.False(eRacunAPI.eRacunCommunicator.OtkaziRacun(out greska, poslani, "Ana Anić"))));
            Assert.Contains("FROM [dbo].[eRacun_Poslani] AS", sql);
            Assert.EndsWith("@p__linq__0=41", sql);
            Assert.StartsWith("Greška kod otkazivanja računa: ", greska);
        }

        [Fact]
        public void RucniUvozHandsTheFilesInvoiceToTheDatabase()
        {
            string datoteka = Path.Combine(Path.GetTempPath(), "rucni-uvoz-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                // UBL račun drugog izdavatelja kakav korisnik odabere u WUlazni (006)
                File.WriteAllText(datoteka, ((XmlDocument)EracunCommunicator.MainCommunicator.CreateERacun(EracunCommunicator.EracunProviders.MojERacun, RacunSTriStavke("3-1-1"), PdfRacuna("3-1-1"), "", "")).OuterXml);
                string greska = "";
                Assert.Equal(new[] { "BEGIN TRANSACTION\n+eRacun_Ulazni" }, PoslaniSql.Snimi(() => eRacunAPI.eRacunCommunicator.RucniUvoz(datoteka, "Ana Anić", ref greska)));
                Assert.StartsWith("Greška kod ručnog uvoza: ", greska);

                // datoteka koja nije XML: do baze se ne dolazi
                File.WriteAllText(datoteka, "%PDF-1.4");
                greska = "";
                Assert.Empty(PoslaniSql.Snimi(() => eRacunAPI.eRacunCommunicator.RucniUvoz(datoteka, "Ana Anić", ref greska)));
                Assert.StartsWith("Greška kod ručnog uvoza: Data at the root level is invalid", greska);
            }
            finally
            {
                File.Delete(datoteka);
            }
        }

        [Fact]
        public void VelbeTiaStatisticsReachTheStatsServer()
        {
            string staraAdresa = eRacunAPI.StaticsAndConstants.StatsServer;
            using (var stub = new StubPosluzitelj("CatalogApi/catalog_api.py", "katalog", "tajna"))
            {
                eRacunAPI.StaticsAndConstants.StatsServer = stub.Url;
                try
                {
                    // kao Main (006): produkcija, zatim podaci tvrtke
                    eRacunAPI.StaticsAndConstants.SetProduction();
                    eRacunAPI.RestExe.CallApiData(new eRacunAPI.eRacunData { OiB = "12345678901", Naziv = "Dobavljač d.o.o.", Email = "ured@dobavljac.hr", eRacunID = "1001", PrvaInstalacija = "0" });
                    Func<string> zapis = () => { lock (stub.Zapisi) return stub.Zapisi.FirstOrDefault(z => z.StartsWith("stats ")); };
                    Assert.True(SpinWait.SpinUntil(() => zapis() != null, 60000), "statistika nije stigla");
                    Assert.Equal("stats PinsUser {\"OiB\": \"12345678901\", \"Naziv\": \"Dobavljač d.o.o.\", \"Email\": \"ured@dobavljac.hr\", \"eRacunID\": \"1001\", \"PrvaInstalacija\": \"0\"}", zapis());
                }
                finally
                {
                    eRacunAPI.StaticsAndConstants.IS_TEST = true;
                    eRacunAPI.StaticsAndConstants.StatsServer = staraAdresa;
                }
            }
        }

        [Fact]
        public void PosaljiRacunXmlFormSendsWithMainsCredentialsOrReportsRefusal()
        {
            UzMojERacun(() =>
            {
                string xml = ((XmlDocument)EracunCommunicator.MainCommunicator.CreateERacun(EracunCommunicator.EracunProviders.MojERacun, RacunSTriStavke("4-1-1"), PdfRacuna("4-1-1"))).OuterXml;
                // vjerodajnice kao Main (006): SetMojERacunCreds
                EracunCommunicator.MainCommunicator.SetMojERacunCreds("1001", "pogresna", "12345678901");
                Assert.False(EracunCommunicator.MainCommunicator.PosaljiRacun(xml, EracunCommunicator.EracunProviders.MojERacun));
                EracunCommunicator.MainCommunicator.SetMojERacunCreds("1001", "tajna", "12345678901");
                Assert.True(EracunCommunicator.MainCommunicator.PosaljiRacun(xml, EracunCommunicator.EracunProviders.MojERacun));

                var ulazni = MojERacun.APICommunicator.GetInboxByPeriod(new MojERacun.Query { Username = "2002", Password = "lozinka", CompanyId = "10987654321" }).Single();
                Assert.Equal(("4-1-1", "eInvoice", "12345678901"), (ulazni.DocumentNr, ulazni.DocumentTypeName, ulazni.SenderBusinessNumber));
            });
        }

        [Fact]
        public void PosaljiRacunInvoiceFormSendsToMojERacunAndToFinaUpToMonosWcf()
        {
            UzMojERacun(() =>
            {
                string id = null, greska = null;
                EracunCommunicator.MainCommunicator.SetMojERacunCreds("1001", "pogresna", "12345678901");
                Assert.False(EracunCommunicator.MainCommunicator.PosaljiRacun(RacunSTriStavke("2-1-1"), PdfRacuna("2-1-1"), EracunCommunicator.EracunProviders.MojERacun, ref id, ref greska));
                Assert.Equal("Greška 401: Neispravno korisničko ime, lozinka ili OIB tvrtke.", greska);
                EracunCommunicator.MainCommunicator.SetMojERacunCreds("1001", "tajna", "12345678901");
                Assert.True(EracunCommunicator.MainCommunicator.PosaljiRacun(RacunSTriStavke("2-1-1"), PdfRacuna("2-1-1"), EracunCommunicator.EracunProviders.MojERacun, ref id, ref greska), greska);
                Assert.Equal(MojERacun.APICommunicator.GetInboxByPeriod(new MojERacun.Query { Username = "2002", Password = "lozinka", CompanyId = "10987654321" }).Single().ElectronicId, id);

                // kao WRacuni (006) za FINA-u (B2G): račun se potpiše certifikatom korisnika, slanje staje na Monovom WCF-u
                string p12 = Path.Combine(Path.GetTempPath(), "posiljatelj-" + Guid.NewGuid().ToString("N") + ".p12");
                CertifikatPosiljatelja(p12);
                bool poslano = EracunCommunicator.MainCommunicator.PosaljiRacun(RacunSTriStavke("2-2-1"), PdfRacuna("2-2-1"), EracunCommunicator.EracunProviders.Fina, ref id, ref greska, false, p12, "lozinka");
                File.Delete(p12);
                Assert.False(poslano);
                Assert.Equal("", id);
                Assert.StartsWith("Greška kod slanja računa FINA servisu: Method not found: ", greska);
                Assert.Contains("set_EnableUnsecuredResponse", greska);
            });
        }

        [Fact]
        public void ProvjeriRacunJeDostavljenEndsAtMonosWcfAsNotDelivered()
        {
            // kao WDostavljeni (006): broj računa, godina izdavanja, certifikati iz postavki; null WDostavljeni čita kao nedostavljen račun
            Assert.Null(EracunCommunicator.MainCommunicator.ProvjeriRacunJeDostavljen(NasaTvrtka(), "6-1-1", "2026", "FINA/e-Racun.cer", "posiljatelj.p12", "lozinka"));
            // FINA-in klijent (041) koji ProvjeriRacunJeDostavljen zove staje na Monovom WCF-u, prije ikakvog slanja
            var ex = Assert.Throws<MissingMethodException>(() => B2GSendInvoicePKIClient.GetOutgoingInvoiceStatusClient.ProvjeriDaLiJeRacunDostavljen(NasaTvrtka(), "6-1-1", "2026", "FINA/e-Racun.cer", "posiljatelj.p12", "lozinka"));
            Assert.Contains("set_EnableUnsecuredResponse", ex.Message);
        }

        [Fact]
        public void FinaInboxListsStopAtMonosWcf()
        {
            // kao WUlazni (006): razdoblje od zadnjeg primljenog do danas, bez potvrde primitka pri dohvatu popisa
            object b2b = "", b2g = "";
            string ispis = Konzola.Zapis(() =>
            {
                b2b = EracunCommunicator.MainCommunicator.ReceiveFINAB2BInvoices(NasaTvrtka(), "FINA/e-Racun.cer", "posiljatelj.p12", "lozinka", true, new DateTime(2026, 3, 1), DateTime.Now, B2BFinaInvoiceENClient.B2BFinaInvoiceWS.InvoiceStatusTypeStatusCode.RECEIVED, false);
                b2g = EracunCommunicator.MainCommunicator.ReceiveFINAB2GInvoices(NasaTvrtka(), "FINA/e-Racun.cer", "posiljatelj.p12", "lozinka", true, new DateTime(2026, 3, 1), DateTime.Now, FinaInvoiceB2GENClient.FinaInvoiceWS.InvoiceStatusTypeStatusCode.sent, false);
            });
            Assert.Null(b2b);
            Assert.Null(b2g);
            var greske = ispis.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, greske.Length);
            Assert.All(greske, g => Assert.StartsWith("Greška:Method not found: ", g));
            Assert.All(greske, g => Assert.Contains("set_EnableUnsecuredResponse", g));
        }

        [Fact]
        public void SpremiRacunXmlReadsItsInvoiceRecordFirst()
        {
            var poslovi = new (Func<int, bool> spremi, string tablica)[]
            {
                (DSeRacunXMLs.SpremiUlazniRacunXML, "eRacun_Ulazni"), (DSeRacunXMLs.SpremiDostavljeniRacunXML, "eRacun_Dostavljen"),
                (DSeRacunXMLs.SpremiNeuspjeliRacunXML, "eRacun_Neuspjeh"), (DSeRacunXMLs.SpremiPoslaniRacunXML, "eRacun_Poslani")
            };
            foreach (var (spremi, tablica) in poslovi)
            {
                bool spremljeno = true;
                string sql = Assert.Single(PoslaniSql.Snimi(() => Konzola.Zapis(() => spremljeno = spremi(23))));
                Assert.Contains("FROM [dbo].[" + tablica + "] AS", sql);
                Assert.EndsWith("@p__linq__0=23", sql);
                Assert.False(spremljeno);
            }
        }

        [Fact]
        public void AttachedDocumentsAreLookedUpByTheirDocumentKind()
        {
            var poslovi = new (Func<int, List<AttachedDocuments>> dohvati, string stupac)[]
            {
                (DSAttachedDocuments.GetAttachedDocumentsByProtokolID, "ProtokolId"), (DSAttachedDocuments.GetAttachedDocumentsByDMSDokumentID, "DMSDokumentId"),
                (DSAttachedDocuments.GetAttachedDocumentsByERacunID, "ERacunId"), (DSAttachedDocuments.GetAttachedDocumentsByKnjigaURAId, "KnjigaUraId"),
                (DSAttachedDocuments.GetAttachedDocumentsByKnjigaIRAId, "KnjigaIraId"), (DSAttachedDocuments.GetAttachedDocumentsByIzvodId, "IzvodId"),
                (DSAttachedDocuments.GetAttachedDocumentsByUgovorID, "UgovorId")
            };
            foreach (var (dohvati, stupac) in poslovi)
            {
                string sql = Assert.Single(PoslaniSql.Snimi(() => Konzola.Zapis(() => Assert.Null(dohvati(31)))));
                Assert.Contains("FROM [dbo].[AttachedDocuments] AS", sql);
                Assert.Contains("[Extent1].[" + stupac + "] = @p__linq__0) AND ([Extent1].[Aktivan] = 1)", sql);
                Assert.EndsWith("@p__linq__0=31", sql);
            }
            Assert.Contains("NOT ((N'---' = [Extent1].[Extension])", PoslaniSql.Snimi(() => Konzola.Zapis(() => DSAttachedDocuments.GetAttachedDocumentsByProtokolID(31))).Single());

            bool dodano = true;
            Assert.Equal(new[] { "BEGIN TRANSACTION\n+AttachedDocuments" }, PoslaniSql.Snimi(() => dodano = DSAttachedDocuments.AddAttachedDocuments(new AttachedDocuments { ERacunId = 31, Aktivan = true, Extension = "pdf", FileName = "racun" })));
            Assert.False(dodano);
        }

        [Fact]
        public void PrebacivanjePodatakaReadsEachInvoiceKindInTurn()
        {
            string mapa = Path.Combine(Path.GetTempPath(), "eracun-xml-" + Guid.NewGuid().ToString("N"));
            // forma, njezini radnici i njihovi završeci na niti WinFormsa (FormeNit)
            FormeNit.Pokreni(() =>
            {
                // kao Main (006): lokacija spremanja XML-ova iz postavki
                using (var forma = new PrebacivanjePodataka(mapa))
                {
                    forma.Show();
                    Assert.Equal(mapa, forma.Controls.Find("txtLokacija", true)[0].Text);
                    var koraci = new (string radnik, string gumb, string oznaka, string tablica)[]
                    {
                        ("bw", "btnPokreniPrijenosUlazni", "lblUlazniStatus", "eRacun_Ulazni"), ("bwPosl", "btnPrijenosPoslani", "lblPoslaniStatus", "eRacun_Poslani"),
                        ("bwDost", "button2", "lblDotavljeniStatus", "eRacun_Dostavljen"), ("bwNeusp", "button3", "lblNeuspjeliStatus", "eRacun_Neuspjeh"),
                        ("bwOtkaz", "btnPrijenosOtkazanih", "lblOtkazaniStatus", "eRacun_Otkazani")
                    };
                    foreach (var (radnik, gumb, oznaka, tablica) in koraci)
                    {
                        var bw = (System.ComponentModel.BackgroundWorker)typeof(PrebacivanjePodataka).GetField(radnik, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(forma);
                        bool gotovo = false;
                        bw.RunWorkerCompleted += (s, e) => gotovo = true;
                        var sql = PoslaniSql.Snimi(() => Konzola.Zapis(() =>
                        {
                            ((System.Windows.Forms.Button)forma.Controls.Find(gumb, true)[0]).PerformClick();
                            DateTime kraj = DateTime.Now.AddSeconds(60);
                            while (!gotovo && DateTime.Now < kraj)
                                System.Windows.Forms.Application.DoEvents();
                        }));
                        Assert.True(gotovo, radnik + " nije završio");
                        Assert.Contains("FROM [dbo].[" + tablica + "] AS", Assert.Single(sql));
                        Assert.Contains(" - Proces završen, ", forma.Controls.Find(oznaka, true)[0].Text);
                    }
                    forma.Close();
                }
            }, 360);
            Assert.False(Directory.Exists(mapa));
        }
    }
}
