/*
 * Static wrapper for travel-cost line items: each method constructs a new
 * PutniTroskoviStavkeService, makes the matching call and hands back its result untouched.
 */
using System.Collections.Generic;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    public static class DSPutniTroskoviStavke
    {
        /// <summary>
        /// samoAktivni defaults to true, so a call with no argument passes true on.
        /// </summary>
        public static List<PutniTroskoviStavke> GetAllPutniTroskoviStavke(bool samoAktivni = true)
        {
            PutniTroskoviStavkeService ukService = new PutniTroskoviStavkeService();
            return ukService.GetAllPutniTroskoviStavke(samoAktivni);
        }

        public static bool AddPutniTroskoviStavke(PutniTroskoviStavke item)
        {
            PutniTroskoviStavkeService ukService = new PutniTroskoviStavkeService();
            return ukService.AddPutniTroskoviStavke(item);
        }

        public static bool UpdatePutniTroskoviStavke(PutniTroskoviStavke item)
        {
            PutniTroskoviStavkeService ukService = new PutniTroskoviStavkeService();
            return ukService.UpdatePutniTroskoviStavke(item);
        }

        /// <summary>
        /// A fresh service is built here too, so the returned item is not tracked by the context
        /// that any later Update call uses.
        /// </summary>
        public static PutniTroskoviStavke GetPutniTroskoviStavkeById(int id)
        {
            PutniTroskoviStavkeService ukService = new PutniTroskoviStavkeService();
            return ukService.GetPutniTroskoviStavkeById(id);
        }

    }
}
