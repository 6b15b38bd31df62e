/*
 * Adds nullable reverse-charge flags to Dokument and KnjigaUra; existing rows stay NULL until V26
 * fills KnjigaUra.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V14
    {
        public static string query =
            @" ALTER TABLE Dokument ADD ReverseChargeDok bit NULL default(0)
        ALTER TABLE KnjigaUra add ReverseCharge bit NULL default(0)           
            ";

    }
}
