using System;
using System.Drawing;
using System.IO;
using AldaLix;
using BriviTra;
using DataEvvarenMain;
using GBarcode;
using HelpManager;
using Microsoft.Win32;
using NXTransakcije;
using Xunit;
using static HelpManager.HelpEnums;

namespace Program.Tests
{
    public class SmallLibrariesTests
    {
        private static Barcode Uplatnica() => new Barcode
        {
            OznakaValute = "eur", Iznos = "150", NazivPlatitelja = "Ivo Ivić", AdresaPlatitelja1 = "Ilica 1",
            AdresaPlatitelja2 = "10000 Zagreb", NazivPrimatelja = "Tvrtka d.o.o.", AdresaPrimatelja1 = "Vukovarska 2",
            AdresaPrimatelja2 = "21000 Split", IBANPrimatelja = "HR1210010051863000160", Model = "HR01",
            PozivNaBroj = "123-456", SifraNamjene = "COST", OpisPlacanja = "Račun 1/2024"
        };

        [Fact]
        public void Hub3BarcodeDecodesToPaymentData()
        {
            BarcodeResponse odg = BarcodeGeneratorMain.Generate2DCode(Uplatnica());
            Assert.False(odg.error.isErrorDetected, odg.error.errorMessage);
            using (var bmp = new Bitmap(new MemoryStream(odg.barkod)))
            {
                var rezultat = new ZXing.BarcodeReader { Options = { PossibleFormats = new[] { ZXing.BarcodeFormat.PDF_417 }, CharacterSet = "utf-8" } }.Decode(bmp);
                Assert.Equal("HRVHUB30\nEUR\n000000000015000\nIVO IVIĆ\nILICA 1\n10000 ZAGREB\nTVRTKA D.O.O.\nVUKOVARSKA 2\n21000 SPLIT\nHR1210010051863000160\nHR01\n123-456\nCOST\nRAČUN 1/2024\n", rezultat.Text);
            }
        }

        [Fact]
        public void Hub3BarcodeSamePaymentTwiceKeepsAmount()
        {
            Barcode b = Uplatnica();
            BarcodeGeneratorMain.Generate2DCode(b);
            Assert.Equal("150", b.Iznos);
            BarcodeResponse odg = BarcodeGeneratorMain.Generate2DCode(b);
            Assert.False(odg.error.isErrorDetected, odg.error.errorMessage);
            using (var bmp = new Bitmap(new MemoryStream(odg.barkod)))
            {
                var rezultat = new ZXing.BarcodeReader { Options = { PossibleFormats = new[] { ZXing.BarcodeFormat.PDF_417 }, CharacterSet = "utf-8" } }.Decode(bmp);
                Assert.StartsWith("HRVHUB30\nEUR\n000000000015000\n", rezultat.Text);
            }
        }

        [Fact]
        public void Hub3BarcodeWithMissingFieldsListsThem()
        {
            Barcode b = Uplatnica();
            b.OznakaValute = null;
            b.Model = null;
            b.Iznos = "0";
            BarcodeResponse odg = BarcodeGeneratorMain.Generate2DCode(b);
            Assert.True(odg.error.isErrorDetected);
            Assert.Null(odg.barkod);
            Assert.Contains("Valuta ne može biti prazna", odg.error.errorMessage);
            Assert.Contains("Model ne može biti prazan", odg.error.errorMessage);
            Assert.Contains("Iznos ne može biti 0", odg.error.errorMessage);
        }

        [Theory]
        [InlineData("12345678903", true)]
        [InlineData("12345678901", false)]
        [InlineData("1234567890", false)]
        [InlineData("1234567890a", false)]
        public void OibCheckDigit(string oib, bool ispravan)
        {
            Assert.Equal(ispravan, HelpBusinessMethods.CheckOIB(oib));
        }

