/*
 * Reads and maintains KnjizenjePravilo records through one EvvarenDataContext, which the
 * constructor creates and the instance keeps for its lifetime. Because the context is shared,
 * entities tracked by one call are still tracked in later calls on the same instance. Deletion
 * only clears Aktivan, and the read methods return active rules only. Exceptions are written to
 * the console and turned into false or null results.
 */
using DataEvvarenMain;
using System;
using System.Linq;

namespace DataServiceFinancijsko
{
    internal class PravilaKnjizenjaService
    {
        private EvvarenDataContext db;

        public PravilaKnjizenjaService()
        {
            db = new EvvarenDataContext(true);
        }

        public bool Delete(KnjizenjePravilo item)
        {
            try
            {
                // Single throws when zero or several rows have this Id; the catch turns that into
                // a false result.
                KnjizenjePravilo modItem = db.KnjizenjePravilo.Where(x => x.Id == item.Id).Single();
                if (modItem == null)
                    return false;
                else
                {
                    modItem.Aktivan = false;

                    // The linked settings rows are deactivated together with the rule and saved by
                    // the same SaveChanges call.
                    var postavke = db.PravilaKnjizenja_PostavkeKontiranja.Where(x => x.PraviloKnjizenjaId == item.Id);
                    foreach(var z in postavke)
                    {
                        z.Aktivan = false;
                    }

                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }
        public IQueryable<KnjizenjePravilo> Get()
        {
            IQueryable<KnjizenjePravilo> items;
            try
            {
                // Highest Id first. The try only covers building the query; errors that arise when
                // the caller enumerates it are not caught here.
                items = db.KnjizenjePravilo.Where(x => x.Aktivan == true).OrderByDescending(x => x.Id);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                items = null;
            }

            return items;
        }
        public KnjizenjePravilo GetByID(int ID)
        {
            KnjizenjePravilo item;
            try
            {
                item = db.KnjizenjePravilo.Where(x => x.Aktivan == true && x.Id == ID).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                item = null;
            }

            return item;
        }
        public bool Update(KnjizenjePravilo item)
        {
            try
            {
                KnjizenjePravilo modItem = db.KnjizenjePravilo.Where(x => x.Id == item.Id).Single();
                if (modItem == null)
                    return false;
                else
                {
                    // SetValues copies every matching scalar property of item onto the tracked
                    // entity, Aktivan included.
                    db.Entry(modItem).CurrentValues.SetValues(item);
                    db.SaveChanges();

                    return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        public bool AddKnjizenjePravilo(KnjizenjePravilo item)
        {
            try
            {
                db.KnjizenjePravilo.Add(item);
                db.SaveChanges();

                return true;
            }
            catch (Exception e)
            {
                // Unlike the other methods' messages, this one starts with the current local time.
                Console.WriteLine(DateTime.Now.ToString() + " - " + e.Message);
                return false;
            }
        }


    }
}
