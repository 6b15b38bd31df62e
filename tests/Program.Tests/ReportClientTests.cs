using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrinoRen;
using DataEvvarenMain;
using DataEvvarenMaster;
using DataEvvarenReports;
using Xunit;

namespace Program.Tests
{
    /// <summary>Ispis na konzolu za vrijeme poziva (servisi koji grešku samo ispisuju).</summary>
    internal static class Konzola
    {
        public static string Zapis(Action poziv)
        {
            var izlaz = new StringWriter();
            TextWriter stari = Console.Out;
            Console.SetOut(izlaz);
            try { poziv(); }
            finally { Console.SetOut(stari); }
            return izlaz.ToString();
        }
    }

    public class ReportClientTests : IDisposable
    {
        private readonly string mapa = Path.Combine(Path.GetTempPath(), "ProgramTestsIzvjestaji" + Guid.NewGuid().ToString("N"));
        private readonly StubPosluzitelj stub;

        public ReportClientTests()
        {
            Directory.CreateDirectory(mapa);
            File.WriteAllText(Path.Combine(mapa, "OBR_PNL_001_Putni nalog.repx"), "<XtraReport Name=\"PutniNalog\" />");
            File.WriteAllText(Path.Combine(mapa, "FIN_BIL_001_Bruto bilanca.repx"), "<XtraReport Name=\"BrutoBilanca\" />");
            File.WriteAllText(Path.Combine(mapa, "FIN_KNJ_002_IOS.repx"),
                "<XtraReport Name=\"IOS\"><Parameters><Item1 Name=\"PartnerID\" Description=\"Partner\" Type=\"System.Int32\" />" +
                "<Item2 Name=\"DatumDo\" Description=\"Datum do\" Type=\"System.DateTime\" /></Parameters></XtraReport>");
            File.WriteAllText(Path.Combine(mapa, "naplativi.txt"), "FINBIL001\n");
            stub = new StubPosluzitelj("ReportApi/report_api.py", mapa);
            APIData.server = stub.Url;
        }

        public void Dispose()
        {
            stub.Dispose();
            Directory.Delete(mapa, true);
        }

        [Fact]
        public void ListsAndFetchesReportsFromTheService()
        {
            var svi = CallReport.GetAllReports();
            Assert.Equal(new[] { "FINBIL001", "FINKNJ002", "OBRPNL001" }, svi.Select(r => r.CodeExp).OrderBy(c => c));
            Assert.Equal("true", svi.Single(r => r.CodeExp == "FINBIL001").Custom);
            Assert.Equal("false", svi.Single(r => r.CodeExp == "OBRPNL001").Custom);

            WebFiles putniNalog = CallReport.GetReportByCodes("OBR", "PNL", "001");
            Assert.Equal("Putni nalog", putniNalog.TitleExp);
            using (var reader = new StreamReader(CallReport.GetReportStreamByCodes("OBR", "PNL", "001")))
                Assert.Equal("<XtraReport Name=\"PutniNalog\" />", reader.ReadToEnd());

            string datoteka = CallReport.GetReportByID(putniNalog.ID, 1);
            Assert.Equal(Path.Combine(Path.GetTempPath(), "OBR_PNL_001_Putni nalog.repx"), datoteka);
            Assert.Equal("<XtraReport Name=\"PutniNalog\" />", File.ReadAllText(datoteka));
            File.Delete(datoteka);
            Assert.Equal("BIL", CallReport.GetReportByWebID(svi.Single(r => r.CodeExp == "FINBIL001").ID).CodeModule);
        }

        [Fact]
        public void UnknownReportIdGivesNoFile()
        {
            Assert.Equal(string.Empty, CallReport.GetReportByID(99, 1));
            Assert.Null(CallReport.GetReportByWebID(99));
        }

        private static ReportSync Sinkroniziraj(WebFiles izvjestaj)
        {
            ReportSync rs = null;
            DialogResult rezultat = DialogResult.None;
            FormeNit.Pokreni(() => { rs = new ReportSync(izvjestaj.ID, null, true, false); rezultat = rs.ShowDialog(); }, 120);
            Assert.Equal(DialogResult.OK, rezultat);
            return rs;
        }

        [Fact]
        public void ReportSyncFetchesAFreeReportAndRefusesAPaidOne()
        {
            DataManager.ConnectionStringData.EvvarenData_2part = "12345678903";
            var svi = CallReport.GetAllReports();

            // naplativi izvještaj: licencu traži u obliku koji 019 šalje (FINBIL001), stand-in je odbija
            ReportSync placeni = Sinkroniziraj(svi.Single(r => r.CodeExp == "FINBIL001"));
            Assert.False(placeni.Licenced);
            Assert.Null(placeni.ReportRowResult.Base64);
            Assert.True(stub.Zapisano(z => z.Contains("rpt_licences_count/12345678903,FINBIL001")));
            Assert.False(CallReport.CheckReportLicence("FINBIL001", "12345678903"));

            ReportSync besplatni = Sinkroniziraj(svi.Single(r => r.CodeExp == "OBRPNL001"));
            Assert.Null(besplatni.Licenced);
            Reports red = besplatni.ReportRowResult;
            Assert.Equal("OBRPNL001", red.CodeExp);
            Assert.False(red.Custom);
            Assert.False(red.Licenced);
            Assert.Equal("<XtraReport Name=\"PutniNalog\" />", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(red.Base64)));
        }

