/*
 * Stores and reads the header and item tables of the Predlozak and Izvjestaj balance-position sets
 * through one EvvarenDataContext created with the service. All four tables get the same write
 * steps: Add inserts and saves, Update loads the stored row by ID and copies the incoming values
 * onto it, and Remove loads by ID and deletes the row if it is present. Items point to their
 * header through BilancnePozicijePredlozakZaglavljeId or BilancnePozicijeIzvjestajZaglavljeId, and
 * the list methods filter on these. Read methods let exceptions through, while write methods turn
 * them into false.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceFinancijsko
{
    internal class BilancnePozicijeService
    {
        /// <summary>
        /// Every method uses this one context, so entities loaded by one call stay tracked for
        /// later calls on the same instance. The static facade creates a fresh instance for each
        /// call.
        /// </summary>
        private EvvarenDataContext db;
        public BilancnePozicijeService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// Adds the header and saves at once; any exception, including a failed save, gives false
        /// and nothing is logged.
        /// </summary>
        public bool AddBilPozPredlozakZaglavlje(BilancnePozicijePredlozakZaglavlje item)
        {
            try
            {
                db.BilancnePozicijePredlozakZaglavlje.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool UpdateBilPozPredlozakZaglavlje(BilancnePozicijePredlozakZaglavlje item)
        {
            try
            {
                // Looks up the stored row by ID; if none exists, nothing is inserted and false is
                // returned.
                BilancnePozicijePredlozakZaglavlje update = db.BilancnePozicijePredlozakZaglavlje.Where(x => x.ID == item.ID).FirstOrDefault();
                if (update == null)
                    return false;
                // SetValues copies the incoming item's property values onto the tracked row, and
                // SaveChanges then writes them back.
                db.Entry(update).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        public bool AddBilPozIzvjestajZaglavlje(BilancnePozicijeIzvjestajZaglavlje item)
        {
            try
            {
                db.BilancnePozicijeIzvjestajZaglavlje.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool UpdateBilPozIzvjestajZaglavlje(BilancnePozicijeIzvjestajZaglavlje item)
        {
            try
            {
                BilancnePozicijeIzvjestajZaglavlje update = db.BilancnePozicijeIzvjestajZaglavlje.Where(x => x.ID == item.ID).FirstOrDefault();
                if (update == null)
                    return false;
                db.Entry(update).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Adds an item with its header reference exactly as the caller set it; nothing here checks
        /// that the header exists.
        /// </summary>
        public bool AddBilPozPredlozakStavka(BilancnePozicijePredlozakStavke item)
        {
            try
            {
                db.BilancnePozicijePredlozakStavke.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool AddBilPozIzvjestajStavka(BilancnePozicijeIzvjestajStavke item)
        {
            try
            {
                db.BilancnePozicijeIzvjestajStavke.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Uses the same lookup-then-copy steps as the header update, keyed by the item's ID.
        /// </summary>
        public bool UpdateBilPozPredlozakStavka(BilancnePozicijePredlozakStavke item)
        {
            try
            {
                BilancnePozicijePredlozakStavke update = db.BilancnePozicijePredlozakStavke.Where(x => x.ID == item.ID).FirstOrDefault();
                if (update == null)
                    return false;
                db.Entry(update).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Uses the same lookup-then-copy steps for report items; a missing ID gives false.
        /// </summary>
        public bool UpdateBilPozIzvjestajStavka(BilancnePozicijeIzvjestajStavke item)
        {
            try
            {
                BilancnePozicijeIzvjestajStavke update = db.BilancnePozicijeIzvjestajStavke.Where(x => x.ID == item.ID).FirstOrDefault();
                if (update == null)
                    return false;
                db.Entry(update).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Filters on each item's link to its template header. A header with no items, or an
        /// unknown id, gives an empty list, and exceptions are not caught here.
        /// </summary>
        public List<BilancnePozicijePredlozakStavke> GetAllPredlozakStavkeByZaglavljeID(int id)
        {
            return db.BilancnePozicijePredlozakStavke.Where(x => x.BilancnePozicijePredlozakZaglavljeId == id).ToList();
        }

        public List<BilancnePozicijeIzvjestajStavke> GetAllIzvjestajStavkeByZaglavljeID(int id)
        {
            return db.BilancnePozicijeIzvjestajStavke.Where(x => x.BilancnePozicijeIzvjestajZaglavljeId == id).ToList();
        }

        /// <summary>
        /// With onlyActive true, only headers with Active set are kept; with false, every header is
        /// returned.
        /// </summary>
        public List<BilancnePozicijePredlozakZaglavlje> GetAllPredlozakZaglavlje(bool onlyActive = true)
        {
            if (onlyActive)
                return db.BilancnePozicijePredlozakZaglavlje.Where(x => x.Active).ToList();
            else
                return db.BilancnePozicijePredlozakZaglavlje.ToList();
        }
        public List<BilancnePozicijeIzvjestajZaglavlje> GetAllIzvjestajZaglavlje(bool onlyActive = true)
        {
            if (onlyActive)
                return db.BilancnePozicijeIzvjestajZaglavlje.Where(x => x.Active).ToList();
            else
                return db.BilancnePozicijeIzvjestajZaglavlje.ToList();
        }
        /// <summary>
        /// Returns true both when the row was deleted and when no row had this ID, so callers
        /// cannot tell the two cases apart.
        /// </summary>
        public bool RemovePredlozakZaglavlje(BilancnePozicijePredlozakZaglavlje item)
        {
            try
            {
                BilancnePozicijePredlozakZaglavlje delItem = db.BilancnePozicijePredlozakZaglavlje.Where(x => x.ID == item.ID).FirstOrDefault();
                if (delItem != null)
                {
                    // Only the header row is removed here; this method does not touch its items.
                    db.BilancnePozicijePredlozakZaglavlje.Remove(delItem);
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public bool RemoveIzvjestajZaglavlje(BilancnePozicijeIzvjestajZaglavlje item)
        {
            try
            {
                BilancnePozicijeIzvjestajZaglavlje delItem = db.BilancnePozicijeIzvjestajZaglavlje.Where(x => x.ID == item.ID).FirstOrDefault();
                if (delItem != null)
                {
                    db.BilancnePozicijeIzvjestajZaglavlje.Remove(delItem);
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Uses the same delete-if-present steps for template items, keyed by the item's ID.
        /// </summary>
        public bool RemovePredlozakStavka(BilancnePozicijePredlozakStavke item)
        {
            try
            {
                BilancnePozicijePredlozakStavke delItem = db.BilancnePozicijePredlozakStavke.Where(x => x.ID == item.ID).FirstOrDefault();
                if (delItem != null)
                {
                    db.BilancnePozicijePredlozakStavke.Remove(delItem);
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Uses the same delete-if-present steps for report items; an exception prints its message
        /// and gives false.
        /// </summary>
        public bool RemoveIzvjestajStavka(BilancnePozicijeIzvjestajStavke item)
        {
            try
            {
                BilancnePozicijeIzvjestajStavke delItem = db.BilancnePozicijeIzvjestajStavke.Where(x => x.ID == item.ID).FirstOrDefault();
                if (delItem != null)
                {
                    db.BilancnePozicijeIzvjestajStavke.Remove(delItem);
                    db.SaveChanges();
                }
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
