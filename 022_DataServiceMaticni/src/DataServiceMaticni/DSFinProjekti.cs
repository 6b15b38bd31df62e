/*
 * Reads and writes FinProjekti rows. Each static call creates a FinProjektiService and its own
 * context. Two tests for active rows exist side by side: the general list checks Aktivan alone,
 * while GetAllFinProjektiAktivni also needs JeAktivan to be true. Writes return a bool, and
 * lookups by Id or Sifra return null on a miss or an error.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
    public static class DSFinProjekti
    {
        public static List<FinProjekti> GetAllFinProjekti(bool samoAktivni = true)
        {
            FinProjektiService helperrelacija = new FinProjektiService();
            return helperrelacija.GetAllFinProjekti(samoAktivni);
        }
        public static List<FinProjekti> GetAllFinProjektiAktivni()
        {
            FinProjektiService helperrelacija = new FinProjektiService();
            return helperrelacija.GetAllFinProjektiAktivni();
        }
        public static bool AddFinProjekti(FinProjekti item)
        {
            FinProjektiService helperrelacija = new FinProjektiService();
            return helperrelacija.AddFinProjekti(item);
        }
        public static bool UpdateFinProjekti(FinProjekti item)
        {
            FinProjektiService helperrelacija = new FinProjektiService();
            return helperrelacija.UpdateFinProjekti(item);
        }
        public static FinProjekti GetFinProjektiById(int id)
        {
            FinProjektiService helperrelacija = new FinProjektiService();
            return helperrelacija.GetFinProjektiById(id);
        }
        public static FinProjekti GetFinProjektiBySifra(string sifra)
        {
            FinProjektiService helperrelacija = new FinProjektiService();
            return helperrelacija.GetFinProjektiBySifra(sifra);
        }
    }

    class FinProjektiService
    {
        private EvvarenDataContext db;
        public FinProjektiService()
        {
            db = new EvvarenDataContext(true);
        }
        /// <summary>
        /// This method has no try block, so a database error reaches the caller as an exception,
        /// unlike the lookups below.
        /// </summary>
        public List<FinProjekti> GetAllFinProjekti(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.FinProjekti.Where(x => x.Aktivan).ToList();
            else
                return db.FinProjekti.ToList();
        }
        public bool AddFinProjekti(FinProjekti item)
        {
            try
            {
                db.FinProjekti.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool UpdateFinProjekti(FinProjekti item)
        {
            try
            {
                // Loads the tracked row by Id and copies the incoming values onto it with
                // SetValues. A missing Id returns false before anything is saved.
                var o = db.FinProjekti.Where(x => x.Id == item.Id).FirstOrDefault();
                if (o == null)
                    return false;
                db.Entry(o).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public FinProjekti GetFinProjektiById(int id)
        {
            try
            {
                var item = db.FinProjekti.Where(x => x.Id == id).FirstOrDefault();
                return item;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        public FinProjekti GetFinProjektiBySifra(string sifra)
        {
            try
            {
                // Sifra must match exactly in the query. The first matching row is returned
                // without any ordering.
                var item = db.FinProjekti.Where(x => x.Sifra == sifra).FirstOrDefault();
                return item;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal List<FinProjekti> GetAllFinProjektiAktivni()
        {
            try
            {
                // A row needs Aktivan set and JeAktivan equal to true, so a JeAktivan of null or
                // false leaves it out. For example, a row with Aktivan=true and JeAktivan=null
                // appears in GetAllFinProjekti but not here.
                var item = db.FinProjekti.Where(x => x.Aktivan && x.JeAktivan != null && x.JeAktivan == true).ToList();
                return item;
            }
            catch (Exception)
            {
                // A failure returns null, not an empty list, so callers must check for null before
                // looping over the result.
                return null;
            }
        }
    }
}
