/*
 * Wraps KontniPlanMasterService in static methods, each of which creates its own service and data
 * context and forwards the call unchanged. Calls share no state, so every call reads from or
 * writes to the database through a new context.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace DataServiceFinancijsko
{
    public static class DSKontniPlanMaster
    {
        public static List<KontniPlanMaster> GetAllKontniPlanMaster(bool samoAktivni = true)
        {
            KontniPlanMasterService service = new KontniPlanMasterService();
            return service.GetAllKontniPlanMaster(samoAktivni);
        }

        public static bool AddKontniPlanMaster(KontniPlanMaster item)
        {
            KontniPlanMasterService service = new KontniPlanMasterService();
            return service.AddKontniPlanMaster(item);
        }

        /// <summary>
        /// Returns false when the service finds no row with item.Id or when saving fails.
        /// </summary>
        public static bool UpdateKontniPlanMaster(KontniPlanMaster item)
        {
            KontniPlanMasterService service = new KontniPlanMasterService();
            return service.UpdateKontniPlanMaster(item);
        }

        public static KontniPlanMaster GetKontniPlanMasterById(int id)
        {
            KontniPlanMasterService service = new KontniPlanMasterService();
            return service.GetKontniPlanMasterById(id);
        }
    }
}
