using System.Data;
using System.Data.Entity.Core;
using System.Data.SqlClient;
using System.Linq;
using DataEvvarenMain;
using DataOutside;
using DataServiceMaticni;
using Xunit;

namespace Program.Tests
{
    public class MasterDataTests
    {
        [Fact]
        public void PartnerListSyncsWithRobnoFirst()
        {
            // 022 DSPartner.GetAllPartner: SyncDataWithRobno first reads the user's Robno settings; with no settings row it
            // stops there, and the list reads the active partners by name
            var sql = PoslaniSql.Snimi(() => Assert.ThrowsAny<EntityCommandExecutionException>(() => DSPartner.GetAllPartner("k-17", true)));
            Assert.Equal(2, sql.Count);
            Assert.Contains("FROM [dbo].[PostavkeKorisnik] AS [Extent1]", sql[0]);
            Assert.EndsWith("WHERE [Extent1].[ID] = @p__linq__0\n@p__linq__0=k-17", sql[0]);
            Assert.Contains("FROM [dbo].[Partner] AS [Extent1]", sql[1]);
            Assert.Contains("WHERE [Extent1].[Aktivan] = 1", sql[1]);
            Assert.EndsWith("ORDER BY [Extent1].[Naziv] ASC", sql[1]);
        }

        [Fact]
        public void PaymentModelsKindsAndTaxCategoryInfo()
        {
            var modeli = ModelPlacanjaStatic.GetListaModeliPlacanja();
            Assert.Equal(46, modeli.Count);
            Assert.Equal("HR00", modeli.Single(x => x.Id == 1).Tekst);
            Assert.Equal("HR99", modeli.Single(x => x.Id == 42).Tekst);
            Assert.Equal(modeli.Count, modeli.Select(x => x.Tekst).Distinct().Count());

            Assert.Equal(new[] { "Transakcijski", "Gotovina", "Kartica", "Ostalo" }, VrstaPlacanjaStatic.GetListuVrstePlacanja().Select(x => x.Naziv));
            Assert.Equal("Gotovina", VrstaPlacanjaStatic.GetVrstaPlacanjaNameById(2));
            Assert.Equal("NEPOZNATO", VrstaPlacanjaStatic.GetVrstaPlacanjaNameById(9));

            var info = new KategorijaPorezaInfo { Kategorija = new KategorijaPoreza { Id = 3, Opis = "Oporezivo" } };
            Assert.Equal("Oporezivo", info.Naziv);
            Assert.Equal(0m, info.VrijednostPorezneStope);
            Assert.False(info.NeogranicenoKoristenje);
            info.PripadajucaStopa = new PoreznaStopa { Naziv = "PDV 25%", Iznos = 25m };
            Assert.Equal("Oporezivo (PDV 25%)", info.Naziv);
            Assert.Equal(25m, info.VrijednostPorezneStope);
            Assert.Equal(3, info.KategorijaID);
        }

        [Fact]
        public void WarehouseDocumentKindsFollowTheirWarehouse()
        {
            DataSet ds = new EvvarenRobno();
            EvvarenRobno.AVESKLRow skl = (EvvarenRobno.AVESKLRow)ds.Tables["AVESKL"].NewRow();
            skl.PPKSKL = "001";
            skl.POPSKL = "Veleprodaja";
            ds.Tables["AVESKL"].Rows.Add(skl);
            foreach (string vrk in new[] { "PR", "IR" })
            {
                EvvarenRobno.AVEVRKRow r = (EvvarenRobno.AVEVRKRow)ds.Tables["AVEVRK"].NewRow();
                r.PPSSKL = "001";
                r.PPKVRK = vrk;
                r.POPVRK = vrk == "PR" ? "Primka" : "Izlazni račun";
                r.VRSTA_UNOSA = "1";
                ds.Tables["AVEVRK"].Rows.Add(r);
            }

            Assert.Equal(2, skl.GetAVEVRKRows().Length);
            Assert.Equal("001 - Veleprodaja", skl.SkladisteExp);
            Assert.Equal("PR - Primka", ((EvvarenRobno.AVEVRKRow)ds.Tables["AVEVRK"].Rows[0]).AvevrkExp);
            Assert.Same(skl, ((EvvarenRobno.AVEVRKRow)ds.Tables["AVEVRK"].Rows[1]).AVESKLRow);
        }

        [Fact]
        public void RobnoReadsReturnNullWhenTheServerCannotBeReached()
        {
            // each read fills its table from the server it is given; its catch writes SqlClient's connection error (Mono:
            // "error: 40") and returns null. The partner adapter (the partner sync's) reads from that server too, with no catch
            string conn = "Data Source=127.0.0.1,1;Initial Catalog=Robno;User ID=x;Password=y;Connect Timeout=2";
            Baza.Tiho(() => Assert.Null(DSEvvarenRobno.GetAVEPARTable(conn)), "error: 40");
            Baza.Tiho(() => Assert.Null(DSEvvarenRobno.GetKontiranjeByParametri("001", "IR", conn)), "error: 40");
            Baza.Tiho(() => Assert.Null(DSEvvarenRobno.GetAvesklTable(conn)), "error: 40");
            Baza.Tiho(() => Assert.Null(DSEvvarenRobno.GetAvevrkByPPKSKL("001", conn)), "error: 40");
            Baza.Tiho(() => Assert.Null(DSEvvarenRobno.GetAVEPAR_join_Table(conn)), "error: 40");
            var ex = Assert.Throws<SqlException>(() => DSEvvarenRobno.GetAveparTA(conn).FillBySifra(new EvvarenRobno().AVEPAR, "P001"));
            Assert.Contains("error: 40", ex.Message);
        }
    }
}
