/*
 * Ties PoslovniSubjekt.PoreznoMjestoID, added by V24, to PoreznoMjesto; WITH CHECK fails on any
 * existing id with no PoreznoMjesto row, while NULLs pass. AdresaBroj is NOT NULL with a default,
 * so existing rows get ''.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V25
    {
        public const string query =

    @"

                                ALTER TABLE [dbo].[PoslovniSubjekt]  WITH CHECK ADD  CONSTRAINT [FK_PoslovniSubjekt_PoreznoMjesto] FOREIGN KEY([PoreznoMjestoID])
                                REFERENCES [dbo].[PoreznoMjesto] ([Id])
                                ALTER TABLE PoslovniSubjekt ADD AdresaBroj Varchar(20) NOT NULL default ''
                                

                                ";

    }
}