        [Fact]
        public void ReportSyncOfAReportTheServerDoesNotHaveEndsCancelled()
        {
            // izvještaj 99 ne postoji na poslužitelju: sinkronizacija ne uspije i prozor završi s Cancel, ne s praznim izvještajem kao OK
            DialogResult rezultat = DialogResult.None;
            FormeNit.Pokreni(() => { rezultat = new ReportSync(99, null, true, false).ShowDialog(); }, 120);
            Assert.Equal(DialogResult.Cancel, rezultat);
        }

        [Fact]
        public void BulkMailFillsThePartnerAndEndsInTheStandInsExport()
        {
            byte[] ios;
            using (var ms = CallReport.GetReportStreamByCodes("FIN", "KNJ", "002")) ios = ms.ToArray();
            var parametri = new List<ReportParameterInfo>
            {
                new ReportParameterInfo { Name = "PartnerID", Description = "Partner", type = typeof(int) },
                new ReportParameterInfo { Name = "DatumDo", Description = "Datum do", type = typeof(DateTime), Value = new DateTime(2024, 12, 31) },
            };
            var partneri = new List<PartnerZaSlanje>
            {
                new PartnerZaSlanje { PartnerId = 17, Naziv = "Kupac d.o.o.", Email = "racuni@kupac.hr", Odabran = true },
                new PartnerZaSlanje { PartnerId = 23, Naziv = "Dobavljač d.o.o.", Email = "ured@dobavljac.hr", Odabran = true },
            };

            List<string> ishod = SlanjeIzvjestaja.Posalji(ios, "FINKNJ002", "Data Source=localhost;Initial Catalog=SelsaRa_1;User ID=sa;Password=x", parametri, partneri);

            Assert.Equal(new[] { "Kupac d.o.o.: Izvoz u PDF nije dostupan: DevExpress nije instaliran.", "Dobavljač d.o.o.: Izvoz u PDF nije dostupan: DevExpress nije instaliran." }, ishod);
            Assert.Equal(23, parametri[0].Value);

            // izvještaj bez parametra partnera se ne šalje
            Assert.Equal(new[] { "Izvještaj FINKNJ002 nema parametar partnera." }, SlanjeIzvjestaja.Posalji(ios, "FINKNJ002", "", parametri.Skip(1).ToList(), partneri));
        }

        [Fact]
        public void ReportSettingsOfAUserAreReadByCodes()
        {
            // model se gradi, a upit bez poslužitelja završava greškom spajanja koju servisi sami hvataju i ispisuju
            DataEvvarenMain.ReportSettings tvrtka = null;
            DataEvvarenMaster.ReportSettings zajednicke = null;
            string zapis = Konzola.Zapis(() =>
            {
                tvrtka = DSReportSettings.GetAllReportSettingsByCodes("FIN", "KNJ", "002", "K7", true);
                zajednicke = DSReportSettingsMaster.GetAllReportSettingsByCodes("FIN", "KNJ", "002", "K7", true);
            });

            Assert.Null(tvrtka);
            Assert.Null(zajednicke);
            Assert.Equal(2, zapis.Split('\n').Count(r => r.Trim() == "Greška:The underlying provider failed on Open."));

            // T-SQL upita: izvještaj po kodovima, samo aktivne postavke, samo korisnikove
            foreach (string upit in new[] {
                PoslaniSql.Snimi(() => DSReportSettings.GetAllReportSettingsByCodes("FIN", "KNJ", "002", "K7", true)).Single(),
                PoslaniSql.Snimi(() => DSReportSettingsMaster.GetAllReportSettingsByCodes("FIN", "KNJ", "002", "K7", true)).Single() })
            {
                Assert.Contains("FROM [dbo].[ReportSettings]", upit);
                Assert.Contains("[Extent1].[CodeApp] = @p__linq__0", upit);
                Assert.Contains("1 = [Extent1].[Aktivan]", upit);
                Assert.Contains("@p__linq__0=FIN\n@p__linq__1=KNJ\n@p__linq__2=002\n@p__linq__3=K7", upit);
            }
        }

        [Fact]
        public void RememberedParametersOfAUserAreReadByReportCode()
        {
            // bez poslužitelja servis sam hvata grešku spajanja i vraća null
            Assert.Null(DSReportParametersView.GetAllReportParametersViewBYCodeAndKorisnik("FINKNJ002", "K7"));

            // T-SQL upita: zapamćeni parametri samo tog izvještaja (kôd kao CodeExp) i samo korisnikovi
            string upit = PoslaniSql.Snimi(() => DSReportParametersView.GetAllReportParametersViewBYCodeAndKorisnik("FINKNJ002", "K7")).Single();
            Assert.Contains("FROM [dbo].[ReportParametersView]", upit);
            Assert.Contains("[Extent1].[UserId] = @p__linq__0", upit);
            Assert.Contains("[Extent1].[ReportCode] = @p__linq__1", upit);
            Assert.Contains("@p__linq__0=K7\n@p__linq__1=FINKNJ002", upit);
        }

        // 019 pretvorba lokalnog izvještaja u web zapis za prikaz u popisu ispisa
        [Fact]
        public void PretvorbaLokalnogIzvjestaja()
        {
            var r = new Reports { ID = 3, WebID = 40, Title = "Putni nalog", CodeApp = "OBR", CodeModule = "PNL", CodeNr = "003", Custom = true, Aktivan = false, Size = 1.5m };
            var w = Helpers.ConvertReportsListToWebFilesList(new[] { r }.ToList()).Single();
            Assert.Equal("OBR", w.CodeApp);
            Assert.Equal("true", w.Custom);
            Assert.Equal("false", w.Aktivan);
            Assert.Equal(1.5m.ToString(), w.Size);
        }
    }
}
