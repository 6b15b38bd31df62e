/*
 * Adds the nullable flag PostojiNoviji to KontniPlan: NULL on existing rows, 0 on new inserts.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V134
    {
        public const string query =
            @"ALTER TABLE KontniPlan ADD PostojiNoviji bit NULL DEFAULT '0'";
    }
}
