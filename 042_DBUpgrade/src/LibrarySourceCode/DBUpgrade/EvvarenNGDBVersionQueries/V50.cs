/*
 * Changes BlagajnaUplatniceIsplatnice.MjestoTroskaID from int to nullable smallint, then adds
 * checked foreign keys to MjestoTroska.Id and Valuta.Id.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V50
    {

        /// <summary>
        /// The type change runs before the key, because SQL Server requires a foreign key column's
        /// type to match the referenced column. Values beyond the smallint range make the ALTER
        /// fail.
        /// </summary>
        public const string query = @" 


ALTER TABLE BlagajnaUplatniceIsplatnice alter column MjestoTroskaID smallint null

  ALTER TABLE [dbo].[BlagajnaUplatniceIsplatnice]  WITH CHECK ADD  CONSTRAINT [FK_BlagajnaUplatniceIsplatnice_MjestoTroska] FOREIGN KEY([MjestoTroskaID])
                    REFERENCES [dbo].[MjestoTroska] ([Id])


ALTER TABLE [dbo].[BlagajnaUplatniceIsplatnice]  WITH CHECK ADD  CONSTRAINT [FK_BlagajnaUplatniceIsplatnice_Valuta] FOREIGN KEY([ValutaId])
                    REFERENCES [dbo].[Valuta] ([Id])

 
                                        
          
        ";

    }
}
