/*
 * Adds the nullable varchar(max) column PasswordIDXSaltedHash to KORISNIK.
 */
namespace DBUpgrade.ZalnotecMasterQueries
{
    public class Master_V6
    {

        public const string query = @"ALTER TABLE KORISNIK ADD PasswordIDXSaltedHash varchar(MAX) null";
    }
}
