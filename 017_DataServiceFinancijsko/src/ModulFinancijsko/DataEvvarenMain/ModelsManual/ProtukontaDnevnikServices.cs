/*
 * Reads and writes ProtukontaDnevnik rows through an EvvarenDataContext. Each public static
 * DSProtukontaDnevnik wrapper builds a new ProtukontaDnevnikService, which opens its own context
 * in its constructor, and forwards to the matching method. Because of this, no tracked entities or
 * context state carry over from one call to the next. Reads filter on the nullable Aktivan flag,
 * and the write methods report failure as false instead of throwing.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    public static class DSProtukontaDnevnik
    {
        /// <summary>
        /// samoAktivni defaults to true, so callers get only active rows unless they pass false
        /// explicitly.
        /// </summary>
        public static List<ProtukontaDnevnik> GetAllProtukontaDnevnik(bool samoAktivni = true)
        {
            ProtukontaDnevnikService pdservice = new ProtukontaDnevnikService();
            return pdservice.GetAllProtukontaDnevnik(samoAktivni);
        }
        public static bool AddProtukontaDnevnik(ProtukontaDnevnik item)
        {
            ProtukontaDnevnikService pdservice = new ProtukontaDnevnikService();
            return pdservice.AddProtukontaDnevnik(item);
        }
        public static bool UpdateProtukontaDnevnik(ProtukontaDnevnik item)
        {
            ProtukontaDnevnikService pdservice = new ProtukontaDnevnikService();
            return pdservice.UpdateProtukontaDnevnik(item);
        }
        public static ProtukontaDnevnik GetProtukontaDnevnikById(int id)
        {
            ProtukontaDnevnikService pdservice = new ProtukontaDnevnikService();
            return pdservice.GetProtukontaDnevnikById(id);
        }
        public static List<ProtukontaDnevnik> GetProtukontaDnevnikByGUID(string guid)
        {
            ProtukontaDnevnikService pdservice = new ProtukontaDnevnikService();
            return pdservice.GetProtukontaDnevnikByGUID(guid);
        }
    }



    internal class ProtukontaDnevnikService
    {
        /// <summary>
        /// Created once in the constructor and used by every method of this instance, so entities
        /// loaded by one method stay tracked for the others on the same instance.
        /// </summary>
        private EvvarenDataContext db;

        public ProtukontaDnevnikService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<ProtukontaDnevnik> GetProtukontaDnevnikByGUID(string guid)
        {
            // A row whose Aktivan is null counts as inactive and is left out; when nothing
            // matches, the result is an empty list, not null.
            return db.ProtukontaDnevnik.Where(x => x.Aktivan.HasValue && x.Aktivan.Value == true && x.GUID == guid).ToList();
        }

        public List<ProtukontaDnevnik> GetAllProtukontaDnevnik(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.ProtukontaDnevnik.Where(x => x.Aktivan.HasValue && x.Aktivan.Value == true).ToList();
            }
            else
            {
                // Returns every row, including those whose Aktivan is false or null.
                return db.ProtukontaDnevnik.ToList();
            }
        }

        public bool AddProtukontaDnevnik(ProtukontaDnevnik item)
        {
            try
            {
                db.ProtukontaDnevnik.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                // Any failure from Add or SaveChanges is swallowed and surfaces only as false,
                // with no message kept.
                return false;
            }
        }

        public bool UpdateProtukontaDnevnik(ProtukontaDnevnik item)
        {
            try
            {
                // The stored row is looked up by Id, so the passed item itself does not need to be
                // tracked by this context.
                ProtukontaDnevnik itemToUpdate = db.ProtukontaDnevnik.Where(x => x.Id == item.Id).FirstOrDefault();

                if (itemToUpdate == null)
                {
                    return false;
                }

                // SetValues copies the item's property values onto the tracked row, so every
                // mapped scalar is overwritten, including ones the caller left at their default.
                db.Entry(itemToUpdate).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception E)
            {
                Console.WriteLine(E.Message);
                return false;
            }
        }

        public ProtukontaDnevnik GetProtukontaDnevnikById(int id)
        {
            try
            {
                ProtukontaDnevnik item = db.ProtukontaDnevnik.Where(x => x.Id == id).FirstOrDefault();


                // Null when no row has this Id.
                return item;
            }
            catch (Exception E)
            {
                Console.WriteLine(E.Message);
                // An exception also yields null, so a caller cannot tell a failed query from a
                // missing row.
                return null;
            }
        }
    }


}
