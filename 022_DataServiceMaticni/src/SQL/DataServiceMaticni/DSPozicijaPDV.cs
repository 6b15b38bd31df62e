/*
 * Reads and changes PozicijaPdv rows and returns lists split by the KnjigaUra flag. Each method
 * opens a new context through HandleContext and wraps its work in a try block. Delete rethrows,
 * Deactivate swallows every exception, and the readers return null on failure. List readers run
 * their query inside the try; GetAll returns a deferred query.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;
namespace DataServiceMaticni
{
    public static class DSPozicijaPDV
    {
        static EvvarenDataContext db;
        static List<PozicijaPdv> listaBanke = new List<PozicijaPdv>();

        /// <summary>
        /// throw; rethrows with the original stack trace. Attach lets Remove delete an item that
        /// comes from another context.
        /// </summary>
        public static void Delete(PozicijaPdv item)
        {
            try
            {
                HandleContext();
                db.PozicijaPdv.Attach(item);
                db.PozicijaPdv.Remove(item);
                db.SaveChanges();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Every exception is swallowed, so a missing row (First throws) or a failed save ends
        /// silently with nothing changed.
        /// </summary>
        public static void Deactivate(PozicijaPdv item)
        {
            try
            {
                HandleContext();
                var itemDb = db.PozicijaPdv.Where(x => x.Id == item.Id).First();
                if (itemDb != null)
                {
                    itemDb.Aktivan = false;
                }
                db.SaveChanges();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The query is deferred, so only errors raised while building it lead to null here. Errors
        /// raised while enumerating reach the caller.
        /// </summary>
        public static IQueryable<PozicijaPdv> GetAll(bool onlyActive = true)
        {
            try
            {
                HandleContext();
                if (onlyActive)
                {
                    return db.PozicijaPdv.Where(x => x.Aktivan);
                }
                else
                {
                    return db.PozicijaPdv;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns rows whose KnjigaUra equals knjigaUra. ToList runs inside the try, so any query
        /// error returns null. A call such as GetAllList(true) binds to the one-parameter overload
        /// below, where true means onlyActive.
        /// </summary>
        public static List<PozicijaPdv> GetAllList(bool knjigaUra, bool onlyActive = true)
        {
            try
            {
                HandleContext();
                if (onlyActive)
                {
                    return db.PozicijaPdv.Where(x => x.Aktivan && x.KnjigaUra == knjigaUra).ToList();
                }
                else
                {
                    return db.PozicijaPdv.Where(x => x.KnjigaUra == knjigaUra).ToList();
                }
            }
            catch
            {
                return null;
            }
        }
        public static List<PozicijaPdv> GetAllList(bool onlyActive = true)
        {
            try
            {
                HandleContext();
                if (onlyActive)
                {
                    return db.PozicijaPdv.Where(x => x.Aktivan).ToList();
                }
                else
                {
                    return db.PozicijaPdv.ToList();
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// When active, the result includes KnjigaUra rows plus any row whose Opis contains
        /// "prolazna stavka" in any letter case. With onlyActive false, only KnjigaUra rows are
        /// returned, active or not.
        /// </summary>
        public static List<PozicijaPdv> GetAllListKnjigaURA(bool onlyActive = true)
        {
            try
            {
                HandleContext();
                if (onlyActive)
                {
                    return db.PozicijaPdv.Where(x => x.Aktivan && (x.KnjigaUra || x.Opis.ToLower().Contains("prolazna stavka"))).ToList();
                }
                else
                {
                    return db.PozicijaPdv.Where(x => x.KnjigaUra).ToList();
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns rows with KnjigaUra false, or null if the query fails.
        /// </summary>
        public static List<PozicijaPdv> GetAllListKnjigaIRA(bool onlyActive = true)
        {
            try
            {
                HandleContext();
                if (onlyActive)
                {
                    return db.PozicijaPdv.Where(x => x.Aktivan && !x.KnjigaUra).ToList();
                }
                else
                {
                    return db.PozicijaPdv.Where(x => !x.KnjigaUra).ToList();
                }
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Each call replaces db with a new context, so no tracked entities carry over between
        /// methods.
        /// </summary>
        static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }

    }
}
