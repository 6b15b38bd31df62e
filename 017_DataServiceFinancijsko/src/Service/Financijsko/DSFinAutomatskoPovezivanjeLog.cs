/*
 * Static pass-through for automatic-linking log entries (FinAutomatskoPovezivanjeLog): each method
 * builds a new FinAutomatskoPovezivanjeLogService and returns its result as is. Reads return a
 * single entry by Id or a list, either all entries (active only by default) or all entries sharing
 * one guid. Writes report success as a bool.
 */
using System.Collections.Generic;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
    public static class DSFinAutomatskoPovezivanjeLog
    {
        public static List<FinAutomatskoPovezivanjeLog> GetAllFinAutomatskoPovezivanjeLog(bool samoAktivni = true)
        {
            FinAutomatskoPovezivanjeLogService service = new FinAutomatskoPovezivanjeLogService();
            return service.GetAllFinAutomatskoPovezivanjeLog(samoAktivni);
        }

        /// <summary>
        /// SaveLog passes a guid, a skvezaId and an operator name and leaves building the entry to
        /// the service, whereas AddFinAutomatskoPovezivanjeLog takes a ready-built entry.
        /// </summary>
        public static bool SaveLog(string guid, int skvezaId, string operater)
        {
            FinAutomatskoPovezivanjeLogService service = new FinAutomatskoPovezivanjeLogService();
            return service.SaveLog(guid, skvezaId, operater);
        }

        public static bool AddFinAutomatskoPovezivanjeLog(FinAutomatskoPovezivanjeLog item)
        {
            FinAutomatskoPovezivanjeLogService service = new FinAutomatskoPovezivanjeLogService();
            return service.AddFinAutomatskoPovezivanjeLog(item);
        }

        public static bool UpdateFinAutomatskoPovezivanjeLog(FinAutomatskoPovezivanjeLog item)
        {
            FinAutomatskoPovezivanjeLogService service = new FinAutomatskoPovezivanjeLogService();
            return service.UpdateFinAutomatskoPovezivanjeLog(item);
        }

        public static FinAutomatskoPovezivanjeLog GetFinAutomatskoPovezivanjeLogById(int id)
        {
            FinAutomatskoPovezivanjeLogService service = new FinAutomatskoPovezivanjeLogService();
            return service.GetFinAutomatskoPovezivanjeLogById(id);
        }

        public static List<FinAutomatskoPovezivanjeLog> GetFinAutomatskoPovezivanjeLogByGuid(string guid)
        {
            FinAutomatskoPovezivanjeLogService service = new FinAutomatskoPovezivanjeLogService();
            return service.GetFinAutomatskoPovezivanjeLogByGuid(guid);
        }
    }
}
