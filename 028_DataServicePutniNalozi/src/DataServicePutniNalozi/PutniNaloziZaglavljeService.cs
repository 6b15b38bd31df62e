/*
 * Entity Framework access to travel-order headers through a context owned by each service
 * instance. Besides the list, add, update and get-by-id methods, it offers a per-operator list and
 * the next order number for the current year. The active-only list queries eager-load the Mjesto
 * navigation property with Include from System.Data.Entity; the unfiltered ones do not. Failures
 * become false, null or 1 instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using DataEvvarenMain;

namespace DataServicePutniNalozi
{
    internal class PutniNaloziZaglavljeService
    {
        private EvvarenDataContext db;

        public PutniNaloziZaglavljeService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<PutniNaloziZaglavlje> GetAllPutniNaloziZaglavlje(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                // Include(x => x.Mjesto) fetches each header's Mjesto in the same query; the
                // unfiltered branch below returns headers without it.
                return db.PutniNaloziZaglavlje.Where(x => x.Aktivan == true).Include(x => x.Mjesto).Include(x => x.Mjesto).ToList();
            }
            else
            {
                return db.PutniNaloziZaglavlje.ToList();
            }
        }
        
        public bool AddPutniNaloziZaglavlje(PutniNaloziZaglavlje item)
        {
            try
            {
                db.PutniNaloziZaglavlje.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziZaglavlje(PutniNaloziZaglavlje item)
        {
            try
            {
                var sacuvano = db.PutniNaloziZaglavlje.Where(x => x.Id == item.Id).FirstOrDefault();
                if (sacuvano == null)
                {
                    return false;
                }
                else
                {
                    db.Entry(sacuvano).CurrentValues.SetValues(item);
                    db.SaveChanges();
                }

                return true;
            }
            catch (Exception cx)
            {
                Console.WriteLine(cx.Message);
                return false;
            }
        }

        public PutniNaloziZaglavlje GetPutniNaloziZaglavljeById(int id)
        {
            try
            {
                return db.PutniNaloziZaglavlje.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception cw)
            {
                Console.WriteLine(cw.Message);
                return null;
            }
        }

        internal int GetNextPutniNaloziBroj()
        {
            try
            {
                // Counts only active headers whose Godina equals today's year, so numbering
                // restarts each year: if this year's active headers use Broj 1 to 7, the result is
                // 8. With no such header, Max over an empty set throws and the catch returns 1.
                return db.PutniNaloziZaglavlje.Where(x => x.Aktivan == true && x.Godina == DateTime.Today.Year).Max(x => x.Broj) + 1;
            }
            catch (Exception cw)
            {
                Console.WriteLine(cw.Message);
                return 1;
            }
        }

        internal List<PutniNaloziZaglavlje> GetAllPutniNaloziZaglavljeByOperater(string operaterId, bool samoAktivni)
        {
            try
            {
                if (samoAktivni)
                {
                    return db.PutniNaloziZaglavlje.Where(x => x.Aktivan == true && x.KorisnikId == operaterId).Include(x => x.Mjesto).Include(x => x.Mjesto).ToList();
                }
                else
                {
                    return db.PutniNaloziZaglavlje.Where(x => x.KorisnikId == operaterId).ToList(); 
                }
            }
            catch
            {
                // A failure returns null, while having no matching headers gives an empty list, so
                // callers must tell these two cases apart.
                return null;
            }
        }
    }
}
