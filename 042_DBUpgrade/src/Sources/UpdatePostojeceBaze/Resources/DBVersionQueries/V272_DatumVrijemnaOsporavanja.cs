/*
 * Adds a nullable datetime column DatumVrijemeOsporenja to eRacun_Ulazni.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V272
    {
        public const string query =

 $@"ALTER TABLE eRacun_Ulazni add DatumVrijemeOsporenja DateTime null";
    }
}
