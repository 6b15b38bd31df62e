/*
 * Gives the rest of the program access to interest-type rows. DSFinKamataVrste is a public static
 * front that builds a new FinKamataVrsteService for each call and returns its result, while that
 * internal service holds its own EvvarenDataContext for list, add, update and get-by-id. Add and
 * update report success as a bool and swallow exceptions, and update also prints the message. The
 * get-by-id lookup returns null both when the Id is missing and when the query fails.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    public static class DSFinKamataVrste
    {
        public static List<FinKamataVrste> GetAllFinKamataVrste(bool samoAktivni = true)
        {
            var db = new FinKamataVrsteService();
            return db.GetAllFinKamataVrste(samoAktivni);
        }

        public static bool AddFinKamataVrste(FinKamataVrste item)
        {
            var db = new FinKamataVrsteService();
            return db.AddFinKamataVrste(item);
        }

        public static bool UpdateFinKamataVrste(FinKamataVrste item)
        {
            var db = new FinKamataVrsteService();
            return db.UpdateFinKamataVrste(item);
        }

        public static FinKamataVrste GetFinKamataVrsteById(int id)
        {
            var db = new FinKamataVrsteService();
            return db.GetFinKamataVrsteById(id);
        }
    }

    class FinKamataVrsteService
    {
        private EvvarenDataContext db;
        public FinKamataVrsteService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<FinKamataVrste> GetAllFinKamataVrste(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                // With samoAktivni false every row is returned, inactive ones included, and
                // neither branch catches errors.
                return db.FinKamataVrste.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.FinKamataVrste.ToList();
            }
        }

        public bool AddFinKamataVrste(FinKamataVrste item)
        {
            try
            {
                db.FinKamataVrste.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateFinKamataVrste(FinKamataVrste item)
        {
            try
            {
                var row = db.FinKamataVrste.Where(x => x.Id == item.Id).FirstOrDefault();
                // A missing Id yields false without any save, the same result as a failed save.
                if (row == null)
                {
                    return false;
                }
                // SetValues overwrites all matching properties from item, so an item that is only
                // partly filled clears those fields on the stored row.
                db.Entry(row).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        public FinKamataVrste GetFinKamataVrsteById(int id)
        {
            try
            {
                var item = db.FinKamataVrste.Where(x => x.Id == id).FirstOrDefault();
                return item;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

    }
}
