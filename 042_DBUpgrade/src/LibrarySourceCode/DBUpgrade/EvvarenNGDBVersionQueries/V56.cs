/*
 * Adds a required Osnovno bit to MjestoTroska, defaulting to 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V56
    {

        public const string query = @"            
            alter table MjestoTroska ADD Osnovno bit not null default '0'
        
        ";

    }
}
