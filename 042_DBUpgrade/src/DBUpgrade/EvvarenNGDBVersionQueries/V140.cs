/*
 * Adds separate PozicijaPDV ids for input and output to PoreznaStopa; both are nullable ints with
 * no foreign key.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V140
    {
        public const string query =
            @"ALTER TABLE PoreznaStopa ADD PozicijaPDVId_Ulazni int null
                                      ALTER TABLE PoreznaStopa ADD PozicijaPDVId_Izlazni int null ";
    }
}
