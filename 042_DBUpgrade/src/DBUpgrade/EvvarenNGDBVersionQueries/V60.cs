/*
 * Drops two indexes on DRZAVA; each DROP fails if its index is absent.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V60
    {
        public const string query =
            @"

 DROP INDEX IX_Drzava_Kod ON DRZAVA
DROP INDEX IX_Drzava_PozivniBroj ON DRZAVA

";
    }
}
