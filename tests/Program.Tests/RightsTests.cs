using System.Collections.Generic;
using BelveRen;
using Xunit;
using L = BelveRen.URightsControlClass.CheckLevels;

namespace Program.Tests
{
    public class RightsTests
    {
        // bez SQL poslužitelja sinkronizacija prava u konstruktoru tiho ne uspije, odluke ovise samo o OptionsList
        private static readonly URightsControlClass prava = NovaPrava();

        private static URightsControlClass NovaPrava()
        {
            var r = new URightsControlClass("9");
            r.OptionsList = new List<RightsClass>()
            {
                new RightsClass(1, "1", "PNA008", true, true, true),
                new RightsClass(2, "2", "PNA008", true, true, false),
                new RightsClass(3, "3", "PNA008", true, false, false),
                new RightsClass(5, "5", "PNA008", false, true, true),
            };
            return r;
        }

        [Theory]
        [InlineData("1", true, true, true)]
        [InlineData("2", true, true, false)]
        [InlineData("3", true, false, false)]
        [InlineData("5", false, false, false)]
        public void CheckAccessPoRazini(string razina, bool pristup, bool citanje, bool pisanje)
        {
            Assert.Equal(pristup, prava.CheckAccess(razina, L.Access, "pna008"));
            Assert.Equal(pristup, prava.CheckAccess(razina, L.Zabrana, "PNA008"));
            Assert.Equal(citanje, prava.CheckAccess(razina, L.Read, "PNA008"));
            Assert.Equal(citanje, prava.CheckAccess(razina, L.VIEW, "PNA008"));
            Assert.Equal(pisanje, prava.CheckAccess(razina, L.Write, "PNA008"));
        }

        [Fact]
        public void NedefiniranaOpcijaSamoAdministratoru()
        {
            Assert.True(prava.CheckAccess("1", L.Write, "PNA010"));
            Assert.False(prava.CheckAccess("2", L.Read, "PNA010"));
            Assert.False(prava.CheckAccess(null, L.Read, "PNA008"));
        }

        [Fact]
        public void SuperAdminIPosebnaPrava()
        {
            Assert.True(prava.CheckAccess("5", L.Write, "PNA008", null, true));
            Assert.True(prava.CheckAccess("3", L.Write, "NEPOSTOJI", null, true));
            Assert.False(prava.CheckAccess("1", L.None, "PNA008", null, true));

            var posebna = new List<DynamicRightsClass>() { new DynamicRightsClass(AccountLevelsEnum.Gost, true, true, true) };
            Assert.True(prava.CheckAccess("3", L.Write, "PNA008", posebna));
            Assert.True(prava.CheckAccess("2", L.Read, "PNA008", posebna));
            Assert.False(prava.CheckAccess("2", L.Write, "PNA008", posebna));
        }

        [Fact]
        public void PravilaPisanjaIPristupaNisuPravilaCitanja()
        {
            // sinkronizacija u bazu upisuje Pristup/Citanje/Pisanje iz ovih pravila (prije je pisanje i pristup prepisivala iz čitanja)
            VizitRight novi = VelbeTiaRights.vizitPutniRights.Find(x => x.Code == VelbeTiaRightsConst.NoviERacun);
            Assert.True(novi.GetReadRuleByLevel("2") && novi.GetWriteRuleByLevel("2"));
            Assert.False(novi.GetAccessRuleByLevel("3") || novi.GetReadRuleByLevel("3"));
            VizitRight maticni = GarveVexRights.vizitPutniRights.Find(x => x.Code == "PNA001");
            Assert.True(maticni.GetAccessRuleByLevel("3") && maticni.GetReadRuleByLevel("3"));
            Assert.False(maticni.GetWriteRuleByLevel("3"));
            Assert.True(maticni.GetReadRuleByLevel("77") && !maticni.GetWriteRuleByLevel("77"));
        }
    }
}
