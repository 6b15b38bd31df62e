/*
 * Adds a NOT NULL Naziv to MasterDetails; the default fills every existing row with an empty
 * string.
 */
namespace DBUpgrade.ZalnotecMasterQueries
{
    public class Master_V3
    {

        public const string query = @"

ALTER TABLE MasterDetails ADD  Naziv Varchar(200) NOT NULL default ''

                                   




                                    ";
    }
}
