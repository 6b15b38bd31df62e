/*
 * Reads, adds and updates cash register records (Blagajna) through one data context held for the
 * service's lifetime. Every method catches exceptions, writes the message to the console and
 * returns null or false instead of throwing.
 */
using DataEvvarenMain;
using System;
using System.Data.Entity;
using System.Linq;

namespace DataServiceFinancijsko
{
    internal class BlagajnaService
    {
        /// <summary>
        /// The context is created once per service instance, and rows read through it stay tracked
        /// by it; Update relies on that.
        /// </summary>
        private EvvarenDataContext db;

        public BlagajnaService()
        {
            db = new EvvarenDataContext(true);
        }

        public IQueryable<Blagajna> GetAll(bool onlyActive)
        {
            try
            {
                // The query is only composed here and runs when the caller enumerates it, while
                // this context is still referenced. Both branches load KontniPlan and order by
                // Naziv.
                if (onlyActive)
                    return db.Blagajna.Where(x => x.Aktivan).Include(x => x.KontniPlan).OrderBy(x => x.Naziv);
                else
                    return db.Blagajna.Include(x => x.KontniPlan).OrderBy(x => x.Naziv);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }

        }
        internal bool AddBlagajnaStavka(Blagajna item)
        {
            try
            {
                // New records always start active, whatever the caller set.
                item.Aktivan = true;
                db.Blagajna.Add(item);
                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        internal Blagajna GetById(int id)
        {
            try
            {
                return db.Blagajna.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        internal bool Update(Blagajna item)
        {
            try
            {
                var currentRow = db.Blagajna.Where(x => x.Id == item.Id).FirstOrDefault();
                if (currentRow == null)
                    return false;

                // Copies every scalar property of item onto the tracked row by name, Aktivan
                // included, so the caller's object must carry complete values.
                db.Entry(currentRow).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
    }
}
