/*
 * Adds a required, unique VizitSifra column to EskulapDokument, filled from each row's Id.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V357
    {
        /// <summary>
        /// EXEC lets the later statements compile after the new column has been added.
        /// </summary>
        public const string query = @"

ALTER TABLE EskulapDokument ADD VizitSifra varchar(10) NULL
EXEC('UPDATE EskulapDokument SET VizitSifra = CAST(Id AS varchar(10))')
EXEC('ALTER TABLE EskulapDokument ALTER COLUMN VizitSifra varchar(10) NOT NULL')
ALTER TABLE EskulapDokument ADD UNIQUE(VizitSifra)

";
    }
}
