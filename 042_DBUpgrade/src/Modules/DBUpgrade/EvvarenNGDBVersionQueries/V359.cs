/*
 * Adds a nullable GratisUlazniRacunKontoId column to EskulapPravilaKnjizenjaStavke with a checked
 * foreign key to KontniPlan Id. Existing rows hold NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    /// <summary>
    /// Verzija skripti 359
    /// </summary>
    public class V359
    {
        public const string query = @"

        alter table [EskulapPravilaKnjizenjaStavke] add [GratisUlazniRacunKontoId] [smallint] NULL

        ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke]  WITH CHECK ADD  CONSTRAINT [FK_EskulapPravilaKnjizenjaStavke_KontniPlan1] FOREIGN KEY([GratisUlazniRacunKontoId])
        REFERENCES [dbo].[KontniPlan] ([Id])

        ";
    }
}
