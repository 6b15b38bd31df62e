/*
 * Adds a required JeUplata bit to Uplata, defaulting to 1, and a nullable BlagajnaStavkaID.
 * Despite its name, BlagajnaStavkaID is keyed to BlagajnaUplatniceIsplatnice.ID, not
 * BlagajnaStavke.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V51
    {

        public const string query = @" 

                ALTER TABLE Uplata ADD  JeUplata bit not null default '1'
                ALTER TABLE Uplata ADD  BlagajnaStavkaID int NULL
                ALTER TABLE [dbo].[Uplata]  WITH CHECK ADD  CONSTRAINT [FK_BlagajnaUplatniceIsplatnice_Uplata] FOREIGN KEY([BlagajnaStavkaID])
                REFERENCES [dbo].[BlagajnaUplatniceIsplatnice] ([ID])
        ";

    }
}
