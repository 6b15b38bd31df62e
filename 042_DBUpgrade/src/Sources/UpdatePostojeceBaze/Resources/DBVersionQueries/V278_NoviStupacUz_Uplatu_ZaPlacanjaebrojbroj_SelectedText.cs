/*
 * Adds a nullable int column VrstaPlacanjaId to Uplata with no existence check, so the statement
 * fails if the column is already there.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V278
    {
        public const string query =

 $@"

            ALTER TABLE Uplata ADD VrstaPlacanjaId int null

        ";
    }
}
