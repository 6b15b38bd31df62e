/*
 * Links Dnevnik.Partner_Id to Partner.Id. Because of WITH CHECK, any existing non-null value
 * without a matching Partner makes the statement fail.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V97
   {
      public const string query = @" ALTER TABLE [dbo].[Dnevnik]  WITH CHECK ADD  CONSTRAINT [FK_Dnevnik_Pravi_Partner] FOREIGN KEY([Partner_Id])
                                REFERENCES [dbo].[Partner] ([Id])

         
        ";
   }
}
