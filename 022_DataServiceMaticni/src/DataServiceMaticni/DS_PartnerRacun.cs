/*
 * Static entry points for reading, adding and updating partner account records, each forwarding to
 * a service that queries the data context through Entity Framework. Every public call builds a new
 * PartnerRacunService and so a new EvvarenDataContext, so no tracked entities or pending changes
 * carry over between calls. Reads return lists, single records or null, and writes report success
 * as a bool.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceMaticni
{
    public static class DSPartnerRacun
    {
        public static List<PartnerRacun> GetAllPartnerRacun(bool samoAktivni = true)
        {
            // A fresh service per call means the entity returned here is tracked by a context that
            // nothing else uses afterwards.
            PartnerRacunService partnerRacunService = new PartnerRacunService();
            return partnerRacunService.GetAllPartnerRacun(samoAktivni);
        }

        public static bool AddPartnerRacun(PartnerRacun item)
        { 
            PartnerRacunService partnerRacunService = new PartnerRacunService();
            return partnerRacunService.AddPartnerRacun(item);
        }

        public static bool UpdatePartnerRacun(PartnerRacun item)
        {
            PartnerRacunService partnerRacunService = new PartnerRacunService();
            return partnerRacunService.UpdatePartnerRacun(item);
        }
        public static PartnerRacun GetPartnerRacunById(int id)
        {
            PartnerRacunService partnerRacunService = new PartnerRacunService();
            return partnerRacunService.GetPartnerRacunById(id);
        }
        public static PartnerRacun GetPartnerRacunByPartnerIdAndIban(int id,string iban)
        {
            PartnerRacunService partnerRacunService = new PartnerRacunService();
            return partnerRacunService.GetPartnerRacunByPartnerIdAndIban(id,iban);
        }
        public static List<PartnerRacun> GetByPartnerId(int id)
        {
            PartnerRacunService partnerRacunService = new PartnerRacunService();
            return partnerRacunService.GetByPartnerId(id);

        }



    }
    /// <summary>
    /// Holds one data context for its whole lifetime, and every query and save in this class goes
    /// through that context.
    /// </summary>
    internal class PartnerRacunService
    {
        private EvvarenDataContext db;

        public PartnerRacunService()
        {
            db = new EvvarenDataContext(true);
        }


        public List<PartnerRacun> GetAllPartnerRacun(bool samoAktivni = true)
        {
            // With samoAktivni true, only rows whose Aktivan flag is set are returned; with false,
            // every row is returned.
            if (samoAktivni)
            {
                return db.PartnerRacun.Where(x => x.Aktivan).ToList();
            }
            return db.PartnerRacun.ToList();
        }

        public List<PartnerRacun> GetByPartnerId(int ID)
        {
            try
            {
                // Only active accounts of the given partner are returned, with Partner and Banka
                // loaded in the same query so callers can read them after the call. On an
                // exception the result is null rather than an empty list.
                var result =  db.PartnerRacun.Where(x=>x.Aktivan && x.Partner_Id == ID)
                    .Include(x => x.Partner)
                    .Include(x=>x.Banka).ToList();
                return result;
            }catch
            {
                return null;
            }
        }

        public bool AddPartnerRacun(PartnerRacun item) {
            try { 
                db.PartnerRacun.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                // Any failure in Add or SaveChanges becomes false, and the exception is not
                // logged.
                return false;
            }
        }

        public bool UpdatePartnerRacun(PartnerRacun item)
        {
            try
            {
                // The stored row is loaded by Id, then SetValues copies item's property values
                // onto that tracked entity, so the save writes only changed columns.
                PartnerRacun e = db.PartnerRacun.Where(x => x.Id == item.Id).FirstOrDefault();
                if (e == null)
                {
                    // An unknown Id returns false without saving anything.
                    return false;
                }
                db.Entry(e).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }


        public PartnerRacun GetPartnerRacunById(int id)
        {
            try
            {
                // Null here means either no row with that Id or a query error.
                return db.PartnerRacun.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        internal PartnerRacun GetPartnerRacunByPartnerIdAndIban(int id, string iban)
        {
            try
            {
                // An inactive account with a matching partner and IBAN is not found, so null is
                // returned.
                return db.PartnerRacun.Where(x => x.Partner_Id == id && x.IBAN == iban && x.Aktivan).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine("Greška:" + e.Message);
                return null;
            }
        }
    }
}
