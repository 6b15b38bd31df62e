/*
 * Widens the napomena or opis column of five tables to varchar(5000). Each ALTER COLUMN restates
 * NULL, so the columns stay nullable.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V364
    {
        public const string query = @"

alter table protokol alter column napomena varchar(5000) NULL
alter table knjigaura alter column napomena varchar(5000) NULL
alter table knjigaira alter column napomena varchar(5000) NULL
alter table dnevnik alter column opis varchar(5000) NULL
alter table dnevnikradna alter column opis varchar(5000) NULL

";
    }
}
