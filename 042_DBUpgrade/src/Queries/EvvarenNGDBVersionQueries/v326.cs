/*
 * Fills the columns V325 adds, with no WHERE clause, so every existing row changes. ValutaId
 * becomes 1 on eRacunDokumentZaglavlje, and OznakaValute becomes 'HRK' on the eRacun_ tables.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V326
    {
        public const string query = @"UPDATE eRacunDokumentZaglavlje SET ValutaId = 1
UPDATE eRacun_Dostavljen SET OznakaValute = 'HRK'
UPDATE eRacun_Izlazni SET OznakaValute = 'HRK'
UPDATE eRacun_Neuspjeh SET OznakaValute = 'HRK'
UPDATE eRacun_Opomene SET OznakaValute = 'HRK'
UPDATE eRacun_Opomene SET OznakaValute = 'HRK'
UPDATE eRacun_OpomeneUlazne SET OznakaValute = 'HRK'
UPDATE eRacun_Otkazani SET OznakaValute = 'HRK'
UPDATE eRacun_Poslani SET OznakaValute = 'HRK'
UPDATE eRacun_Ulazni SET OznakaValute = 'HRK'";
    }
}
