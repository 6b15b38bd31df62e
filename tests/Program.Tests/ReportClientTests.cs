using System;
using System.IO;
using System.Linq;
using BrinoRen;
using DataEvvarenReports;
using Xunit;

namespace Program.Tests
{
    public class ReportClientTests : IDisposable
    {
        private readonly string mapa = Path.Combine(Path.GetTempPath(), "ProgramTestsIzvjestaji" + Guid.NewGuid().ToString("N"));
        private readonly StubPosluzitelj stub;

        public ReportClientTests()
        {
            Directory.CreateDirectory(mapa);
            File.WriteAllText(Path.Combine(mapa, "OBR_PNL_001_Putni nalog.repx"), "<XtraReport Name=\"PutniNalog\" />");
            File.WriteAllText(Path.Combine(mapa, "FIN_KNJ_002_Bruto bilanca.repx"), "<XtraReport Name=\"BrutoBilanca\" />");
            File.WriteAllText(Path.Combine(mapa, "licences.txt"), "12345678903,FIN_KNJ_002\n");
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
            Assert.Equal(new[] { "FINKNJ002", "OBRPNL001" }, svi.Select(r => r.CodeExp).OrderBy(c => c));

            WebFiles putniNalog = CallReport.GetReportByCodes("OBR", "PNL", "001");
            Assert.Equal("Putni nalog", putniNalog.TitleExp);
            using (var reader = new StreamReader(CallReport.GetReportStreamByCodes("OBR", "PNL", "001")))
                Assert.Equal("<XtraReport Name=\"PutniNalog\" />", reader.ReadToEnd());

            string datoteka = CallReport.GetReportByID(putniNalog.ID, 1);
            Assert.Equal(Path.Combine(Path.GetTempPath(), "OBR_PNL_001_Putni nalog.repx"), datoteka);
            Assert.Equal("<XtraReport Name=\"PutniNalog\" />", File.ReadAllText(datoteka));
            File.Delete(datoteka);
            Assert.Equal("FIN", CallReport.GetReportByWebID(svi.Single(r => r.CodeApp == "FIN").ID).CodeApp);
        }

        [Fact]
        public void UnknownReportIdGivesNoFile()
        {
            Assert.Equal(string.Empty, CallReport.GetReportByID(99, 1));
            Assert.Null(CallReport.GetReportByWebID(99));
        }

        [Fact]
        public void ReportLicenceIsCheckedPerSerialAndCode()
        {
            Assert.True(CallReport.CheckReportLicence("FIN_KNJ_002", "12345678903"));
            Assert.False(CallReport.CheckReportLicence("FIN_KNJ_002", "98765432106"));
            Assert.False(CallReport.CheckReportLicence("OBR_PNL_001", "12345678903"));
        }

        [Fact]
        public void RightsAndVisibilityShowYesAndNoImages()
        {
            var kategorija = new KategorijeIspisa("PNL", "Putni nalozi") { PrikaziGa = false };

            Assert.Equal(16, kategorija.ImaPravoExp.Width);
            Assert.NotNull(kategorija.PrikaziExp);
            Assert.NotEqual(((System.Drawing.Bitmap)kategorija.ImaPravoExp).GetPixel(2, 8), ((System.Drawing.Bitmap)kategorija.PrikaziExp).GetPixel(2, 8));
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
