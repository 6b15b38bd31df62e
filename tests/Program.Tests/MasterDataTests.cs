using System.Data;
using DataOutside;
using Xunit;

namespace Program.Tests
{
    public class MasterDataTests
    {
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
