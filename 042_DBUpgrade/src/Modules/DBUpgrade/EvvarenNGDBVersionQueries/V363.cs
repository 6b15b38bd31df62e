/*
 * Adds a NOT NULL ProtokolKontiranjeAutoPopUp flag to PostavkeKorisnik, and its default fills
 * existing rows with 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V363
    {
        public const string query = @"
        alter table [PostavkeKorisnik ] add [ProtokolKontiranjeAutoPopUp] [bit] NOT NULL default (0)";
    }
}
