/*
 * Sets PoslovniSubjekt.DjelatnostNaziv to a nullable varchar(300); SQL Server rejects the change
 * if any stored value is longer than 300 characters.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V266
    {
        public const string query =

 $@"
ALTER TABLE PoslovniSubjekt ALTER COLUMN DjelatnostNaziv varchar(300) null

";
    }
}
