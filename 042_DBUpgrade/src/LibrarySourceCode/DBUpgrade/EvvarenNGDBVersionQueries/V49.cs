/*
 * Adds a checked foreign key from BlagajnaUplatniceIsplatnice.PartnerID to Partner.Id. Rows with a
 * null PartnerID are not checked.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V49
    {

        public const string query = @" 


  ALTER TABLE [dbo].[BlagajnaUplatniceIsplatnice]  WITH CHECK ADD  CONSTRAINT [FK_BlagajnaUplatniceIsplatnice_Partner] FOREIGN KEY([PartnerID])
                    REFERENCES [dbo].[Partner] ([Id])

 
                                        
          
        ";

    }
}
