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
        static readonly XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        static readonly XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        [Fact]
        public void SavedInvoiceXmlComesBackFromFileSystemCompressedOrPlain()
        {
            string lokacija = Path.Combine(Path.GetTempPath(), "eracun-" + Guid.NewGuid().ToString("N"));
            string xml = "<Invoice><Note>Račun za čćžšđ</Note>" + new string(' ', 4000) + "</Invoice>";
            try
            {
                var sazet = new eRacunXMLs { FileNam = Guid.NewGuid().ToString(), Extension = "xml", SevenZip = true };
                var obican = new eRacunXMLs { FileNam = Guid.NewGuid().ToString(), Extension = "xml", SevenZip = false };

                Assert.True(SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(sazet, SaveAndFetchDocuments.VrstaRacuna.Ulazni, lokacija, Encoding.Default.GetBytes(xml)));
                Assert.True(SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(obican, SaveAndFetchDocuments.VrstaRacuna.izlazni, lokacija, Encoding.Default.GetBytes(xml)));

                Assert.Equal(xml, SaveAndFetchDocuments.GetSavedERacunXML(sazet, SaveAndFetchDocuments.VrstaRacuna.Ulazni, lokacija));
                Assert.Equal(xml, SaveAndFetchDocuments.GetSavedERacunXML(obican, SaveAndFetchDocuments.VrstaRacuna.Poslani, lokacija));
                Assert.True(new FileInfo(Path.Combine(lokacija, "Ulazni", sazet.FileNam + ".xml.lzma")).Length < xml.Length / 4);
                Assert.Equal("", SaveAndFetchDocuments.GetSavedERacunXML(sazet, SaveAndFetchDocuments.VrstaRacuna.Neuspjeli, lokacija));
            }
            finally
            {
                if (Directory.Exists(lokacija))
                    Directory.Delete(lokacija, true);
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
            var pdf = new eRacunAPI.AttachmentIn { Filename = "op.pdf", Type = "application/pdf", Base64Value = Convert.ToBase64String(new byte[] { 1, 2, 3 }) };

            XmlDocument doc = eRacunAPI.eRacunCommunicator.CreateOpomena("Kupac d.o.o.", "10987654321", "OP-7", opomena, "kupac@example.com", ps, new List<eRacunAPI.AttachmentIn> { pdf });
            XDocument x = XDocument.Parse(doc.OuterXml);
            XNamespace mer = "http://ubl.moj-eracun.hr/v1.2/xsd";

            Assert.Equal(mer + "OutgoingDocumentsData", x.Root.Name);
            Assert.Equal("10987654321", (string)x.Root.Element(mer + "Header").Element(mer + "Recipient").Element(mer + "CompanyID"));
            XElement reminder = x.Descendants(XName.Get("Reminder", "urn:oasis:names:specification:ubl:schema:xsd:Reminder-2")).Single();
            Assert.Equal("OP-7", (string)reminder.Element(cbc + "ID"));
            Assert.Equal("150.25", (string)reminder.Descendants(cbc + "PayableAmount").Single());
            Assert.Equal("AQID", (string)x.Descendants(cbc + "EmbeddedDocumentBinaryObject").Single());
            Assert.Equal(doc.OuterXml, opomena.XML);
        }

        [Fact]
        public void InvoiceSentThroughMojERacunReachesRecipientOnceOnly()
        {
            var slobodan = new TcpListener(IPAddress.Loopback, 0);
            slobodan.Start();
            int port = ((IPEndPoint)slobodan.LocalEndpoint).Port;
            slobodan.Stop();
            string staraAdresa = MojERacun.APICommunicator.ServerUrl;
            using (var posluzitelj = new MojERacunPosluzitelj(port))
            {
                posluzitelj.DodajKorisnika("1001", "tajna", "12345678901");
                posluzitelj.DodajKorisnika("2002", "lozinka", "10987654321");
                posluzitelj.Pokreni();
                MojERacun.APICommunicator.ServerUrl = posluzitelj.Adresa;
                try
                {
                    EracunCommunicator.MainCommunicator.SetMojERacunCreds("1001", "tajna", "12345678901");
                    var racun = new eRacunCenter.EracunClass();
                    racun.PodaciPosiljatelja.OIB = "12345678901";
                    racun.PodaciPosiljatelja.Naziv = "Dobavljač d.o.o.";
                    racun.PodaciPrimatelja.OIB = "10987654321";
                    racun.PodaciPrimatelja.Naziv = "Kupac d.o.o.";
                    racun.Racun.BrojRacuna = "5-1-1";
                    racun.Racun.IznosZaPlacanje = 125m;
                    var privitci = new List<EracunCommunicator.AttachmentIn>();

                    string id = "", greska = "";
                    Assert.True(EracunCommunicator.MainCommunicator.PosaljiRacun(racun, privitci, EracunCommunicator.EracunProviders.MojERacun, ref id, ref greska), greska);
                    Assert.NotEqual("", id);

                    string id2 = "", greska2 = "";
                    Assert.False(EracunCommunicator.MainCommunicator.PosaljiRacun(racun, privitci, EracunCommunicator.EracunProviders.MojERacun, ref id2, ref greska2));
                    Assert.Contains("409", greska2);

                    var upit = new MojERacun.QueryReceive { Username = "2002", Password = "lozinka", CompanyId = "10987654321", SoftwareId = "test" };
                    var ulazni = MojERacun.APICommunicator.GetInboxByPeriod(upit).Single();
                    Assert.Equal(id, ulazni.ElectronicId);
                    upit.ElectronicId = id;
                    XDocument x = XDocument.Parse(MojERacun.APICommunicator.GetInvoiceByElectronicId(upit));
                    Assert.Equal("5-1-1", (string)x.Root.Element(cbc + "ID"));
                    Assert.Equal("125.00", (string)x.Descendants(cbc + "PayableAmount").Single());
                }
                finally
                {
                    MojERacun.APICommunicator.ServerUrl = staraAdresa;
                }
            }
        }
    }
}
