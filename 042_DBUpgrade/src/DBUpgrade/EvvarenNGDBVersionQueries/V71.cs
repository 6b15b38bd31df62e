/*
 * Links TecRazlikeStavke.TecRazZaglavlje_Id to TecRazlikeZaglavlje.Id. Any existing non-null value
 * without a matching header row makes the statement fail.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V71
   {
      public const string query = @"

ALTER TABLE [dbo].[TecRazlikeStavke]  WITH CHECK ADD  CONSTRAINT [FK_TecRazlikeStavke_TecRazlikeZaglavlje] FOREIGN KEY([TecRazZaglavlje_Id])
REFERENCES [dbo].[TecRazlikeZaglavlje] ([Id])
        ";
   }
}
