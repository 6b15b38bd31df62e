/*
 * Adds a nullable bit column to Djelatnik, so existing rows read NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V289
    {
        public const string query = @"ALTER TABLE Djelatnik ADD AktivanDjelatnik bit null";

    }
}
