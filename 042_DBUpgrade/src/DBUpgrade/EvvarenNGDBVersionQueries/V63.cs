/*
 * Adds AOPOznaka and Nivo to BilancnePozicijeIzvjestajStavke. Both are nullable, so old rows read
 * NULL even though AOPOznaka has a '' default.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V63
    {
        public const string query =
            @"
            alter table BilancnePozicijeIzvjestajStavke add AOPOznaka varchar(10) null default ''
            alter table BilancnePozicijeIzvjestajStavke add Nivo int null
";


    }
}
