/*
 * Public static entry point for travel-purpose records. Each method creates a new
 * PutniNaloziSvrhaPutovanjaService, passes its argument through unchanged and hands back the
 * service's result as is.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Data.Entity;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziSvrhaPutovanja
    {
        /// <summary>
        /// samoAktivni defaults to true here and is passed on as given.
        /// </summary>
        public static List<PutniNaloziSvrhaPutovanja> GetAllPutniNaloziSvrhaPutovanja(bool samoAktivni = true)
        {
            PutniNaloziSvrhaPutovanjaService putniNaloziSvrhaPutovanjaService = new PutniNaloziSvrhaPutovanjaService();
            return putniNaloziSvrhaPutovanjaService.GetAllPutniNaloziSvrhaPutovanja(samoAktivni);
        }

        public static bool AddPutniNaloziSvrhaPutovanja(PutniNaloziSvrhaPutovanja item)
        {
            PutniNaloziSvrhaPutovanjaService putniNaloziSvrhaPutovanjaService = new PutniNaloziSvrhaPutovanjaService();
            return putniNaloziSvrhaPutovanjaService.AddPutniNaloziSvrhaPutovanja(item);
        }

        public static bool UpdatePutniNaloziSvrhaPutovanja(PutniNaloziSvrhaPutovanja item)
        {
            PutniNaloziSvrhaPutovanjaService putniNaloziSvrhaPutovanjaService = new PutniNaloziSvrhaPutovanjaService();
            return putniNaloziSvrhaPutovanjaService.UpdatePutniNaloziSvrhaPutovanja(item);
        }

        /// <summary>
        /// Whatever the service returns for this id, including null, goes to the caller without any
        /// check.
        /// </summary>
        public static PutniNaloziSvrhaPutovanja GetPutniNaloziSvrhaPutovanjaById(int id)
        {
            PutniNaloziSvrhaPutovanjaService putniNaloziSvrhaPutovanjaService = new PutniNaloziSvrhaPutovanjaService();
            var result = putniNaloziSvrhaPutovanjaService.GetPutniNaloziSvrhaPutovanjaById(id);
            return result;
        }
    }
}
