/*
 * Adds PDVKreatorIme and PDVKreatorPrezime to PostavkeKorisnik as NOT NULL varchar(50) columns;
 * existing rows receive '' until the values are filled in.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V28
    {
        public const string query =
            @" 
                                      ALTER TABLE PostavkeKorisnik ADD PDVKreatorIme varchar(50) not null default('') 
                                      ALTER TABLE PostavkeKorisnik ADD PDVKreatorPrezime varchar(50) not null default('')                               
                                ";

    }
}
