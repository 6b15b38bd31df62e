/*
 * Loads and saves KontniPlanMaster rows through one EvvarenDataContext owned by each instance and
 * opened in the constructor. Reads hand back lists or one entity. Add and Update call SaveChanges
 * right away and return true only when that succeeds. Most errors are caught and become false or
 * null.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace DataServiceFinancijsko
{
    class KontniPlanMasterService
    {
        private EvvarenDataContext db;
        
        public KontniPlanMasterService()
        {
            db = new EvvarenDataContext(true);

        }

        /// <summary>
        /// Filters to rows whose Aktivan is true unless samoAktivni is false. A failing query
        /// throws to the caller, because there is no try block here.
        /// </summary>
        public List<KontniPlanMaster> GetAllKontniPlanMaster(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.KontniPlanMaster.Where(x => x.Aktivan == true).ToList();
            }
            else
            {
                return db.KontniPlanMaster.ToList();
            }
        }

        public bool AddKontniPlanMaster(KontniPlanMaster item)
        {
            try
            {
                db.KontniPlanMaster.Add(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateKontniPlanMaster(KontniPlanMaster item)
        {
            try
            {
                // Finds the stored row with the same Id in this context. If there is none, false
                // is returned and nothing is saved; otherwise item's values are copied onto it.
                KontniPlanMaster i = db.KontniPlanMaster.Where(x => x.Id == item.Id).FirstOrDefault();
                if (i == null) return false;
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

        public KontniPlanMaster GetKontniPlanMasterById(int id)
        {
            try
            {
                return db.KontniPlanMaster.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }

    }
}
