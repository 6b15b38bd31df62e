/*
 * Adds ObavijestiPrilikomSpremanja to PostavkeKorisnik; new rows default to 1 and existing ones
 * stay NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V141
    {
        public const string query =
            @"ALTER TABLE PostavkeKorisnik ADD ObavijestiPrilikomSpremanja bit null default '1'";
    }
}
