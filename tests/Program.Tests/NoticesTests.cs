using DataEvvarenMain;
using NXNotices.LocalNotices;
using Xunit;

namespace Program.Tests
{
    public class NoticesTests
    {
        [Fact]
        public void NoticesWithoutServerEndInTheHandledConnectionError()
        {
            // bez poslužitelja servis obavijesti sam hvata grešku spajanja: čitanje vraća null, spremanje false
            Assert.Null(DSNotices.GetAllNoticesByKorisnikAndAppID("K7", "9"));
            bool spremljeno = true;
            string zapis = Konzola.Zapis(() => spremljeno = DSNotices.AddNoticeByKorisnikID(new Notices { Korisnik_Id = "K7", AppCode = "9", Aktivan = true }));
            Assert.False(spremljeno);
            Assert.Contains("failed on Open", zapis);
        }
    }
}
