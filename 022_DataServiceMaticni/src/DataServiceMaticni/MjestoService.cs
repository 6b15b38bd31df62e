/*
 * Loads and saves Mjesto rows through a single EvvarenDataContext owned by each service instance,
 * and DSMjesto creates a fresh instance for every call. Queries run directly against the context,
 * and updates copy incoming values onto the stored row. Add, update and lookups turn exceptions
 * into false or null, while GetAllMjesto has no try block, so its exceptions reach the caller.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
    internal class MjestoService
    {
        private EvvarenDataContext db;
        public MjestoService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<Mjesto> GetAllMjesto(bool samoAktivni = true)
        {

            if (samoAktivni)
            {
                return db.Mjesto.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.Mjesto.ToList();
            }
        }

        public bool AddMjesto(Mjesto item)
        {
            try
            {
                db.Mjesto.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {

                return false;
            }
           
        }

        public bool UpdateMjesto(Mjesto item)
        {
            try
            {
                // Only a row already stored with item's Id is changed. SetValues copies item's
                // property values onto it, and SaveChanges writes the difference. An Id with no
                // matching row gives false.
                var current = db.Mjesto.Where(x => x.Id == item.Id).FirstOrDefault();
                if (current == null) { return false; }
                db.Entry(current).CurrentValues.SetValues(item);

                db.SaveChanges();
                return true;

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }

        }

        public Mjesto GetMjestoById(int id)
        {
            try
            {
                return db.Mjesto.Where(x => x.Id == id).FirstOrDefault();

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }

        }

        internal Mjesto GetMjestoByNaziv(string naziv)
        {
            try
            {
                // Both sides are lowered and trimmed, so naziv " zag " finds an active "Zagreb".
                // The first match is returned, and no ordering is applied.
                return db.Mjesto.Where(x => x.Aktivan && x.Naziv.ToLower().Trim().Contains(naziv.ToLower().Trim())).FirstOrDefault();

            }
            catch (Exception e)
            {
                Console.WriteLine("Greška:" + e.Message);
                return null;
            }
        }
    }
}
