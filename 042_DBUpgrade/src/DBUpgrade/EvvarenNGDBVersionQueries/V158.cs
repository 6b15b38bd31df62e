/*
 * Adds the nullable flag SistemStatus to ProtokolStatusStavke; existing rows stay NULL and new
 * rows default to 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V158
    {
        public const string query = "ALTER TABLE ProtokolStatusStavke ADD SistemStatus bit null default '0'";
    }
}
