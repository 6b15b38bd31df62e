/*
 * Adds the nullable varchar(50) column SifraTemePutniNalozi to KorisnikPostavke.
 */
namespace DBUpgrade.ZalnotecMasterQueries
{
    public class Master_V10
    {

        public const string query = @"
             ALTER TABLE KorisnikPostavke ADD SifraTemePutniNalozi VARCHAR(50) 
";
    }
}
