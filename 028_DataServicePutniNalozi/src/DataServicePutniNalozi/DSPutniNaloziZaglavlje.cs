/*
 * Static access to travel-order headers. Each method creates a new PutniNaloziZaglavljeService for
 * a single call and returns its result, so no context is shared between fetching the next number
 * and adding the header that uses it.
 */
using System.Collections.Generic;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziZaglavlje
    {
        public static List<PutniNaloziZaglavlje> GetAllPutniNaloziZaglavlje(bool samoAktivni = true)
        {
            PutniNaloziZaglavljeService ukService = new PutniNaloziZaglavljeService();
            return ukService.GetAllPutniNaloziZaglavlje(samoAktivni);
        }
        /// <summary>
        /// Can return null rather than an empty list if the query fails; the operator filter
        /// compares KorisnikId with operaterId.
        /// </summary>
        public static List<PutniNaloziZaglavlje> GetAllPutniNaloziZaglavljeByOperaterId(string operaterId, bool samoAktivni = true)
        {
            PutniNaloziZaglavljeService ukService = new PutniNaloziZaglavljeService();
            return ukService.GetAllPutniNaloziZaglavljeByOperater(operaterId, samoAktivni);
        }
        public static bool AddPutniNaloziZaglavlje(PutniNaloziZaglavlje item)
        {
            PutniNaloziZaglavljeService ukService = new PutniNaloziZaglavljeService();
            return ukService.AddPutniNaloziZaglavlje(item);
        }

        public static bool UpdatePutniNaloziZaglavlje(PutniNaloziZaglavlje item)
        {
            PutniNaloziZaglavljeService ukService = new PutniNaloziZaglavljeService();
            return ukService.UpdatePutniNaloziZaglavlje(item);
        }

        public static PutniNaloziZaglavlje GetPutniNaloziZaglavljeById(int id)
        {
            PutniNaloziZaglavljeService ukService = new PutniNaloziZaglavljeService();
            return ukService.GetPutniNaloziZaglavljeById(id);
        }
        /// <summary>
        /// Gives the highest Broj among active headers of the current calendar year plus one, or 1
        /// when there are none; for example, numbers 1 to 7 in use give 8.
        /// </summary>
        public static int GetNextPutniNaloziBroj()
        {
            PutniNaloziZaglavljeService ukService = new PutniNaloziZaglavljeService();
            return ukService.GetNextPutniNaloziBroj();
        }

    }
}
