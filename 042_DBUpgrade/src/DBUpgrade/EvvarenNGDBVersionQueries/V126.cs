/*
 * Adds a nullable FromFin flag to Protokol; existing rows get NULL until V127 sets them.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V126
    {
        public const string query =
            @"ALTER TABLE Protokol ADD FromFin bit null default('0')";

    }
}
