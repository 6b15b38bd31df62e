/*
 * Links Protokol.ProjektId to FinProjekti by foreign key. WITH CHECK fails if an existing value
 * has no FinProjekti row.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V296
    {
        public const string query = @"
ALTER TABLE [dbo].[Protokol]  WITH CHECK ADD  CONSTRAINT [FK_FinProjekti_Protokol] FOREIGN KEY([ProjektId])
REFERENCES [dbo].[FinProjekti] ([Id])                   
";

    }
}
