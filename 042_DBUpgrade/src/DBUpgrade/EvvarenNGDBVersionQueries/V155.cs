/*
 * Adds a nullable int Drzava_Id to both Dnevnik and DnevnikRadna, with no default or key.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V155
    {
        public const string query = "ALTER TABLE DnevnikRadna ADD Drzava_Id int null\r\n" +
"                                      ALTER TABLE Dnevnik ADD Drzava_Id int null    ";
    }
}
