using System.Linq;
using QuavaRo;
using QuavaRo.VizitMaticniEnums;
using QuavaRo.ZalnotecMaticniEnums;
using Xunit;

namespace Program.Tests
{
    public class QuavaRoTests
    {
        [Fact]
        public void VrstePlacanja_GotovinaZiroRacunUNaravi()
        {
            var vrste = VrstePlacanjaSource.GetVrstePlacanja();

            Assert.Equal(new[] { "01", "02", "03" }, vrste.Select(x => x.Sifra));
            Assert.Equal("Na žiro račun", vrste.Single(x => x.Id == 2).Naziv);
            Assert.All(vrste, x => Assert.True(x.Aktivan));
        }

        [Fact]
        public void MaticniEnum_StaraImenaIzbornikaOtvarajuIstiEkran()
        {
            // WMaticniTab otvara kartice Partnera starim imenima; WMaticni bira panel po imenu iz VizitMaticniEnum
            Assert.Equal(VizitMaticniEnum.EvvarenMaticni.PartnerRacuni, ZalnotecMaticniEnum.EvvarenMaticni.PartneriBankovniRacuni);
            Assert.Equal(VizitMaticniEnum.EvvarenMaticni.MjestaTroska, ZalnotecMaticniEnum.EvvarenMaticni.Mjesto_troska);
            Assert.Equal(VizitMaticniEnum.EvvarenMaticniTab.Valute, VizitMaticniEnum.EvvarenMaticniTab.VrsteValuta);
        }
    }
}
