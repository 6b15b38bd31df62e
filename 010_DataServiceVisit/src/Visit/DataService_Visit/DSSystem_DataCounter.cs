/*
 * Keeps numbering counters in the System_DataCounter table, one row per document name and date.
 * Each static DSSystem_DataCounter method builds a fresh System_DataCounterService, whose
 * constructor opens a new EvvarenDataContext, so calls share no context or tracked state. Reads
 * filter by active flag, by Id, or by name and date. Writes report failure as false rather than
 * throwing. Numbering takes two separate calls: read the next number, then increment the stored
 * one.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceVizit
{
    public static class DSSystem_DataCounter
    {
        /// <summary>
        /// When samoAktivni is true, only rows whose Aktivan is set are returned; when false, every
        /// row is returned.
        /// </summary>
        public static List<DataEvvarenMain.System_DataCounter> GetAllSystem_DataCounter(bool samoAktivni = true)
        {
            System_DataCounterService s = new System_DataCounterService();
            return s.GetAllSystem_DataCounter(samoAktivni);
        }

        public static bool AddSystem_DataCounter(DataEvvarenMain.System_DataCounter item)
        {
            System_DataCounterService s = new System_DataCounterService();
            return s.AddSystem_DataCounter(item);
        }

        public static bool UpdateSystem_DataCounter(DataEvvarenMain.System_DataCounter item)
        {
            System_DataCounterService s = new System_DataCounterService();
            return s.UpdateSystem_DataCounter(item);
        }

        public static DataEvvarenMain.System_DataCounter GetSystem_DataCounterById(int id)
        {
            System_DataCounterService s = new System_DataCounterService();
            return s.GetSystem_DataCounterById(id);
        }

        public static int GetNextBrojSystem_DataCounterByDatumAndNaziv(string naziv, DateTime date)
        {
            System_DataCounterService s = new System_DataCounterService();
            return s.GetNextBrojSystem_DataCounterByDatumAndNaziv(naziv, date);
        }

        public static bool IncrementDataCounterByNazivAndDate(string naziv, DateTime date)
        {
            System_DataCounterService s = new System_DataCounterService();
            return s.IncrementDataCounterByNazivAndDate(naziv, date);
        }
    }

    class System_DataCounterService
    {
        /// <summary>
        /// The constructor creates this context once and every method uses it, so an entity read
        /// through this instance can be updated through the same instance.
        /// </summary>
        EvvarenDataContext db;

        public System_DataCounterService()
        {
            db = new EvvarenDataContext(true);
        }

        public List<DataEvvarenMain.System_DataCounter> GetAllSystem_DataCounter(bool samoAktivni = true)
        {
            if (samoAktivni)
            {
                return db.System_DataCounter.Where(x => x.Aktivan).ToList();
            }
            else
            {
                return db.System_DataCounter.ToList();
            }
           
        }

        /// <summary>
        /// Any exception from Add or SaveChanges becomes false, and no message is written.
        /// </summary>
        public bool AddSystem_DataCounter(DataEvvarenMain.System_DataCounter item)
        {
            try
            {
                db.System_DataCounter.Add(item);
                db.SaveChanges();
                return true;	
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Looks up the stored row by item.Id, copies item's property values onto it and saves.
        /// Returns false when no row has that Id or when any exception occurs.
        /// </summary>
        public bool UpdateSystem_DataCounter(DataEvvarenMain.System_DataCounter item)
        {
            try
            {
                DataEvvarenMain.System_DataCounter entry = db.System_DataCounter.Where(x => x.Id == item.Id).FirstOrDefault();
                if (entry == null)
                {
                    return false;
                }
                db.Entry(entry).CurrentValues.SetValues(item);
            
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns null both when no row has the Id and when the query throws, so callers cannot
        /// tell these cases apart.
        /// </summary>
        public DataEvvarenMain.System_DataCounter GetSystem_DataCounterById(int id)
        {
            try
            {
                return db.System_DataCounter.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The name is matched ignoring case, and the date must be exactly equal. Example: rows for
        /// the name on that date with Broj 2 and 4 give 5. When the query throws, as Max can on an
        /// empty match, the catch returns 1, the same number a new counter starts with.
        /// </summary>
        internal int GetNextBrojSystem_DataCounterByDatumAndNaziv(string naziv, DateTime date)
        {
            try
            {
                return db.System_DataCounter.Where(x => x.NazivDokumenta.ToLower() == naziv.ToLower() && x.Datum == date).Max(x => x.Broj) + 1;   
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// Finds the first row for the name and date, ignoring case on the name. If there is none,
        /// it adds an active row with Broj 1 through AddSystem_DataCounter. Otherwise it raises
        /// Broj by one and saves through UpdateSystem_DataCounter, which finds the same row by Id
        /// in this context. Returns that call's result, or false if the lookup throws.
        /// </summary>
        internal bool IncrementDataCounterByNazivAndDate(string naziv, DateTime date)
        {
            DataEvvarenMain.System_DataCounter entry;
            try
            {
                entry = db.System_DataCounter.Where(x => x.NazivDokumenta.ToLower() == naziv.ToLower() && x.Datum == date).FirstOrDefault();
                if (entry == null)
                {
                    entry = new DataEvvarenMain.System_DataCounter();
                    entry.Aktivan = true;
                    entry.Datum = date;
                    entry.NazivDokumenta = naziv;
                    entry.Broj = 1;
                    
                    return AddSystem_DataCounter(entry);
                }
                else
                {
                    entry.Broj = entry.Broj + 1;
                    return UpdateSystem_DataCounter(entry);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
           
        }
    }

    
}
