/*
 * Stores and retrieves PutniNaloziModelObracuna rows through PutniNaloziModelObracunaService,
 * which holds a single EvvarenDataContext. The static DSPutniNaloziModelObracuna exposes them and
 * makes a new service for every call. Rows can be read as a list or by Id, and inserted. Updates
 * load the row with the same Id and copy the new values onto it. Errors in add, update and lookup
 * are caught and show up only as false or null.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServicePutniNalozi
{
    class PutniNaloziModelObracunaService
    {
        private EvvarenDataContext db;

        public PutniNaloziModelObracunaService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// A database error here reaches the caller. Passing false for samoAktivni returns every
        /// row, inactive ones included.
        /// </summary>
        public List<PutniNaloziModelObracuna> GetAllPutniNaloziModelObracuna(bool samoAktivni = true)
        {
            if (samoAktivni)
                return db.PutniNaloziModelObracuna.Where(x => x.Aktivan).ToList();
            return db.PutniNaloziModelObracuna.ToList();
        }

        /// <summary>
        /// Returns false on any exception without logging it; only update and lookup print the
        /// message.
        /// </summary>
        public bool AddPutniNaloziModelObracuna(PutniNaloziModelObracuna item)
        {
            try
            {
                db.PutniNaloziModelObracuna.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public bool UpdatePutniNaloziModelObracuna(PutniNaloziModelObracuna item)
        {
            try
            {
                PutniNaloziModelObracuna itemToEdit = db.PutniNaloziModelObracuna.Where(x => x.Id == item.Id).FirstOrDefault();
                // No row with item.Id means there is nothing to update, so false is returned
                // before SaveChanges.
                if (itemToEdit == null)
                    return false;
                db.Entry(itemToEdit).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// FirstOrDefault gives null when the Id is absent. A query error also gives null, after
        /// its message is printed.
        /// </summary>
        public PutniNaloziModelObracuna GetPutniNaloziModelObracunaById(int id)
        {
            try
            {
                return db.PutniNaloziModelObracuna.Where((x) => x.Id == id).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }
    }
    //PutniNaloziModelObracuna

    public static class DSPutniNaloziModelObracuna
    {
        /// <summary>
        /// Each facade member opens its own service and context, so the results of one call are
        /// detached from the next.
        /// </summary>
        public static List<PutniNaloziModelObracuna> GetAllPutniNaloziModelObracuna(bool samoAktivni = true)
        {
            var pnmoService = new PutniNaloziModelObracunaService();
            return pnmoService.GetAllPutniNaloziModelObracuna(samoAktivni);
        }

        public static bool AddPutniNaloziModelObracuna(PutniNaloziModelObracuna item)
        {
            var pnmoService = new PutniNaloziModelObracunaService();
            return pnmoService.AddPutniNaloziModelObracuna(item);
        }

        public static bool UpdatePutniNaloziModelObracuna(PutniNaloziModelObracuna item)
        {
            var pnmoService = new PutniNaloziModelObracunaService();
            return pnmoService.UpdatePutniNaloziModelObracuna(item);
        }

        public static PutniNaloziModelObracuna GetPutniNaloziModelObracunaById(int id)
        {
            var pnmoService = new PutniNaloziModelObracunaService();
            return pnmoService.GetPutniNaloziModelObracunaById(id);
        }
    }
}
