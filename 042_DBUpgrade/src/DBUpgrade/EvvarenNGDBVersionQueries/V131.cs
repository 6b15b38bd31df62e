/*
 * Adds a nullable VidljivUProtokol flag to Dokument; old rows stay NULL until V132 runs.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V131
    {
        public const string query =
            @"

ALTER TABLE Dokument ADD VidljivUProtokol bit default '0'

";
    }
}
