/*
 * Adds the nullable varchar(50) column SifraTemeERacun to KorisnikPostavke.
 */
namespace DBUpgrade.ZalnotecMasterQueries
{
    public class Master_V11
    {

        public const string query = @"
             ALTER TABLE KorisnikPostavke ADD SifraTemeERacun VARCHAR(50) 
";
    }
}
