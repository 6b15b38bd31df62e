/*
 * Reads and saves financial and application settings rows and writes event log entries through an
 * Entity Framework style context. Every public method first calls HandleContext, which puts a
 * fresh context into the shared static db field, so each call works on its own context and sees
 * nothing tracked by an earlier call. Each method catches its own exceptions and turns them into a
 * null or false result, and the write methods also print the message to the console.
 */
using System;
using System.Linq;
using DataEvvarenMain;

namespace DataServicePostavke
{
    public static class DSPostavkeFinancijsko
    {
        /// <summary>
        /// Every method in the class uses this field, and HandleContext overwrites it at the start
        /// of each one.
        /// </summary>
        private static EvvarenDataContext db;
        public static PostavkeFinancijsko GetPostavkeFinancijsko(int id)
        {
            try
            {
                HandleContext();
                // Gives null when no row has this Id and also when the query throws.
                return db.PostavkeFinancijsko.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static bool UpdatePostavkeFinancijsko(PostavkeFinancijsko postavke)
        {
            try
            {
                HandleContext();
                // If no stored row has this Id, the method inserts the passed object; otherwise it
                // updates the found row in place.
                var postojece = db.PostavkeFinancijsko.Where(x => x.Id == postavke.Id).FirstOrDefault();
                if (postojece == null)
                {
                    db.PostavkeFinancijsko.Add(postavke);
                    db.SaveChanges();
                }
                else
                {
                    // Copies the incoming property values onto the tracked row, matched by name,
                    // so the following SaveChanges writes them as an update.
                    db.Entry(postojece).CurrentValues.SetValues(postavke);
                }
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public static bool UpdatePostavkeAplikacije(PostavkeAplikacija postavke)
        {
            try
            {
                HandleContext();
                // This lookup matches on ID rather than Id but follows the same insert-or-update
                // rule as the financial settings.
                var postojece = db.PostavkeAplikacija.Where(x => x.ID == postavke.ID).FirstOrDefault();
                if (postojece == null)
                {
                    db.PostavkeAplikacija.Add(postavke);
                    db.SaveChanges();
                }
                else
                {
                    db.Entry(postojece).CurrentValues.SetValues(postavke);
                }
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        public static bool AddEventLog(EventLog item)
        {
            try
            {
                HandleContext();
                db.EventLog.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception ex)
            {
                // Prefixes the console message with the local date and time.
                Console.WriteLine(DateTime.Now.ToString() + " - " + ex.Message);
                return false;
            }
        }
        private static void HandleContext()
        {
            // Each call creates a new context and drops the reference to the previous one.
            db = new EvvarenDataContext(true);
        }
    }
}
