/*
 * Adds RadnaTemeljnicaId to TecRazlikeZaglavlje, then a foreign key to TemeljnicaRadna.ID.
 * Existing rows start with null in the new column, so the checked constraint passes.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V74
   {
      public const string query = @"
            ALTER TABLE TecRazlikeZaglavlje ADD RadnaTemeljnicaId int null

            ALTER TABLE [dbo].[TecRazlikeZaglavlje]  WITH CHECK ADD  CONSTRAINT [FK_TecRazlikeZaglavlje_RadnaTemeljnica] FOREIGN KEY([RadnaTemeljnicaId])
                                REFERENCES [dbo].[TemeljnicaRadna] ([ID])
        ";
   }
}
