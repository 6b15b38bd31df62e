/*
 * Sets KontrolaUnosaDatumaBrojGodina to 1 where V374 left it NULL, and values already set stay
 * unchanged.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V375
    {
        public const string query = @"

  UPDATE PostavkeAplikacija SET KontrolaUnosaDatumaBrojGodina = 1 WHERE KontrolaUnosaDatumaBrojGodina IS NULL

";
    }
}
