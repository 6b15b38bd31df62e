/*
 * Narrows BlagajnaStavke.BlagajnaVrstaID from int to tinyint. Any stored value outside 0–255 makes
 * the ALTER fail.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V34
    {

        public const string query = @"
                                        ALTER TABLE BlagajnaStavke ALTER COLUMN BlagajnaVrstaID tinyint 
                                        ";

    }
}
