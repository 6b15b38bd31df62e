/*
 * Adds an isGratisUlazniRacun flag to EskulapPravilaKnjizenjaStavke, whose default 0 fills
 * existing rows. It then sets the default for isMedjuskladisnicaZaduzenje to 0.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
	public class V358
	{
        /// <summary>
        /// The sysobjects check with type 'D' drops the named default constraint only when it
        /// exists, because a column can hold just one default before the new one is added.
        /// </summary>
        public const string query = @"

        /****************************** ESKULAP - Dokument (stavke) (dodavanje novog polja) ******************************/
        alter table [EskulapPravilaKnjizenjaStavke] add [isGratisUlazniRacun] [bit] NOT NULL default (0)

        /*promjena defaultne vrijednosti*/
        IF  EXISTS (SELECT * FROM dbo.sysobjects WHERE id = OBJECT_ID(N'[DF_EskulapPravilaKnjizenjaStavke_isMedjuskladisnicaZaduzenje]') AND type = 'D')
        BEGIN
        ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] DROP CONSTRAINT [DF_EskulapPravilaKnjizenjaStavke_isMedjuskladisnicaZaduzenje]
        END

        ALTER TABLE [dbo].[EskulapPravilaKnjizenjaStavke] ADD  CONSTRAINT [DF_EskulapPravilaKnjizenjaStavke_isMedjuskladisnicaZaduzenje]  DEFAULT ((0)) FOR [isMedjuskladisnicaZaduzenje]
";
    }
}
