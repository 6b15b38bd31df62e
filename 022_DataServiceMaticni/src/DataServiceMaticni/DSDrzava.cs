/*
 * Reads and writes Drzava rows. Each static call creates a DrzavaService and with it a new
 * context. Besides list, add, update and lookup by Id, it offers a query that has not run yet and
 * a lookup by part of a name. The list, the query and the name lookup can all filter on the
 * Aktivan flag.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
    public static class DSDrzava
    {
        public static List<Drzava> GetAllDrzava(bool samoAktivni = true)
        {
            DrzavaService helperrelacija = new DrzavaService();
            return helperrelacija.GetAllDrzava(samoAktivni);
        }
        /// <summary>
        /// The returned IQueryable has not been executed. It runs only when enumerated, against the
        /// context created inside this call.
        /// </summary>
        public static IQueryable GetAllDrzavaQueryable(bool samoAktivni = true)
        {
            DrzavaService helperrelacija = new DrzavaService();
            return helperrelacija.GetAllDrzavaQueriable(samoAktivni);
        }
        public static bool AddDrzava(Drzava item)
        {
            DrzavaService helperrelacija = new DrzavaService();
            return helperrelacija.AddDrzava(item);
        }
        public static bool UpdateDrzava(Drzava item)
        {
            DrzavaService helperrelacija = new DrzavaService();
            return helperrelacija.UpdateDrzava(item);
        }
        public static Drzava GetDrzavaById(int id)
        {
            DrzavaService helperrelacija = new DrzavaService();
            return helperrelacija.GetDrzavaById(id);
        }
        public static Drzava GetDrzavaByNaziv(string naziv)
        {
            DrzavaService helperrelacija = new DrzavaService();
            return helperrelacija.GetDrzavaByNaziv(naziv);
        }
    }

    class DrzavaService
    {
        private EvvarenDataContext db;
        public DrzavaService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<Drzava> GetAllDrzava(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.Drzava.Where(x => x.Aktivan).ToList();
            else
                return db.Drzava.ToList();
        }
        /// <summary>
        /// Returns the set, or its Aktivan filter, without calling ToList. Callers can add
        /// operators or bind it before any query reaches the database.
        /// </summary>
        public IQueryable GetAllDrzavaQueriable(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.Drzava.Where(x => x.Aktivan);
            else
                return db.Drzava;
        }
        public bool AddDrzava(Drzava item)
        {
            try
            {
                db.Drzava.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool UpdateDrzava(Drzava item)
        {
            try
            {
                // Loads the row this context tracks by Id and copies the item's values onto it; an
                // unknown Id returns false.
                var o = db.Drzava.Where(x => x.Id == item.Id).FirstOrDefault();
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
        public Drzava GetDrzavaById(int id)
        {
            try
            {
                var item = db.Drzava.Where(x => x.Id == id).FirstOrDefault();
                return item;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal Drzava GetDrzavaByNaziv(string naziv)
        {
            try
            {
                // Keeps only active rows whose Naziv, trimmed and lower-cased, contains the
                // argument treated the same way. For example, " AB " finds a Naziv of "xabz". No
                // ordering is applied, so when several rows match, the first one the database
                // returns wins.
                var item = db.Drzava.Where(x => x.Aktivan == true && x.Naziv.ToLower().Trim().Contains(naziv.ToLower().Trim())).FirstOrDefault();
                return item;
            }
            catch (Exception ex)
            {
                // Errors are printed with a prefix and returned as null, the same value as no
                // match.
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }
    }
}
