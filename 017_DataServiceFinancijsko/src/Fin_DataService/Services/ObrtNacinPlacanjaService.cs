/*
 * Reads, adds and updates ObrtNacinPlacanja records through one EvvarenDataContext that the
 * service creates and all its methods share. Exceptions are written to the console and turned into
 * false or null results instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;

namespace DataEvvarenFinancijsko
{
    internal class ObrtNacinPlacanjaService
    {
        /// <summary>
        /// Because this context lives as long as the service, entities it tracks and any pending
        /// changes carry over between calls.
        /// </summary>
        private EvvarenDataContext db;
        public ObrtNacinPlacanjaService()
        {
            db = new EvvarenDataContext(true);
        }
        public List<ObrtNacinPlacanja> GetAllObrtNacinPlacanja(bool samoAktivni = true)
        {
            // Passing false returns inactive records too.
            if (samoAktivni)
            {
                return db.ObrtNacinPlacanja.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.ObrtNacinPlacanja.ToList();
            }           
        }
        public bool AddObrtNacinPlacanja(ObrtNacinPlacanja item)
        {
            try
            {
                db.ObrtNacinPlacanja.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                // Removing the failed item stops the shared context from trying to insert it again
                // on the next SaveChanges.
                db.ObrtNacinPlacanja.Remove(item);
                return false;
            }
        }

        public bool UpdateObrtNacinPlacanja(ObrtNacinPlacanja item)
        {
            ObrtNacinPlacanja update = null;
            try
            {
                update = db.ObrtNacinPlacanja.Where(x => x.Id == item.Id).FirstOrDefault();
                if (update == null)
                    return false;
                // Copies the incoming values onto the tracked record. An unknown Id returns false
                // before anything is saved.
                db.Entry(update).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                if (update != null)
                {
                    try
                    {
                        // Reloading drops the unsaved copied values so later saves don't write
                        // them. A failed reload is only logged.
                        db.Entry(update).Reload();
                    }
                    catch (Exception reloadEx)
                    {
                        Console.WriteLine(reloadEx.ToString());
                    }
                }
                return false;
            }
        }

        public ObrtNacinPlacanja GetObrtNacinPlacanjaById(int id)
        {
            try
            {
                return db.ObrtNacinPlacanja.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                // Null here means either an error or no matching Id.
                Console.WriteLine(ex.Message);
                return null;
            }
        }

    }
}
