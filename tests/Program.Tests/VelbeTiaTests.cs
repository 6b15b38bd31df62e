using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using DataEvvarenMain;
using GBarcode;
using LanraLin;
using LanraLin.VeleprodajniRacun;
using Xunit;

namespace Program.Tests
{
    public class VelbeTiaTests
    {
        [Fact]
        public void CreateFileFromBase64_ZapisujeJednomIVracaPostojecuDatoteku()
        {
            string mapa = Path.Combine(Path.GetTempPath(), "VelbeTiaTest_" + Guid.NewGuid().ToString("N"));
            try
            {
                string put = ReportsStatic.CreateFileFromBase64(mapa, Convert.ToBase64String(new byte[] { 1, 2, 3 }), "r.pdf", "Rep");
                Assert.Equal(Path.Combine(mapa, "Rep", "r.pdf"), put);
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(put));

                // druga izrada istog imena vraća spremljenu datoteku bez prepisivanja
                string opet = ReportsStatic.CreateFileFromBase64(mapa, Convert.ToBase64String(new byte[] { 9 }), "r.pdf", "Rep");
                Assert.Equal(put, opet);
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(opet));
            }
            finally
            {
                if (Directory.Exists(mapa)) Directory.Delete(mapa, true);
            }
        }

        [Fact]
        public void CreateFileFromBase64_NeispravanBase64VracaPrazno()
        {
            Assert.Equal(string.Empty, ReportsStatic.CreateFileFromBase64(Path.GetTempPath(), "nije base64!", "x.pdf", "Rep"));
        }

        static readonly XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        static readonly XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        private static eRacunDokumentStavke Stavka(string sifra, decimal kolicina, decimal cijena, decimal rabat, decimal stopa) => new eRacunDokumentStavke
        {
            Kolicina = kolicina, CijenaKn = cijena, RabatIznos = rabat, PoreznaStopa = stopa, JedinicaMjere_Id = 1, Aktivan = true,
            eRacunArtikal = new eRacunArtikal { Sifra = sifra, Naziv = "Artikl " + sifra }
        };

        [Fact]
        public void StavkeKojeWRacuniPredajeMojERacunuImajuSvojeIznose()
        {
            // stavke kao u WRacuni.stavkePreSave; ERacunStavkeEU je petlja iz WRacuni.Bw_DoWorkEracunEU
            var stavke = new List<eRacunDokumentStavke> { Stavka("A1", 2m, 50m, 10m, 25m), Stavka("B2", 1m, 100m, 0m, 13m), Stavka("C3", 3m, 10m, 0m, 25m) };
            var rac = new eRacunCenter.EracunClass();
            rac.PodaciPosiljatelja.OIB = "12345678903";
            rac.PodaciPosiljatelja.Naziv = "Dobavljač d.o.o.";
            rac.PodaciPrimatelja.OIB = "10987654321";
            rac.PodaciPrimatelja.Naziv = "Kupac d.o.o.";
            rac.Racun.BrojRacuna = "7-1-1";
            rac.Racun.OznakaValute = "EUR";
            rac.Racun.IznosRacuna = 263m;
            rac.Racun.IznosRacunaBezPoreza = 220m;
            rac.Racun.UkupanPorez = 43m;
            rac.Racun.IznosZaPlacanje = 263m;
            ERacunStavkeEU.DodajStavke(rac, stavke, "EUR");

            var xml = (XmlDocument)EracunCommunicator.MainCommunicator.CreateERacun(EracunCommunicator.EracunProviders.MojERacun, rac, new List<EracunCommunicator.AttachmentIn>(), "", "");
            XDocument x = XDocument.Parse(xml.OuterXml);
            var linije = x.Root.Elements(cac + "InvoiceLine").ToList();
            Assert.Equal(new[] { "A1", "B2", "C3" }, linije.Select(l => (string)l.Element(cac + "Item").Element(cac + "SellersItemIdentification").Element(cbc + "ID")));
            Assert.Equal(new[] { "2", "1", "3" }, linije.Select(l => (string)l.Element(cbc + "InvoicedQuantity")));
            Assert.Equal(new[] { "H87", "H87", "H87" }, linije.Select(l => (string)l.Element(cbc + "InvoicedQuantity").Attribute("unitCode")));
            Assert.Equal(new[] { "50.00", "100.00", "10.00" }, linije.Select(l => (string)l.Element(cac + "Price").Element(cbc + "PriceAmount")));
            Assert.Equal(new[] { "25", "13", "25" }, linije.Select(l => (string)l.Element(cac + "Item").Element(cac + "ClassifiedTaxCategory").Element(cbc + "Percent")));
            Assert.Equal(new[] { "90.00", "100.00", "30.00" }, linije.Select(l => (string)l.Element(cbc + "LineExtensionAmount")));
            Assert.Equal("220.00", (string)x.Root.Element(cac + "LegalMonetaryTotal").Element(cbc + "LineExtensionAmount"));
            // razrada poreza po stopi: 25 % (90 + 30) i 13 % (100)
            var podzbrojevi = x.Root.Element(cac + "TaxTotal").Elements(cac + "TaxSubtotal")
                .Select(t => (string)t.Element(cac + "TaxCategory").Element(cbc + "Percent") + ":" + (string)t.Element(cbc + "TaxableAmount") + "/" + (string)t.Element(cbc + "TaxAmount"));
            Assert.Equal(new[] { "25:120.00/30.00", "13:100.00/13.00" }, podzbrojevi);
        }

        [Fact]
        public void Hub3BarkodUlaznogRacunaIzNjegovogXmla()
        {
            var racun = new eRacun_Ulazni
            {
                Id = 5, BrojDokumenta = "12-1-1", NazivPartnera = "Dobavljač d.o.o.", OznakaValute = "EUR", Iznos = 1250m,
                Xml = "<Invoice xmlns=\"urn:oasis:names:specification:ubl:schema:xsd:Invoice-2\" xmlns:cac=\"" + cac.NamespaceName + "\" xmlns:cbc=\"" + cbc.NamespaceName + "\">" +
                      "<cbc:ID>12-1-1</cbc:ID><cac:AccountingSupplierParty><cac:Party><cac:PostalAddress><cbc:StreetName>Vukovarska 2</cbc:StreetName>" +
                      "<cbc:CityName>Split</cbc:CityName><cbc:PostalZone>21000</cbc:PostalZone></cac:PostalAddress></cac:Party></cac:AccountingSupplierParty>" +
                      "<cac:PaymentMeans><cbc:PaymentMeansCode>30</cbc:PaymentMeansCode><cbc:PaymentID>HR01 12-1-1</cbc:PaymentID>" +
                      "<cac:PayeeFinancialAccount><cbc:ID>HR1210010051863000160</cbc:ID></cac:PayeeFinancialAccount></cac:PaymentMeans>" +
                      "<cac:LegalMonetaryTotal><cbc:TaxInclusiveAmount currencyID=\"EUR\">1250.00</cbc:TaxInclusiveAmount><cbc:PrepaidAmount currencyID=\"EUR\">250.00</cbc:PrepaidAmount>" +
                      "<cbc:PayableAmount currencyID=\"EUR\">1000.00</cbc:PayableAmount></cac:LegalMonetaryTotal></Invoice>"
            };
            var nasaTvrtka = new PoslovniSubjekt { Naziv = "Kupac d.o.o.", Adresa = "Ilica", AdresaBroj = "1", Mjesto = new Mjesto { ZIP = "10000", Naziv = "Zagreb" } };

            BarcodeResponse odg = BarcodeGeneratorMain.Generate2DCode(VelbeTia.BarkodUlaznogRacuna.Izradi(racun, XDocument.Parse(racun.Xml), nasaTvrtka));
            Assert.False(odg.error.isErrorDetected, odg.error.errorMessage);
            using (var bmp = new Bitmap(new MemoryStream(odg.barkod)))
            {
                var procitano = new ZXing.BarcodeReader { Options = { PossibleFormats = new[] { ZXing.BarcodeFormat.PDF_417 }, CharacterSet = "utf-8" } }.Decode(bmp);
                Assert.Equal("HRVHUB30\nEUR\n000000000100000\nKUPAC D.O.O.\nILICA 1\n10000 ZAGREB\nDOBAVLJAČ D.O.O.\nVUKOVARSKA 2\n21000 SPLIT\nHR1210010051863000160\nHR01\n12-1-1\nOTHR\n12-1-1\n", procitano.Text);
            }
        }
    }
}
