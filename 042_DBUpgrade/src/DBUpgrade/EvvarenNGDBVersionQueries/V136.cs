/*
 * Adds a nullable PlacenObrocno flag to Protokol; existing rows stay NULL and new inserts default
 * to 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V136
    {
        public const string query =
            @"ALTER TABLE Protokol ADD PlacenObrocno bit null default '0'";
    }
}
