/*
 * Looks up and adds PozicijaPdv rows. Each DSPozicijePDV method creates a new ServicePozPDV with
 * its own EvvarenDataContext and forwards the call. Both lookups search only rows whose Aktivan is
 * true and return the first match, or null when nothing matches or the query fails.
 */
namespace DataServiceFinancijsko
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class DSPozicijePDV
    {
        public static List<DataEvvarenMain.PozicijaPdv> GetAll()
        {
            DataServiceFinancijsko.ServicePozPDV service = new ServicePozPDV();
            return service.GetAll();
        }

        public static bool AddPozicijaPdv(DataEvvarenMain.PozicijaPdv item)
        {
            DataServiceFinancijsko.ServicePozPDV service = new DataServiceFinancijsko.ServicePozPDV();
            return service.AddPozicijaPdv(item);
        }


        public static DataEvvarenMain.PozicijaPdv GetByGrupaAndPozicija(string grupa, int pozicija)
        {
            DataServiceFinancijsko.ServicePozPDV service = new DataServiceFinancijsko.ServicePozPDV();
            return service.GetByGrupaAndPozicija(grupa, pozicija);

        }
        public static DataEvvarenMain.PozicijaPdv GetProlaznaStavka()
        {
            DataServiceFinancijsko.ServicePozPDV service = new DataServiceFinancijsko.ServicePozPDV();
            return service.GetProlaznaStavka();

        }
    }

    public class ServicePozPDV
    {
        DataEvvarenMain.EvvarenDataContext db { get; set; } = null;
        public ServicePozPDV()
        {
            db = new DataEvvarenMain.EvvarenDataContext(true);
        }

        internal bool AddPozicijaPdv(DataEvvarenMain.PozicijaPdv item)
        {
            try
            {
                // item itself is attached and saved; any exception from Add or SaveChanges becomes
                // false.
                db.PozicijaPdv.Add(item);
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        internal List<DataEvvarenMain.PozicijaPdv> GetAll()
        {
            try
            {
                // An empty table yields an empty list, while an error yields null, so callers need
                // to check for both.
                return db.PozicijaPdv.ToList<DataEvvarenMain.PozicijaPdv>();
            }
            catch
            {
                return null;
            }
        }

        internal DataEvvarenMain.PozicijaPdv GetByGrupaAndPozicija(string grupa, int pozicija)
        {
            try
            {
                // The literal text "NULL" selects rows whose GrupaPdv is null or empty. For
                // example, grupa "NULL" with pozicija 5 matches an active row that has GrupaPdv
                // null and PozicijaPdv1 equal to 5.
                if (grupa == "NULL")
                {
                    return db.PozicijaPdv.Where(x => x.Aktivan == true && ((x.GrupaPdv == null) || (x.GrupaPdv == "")) && x.PozicijaPdv1 == pozicija).FirstOrDefault();
                }
                else
                {
                    // Both sides are upper-cased, so grupa "a" matches a stored GrupaPdv of "A".
                    return db.PozicijaPdv.Where(x => x.Aktivan == true && x.GrupaPdv.ToUpper() == grupa.ToUpper() && x.PozicijaPdv1 == pozicija).FirstOrDefault();
                }

            }
            catch
            {
                return null;
            }
        }
        internal DataEvvarenMain.PozicijaPdv GetProlaznaStavka()
        {
            try
            {
                // Opis is lowercased before the search, so any capitalisation of "prolazna stavka"
                // matches. There is no OrderBy, so when several active rows match, which one is
                // returned depends on the query order.
                return db.PozicijaPdv.Where(x => x.Aktivan == true && x.Opis.ToLower().Contains("prolazna stavka")).FirstOrDefault();

            }
            catch
            {
                return null;
            }
        }
    }
}
