/*
 * Adds the same VezniBrojDokumenta varchar(100) NOT NULL column to both DnevnikRadna and Dnevnik;
 * existing rows in both get ''.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V29
    {
        public const string query =
            @"
                                    ALTER TABLE DnevnikRadna ADD VezniBrojDokumenta VARCHAR(100) NOT NULL default ''  
                                     ALTER TABLE Dnevnik ADD VezniBrojDokumenta VARCHAR(100) NOT NULL default ''                          
                                ";
    }
}
