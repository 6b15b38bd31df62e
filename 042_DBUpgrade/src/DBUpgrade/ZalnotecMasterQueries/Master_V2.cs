/*
 * Changes Tvrtka.Naziv to varchar(200); the ALTER fails if any existing value is longer than that.
 */
namespace DBUpgrade.ZalnotecMasterQueries
{
    public class Master_V2
    {

        public const string query = @"

ALTER TABLE Tvrtka ALTER COLUMN Naziv Varchar(200)";
    }
}
