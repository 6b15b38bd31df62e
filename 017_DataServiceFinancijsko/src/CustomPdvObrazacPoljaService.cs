/*
 * Reads and writes CustomPdvObrazacPolja records through an EvvarenDataContext. The public static
 * class is only a front. Each of its methods builds a fresh CustomPdvObrazacPoljaService, which
 * opens its own context, and forwards the call to it, so no entity tracking or state carries over
 * from one call to the next. Writes report success as a bool and turn any exception into false.
 * Lookups return null when nothing matches or when the query throws.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Linq;

namespace DataServiceFinancijsko
{
   public static class DSCustomPdvObrazacPolja
    {
        public static List<CustomPdvObrazacPolja> GetAllCustomPdvObrazacPolja(bool samoAktivni = true)
        {
            var q = new CustomPdvObrazacPoljaService();
            return q.GetAllCustomPdvObrazacPolja(samoAktivni);
        }

        public static CustomPdvObrazacPolja GetCustoPdvObrazacItemByGodinaAndMjesec(int godina, int mjesec, bool naplReal)
        {
            var q = new CustomPdvObrazacPoljaService();
            return q.GetCustoPdvObrazacItemByGodinaAndMjesec(godina, mjesec, naplReal);
        }

        public static bool AddCustomPdvObrazacPolja(CustomPdvObrazacPolja item)
        {
            var q = new CustomPdvObrazacPoljaService();
            return q.AddCustomPdvObrazacPolja(item);
        }

        public static bool UpdateCustomPdvObrazacPolja(CustomPdvObrazacPolja item)
        {
            var q = new CustomPdvObrazacPoljaService();
            return q.UpdateCustomPdvObrazacPolja(item);
        }

        public static bool RemoveCustomPdvObrazacPolja(CustomPdvObrazacPolja item)
        {
            var q = new CustomPdvObrazacPoljaService();
            return q.RemoveCustomPdvObrazacPolja(item);
        }

        public static CustomPdvObrazacPolja GetCustomPdvObrazacPoljaById(int id)
        {
            var q = new CustomPdvObrazacPoljaService();
            return q.GetCustomPdvObrazacPoljaById(id);
        }
    }
    class CustomPdvObrazacPoljaService
    {
        private EvvarenDataContext db;

        public CustomPdvObrazacPoljaService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<CustomPdvObrazacPolja> GetAllCustomPdvObrazacPolja(bool samoAktivni = true)
        {
            // With samoAktivni true, the default, only rows whose Aktivan flag is set are loaded;
            // false returns every row, inactive ones included.
            if (samoAktivni)
            {
                return db.CustomPdvObrazacPolja.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.CustomPdvObrazacPolja.ToList();
            }
        }

        public bool AddCustomPdvObrazacPolja(CustomPdvObrazacPolja item)
        {
            try
            {
                // A failure in Add or SaveChanges, such as a constraint violation, ends in false
                // and the exception is discarded unlogged, so callers cannot tell the cause.
                db.CustomPdvObrazacPolja.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public bool UpdateCustomPdvObrazacPolja(CustomPdvObrazacPolja item)
        {
            try
            {
                // Loads the stored row by Id so this context tracks it; an item whose Id matches
                // no row gives false, never an insert.
                var newItem = db.CustomPdvObrazacPolja.Where(x=>x.Id == item.Id).FirstOrDefault();
                if (newItem == null)
                {
                    return false;
                }
                // SetValues copies item's property values onto the tracked row by property name;
                // navigation properties are not copied.
                db.Entry(newItem).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public CustomPdvObrazacPolja GetCustomPdvObrazacPoljaById(int id)
        {
            try
            {
                return db.CustomPdvObrazacPolja.Where(x => x.Id == id).FirstOrDefault();

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal CustomPdvObrazacPolja GetCustoPdvObrazacItemByGodinaAndMjesec(int godina, int mjesec, bool naplReal)
        {
            try
            {
                // Matches only active rows with the given year, month and NaplacenaRealizacija
                // flag; there is no ordering, so if several rows match, the database decides which
                // one comes back.
                return db.CustomPdvObrazacPolja.Where(x=> x.Mjesec == mjesec && x.Godina == godina && x.NaplacenaRealizacija == naplReal && x.Aktivan).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal bool RemoveCustomPdvObrazacPolja(CustomPdvObrazacPolja item)
        {
            try
            {
                // Attach adds the detached item to this fresh context as unchanged so Remove can
                // mark it deleted; if its Id names no existing row, SaveChanges throws and false
                // is returned.
                db.CustomPdvObrazacPolja.Attach(item);
                db.CustomPdvObrazacPolja.Remove(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
