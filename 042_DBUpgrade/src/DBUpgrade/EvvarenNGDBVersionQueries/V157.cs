/*
 * Adds the nullable flag SistemStatus to ProtokolStatusHeader; existing rows stay NULL and new
 * rows default to 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V157
    {
        public const string query = "ALTER TABLE ProtokolStatusHeader ADD SistemStatus bit null default '0'";
    }
}
