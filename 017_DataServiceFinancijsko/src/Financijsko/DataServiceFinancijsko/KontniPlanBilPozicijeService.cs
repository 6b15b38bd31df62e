/*
 * Gives callers static access to KontniPlanBilPozicije data. Every method creates a fresh
 * KontniPlanBilPozicijeService, and so a fresh data context, and passes the call straight through.
 * Results and failure signals (false or null) come back unchanged from the service.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace DataServiceFinancijsko
{
    public static class DSKontniPlanBilPozicije
    {
        public static List<KontniPlanBilPozicije> GetAllKontniPlanBilPozicije(bool samoAktivni = true)
        {
            KontniPlanBilPozicijeService service = new KontniPlanBilPozicijeService();
            return service.GetAllKontniPlanBilPozicije(samoAktivni);
        }

        public static bool AddKontniPlanBilPozicije(KontniPlanBilPozicije item)
        {
            KontniPlanBilPozicijeService service = new KontniPlanBilPozicijeService();
            return service.AddKontniPlanBilPozicije(item);
        }

        public static bool UpdateKontniPlanBilPozicije(KontniPlanBilPozicije item)
        {
            KontniPlanBilPozicijeService service = new KontniPlanBilPozicijeService();
            return service.UpdateKontniPlanBilPozicije(item);
        }

        /// <summary>
        /// Returns null both when no row has this id and when the lookup throws.
        /// </summary>
        public static KontniPlanBilPozicije GetKontniPlanBilPozicijeById(int id)
        {
            KontniPlanBilPozicijeService service = new KontniPlanBilPozicijeService();
            return service.GetKontniPlanBilPozicijeById(id);
        }

    }
}
