/*
 * Marks KontniPlan rows that are referenced from KontoPozicijaPdv; a row linked more than once is
 * still updated once, and rows with no link keep their current value.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V348
    {
        public const string query =
    @"

 -- KONTNI PLAN - UPDATE isKontrolaPoreznogPerioda=True za ona konta koja se nalaze u tabeli  KontoPozicijaPdv
  UPDATE KontniPlan SET isKontrolaPoreznogPerioda=1 WHERE id in (SELECT kontniplan_id FROM KontoPozicijaPdv)

";
    }
}
