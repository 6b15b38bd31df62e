/*
 * Adds ObrocnoPlacanjeKarticaVrsta_Id to Protokol, then ties it to ObrocnaPlacanjaKartice. The
 * column must exist before the constraint that names it, and the NULLs on old rows pass the check.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V135
    {
        public const string query =
            @"ALTER TABLE Protokol ADD ObrocnoPlacanjeKarticaVrsta_Id int NULL
ALTER TABLE [dbo].[Protokol]  WITH CHECK ADD  CONSTRAINT [FK_Protokol_VrsteKarticaObrocnoPlacanja] FOREIGN KEY([ObrocnoPlacanjeKarticaVrsta_Id])
REFERENCES [dbo].[ObrocnaPlacanjaKartice] ([Id])


";
    }
}
