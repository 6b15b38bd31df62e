/*
 * Adds a nullable EskulapDokumentStavkeId column to EskulapPravilaKnjizenjaStavke with a checked
 * foreign key to EskulapDokumentStavke. Existing rows get NULL, which the key accepts.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V356
    {
        public const string query = @" 

/****************************** ESKULAP - Pravila Knjizenja - Stavke (dodatak 1) ******************************/

ALTER TABLE [EskulapPravilaKnjizenjaStavke] add [EskulapDokumentStavkeId] [int] NULL
ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke]  WITH CHECK ADD  CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_EskulapDokumentStavke] FOREIGN KEY([EskulapDokumentStavkeId])
REFERENCES [dbo].[EskulapDokumentStavke] ([Id])

";
    }
}
