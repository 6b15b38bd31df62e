/*
 * Reads tax-office records (PoreznoMjesto) through a static context that HandleContext replaces
 * with a new EvvarenDataContext at the start of every call, so each query runs on a context with
 * no earlier tracked entities. Failures come back as null rather than as exceptions.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
    public static class DSPorezneIspostave
    {
        private static EvvarenDataContext db;
        public static List<PoreznoMjesto> GetAll(bool aktivan = true)
        {
            HandleContext();
            try
            {
                if (aktivan)
                {
                    return db.PoreznoMjesto.Where(x => x.Aktivan).ToList();
                }
                return db.PoreznoMjesto.ToList();
            }catch(Exception e)
            {
                return null;
            }

        }
        public static PoreznoMjesto GetByID(int id)
        {
            HandleContext();
            try
            {
                // Inactive records are treated as missing: an existing Id whose Aktivan is false
                // returns null.
                return db.PoreznoMjesto.Where(x => x.Aktivan && x.Id == id).FirstOrDefault();

            }catch(Exception e)
            {
                return null;
            }
        }
        private static void HandleContext()
        {

            db = new EvvarenDataContext(true);
        }
    }
}
