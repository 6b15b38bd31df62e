/*
 * Exposes this schema version's SQL batch as a public string constant.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V2
    {

        public const string query = @"";

    }
}
