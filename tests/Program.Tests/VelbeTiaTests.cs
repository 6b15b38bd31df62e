/*
 * Covers two parts of the VelbeTia side. First, ReportsStatic.CreateFileFromBase64 writes decoded
 * bytes to folder/subfolder/name once, returns the existing path on later calls with the same
 * name, and returns an empty string for input that is not Base64. Second, it builds the HUB-3
 * payment barcode for an incoming invoice from the invoice's UBL XML and the company's own
 * details. The barcode is rendered as PDF417 by Generate2DCode, decoded again with ZXing, and the
 * whole text is compared.
 */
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
                // The returned path combines the base folder, the subfolder and the file name, as
                // the next assertion spells out.
                string put = ReportsStatic.CreateFileFromBase64(mapa, Convert.ToBase64String(new byte[] { 1, 2, 3 }), "r.pdf", "Rep");
                Assert.Equal(Path.Combine(mapa, "Rep", "r.pdf"), put);
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(put));

                // druga izrada istog imena vraća spremljenu datoteku bez prepisivanja
                string opet = ReportsStatic.CreateFileFromBase64(mapa, Convert.ToBase64String(new byte[] { 9 }), "r.pdf", "Rep");
                Assert.Equal(put, opet);
                // The bytes from the second call are ignored, so the file still holds the first
                // contents.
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
            // Bad Base64 returns string.Empty instead of throwing, and no path is produced.
            Assert.Equal(string.Empty, ReportsStatic.CreateFileFromBase64(Path.GetTempPath(), "nije base64!", "x.pdf", "Rep"));
        }

        /// <summary>
        /// UBL aggregate and basic component namespaces, used both to build the sample invoice XML
        /// and to name its elements.
        /// </summary>
        static readonly XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        static readonly XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        [Fact]
        public void Hub3BarkodUlaznogRacunaIzNjegovogXmla()
        {
            // The XML carries the supplier address, IBAN, payment reference and amounts that the
            // barcode is built from. The record's own Iznos of 1250 is not the amount that gets
            // encoded.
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
            // The company's own details fill the payer lines of the barcode.
            var nasaTvrtka = new PoslovniSubjekt { Naziv = "Kupac d.o.o.", Adresa = "Ilica", AdresaBroj = "1", Mjesto = new Mjesto { ZIP = "10000", Naziv = "Zagreb" } };

            BarcodeResponse odg = BarcodeGeneratorMain.Generate2DCode(VelbeTia.BarkodUlaznogRacuna.Izradi(racun, XDocument.Parse(racun.Xml), nasaTvrtka));
            Assert.False(odg.error.isErrorDetected, odg.error.errorMessage);
            // odg.barkod holds encoded image bytes, which Bitmap reads from a stream.
            using (var bmp = new Bitmap(new MemoryStream(odg.barkod)))
            {
                // Only PDF417 is searched, and the text is read as UTF-8, so the supplier name's
                // "Č" survives.
                var procitano = new ZXing.BarcodeReader { Options = { PossibleFormats = new[] { ZXing.BarcodeFormat.PDF_417 }, CharacterSet = "utf-8" } }.Decode(bmp);
                // The amount line is PayableAmount 1000.00, not the 1250.00 total with prepaid
                // 250.00. It is written in cents, 100000, and padded to 15 digits. Names and
                // addresses are uppercased. The PaymentID "HR01 12-1-1" is split at the space into
                // model HR01 and reference 12-1-1.
                Assert.Equal("HRVHUB30\nEUR\n000000000100000\nKUPAC D.O.O.\nILICA 1\n10000 ZAGREB\nDOBAVLJAČ D.O.O.\nVUKOVARSKA 2\n21000 SPLIT\nHR1210010051863000160\nHR01\n12-1-1\nOTHR\n12-1-1\n", procitano.Text);
            }
        }
    }
}
