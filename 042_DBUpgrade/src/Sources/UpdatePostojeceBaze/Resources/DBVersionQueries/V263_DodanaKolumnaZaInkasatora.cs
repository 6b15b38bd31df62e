/*
 * Adds a char(11) InkasatorId column to BlagajnaUplatniceIsplatnice and links it by a foreign key
 * to Djelatnik.Id.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V263
    {
        /// <summary>
        /// The foreign key can be created only if Djelatnik.Id is char(11) as well; WITH CHECK
        /// validates existing rows, and these all hold NULL in the new column.
        /// </summary>
        public const string query =

 $@"ALTER TABLE BlagajnaUplatniceIsplatnice ADD  InkasatorId char(11)


 ALTER TABLE [dbo].[BlagajnaUplatniceIsplatnice]  WITH CHECK ADD  CONSTRAINT [FK_InkasatorId_Djelatnik] FOREIGN KEY([InkasatorId])
                                REFERENCES [dbo].[Djelatnik] ([Id])




";
    }
}
