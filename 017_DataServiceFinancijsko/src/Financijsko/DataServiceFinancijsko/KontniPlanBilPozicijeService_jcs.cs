/*
 * Keeps one EvvarenDataContext per instance and runs KontniPlanBilPozicije queries and saves
 * against it. Each write calls SaveChanges itself, so a successful Add or Update is already stored
 * in the database when true comes back.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;


namespace DataServiceFinancijsko
{
    class KontniPlanBilPozicijeService
    {
        private EvvarenDataContext db;
        
        public KontniPlanBilPozicijeService()
        {
            db = new EvvarenDataContext(true);

        }

        /// <summary>
        /// Returns only Aktivan rows by default; pass false to include inactive ones. Exceptions
        /// here are not caught.
        /// </summary>
        public List<KontniPlanBilPozicije> GetAllKontniPlanBilPozicije(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.KontniPlanBilPozicije.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.KontniPlanBilPozicije.ToList();
            }
        }

        /// <summary>
        /// Any exception from Add or SaveChanges is swallowed and reported only as false, and no
        /// message is written.
        /// </summary>
        public bool AddKontniPlanBilPozicije(KontniPlanBilPozicije item)
        {
            try
            {
                db.KontniPlanBilPozicije.Add(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateKontniPlanBilPozicije(KontniPlanBilPozicije item)
        {
            try
            {
                KontniPlanBilPozicije i = db.KontniPlanBilPozicije.Where(x => x.Id == item.Id).FirstOrDefault();
                if (i == null) return false;
                // SetValues copies item's property values onto the entity i that this context
                // loaded, and SaveChanges then writes them out.
                db.Entry(i).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }

        public KontniPlanBilPozicije GetKontniPlanBilPozicijeById(int id)
        {
            try
            {
                return db.KontniPlanBilPozicije.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }


    }
}
