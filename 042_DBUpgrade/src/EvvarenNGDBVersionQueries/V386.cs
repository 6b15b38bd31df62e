/*
 * Adds a nullable DatumIzdavanja datetime to Protokol; existing rows read NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V386
    {
        public const string query = @"

        ALTER TABLE Protokol ADD DatumIzdavanja DATETIME NULL;

        ";
    }    

}
