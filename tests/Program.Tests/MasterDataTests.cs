using System.Data;
using DataOutside;
using Xunit;

namespace Program.Tests
{
    public class MasterDataTests
    {
        [Fact]
        public void RobnoPartnerRowAsTheSyncFillsIt()
        {
            // 022 PartnerService.SyncDataWithRobno: a Partner row not yet in Robno -> new AVEPAR row
            // (through the DataTable base: this project does not reference System.Data.DataSetExtensions)
            DataTable partner = new DataTable();
            foreach (string c in new[] { "Sifra", "Oib", "PDVBroj", "Adresa", "Naziv" })
                partner.Columns.Add(c);
            string naziv = new string('N', 40) + "Dodatak 1";
            string adresa = new string('A', 30) + "  Ulica i kucni broj 12" + new string('x', 210);
            DataRow p = partner.Rows.Add("10164", "12345678903", "HR12345678903", adresa, naziv);

            DataTable avepar = new EvvarenRobno().Tables["AVEPAR"];
            EvvarenRobno.AVEPARRow novoPar = (EvvarenRobno.AVEPARRow)avepar.NewRow();
            DataServiceMaticni.PartnerService.PopuniAvepar(novoPar, p);
            avepar.Rows.Add(novoPar);

            Assert.Equal("10164", novoPar.PPKPAR);
            Assert.Equal(new string('N', 40), novoPar.POPPAR);
            Assert.Equal("Dodatak 1", novoPar.DODATAK_POPPAR);
            Assert.Equal(new string('A', 30), novoPar.POPAD1);
            Assert.Equal("Ulica i kucni broj 1", novoPar.POPAD2);
            Assert.Equal("HR12345678903", novoPar.PDV_BROJ);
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
            string conn = "Data Source=127.0.0.1,1;Initial Catalog=Robno;User ID=x;Password=y;Connect Timeout=2";
            Assert.Null(DSEvvarenRobno.GetAVEPARTable(conn));
            Assert.Null(DSEvvarenRobno.GetKontiranjeByParametri("001", "IR", conn));
        }
    }
}
