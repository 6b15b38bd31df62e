/*
 * Adds two SEPA file columns to ProtokolTransakcijePlacanja and ProtokolVrstaTroska_Id to
 * Protokol. ProtokolVrstaTroska_Id must exist before V147 puts a foreign key on it, and all three
 * columns are nullable, so old rows read NULL.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V145
    {
        public const string query =
            @"ALTER TABLE ProtokolTransakcijePlacanja ADD GrupaUnutarSepaDatoteke varchar(250) null default '' 
                                      ALTER TABLE ProtokolTransakcijePlacanja ADD DatumVrijemeSepaDatoteke DateTime null
                                      ALTER TABLE Protokol ADD ProtokolVrstaTroska_Id int null


                                    ";
    }
}
