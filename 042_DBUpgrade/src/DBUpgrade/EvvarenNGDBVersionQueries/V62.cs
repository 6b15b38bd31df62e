/*
 * Sets KontniPlan.Naziv to varchar(200) NOT NULL; any existing NULL name would make this fail.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V62
    {
        public const string query =
            @"
Alter table KontniPlan alter column Naziv varchar(200) not null 

";
    }
}
