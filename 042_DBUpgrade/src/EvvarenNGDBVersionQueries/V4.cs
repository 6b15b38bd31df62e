/*
 * Adds a PocetnaKnjiga bit to KnjigaVrsta, default 0, and a nullable SifraExt to Dokument.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V4
    {

        public const string query = @"  alter table KnjigaVrsta add PocetnaKnjiga bit not null default(0)
alter table Dokument add SifraExt varchar(20) null

";

    }
}
