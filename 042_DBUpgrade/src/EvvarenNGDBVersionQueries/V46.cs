/*
 * Adds nullable BlagajnaStavke_Id columns to DnevnikRadna and Dnevnik, each with a checked foreign
 * key to BlagajnaStavke.ID.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V46
    {

        /// <summary>
        /// Each column is added before its constraint because the key needs the column to exist.
        /// The columns are nullable, so existing journal rows pass WITH CHECK with null keys. The
        /// target ID receives its primary key in V39.
        /// </summary>
        public const string query = @"  ALTER TABLE DnevnikRadna ADD BlagajnaStavke_Id int NULL 
                                            ALTER TABLE Dnevnik ADD BlagajnaStavke_Id int NULL 


                                            ALTER TABLE [dbo].[DnevnikRadna]  WITH CHECK ADD  CONSTRAINT [FK_blagStavka_DnevnikRadna] FOREIGN KEY([BlagajnaStavke_Id])
                                                            REFERENCES [dbo].[BlagajnaStavke] ([ID])

                                            ALTER TABLE [dbo].[Dnevnik]  WITH CHECK ADD  CONSTRAINT [FK_blagStavka_Dnevnik] FOREIGN KEY([BlagajnaStavke_Id])
                                                            REFERENCES [dbo].[BlagajnaStavke] ([ID])
                                        
          
        ";

    }
}
