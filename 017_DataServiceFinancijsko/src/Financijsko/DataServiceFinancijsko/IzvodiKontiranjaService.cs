/*
 * Exposes IzvodiKontiranja reads and writes as static calls. Each call builds a new
 * IzvodiKontiranjaService, and with it a new data context, then passes its arguments and result
 * through unchanged. Nothing is kept between calls, so an entity returned by one call is not
 * tracked by the context of the next; updates find the row again by Id.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace DataServiceFinancijsko
{
    public static class DSIzvodiKontiranja
    {
        public static List<IzvodiKontiranja> GetAllIzvodiKontiranja(bool samoAktivni = true)
        {
            IzvodiKontiranjaService service = new IzvodiKontiranjaService();
            return service.GetAllIzvodiKontiranja(samoAktivni);
        }

        public static bool AddIzvodiKontiranja(IzvodiKontiranja item)
        {
            IzvodiKontiranjaService service = new IzvodiKontiranjaService();
            return service.AddIzvodiKontiranja(item);
        }

        public static bool UpdateIzvodiKontiranja(IzvodiKontiranja item)
        {
            IzvodiKontiranjaService service = new IzvodiKontiranjaService();
            return service.UpdateIzvodiKontiranja(item);
        }

        public static IzvodiKontiranja GetIzvodiKontiranjaById(int id)
        {
            IzvodiKontiranjaService service = new IzvodiKontiranjaService();
            return service.GetIzvodiKontiranjaById(id);
        }
    }
}
