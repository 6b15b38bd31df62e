/*
 * Reads, inserts and updates KorisniciHijerarhija rows through an EvvarenDataContext, with the
 * static DSKorisniciHijerarhija class as the public entry point. Each facade method creates its
 * own KorisniciHijerarhijaService and so its own context, meaning no state is shared between
 * calls. Besides lookup by Id, a row can be found by KorisnikId among active entries. Errors are
 * caught and turned into false or null, except in the list query, which lets them propagate.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

#region KorisniciHijerarhija

namespace DataServiceProtokol
{
    internal class KorisniciHijerarhijaService
    {
        private EvvarenDataContext db;
        public KorisniciHijerarhijaService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<KorisniciHijerarhija> GetAllKorisniciHijerarhija(bool samoAktivni = true)
        {
            // Only the active branch is sorted by RedniBroj. With samoAktivni false, the rows come
            // back in whatever order the database returns them, and inactive ones are included.
            return samoAktivni ? db.KorisniciHijerarhija.Where(x => x.Aktivan).OrderBy(x => x.RedniBroj).ToList() : db.KorisniciHijerarhija.ToList();
        }
        public bool AddKorisniciHijerarhija(KorisniciHijerarhija item)
        {
            try
            {
                db.KorisniciHijerarhija.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                // Failures are swallowed silently; the caller only sees false, with no message
                // written.
                return false;
            }
        }
        public bool UpdateKorisniciHijerarhija(KorisniciHijerarhija item)
        {
            try
            {
                KorisniciHijerarhija tmpItem = db.KorisniciHijerarhija.Where(x => x.Id == item.Id).FirstOrDefault();
                if (tmpItem == null)
                {
                    return false;
                }

                // item is never attached; its values are copied onto the row loaded by Id. An Id
                // with no row returns false before anything is saved.
                db.Entry(tmpItem).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public KorisniciHijerarhija GetKorisniciHijerarhijaById(int id)
        {
            try
            {
                return db.KorisniciHijerarhija
                          .Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        internal KorisniciHijerarhija GetKorisniciHijerarhijaByOib(string id)
        {
            try
            {
                // Matches the string parameter against KorisnikId and skips inactive rows. If
                // several active rows share that KorisnikId, only the first one the database
                // returns is given back. null means either no match or a logged error.
                return db.KorisniciHijerarhija
                          .Where(x => x.Aktivan && x.KorisnikId == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
    }

    public static class DSKorisniciHijerarhija
    {
        public static List<KorisniciHijerarhija> GetAllKorisniciHijerarhija(bool samoAktivni = true)
        {
            var dbService = new KorisniciHijerarhijaService();
            return dbService.GetAllKorisniciHijerarhija(samoAktivni);
        }
        public static bool AddKorisniciHijerarhija(KorisniciHijerarhija item)
        {
            var dbService = new KorisniciHijerarhijaService();
            return dbService.AddKorisniciHijerarhija(item);
        }
        public static bool UpdateKorisniciHijerarhija(KorisniciHijerarhija item)
        {
            var dbService = new KorisniciHijerarhijaService();
            return dbService.UpdateKorisniciHijerarhija(item);
        }
        public static KorisniciHijerarhija GetKorisniciHijerarhijaById(int id)
        {
            var dbService = new KorisniciHijerarhijaService();
            return dbService.GetKorisniciHijerarhijaById(id);
        }
        public static KorisniciHijerarhija GetKorisniciHijerarhijaByOib(string id)
        {
            var dbService = new KorisniciHijerarhijaService();
            return dbService.GetKorisniciHijerarhijaByOib(id);
        }
    }
}
#endregion
