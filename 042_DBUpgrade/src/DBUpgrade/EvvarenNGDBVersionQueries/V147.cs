/*
 * Constrains Protokol.ProtokolVrstaTroska_Id, added in V145, to ids in ProtokolVrsteTroska; NULL
 * values pass the WITH CHECK validation.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V147
    {
        public const string query =
            @"ALTER TABLE [dbo].[Protokol]  WITH CHECK ADD  CONSTRAINT [FK_Protokol_VrsteTroska] FOREIGN KEY([ProtokolVrstaTroska_Id])
REFERENCES [dbo].[ProtokolVrsteTroska] ([Id])


";
    }
}
