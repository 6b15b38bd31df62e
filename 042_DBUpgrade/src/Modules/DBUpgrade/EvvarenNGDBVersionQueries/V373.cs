/*
 * Adds a nullable isUlaziUPdvIspravak flag to KnjigaIra, so existing rows read NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V373
    {
        public const string query = @"

    ALTER TABLE KnjigaIra ADD isUlaziUPdvIspravak bit NULL;

";
    }
}
