/*
 * Manages compensation line items, each tied to a header through KompenzacijeZaglavljeId.
 * DSFinKompenzacije is a static front that creates a new FinKompenzacijeService for every call.
 * The service keeps one EvvarenDataContext and offers list, add, update and get-by-id, plus the
 * active items of one header and the next line number within that header. Errors come back as
 * false or null, or as 1 for the line number.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    public static class DSFinKompenzacije
    {
        public static List<FinKompenzacije> GetAllFinKompenzacije(bool samoAktivni = true)
        {
            var db = new FinKompenzacijeService();
            return db.GetAllFinKompenzacije(samoAktivni);
        }
        public static List<FinKompenzacije> GetAllFinKompenzacijeByZaglavljeId(int id)
        {
            var db = new FinKompenzacijeService();
            return db.GetAllFinKompenzacijeByZaglavljeId(id);
        }
        public static int GetAllFinKompenzacijeRedniBrojByZaglavljeId(int id)
        {
            var db = new FinKompenzacijeService();
            return db.GetAllFinKompenzacijeRedniBrojByZaglavljeId(id);
        }

        public static bool AddFinKompenzacije(FinKompenzacije item)
        {
            var db = new FinKompenzacijeService();
            return db.AddFinKompenzacije(item);
        }

        public static bool UpdateFinKompenzacije(FinKompenzacije item)
        {
            var db = new FinKompenzacijeService();
            return db.UpdateFinKompenzacije(item);
        }

        public static FinKompenzacije GetFinKompenzacijeById(int id)
        {
            var db = new FinKompenzacijeService();
            return db.GetFinKompenzacijeById(id);
        }
    }

    class FinKompenzacijeService
    {
        private EvvarenDataContext db;
        public FinKompenzacijeService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<FinKompenzacije> GetAllFinKompenzacije(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.FinKompenzacije.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.FinKompenzacije.ToList();
            }
        }

        public List<FinKompenzacije> GetAllFinKompenzacijeByZaglavljeId(int id)
        {
            try
            {
                // Inactive items are left out, and no match gives an empty list, while a query
                // failure gives null.
                var item = db.FinKompenzacije.Where(x => x.Aktivan && x.KompenzacijeZaglavljeId == id).ToList();
                return item;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public int GetAllFinKompenzacijeRedniBrojByZaglavljeId(int id)
        {
            try
            {
                // The next line number is the highest Rbr among the header's active items plus
                // one, so active Rbr 1, 2 and 5 give 6. With no active items Max has nothing to
                // take, which throws either directly or in the int cast of a null result, and
                // lands in the catch, so the first item gets 1. Inactive items are not counted, so
                // their numbers can be handed out again.
                int item = (int)db.FinKompenzacije.Where(x => x.Aktivan && x.KompenzacijeZaglavljeId == id).Max(x => x.Rbr);
                item++;
                return item;
            }
            catch (Exception)
            {
                // Any other failure, such as a lost connection, also gives 1, so a database error
                // cannot be told apart from an empty header.
                return 1;
            }
        }


        public bool AddFinKompenzacije(FinKompenzacije item)
        {
            try
            {
                db.FinKompenzacije.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateFinKompenzacije(FinKompenzacije item)
        {
            try
            {
                var row = db.FinKompenzacije.Where(x => x.Id == item.Id).FirstOrDefault();
                if (row == null)
                {
                    return false;
                }
                // Values from item replace those on the tracked row, KompenzacijeZaglavljeId and
                // Rbr included.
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

        public FinKompenzacije GetFinKompenzacijeById(int id)
        {
            try
            {
                var item = db.FinKompenzacije.Where(x => x.Id == id).FirstOrDefault();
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
