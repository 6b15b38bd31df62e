using System.Linq;
using QuavaRo;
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
    }
}
