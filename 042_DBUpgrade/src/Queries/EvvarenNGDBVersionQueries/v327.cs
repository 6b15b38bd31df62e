/*
 * Adds a nullable smallint ValutaEURId to FinObracunKamataZaglavljePartner; V328 links this column
 * to Valuta.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V327
    {
        public const string query = @" ALTER TABLE FinObracunKamataZaglavljePartner							ADD ValutaEURId smallint null";
    }
}
