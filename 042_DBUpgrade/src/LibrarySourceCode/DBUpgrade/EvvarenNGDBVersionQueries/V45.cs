/*
 * Adds a required integer Broj column to BlagajnaUplatniceIsplatnice, with no default.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V45
    {

        public const string query = @" ALTER TABLE BlagajnaUplatniceIsplatnice add Broj int not null 
          
        ";

    }
}
