/*
 * Adds LokacijaIzvoznihDatoteka, a varchar(MAX) column, to PostavkeKorisnik; existing rows get ''.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V23
    {
        public const string query =
            @"ALTER TABLE PostavkeKorisnik ADD LokacijaIzvoznihDatoteka VARCHAR(MAX) NOT NULL default '' ";
    }
}