        [Fact]
        public void IbanChecks()
        {
            string greska = null;
            Assert.True(HelpBusinessMethods.Iban.KontrolaIbanBroja("HR12 1001 0051 8630 0016 0", ref greska));
            Assert.False(HelpBusinessMethods.Iban.KontrolaIbanBroja("HR1310010051863000160", ref greska));
            Assert.Equal("Kontrolni broj IBAN broja nije ispravan!", greska);
            Assert.False(HelpBusinessMethods.Iban.KontrolaIbanBroja("1210010051863000160", ref greska));
            Assert.True(HelpBusinessMethods.Iban.ValidateIban("hr1210010051863000160"));
            Assert.True(HelpBusinessMethods.Iban.IsHRIban("HR12-1001-0051-8630-0016-0"));
            Assert.False(HelpBusinessMethods.Iban.IsHRIban("CH9300762011623852957"));
            Assert.True(HelpBusinessMethods.Iban.TryConvertZiroToHRIban("1001005-1863000160", out string iban));
            Assert.Equal("HR1210010051863000160", iban);
            Assert.Equal("1001005-1863000160", HelpBusinessMethods.Iban.IbanToZiro(iban));
        }

        [Fact]
        public void IbanFromZiroWithoutDashAndIbanChecksWithoutExceptions()
        {
            // žiro bez crtice: nijedna znamenka ne otpada
            Assert.True(HelpBusinessMethods.Iban.TryConvertZiroToHRIban("10010051863000160", out string iban));
            Assert.Equal("HR1210010051863000160", iban);
            // oznaka države koje nema u tablici (mala slova): greška provjere umjesto iznimke
            string greska = null;
            Assert.False(HelpBusinessMethods.Iban.KontrolaIbanBroja("hr1210010051863000160", ref greska));
            Assert.Equal("IBAN broj mora počinjati sa oznakom države ('HR')!", greska);
            // crtice i prekratak broj: false umjesto iznimke
            Assert.False(HelpBusinessMethods.Iban.ValidateIban("HR12-1001-0051-8630-0016-0"));
            Assert.False(HelpBusinessMethods.Iban.ValidateIban("HR1"));
            Assert.True(HelpBusinessMethods.Iban.ValidateIban("HR12 1001 0051 8630 0016 0"));
        }

        [Fact]
        public void LogRecordsNameTheCallingMethod()
        {
            LogArguments info = MainClass.GetInformationLogFinancijsko("Prijava.", "1", "Ivo");
            Assert.Equal("Program.Tests.SmallLibrariesTests.LogRecordsNameTheCallingMethod", info.LogSource);
            Assert.Equal("Vizit Financijsko", info.Aplikacija);

            LogArguments greska = MainClass.GetErrorLog(new System.InvalidOperationException("Pukla veza"), System.Reflection.MethodBase.GetCurrentMethod());
            Assert.Equal(LogLevels.Error, greska.LogLevel);
            Assert.Equal("Pukla veza", greska.Description);
            Assert.Equal(info.LogSource, greska.LogSource);
        }

        [Fact]
        public void RegistryDefaultsLandInTheAskedKey()
        {
            const string put = @"SOFTWARE\ALMENIX\", app = "VizitTest", prefiks = @"\Testovi";
            try
            {
                Assert.Equal("D:\\Vizit", RegistryMethods.GetKey("Direktorij", put, app, prefiks, RegistryValueKind.String, "D:\\Vizit"));
                Assert.Equal("D:\\Vizit", Registry.CurrentUser.OpenSubKey(put + app + prefiks).GetValue("Direktorij"));

                Assert.Equal("tajna", RegistryMethods.GetStringKeyDecodedBase64Key("TestLozinka", RegistryValueKind.String, "tajna"));
                Assert.Equal("tajna", RegistryMethods.GetStringKeyDecodedBase64Key("TestLozinka"));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(put + app, false);
                Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ALMENIX\Vizit\Financijsko", true)?.DeleteValue("TestLozinka", false);
            }
        }

