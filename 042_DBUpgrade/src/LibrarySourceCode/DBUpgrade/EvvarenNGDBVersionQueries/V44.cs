/*
 * Adds a checked foreign key from Saldakontiveze.StornoUplataId to Uplata.ID. Every non-null
 * existing value must match an Uplata.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V44
    {

        public const string query = @" 
          ALTER TABLE [dbo].[Saldakontiveze]  WITH CHECK ADD  CONSTRAINT [FK_Saldakontiveze_Uplata] FOREIGN KEY([StornoUplataId])
                    REFERENCES [dbo].[Uplata] ([ID])  
        ";

    }
}
