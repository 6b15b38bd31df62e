/*
 * Adds a nullable BlagajnaUplIspl_Id to DnevnikRadna and Dnevnik, each keyed to
 * BlagajnaUplatniceIsplatnice.ID. It then gives BlagajnaUplatniceIsplatnice a nullable Uplata_Id
 * keyed to Uplata.ID.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V53
    {

        /// <summary>
        /// Each column is added before its constraint because the key cannot name a missing column.
        /// Being nullable, existing rows pass WITH CHECK with null values.
        /// </summary>
        public const string query = @" 

            ALTER TABLE DnevnikRadna ADD BlagajnaUplIspl_Id int null
            ALTER TABLE Dnevnik ADD BlagajnaUplIspl_Id int null

             ALTER TABLE [dbo].[DnevnikRadna]  WITH CHECK ADD  CONSTRAINT [FK_BlagajnaUplatniceIsplatnice_DnevnikRadna] FOREIGN KEY([BlagajnaUplIspl_Id])
                                REFERENCES [dbo].[BlagajnaUplatniceIsplatnice] ([ID])

            ALTER TABLE [dbo].[Dnevnik]  WITH CHECK ADD  CONSTRAINT [FK_BlagajnaUplatniceIsplatnice_Dnevnik] FOREIGN KEY([BlagajnaUplIspl_Id])
                                REFERENCES [dbo].[BlagajnaUplatniceIsplatnice] ([ID])

            ALTER TABLE BlagajnaUplatniceIsplatnice ADD Uplata_Id int null

             ALTER TABLE [dbo].[BlagajnaUplatniceIsplatnice]  WITH CHECK ADD  CONSTRAINT [FK_BlagajnaUplatniceIsplatnice_Uplate] FOREIGN KEY([Uplata_Id])
                                REFERENCES [dbo].[Uplata] ([ID])
        ";

    }
}
