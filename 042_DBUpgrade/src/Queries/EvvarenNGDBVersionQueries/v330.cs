/*
 * Sets ValutaKnjizenja to 1 on Valuta rows whose Oznaka equals 'eur'; under a case-insensitive
 * collation this also matches 'EUR'.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V330
    {
        public const string query = @" 
          Update Valuta SET ValutaKnjizenja  = 1 where Oznaka = 'eur'

";
    }
}
