/*
 * Adds four nullable columns: three to FinKompenzacijeZaglavlje and one to FinKompenzacije.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V291
    {
        /// <summary>
        /// Each ADD stops with an error if the column is already present, so the script cannot be
        /// rerun on a database that has these columns.
        /// </summary>
        public const string query = @" 
                                        ALTER TABLE FinKompenzacijeZaglavlje ADD VirtualTemeljnica varchar(250) null
                                        ALTER TABLE FinKompenzacije ADD SaldakontiVezaId int null
                                        ALTER TABLE FinKompenzacijeZaglavlje ADD OvjerioKorisnik varchar(250) null
                                        ALTER TABLE FinKompenzacijeZaglavlje ADD OvorioKorisnik varchar(250) null
                                       
                                      
";

    }
}
