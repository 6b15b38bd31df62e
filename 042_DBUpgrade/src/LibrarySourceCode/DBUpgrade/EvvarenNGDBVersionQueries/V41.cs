/*
 * Adds a required Sifra to Blagajna, up to 10 characters. Its empty-string default lets existing
 * rows satisfy NOT NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V41
    {

        public const string query = @" 
        ALTER Table Blagajna ADD Sifra VARCHAR(10) not null default '' 
        ";

    }
}
