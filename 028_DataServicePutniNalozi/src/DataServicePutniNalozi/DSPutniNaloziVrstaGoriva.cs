/*
 * Static facade over PutniNaloziVrstaGorivaService for fuel-type lookups. Every method builds a
 * fresh service, and therefore a fresh data context, for one call, so results from different calls
 * are not tracked by the same context.
 */
using System.Collections.Generic;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziVrstaGoriva
    {
        public static List<PutniNaloziVrstaGoriva> GetAllPutniNaloziVrstaGoriva(bool samoAktivni = true)
        {
            PutniNaloziVrstaGorivaService ukService = new PutniNaloziVrstaGorivaService();
            return ukService.GetAllPutniNaloziVrstaGoriva(samoAktivni);
        }

        /// <summary>
        /// Returns false instead of throwing when saving fails.
        /// </summary>
        public static bool AddPutniNaloziVrstaGoriva(PutniNaloziVrstaGoriva item)
        {
            PutniNaloziVrstaGorivaService ukService = new PutniNaloziVrstaGorivaService();
            return ukService.AddPutniNaloziVrstaGoriva(item);
        }

        public static bool UpdatePutniNaloziVrstaGoriva(PutniNaloziVrstaGoriva item)
        {
            PutniNaloziVrstaGorivaService ukService = new PutniNaloziVrstaGorivaService();
            return ukService.UpdatePutniNaloziVrstaGoriva(item);
        }

        /// <summary>
        /// Returns null both when no row has the id and when the query fails.
        /// </summary>
        public static PutniNaloziVrstaGoriva GetPutniNaloziVrstaGorivaById(int id)
        {
            PutniNaloziVrstaGorivaService ukService = new PutniNaloziVrstaGorivaService();
            return ukService.GetPutniNaloziVrstaGorivaById(id);
        }

    }
}
