/*
 * Adds a required Napomena to Blagajna, up to 200 characters and empty by default.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V42
    {

        public const string query = @" 
            ALTER TABLE Blagajna ADD  Napomena VARCHAR(200) NOT NULL Default''
        ";

    }
}
