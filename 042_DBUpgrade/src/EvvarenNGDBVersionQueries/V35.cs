/*
 * Adds a checked foreign key from BlagajnaStavke.BlagajnaVrstaID to Blagajna.Id. WITH CHECK makes
 * SQL Server validate existing rows, so the batch fails if any row points at a missing Blagajna.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V35
    {

        public const string query = @"
                                          ALTER TABLE[dbo].[BlagajnaStavke]
                                            WITH CHECK ADD CONSTRAINT[FK_blagajnaStavke_blagajna] FOREIGN KEY([BlagajnaVrstaID])
                                        REFERENCES[dbo].[Blagajna] ([Id]) 
                                        ";

    }
}
