/*
 * Retypes ValutaId in FinObracunKamataStavke and gives it a foreign key, then adds two nullable
 * int columns to FinKompenzacijeZaglavlje.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V290
    {
        /// <summary>
        /// The retype must run first because a foreign key needs its column type to equal
        /// Valuta.Id's. WITH CHECK fails if an existing ValutaId has no Valuta row.
        /// </summary>
        public const string query = @"  ALTER TABLE [dbo].[FinObracunKamataStavke] ALTER COLUMN ValutaId smallint null
                                        ALTER TABLE [dbo].[FinObracunKamataStavke]  WITH CHECK ADD  CONSTRAINT [FK_FinObracunKamataStavke_Valuta] FOREIGN KEY([ValutaId])  REFERENCES[dbo].[Valuta] ([Id])

                                        ALTER TABLE FinKompenzacijeZaglavlje ADD TemeljnicaRadna_Id int null
                                        ALTER TABLE FinKompenzacijeZaglavlje ADD Temeljnica_Id int null
                                       
                                      
";

    }
}