        [Fact]
        public void ErrorLogWritesTheInnerExceptionOnce()
        {
            string dir = Path.Combine(Path.GetTempPath(), "greske_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Exception greska;
                try { throw new InvalidOperationException("Spremanje nije uspjelo", new IOException("Disk je pun")); }
                catch (Exception e) { greska = e; }
                GarleNix.ErrorHandler.WriteErrorTxtFile(dir, "greske", greska, true);

                // putanju spaja s "\\" kao na Windowsima
                string log = File.ReadAllText(dir + @"\greske.txt");
                Assert.Contains("> Inner Exception Type: System.IO.IOException", log);
                Assert.Contains("> Inner Exception : Disk je pun", log);
                Assert.Contains("> EXCEPTION : Spremanje nije uspjelo", log);
                Assert.Equal(1, log.Split(new[] { "System.IO.IOException" }, StringSplitOptions.None).Length - 1);
            }
            finally
            {
                File.Delete(dir + @"\greske.txt");
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RegistryKeyOfTheSuiteIsFound()
        {
            const string kljuc = "VizitTestKljuc";
            try
            {
                Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ALMENIX\" + kljuc).Close();
                Assert.True(RegistryMethods.IfRegKeyExists(kljuc));
                Assert.False(RegistryMethods.IfRegKeyExists("NemaTakvogKljuca"));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\ALMENIX\" + kljuc, false);
            }
        }

        [Fact]
        public void DocumentFromBase64ReplacesAnExistingFileAndSlashInTheName()
        {
            // pod Monom je "/" razdjelnik mapa, pa se dokument piše pod samim imenom u tekuću mapu
            string stara = Environment.CurrentDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "privici_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            try
            {
                string pdf = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("%PDF-1.4 racun"));
                File.WriteAllText("Racun 7.pdf", "stari");
                Assert.True(HelpCreateDocsAndFiles.CreateDocumentFromBase64("Racun 7.pdf", pdf, false));
                Assert.Equal("%PDF-1.4 racun", File.ReadAllText("Racun 7.pdf"));

                // broj računa "1/2024" u imenu: "/" postaje "-"; ako takav već postoji, novi dobije vrijeme u imenu
                Assert.True(HelpCreateDocsAndFiles.CreateDocumentFromBase64("Racun 1/2024.pdf.txt", pdf, false));
                Assert.Equal("%PDF-1.4 racun", File.ReadAllText("Racun 1-2024.pdf"));
                Assert.True(HelpCreateDocsAndFiles.CreateDocumentFromBase64("Racun 1/2024.pdf", pdf, false));
                Assert.Single(Directory.GetFiles(dir, "Racun 1-2024_*.pdf"));

                Assert.False(HelpCreateDocsAndFiles.CreateDocumentFromBase64("Racun 8.pdf", "nije base64!", false));
            }
            finally
            {
                Environment.CurrentDirectory = stara;
                Directory.Delete(dir, true);
            }
        }

        private static void SpremiPostavke() => throw new InvalidOperationException("Veza prekinuta");

        [Fact]
        public void ExceptionTextNamesItsMethodAndTheLog()
        {
            Exception ex = Assert.Throws<InvalidOperationException>(SpremiPostavke);
            Assert.Equal("Veza prekinuta - Void SpremiPostavke()\r\n\r\n LOG: Main window -> DoStuff()", HelpLogData.ShowException(ex, true, "Main window -> DoStuff()"));
            Assert.Equal("Veza prekinuta - ", HelpLogData.ShowException(ex));
        }

        [Fact]
        public void SepaPaymentTypesGoThroughTheCompanyDatabase()
        {
            SepaPaymentTypeInfo nadjen = new SepaPaymentTypeInfo();
            var sql = PoslaniSql.Snimi(() => nadjen = DSSepaPaymentTypeInfo.GetSepaPaymentTypeInfoById(3));
            Assert.Null(nadjen);
            string upit = Assert.Single(sql);
            Assert.Contains("FROM [dbo].[SepaPaymentTypeInfo] AS [Extent1]", upit);
            Assert.EndsWith("WHERE [Extent1].[Id] = @p__linq__0\n@p__linq__0=3", upit);

            bool dodan = true;
            sql = PoslaniSql.Snimi(() => dodan = DSSepaPaymentTypeInfo.AddSepaPaymentTypeInfo(new SepaPaymentTypeInfo { Code = "SALA", Name = "Plaća" }));
            Assert.False(dodan);
            Assert.Equal("BEGIN TRANSACTION\n+SepaPaymentTypeInfo", Assert.Single(sql));
        }

        [Fact]
        public void MojibakeLettersAreRepaired()
        {
            Assert.Equal("ČĆĐŠŽ čćđšž", "ÈÆÐŠŽ èæðšž".ToStringHRV());
        }

        [Theory]
        [InlineData("", "", "", "HR99")]
        [InlineData("", "123", "A", "HR00123-A")]
        [InlineData("01", "123-45", "B", "HR01123-45-B")]
        [InlineData("hr05", "2024", "", "hr052024")]
        public void SepaReferenceModel(string model, string poziv, string vrsta, string ocekivano)
        {
            Assert.Equal(ocekivano, SepaHelpMethods.GetModel(model, poziv, vrsta));
        }

        [Fact]
        public void MojERacunApprovalResponseRoundTrips()
        {
            var odg = new MojERacunTest.OutgoingDocumentsData
            {
                Header = new MojERacunTest.OutgoingDocumentsDataHeader { Sender = new MojERacunTest.OutgoingDocumentsDataHeaderSender { CompanyID = 12345678903 } },
                ResponseDocument = new MojERacunTest.OutgoingDocumentsDataResponseDocument
                {
                    ResponseEnvelope = new MojERacunTest.OutgoingDocumentsDataResponseDocumentResponseEnvelope { ApplicationResponse = new MojERacunTest.ApplicationResponse
                    {
                        ID = "O-7", IssueDate = new System.DateTime(2024, 5, 6),
                        DocumentResponse = new MojERacunTest.DocumentResponse { Response = new MojERacunTest.DocumentResponseResponse { Status = new MojERacunTest.DocumentResponseResponseStatus
                        {
                            StatusReasonCode = new MojERacunTest.StatusReasonCode { listAgencyID = 5, Value = "APPROVED" },
                            StatusReason = new[] { "Odobrenje prihvaćeno." }
                        } } }
                    } },
                    AttachedDocumentEnvelope = new MojERacunTest.OutgoingDocumentsDataResponseDocumentAttachedDocumentEnvelope { AttachedDocument = new MojERacunTest.AttachedDocument
                    {
                        SenderParty = new MojERacunTest.SenderParty { PartyLegalEntity = new MojERacunTest.SenderPartyPartyLegalEntity { CompanyID = 12345678903, RegistrationName = "Tvrtka d.o.o." } }
                    } }
                }
            };
            var x = new System.Xml.Serialization.XmlSerializer(typeof(MojERacunTest.OutgoingDocumentsData));
            var sw = new StringWriter();
            x.Serialize(sw, odg);
            Assert.Contains("<StatusReasonCode listAgencyID=\"5\"", sw.ToString());
            var nazad = (MojERacunTest.OutgoingDocumentsData)x.Deserialize(new StringReader(sw.ToString()));
            Assert.Equal("APPROVED", nazad.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.Response.Status.StatusReasonCode.Value);
            Assert.Equal(new[] { "Odobrenje prihvaćeno." }, nazad.ResponseDocument.ResponseEnvelope.ApplicationResponse.DocumentResponse.Response.Status.StatusReason);
            Assert.Equal(2024, nazad.ResponseDocument.ResponseEnvelope.ApplicationResponse.IssueDate.Year);
            Assert.Equal(12345678903UL, nazad.ResponseDocument.AttachedDocumentEnvelope.AttachedDocument.SenderParty.PartyLegalEntity.CompanyID);
        }

        [Fact]
        public void SqlConnectionStringAndBase64()
        {
            Assert.Equal("Data Source=srv;Initial Catalog=EvvarenData;User id=sa;Password=x;", RegistryMethods.GenerateSQLConnectionString("srv", "EvvarenData", "sa", "x"));
            Assert.Equal("Šifra", RegistryMethods.DecodeFromBase64ToString(RegistryMethods.CodeToBase64String("Šifra")));
        }
    }
}
