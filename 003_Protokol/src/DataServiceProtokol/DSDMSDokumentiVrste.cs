/*
 * Static entry points for DMSDokumentiVrste rows that list, insert, update and fetch by Id. Each
 * method creates a new DMSDokumentiVrsteService and returns its result unchanged.
 */
using DataEvvarenMain;
using System.Collections.Generic;

namespace DataServiceProtokol
{
    public static class DSDMSDokumentiVrste
    {
        /// <summary>
        /// A new service instance per call means no state is kept between calls.
        /// </summary>
        public static List<DMSDokumentiVrste> GetAllDMSDokumentiVrste(bool samoAktivni = true)
        {
            DMSDokumentiVrsteService serv = new DMSDokumentiVrsteService();
            return serv.GetAllDMSDokumentiVrste(samoAktivni);
        }
        public static bool AddDMSDokumentiVrste(DMSDokumentiVrste item)
        {
            DMSDokumentiVrsteService serv = new DMSDokumentiVrsteService();
            return serv.AddDMSDokumentiVrste(item);
        }

        public static bool UpdateDMSDokumentiVrste(DMSDokumentiVrste item)
        {
            DMSDokumentiVrsteService serv = new DMSDokumentiVrsteService();
            return serv.UpdateDMSDokumentiVrste(item);
        }

        public static DMSDokumentiVrste GetDMSDokumentiVrsteById(int id)
        {
            DMSDokumentiVrsteService serv = new DMSDokumentiVrsteService();
            return serv.GetDMSDokumentiVrsteById(id);
        }
    }
}
