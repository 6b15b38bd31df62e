using VizitUserData;
using Xunit;

namespace Program.Tests
{
    public class StartTests
    {
        /// <summary>Prijava pri pokretanju GarveVexa i VelbeTije: prazan e-mail se odbija, pravi pokušaj bez poslužitelja završava greškom spajanja i nikoga ne prijavljuje.</summary>
        [Fact]
        public void PrijavaOdbijaPrazanEmailAPokusajBezPosluziteljaZavrsavaGreskomSpajanja()
        {
            KorisnikStatic.evvarenUser = null;
            KorisnikStatic.evvarenPostavke = null;
            Assert.Equal("Upišite korisničko ime (e-mail)!", PrijavaKorisnika.Prijava("", "lozinka", VizitApplications.ERacun));
            Assert.StartsWith("Spajanje na master bazu nije uspjelo!", PrijavaKorisnika.Prijava("korisnik@tvrtka.hr", "lozinka", VizitApplications.ERacun));
            Assert.Null(ERacunStatic.evvarenUser);
            Assert.Null(ERacunStatic.evvarenPostavke);
        }
    }
}
