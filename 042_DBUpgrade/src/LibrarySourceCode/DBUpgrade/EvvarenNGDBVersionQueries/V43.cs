/*
 * Adds a required Godina to BlagajnaStavke, up to four characters and empty by default.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V43
    {

        public const string query = @" 
            ALTER TABLE BlagajnaStavke ADD  Godina varchar(4) not null default ''
        ";

    }
}
