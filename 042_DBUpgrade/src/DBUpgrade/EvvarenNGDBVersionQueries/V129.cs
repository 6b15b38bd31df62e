/*
 * Adds two bit flags: the NOT NULL one fills existing rows with 0, while the nullable JeRoba
 * leaves them NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V129
    {
        public const string query =
            @"ALTER TABLE ProtokolTransakcijePlacanja ADD PrethodnoPlacenoUnosKorisnika bit not null default '0'
                                      ALTER TABLE Protokol ADD JeRoba bit  null default '0'";
    }
}
