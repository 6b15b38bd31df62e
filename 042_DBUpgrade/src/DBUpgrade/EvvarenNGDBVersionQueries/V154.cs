/*
 * Adds the nullable flag KontoPoreza; existing rows stay NULL and later inserts default to 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V154
    {
        public const string query = "ALTER TABLE KontniPlan ADD KontoPoreza bit null default '0' ";
    }
}
