/*
 * Resizes Partner.Naziv to varchar(250) NOT NULL; any existing NULL name would make this fail.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V139
    {
        public const string query =
            @"ALTER TABLE Partner ALTER COLUMN Naziv varchar(250) NOT NULL ";
    }
}
