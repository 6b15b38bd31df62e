/*
 * Adds a nullable datetime column to FinObracunKamataZaglavljePartner, so existing rows read NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V298
    {
        public const string query = @"ALTER  TABLE FinObracunKamataZaglavljePartner ADD DatumProizvoljRacuna datetime null
                                    
";

    }
}
