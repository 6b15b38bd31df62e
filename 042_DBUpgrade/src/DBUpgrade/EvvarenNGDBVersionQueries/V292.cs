/*
 * Adds nullable bit columns to FinKompenzacijeZaglavlje and PostavkeAplikacija.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V292
    {
        /// <summary>
        /// Because both columns are nullable, existing rows read NULL, not false.
        /// </summary>
        public const string query = @" 
                                        ALTER TABLE FinKompenzacijeZaglavlje ADD JeCesija bit null
                                        ALTER TABLE PostavkeAplikacija ADD KoristiProtokolKontiranje bit null
                                       
                                      
";

    }
}
