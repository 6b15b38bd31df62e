/*
 * Static entry point for vehicle-ownership records. Each method creates a new
 * PutniNaloziVlasnistvoVozilaService, and with it a new EvvarenDataContext, makes one call and
 * returns the result unchanged, so no tracked state carries over between calls.
 */
using System.Collections.Generic;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziVlasnistvoVozila
    {
        public static List<PutniNaloziVlasnistvoVozila> GetAllPutniNaloziVlasnistvoVozila(bool samoAktivni = true)
        {
            // With samoAktivni left at its default of true, only rows whose Aktivan is true come
            // back.
            PutniNaloziVlasnistvoVozilaService ukService = new PutniNaloziVlasnistvoVozilaService();
            return ukService.GetAllPutniNaloziVlasnistvoVozila(samoAktivni);
        }

        public static bool AddPutniNaloziVlasnistvoVozila(PutniNaloziVlasnistvoVozila item)
        {
            PutniNaloziVlasnistvoVozilaService ukService = new PutniNaloziVlasnistvoVozilaService();
            return ukService.AddPutniNaloziVlasnistvoVozila(item);
        }

        /// <summary>
        /// An object loaded by an earlier call works here, because the service finds the row again
        /// by Id in its own context.
        /// </summary>
        public static bool UpdatePutniNaloziVlasnistvoVozila(PutniNaloziVlasnistvoVozila item)
        {
            PutniNaloziVlasnistvoVozilaService ukService = new PutniNaloziVlasnistvoVozilaService();
            return ukService.UpdatePutniNaloziVlasnistvoVozila(item);
        }

        public static PutniNaloziVlasnistvoVozila GetPutniNaloziVlasnistvoVozilaById(int id)
        {
            PutniNaloziVlasnistvoVozilaService ukService = new PutniNaloziVlasnistvoVozilaService();
            return ukService.GetPutniNaloziVlasnistvoVozilaById(id);
        }

    }
}
