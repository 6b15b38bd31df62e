/*
 * Makes DnevnikRadna.DatumDokumenta a nullable date column.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V18
    {
        public static string query =
            @"
        alter table DnevnikRadna alter column DatumDokumenta  Date null 
        ";


    }
}
