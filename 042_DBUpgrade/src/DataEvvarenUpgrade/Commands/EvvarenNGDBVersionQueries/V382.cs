/*
 * Adds a NOT NULL bit to PostavkeAplikacija; its default fills existing rows with 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V382
    {
        public const string query = @"ALTER TABLE PostavkeAplikacija ADD DozvoliUvozUProtokolNeFiskaliziranihF2ERacuna bit NOT NULL DEFAULT 0;";
    }    

}
