using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using HnbStandIn;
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
        public void UnreachableHnbGivesNoList()
        {
            HNBAPIRoutes.Server = "http://127.0.0.1:1";
            Assert.Null(RefreshTecajnaLista.GetHnbListOnDate(new DateTime(2023, 1, 3)));
        }
    }
}
