using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using HnbStandIn;
using NXControlLibrary;
using NXDeviznoPoslovanje;
using Xunit;

namespace Program.Tests
{
    public class ExchangeRateTests : IDisposable
    {
        private readonly HnbPosluzitelj hnb;
        private readonly string staraAdresa = HNBAPIRoutes.Server;

        public ExchangeRateTests()
        {
            var slobodan = new TcpListener(IPAddress.Loopback, 0);
            slobodan.Start();
            int port = ((IPEndPoint)slobodan.LocalEndpoint).Port;
            slobodan.Stop();
            hnb = new HnbPosluzitelj(port);
            hnb.Pokreni();
            HNBAPIRoutes.Server = hnb.Adresa;
        }

        public void Dispose()
        {
            HNBAPIRoutes.Server = staraAdresa;
            hnb.Dispose();
        }

        [Fact]
        public void HrkListBefore2023ComesFromV1AndIsRemapped()
        {
            var lista = RefreshTecajnaLista.GetHnbListOnDate(new DateTime(2022, 12, 31));

            Assert.Equal(6, lista.Count);
            var usd = lista.Single(x => x.valuta == "USD");
            Assert.Equal("840", usd.sifra_valute);
            Assert.Equal("7,064770", usd.srednji_tecaj);
            Assert.Equal("251", usd.broj_tecajnice);
            Assert.Equal(new DateTime(2022, 12, 31), usd.DatumUtvrde);
            Assert.Equal(100, lista.Single(x => x.valuta == "HUF").jedinica);
        }

        [Fact]
        public void EurListFrom2023ComesFromV3()
        {
            var lista = RefreshTecajnaLista.GetHnbListOnDate(new DateTime(2023, 1, 3));

            Assert.DoesNotContain(lista, x => x.valuta == "EUR");
            var usd = lista.Single(x => x.valuta == "USD");
            Assert.Equal("1,054600", usd.srednji_tecaj);
            Assert.Equal("1,057800", usd.kupovni_tecaj);
            Assert.Equal("2", usd.broj_tecajnice);
            Assert.Equal(1, usd.jedinica);
            Assert.Equal(new DateTime(2023, 1, 3), usd.DatumUtvrde);
        }

        [Fact]
        public void DayListIsStoredThroughTheDatabase()
        {
            // spremanje liste dana (GarveVex, WMaticni) počinje zaglavljem banke HNB u bazi; bez baze tu staje
            bool spremljeno = true;
            var sql = PoslaniSql.Snimi(() => spremljeno = NXDeviznoClass.AzurirajTecajnuListuZaDan(new DateTime(2023, 1, 3)));
            Assert.False(spremljeno);
            string upit = Assert.Single(sql);
            Assert.Contains("FROM [dbo].[TecajnaListaZaglavljeBanka] AS [Extent1]", upit);
            Assert.EndsWith("=HNB001", upit);

            // tečaj na dan (NXdev.GetTecajByValutaID) prvo čita valutu kroz 022 DSValute, čija statična polja su WPF
            // kontrole, pa se pod Monom ne može pozvati
        }

        [Fact]
        public void AmountIsRecalculatedFromForeignAmountAndRate()
        {
            // kontrole (dobivaju prozore) na niti WinFormsa (FormeNit)
            FormeNit.Pokreni(() =>
            {
                using (var valuta = new NXComboBoxForms())
                using (var tecaj = new NumericTextBox { Decimals = 6 })
                using (var iznos = new NumericTextBox { Decimals = 2 })
                using (var devIznos = new NumericTextBox { Decimals = 2 })
                using (var datum = new DateTimePicker { Value = new DateTime(2023, 3, 1) })
                {
                    new NXDeviznoControlMethodsForms(valuta, tecaj, iznos, devIznos, datum) { ActivateControls = true };

                    // od 2023. tečaj je strane valute za 1 EUR: iznos u EUR = devizni iznos / tečaj
                    tecaj.ValueAsDcm = 1.0546m;
                    devIznos.ValueAsDcm = 210.92m;
                    Assert.Equal(200m, iznos.ValueAsDcm);

                    tecaj.ValueAsDcm = 0m;
                    devIznos.ValueAsDcm = 50m;
                    Assert.Equal(0m, iznos.ValueAsDcm);

                    // do 2022. tečaj je kuna za jedinicu valute: iznos u kunama = devizni iznos * tečaj
                    datum.Value = new DateTime(2022, 12, 30);
                    tecaj.ValueAsDcm = 7.06477m;
                    devIznos.ValueAsDcm = 100m;
                    Assert.Equal(706.48m, iznos.ValueAsDcm);
                }
            });
        }

        [Fact]
        public void TextListEndingWithANewLineKeepsAllItsRates()
        {
            // tečajna lista u tekstu (BankWebServiceLinks.HNBLink): zaglavlje (broj, datum utvrde, datum primjene), pa retci; zadnji redak završava novim retkom
            string datoteka = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "hnb_" + Guid.NewGuid().ToString("N") + ".dat");
            System.IO.File.WriteAllText(datoteka, "251" + "30122022" + "31122022" + Environment.NewLine
                + "348HUF100       1,878160       1,883810       1,889460" + Environment.NewLine
                + "840USD001       7,043580       7,064770       7,085960" + Environment.NewLine);
            try
            {
                var lista = RefreshTecajnaLista.GetContentFromLink(new Uri(datoteka).AbsoluteUri);

                Assert.NotNull(lista);
                Assert.Equal(2, lista.Count);
                var huf = lista.Single(x => x.NazivValute == "HUF");
                Assert.Equal("348", huf.SifraValute);
                Assert.Equal("100", huf.FaktorValute);
                Assert.Equal("1,883810", huf.SrednjiTecaj);
                Assert.Equal("251", huf.BrojTecListe);
                Assert.Equal(new DateTime(2022, 12, 30), huf.DatumUtvrde);
                Assert.Equal("7,085960", lista.Single(x => x.NazivValute == "USD").ProdajniTecaj);
            }
            finally
            {
                System.IO.File.Delete(datoteka);
            }
        }

        [Fact]
        public void UnreachableHnbGivesNoList()
        {
            HNBAPIRoutes.Server = "http://127.0.0.1:1";
            Assert.Null(RefreshTecajnaLista.GetHnbListOnDate(new DateTime(2023, 1, 3)));
        }
    }
}
