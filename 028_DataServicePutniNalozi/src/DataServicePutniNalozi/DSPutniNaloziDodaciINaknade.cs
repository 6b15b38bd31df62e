/*
 * Gives static access to PutniNaloziDodaciINaknade records in the same way as the other facades.
 * Each of its four methods creates a new PutniNaloziDodaciINaknadeService and returns whatever
 * that service returns. Every call therefore works on its own service instance, and nothing is
 * kept between calls.
 */
using System.Collections.Generic;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    public static class DSPutniNaloziDodaciINaknade
    {
        /// <summary>
        /// samoAktivni defaults to true and is passed to the service unchanged.
        /// </summary>
        public static List<PutniNaloziDodaciINaknade> GetAllPutniNaloziDodaciINaknade(bool samoAktivni = true)
        {
            PutniNaloziDodaciINaknadeService pndins = new PutniNaloziDodaciINaknadeService();
            return (pndins.GetAllPutniNaloziDodaciINaknade(samoAktivni));
        }

        public static bool AddPutniNaloziDodaciINaknade(PutniNaloziDodaciINaknade item)
        {
            PutniNaloziDodaciINaknadeService pndins = new PutniNaloziDodaciINaknadeService();
            return (pndins.AddPutniNaloziDodaciINaknade(item));
        }

        /// <summary>
        /// The bool comes straight from the service's update, with no extra checks here.
        /// </summary>
        public static bool UpdatePutniNaloziDodaciINaknade(PutniNaloziDodaciINaknade item)
        {
            PutniNaloziDodaciINaknadeService pndins = new PutniNaloziDodaciINaknadeService();
            return (pndins.UpdatePutniNaloziDodaciINaknade(item));
        }

        public static PutniNaloziDodaciINaknade GetPutniNaloziDodaciINaknadeById(int id)
        {
            PutniNaloziDodaciINaknadeService pndins = new PutniNaloziDodaciINaknadeService();
            return (pndins.GetPutniNaloziDodaciINaknadeById(id));
        }

    }


}
