/*
 * Adds storno invoice ids and an OsnovicaMozeSeOdbiti amount to the RazradaPoreza tables, and lets
 * UplataID hold NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V15
    {
        /// <summary>
        /// Once UplataID is nullable, a breakdown row can be stored without one, for example a row
        /// carrying KnjigaUraStornoID or KnjigaIRAStornoID instead. Each OsnovicaMozeSeOdbiti
        /// column is decimal(15,2) NOT NULL default(0), so existing rows start at 0, and the
        /// largest value it can hold is 9999999999999.99.
        /// </summary>
        public static string query =
            @" ALTER TABLE RazradaPorezaURANaplacenaReal ADD  KnjigaUraStornoID int NULL
                                        ALTER TABLE RazradaPorezaURANaplacenaReal ALTER COLUMN UplataID int NULL
                                        ALTER TABLE RazradaPorezaIRANaplacenaReal ADD  KnjigaIRAStornoID  int null
                                        ALTER TABLE RazradaPorezaIRANaplacenaReal ALTER COLUMN UplataID int NULL    
                                        ALTER TABLE RazradaPorezaIRANaplacenaReal ADD  OsnovicaMozeSeOdbiti decimal(15,2) NOT NULL default(0)   
                                        ALTER TABLE RazradaPorezaURANaplacenaReal ADD  OsnovicaMozeSeOdbiti decimal(15,2) NOT NULL default(0)
                                        ALTER TABLE RazradaPorezaUra ADD  OsnovicaMozeSeOdbiti decimal(15,2) NOT NULL default(0)   
                                        ALTER TABLE RazradaPorezaIra ADD  OsnovicaMozeSeOdbiti decimal(15,2) NOT NULL default(0)";
    }
}
