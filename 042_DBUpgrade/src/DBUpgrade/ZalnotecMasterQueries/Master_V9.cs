/*
 * Adds the nullable varchar(50) column SifraTemeProtokol to KorisnikPostavke.
 */
namespace DBUpgrade.ZalnotecMasterQueries
{
    public class Master_V9
    {

        public const string query = @"
             ALTER TABLE KorisnikPostavke ADD SifraTemeProtokol VARCHAR(50) 
";
    }
}
