/*
 * Adds a PodnozjeIspisa varchar(MAX) column to PoslovniSubjekt; existing rows get ''.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V61
    {
        public const string query =
            @" Alter table PoslovniSubjekt add PodnozjeIspisa varchar(MAX) not null default '' ";
    }
}
