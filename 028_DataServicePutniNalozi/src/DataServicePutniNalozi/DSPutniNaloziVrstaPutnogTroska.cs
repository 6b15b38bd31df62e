/*
 * Static access to travel-expense types that passes each request to a new
 * PutniNaloziVrstaPutnogTroskaService. Since every call opens its own data context, nothing is
 * cached between calls, and two reads of the same id give separate objects.
 */
using System.Collections.Generic;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziVrstaPutnogTroska
    {
        /// <summary>
        /// Passing false drops the Aktivan filter and returns every row.
        /// </summary>
        public static List<PutniNaloziVrstaPutnogTroska> GetAllPutniNaloziVrstaPutnogTroska(bool samoAktivni = true)
        {
            PutniNaloziVrstaPutnogTroskaService ukService = new PutniNaloziVrstaPutnogTroskaService();
            return ukService.GetAllPutniNaloziVrstaPutnogTroska(samoAktivni);
        }

        public static bool AddPutniNaloziVrstaPutnogTroska(PutniNaloziVrstaPutnogTroska item)
        {
            PutniNaloziVrstaPutnogTroskaService ukService = new PutniNaloziVrstaPutnogTroskaService();
            return ukService.AddPutniNaloziVrstaPutnogTroska(item);
        }

        /// <summary>
        /// True only when a row with item.Id exists and the save succeeds; an unknown Id gives
        /// false, not an insert.
        /// </summary>
        public static bool UpdatePutniNaloziVrstaPutnogTroska(PutniNaloziVrstaPutnogTroska item)
        {
            PutniNaloziVrstaPutnogTroskaService ukService = new PutniNaloziVrstaPutnogTroskaService();
            return ukService.UpdatePutniNaloziVrstaPutnogTroska(item);
        }

        public static PutniNaloziVrstaPutnogTroska GetPutniNaloziVrstaPutnogTroskaById(int id)
        {
            PutniNaloziVrstaPutnogTroskaService ukService = new PutniNaloziVrstaPutnogTroskaService();
            return ukService.GetPutniNaloziVrstaPutnogTroskaById(id);
        }

    }
}
