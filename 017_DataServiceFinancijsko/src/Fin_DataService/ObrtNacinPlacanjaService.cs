/*
 * Static entry points for ObrtNacinPlacanja records, declared in namespace DataEvvarenFinancijsko.
 * Each call creates a new ObrtNacinPlacanjaService with its own data context and returns that
 * service's result.
 */
using DataEvvarenMain;
using System.Collections.Generic;

namespace DataEvvarenFinancijsko
{
    public static class DSObrtNacinPlacanja
    {
        public static List<ObrtNacinPlacanja> GetAllObrtNacinPlacanja(bool samoAktivni = true)
        {
            ObrtNacinPlacanjaService eds = new ObrtNacinPlacanjaService();
            return eds.GetAllObrtNacinPlacanja(samoAktivni);
        }
        public static bool AddObrtNacinPlacanja(ObrtNacinPlacanja item)
        {
            ObrtNacinPlacanjaService eds = new ObrtNacinPlacanjaService();
            return eds.AddObrtNacinPlacanja(item);
        }

        public static bool UpdateObrtNacinPlacanja(ObrtNacinPlacanja item)
        {
            ObrtNacinPlacanjaService eds = new ObrtNacinPlacanjaService();
            return eds.UpdateObrtNacinPlacanja(item);
        }

        /// <summary>
        /// Returns null when no row has this id or when the lookup fails.
        /// </summary>
        public static ObrtNacinPlacanja GetObrtNacinPlacanjaById(int id)
        {
            ObrtNacinPlacanjaService eds = new ObrtNacinPlacanjaService();
            return eds.GetObrtNacinPlacanjaById(id);
        }
    }
}
