/*
 * Sets FromFin to 0 on every Protokol row, replacing the NULLs left by V126.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V127
    {
        public const string query =
            @"UPDATE Protokol SET FromFin = 0";
    }
}
