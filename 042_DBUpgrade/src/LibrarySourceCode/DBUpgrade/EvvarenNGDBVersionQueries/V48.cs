/*
 * Adds a checked foreign key from BlagajnaUplatniceIsplatnice.BlagajnaStavkaID to
 * BlagajnaStavke.ID. The column is NOT NULL since V40, so every existing row must match.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V48
    {

        public const string query = @" 


  ALTER TABLE [dbo].[BlagajnaUplatniceIsplatnice]  WITH CHECK ADD  CONSTRAINT [FK_BlagajnaUplatniceIsplatnice_BlagajnaStavke] FOREIGN KEY([BlagajnaStavkaID])
                    REFERENCES [dbo].[BlagajnaStavke] ([ID])

 
                                        
          
        ";

    }
}
