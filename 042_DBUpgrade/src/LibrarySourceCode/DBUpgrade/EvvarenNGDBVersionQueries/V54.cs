/*
 * Adds a nullable KontniPlan_Id int to BlagajnaUplatniceIsplatnice, with no foreign key.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V54
    {

        public const string query = @"            
            ALTER TABLE BlagajnaUplatniceIsplatnice ADD KontniPlan_Id int null           
        ";

    }
}
