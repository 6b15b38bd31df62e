/*
 * Sets VidljivUProtokol to 0 on every Dokument row, clearing the NULLs that V131 left.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V132
    {
        public const string query =
            @"

UPDATE Dokument SET VidljivUProtokol = '0'

";
    }
}
