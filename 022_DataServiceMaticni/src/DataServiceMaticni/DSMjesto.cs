/*
 * Static entry points for Mjesto data. Every method creates a new MjestoService, and with it a new
 * data context, for that one call. It returns that service's result unchanged, so nothing is
 * cached or shared between calls.
 */
using DataEvvarenMain;
using System.Collections.Generic;

namespace DataServiceMaticni
{
    public static class DSMjesto
    {
        public static List<Mjesto> GetAllMjesto(bool samoAktivni = true)
        {
            MjestoService ms = new MjestoService();
            return ms.GetAllMjesto(samoAktivni);
        }

        public static bool AddMjesto(Mjesto item)
        {
            MjestoService ms = new MjestoService();
            return ms.AddMjesto(item);
        }

        public static bool UpdateMjesto(Mjesto item)
        {
            MjestoService ms = new MjestoService();
            return ms.UpdateMjesto(item);
        }

        public static Mjesto GetMjestoById(int id)
        {
            MjestoService ms = new MjestoService();
            return ms.GetMjestoById(id);
        }

        /// <summary>
        /// This matches by containment, not equality, so a short naziv can return a record with a
        /// longer name.
        /// </summary>
        public static Mjesto GetMjestoByNaziv(string naziv)
        {
            MjestoService ms = new MjestoService();
            return ms.GetMjestoByNaziv(naziv);
        }
    }
}
