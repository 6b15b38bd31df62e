/*
 * Adds a required Osoba to BlagajnaUplatniceIsplatnice, up to 250 characters and empty by default.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V55
    {

        public const string query = @"            
            ALTER TABLE BlagajnaUplatniceIsplatnice ADD Osoba varchar(250) not null default('')           
        ";

    }
}
