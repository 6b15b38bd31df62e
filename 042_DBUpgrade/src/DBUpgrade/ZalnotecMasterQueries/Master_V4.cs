/*
 * Adds MasterAdmin as NOT NULL bit to Korisnik; the default gives every existing user 0.
 */
namespace DBUpgrade.ZalnotecMasterQueries
{
    public class Master_V4
    {

        public const string query = @"

ALTER TABLE Korisnik ADD MasterAdmin bit not null default 0

                                   




                                    ";
    }
}
