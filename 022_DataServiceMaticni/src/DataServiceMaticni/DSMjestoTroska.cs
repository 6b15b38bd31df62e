/*
 * Static entry points for MjestoTroska data. Each method builds a new MjestoTroskaService, so
 * every call uses its own data context and returns that service's result, including false or null
 * on failure.
 */
using DataEvvarenMain;
using System.Collections.Generic;

namespace DataServiceMaticni
{
    public static class DSMjestoTroska
    {
        public static List<MjestoTroska> GetAllMjestoTroska(bool samoAktivni = true)
        {
            MjestoTroskaService ms = new MjestoTroskaService();
            return ms.GetAllMjestoTroska(samoAktivni);
        }

        public static bool AddMjestoTroska(MjestoTroska item)
        {
            MjestoTroskaService ms = new MjestoTroskaService();
            return ms.AddMjestoTroska(item);
        }

        public static bool UpdateMjestoTroska(MjestoTroska item)
        {
            MjestoTroskaService ms = new MjestoTroskaService();
            return ms.UpdateMjestoTroska(item);
        }

        public static MjestoTroska GetMjestoTroskaById(int id)
        {
            MjestoTroskaService ms = new MjestoTroskaService();
            return ms.GetMjestoTroskaById(id);
        }

        /// <summary>
        /// The default is the first record that is both active and flagged Osnovno, or null if no
        /// record matches.
        /// </summary>
        public static MjestoTroska GetDefaultMjestoTroska()
        {
            MjestoTroskaService ms = new MjestoTroskaService();
            return ms.GetDefaultMjestoTroska();
        }
    }
}
