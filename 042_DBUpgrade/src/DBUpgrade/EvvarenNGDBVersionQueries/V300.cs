/*
 * Adds a nullable bit column PrebacenProtokol to eRacun_Dostavljen.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V300
    {
        public const string query = "ALTER TABLE eRacun_Dostavljen ADD  PrebacenProtokol bit null";
    }
}
