/*
 * Adds a nullable XmlPotpisan text column and a nullable isXmlPreuzetPotpisan flag to
 * eRacun_Dostavljen.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V371
    {
        public const string query = @"

    ALTER TABLE eRacun_Dostavljen ADD XmlPotpisan VARCHAR(MAX) NULL;
    ALTER TABLE eRacun_Dostavljen ADD isXmlPreuzetPotpisan BIT NULL;
";
    }
}
