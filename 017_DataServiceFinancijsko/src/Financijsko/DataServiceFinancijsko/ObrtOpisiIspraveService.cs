/*
 * Forwards ObrtOpisiIsprave reads and writes to a new ObrtOpisiIspraveService on every call, so
 * each call gets its own data context. Return values, including false and null on failure, pass
 * through unchanged.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace DataServiceFinancijsko
{
    public static class DSObrtOpisiIsprave
    {
        public static List<ObrtOpisiIsprave> GetAllObrtOpisiIsprave(bool samoAktivni = true)
        {
            ObrtOpisiIspraveService service = new ObrtOpisiIspraveService();
            return service.GetAllObrtOpisiIsprave(samoAktivni);
        }

        public static bool AddObrtOpisiIsprave(ObrtOpisiIsprave item)
        {
            ObrtOpisiIspraveService service = new ObrtOpisiIspraveService();
            return service.AddObrtOpisiIsprave(item);
        }

        public static bool UpdateObrtOpisiIsprave(ObrtOpisiIsprave item)
        {
            ObrtOpisiIspraveService service = new ObrtOpisiIspraveService();
            return service.UpdateObrtOpisiIsprave(item);
        }

        /// <summary>
        /// Null means either that no row has this id or that the lookup threw.
        /// </summary>
        public static ObrtOpisiIsprave GetObrtOpisiIspraveById(int id)
        {
            ObrtOpisiIspraveService service = new ObrtOpisiIspraveService();
            return service.GetObrtOpisiIspraveById(id);
        }
    }
}
