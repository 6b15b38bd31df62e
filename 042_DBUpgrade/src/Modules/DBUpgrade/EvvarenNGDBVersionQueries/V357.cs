/*
 * Adds a required VizitSifra column to EskulapDokument and makes its values unique.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V357
    {
        public const string query = @"

ALTER TABLE EskulapDokument ADD VizitSifra varchar(10) NOT NULL
ALTER TABLE EskulapDokument ADD UNIQUE(VizitSifra)

";
    }
}
