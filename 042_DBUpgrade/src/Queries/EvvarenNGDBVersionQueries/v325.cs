/*
 * Adds currency fields to the eRacun tables: a smallint ValutaId on eRacunDokumentZaglavlje and a
 * varchar(50) OznakaValute on each of the eight eRacun_ tables. All of them are nullable, so
 * existing rows stay valid until V326 fills them.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V325
    {
        public const string query = @"ALTER TABLE eRacunDokumentZaglavlje	ADD	ValutaId smallint null
ALTER TABLE eRacun_Dostavljen				ADD OznakaValute varchar(50) NULL
ALTER TABLE eRacun_Izlazni					ADD OznakaValute varchar(50) NULL
ALTER TABLE eRacun_Neuspjeh					ADD OznakaValute varchar(50) NULL
ALTER TABLE eRacun_Opomene					ADD OznakaValute varchar(50) NULL
ALTER TABLE eRacun_OpomeneUlazne			ADD OznakaValute varchar(50) NULL
ALTER TABLE eRacun_Otkazani					ADD OznakaValute varchar(50) NULL
ALTER TABLE eRacun_Poslani					ADD OznakaValute varchar(50) NULL
ALTER TABLE eRacun_Ulazni					ADD OznakaValute varchar(50) NULL";
    }
}
