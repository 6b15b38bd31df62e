/*
 * Adds to ProtukontaDnevnik the ValutaEURId, IznosEUR and TecajVrijednostEUR columns that V331
 * fills, and adds ValutaId and DonosDevizni columns to Blagajna. All of these columns are
 * nullable.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V329
    {
        public const string query = @" 
            ALTER TABLE ProtukontaDnevnik							ADD ValutaEURId smallint null
            ALTER TABLE ProtukontaDnevnik							ADD IznosEUR decimal(15,2) null
            ALTER TABLE ProtukontaDnevnik							ADD TecajVrijednostEUR decimal(15,6) null
            ALTER TABLE Blagajna							        ADD ValutaId smallint null
            ALTER TABLE Blagajna							        ADD DonosDevizni decimal(15,2) null

";
    }
}
