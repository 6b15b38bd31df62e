/*
 * Reads, adds and deletes event-log rows through the data context, and defines the application
 * codes written into the log source. Most methods first call HandleContext, which puts a fresh
 * context into the shared static field, and then work through that field. AddEventLogInfo instead
 * opens and disposes its own context. Failures never reach the caller: the methods return null or
 * false, or write the message to the console with a timestamp.
 */
using System;
using System.Linq;
using DataEvvarenMain;
using static DataServiceEventLog.DSEventLog;


namespace DataServiceEventLog
{
    public static class DSEventLog
    {
		#region enums

		/// <summary>
		/// The numbers are fixed codes, but AddEventLogInfo stores only the member name, such as
		/// "Protokol", never the number.
		/// </summary>
		public enum Aplikacije : int
		{
			Financijsko = 2,
			Protokol = 7,
			PutniNalozi = 9,
			eRacun = 10
        }

        #endregion

        #region dbWorkers
        /// <summary>
        /// Replaced by HandleContext at the start of each method that uses it.
        /// </summary>
        static EvvarenDataContext db;
        public static IQueryable<EventLog> GetAllEventLogs()
        {
            try
            {
                HandleContext();
                // The query is deferred, so rows are read only when the caller enumerates it,
                // highest ID first.
                return db.EventLog.OrderByDescending(x => x.ID);
            }
            catch (Exception ex)
            {

                return null;
            }
        }

		public static bool IzbrisiSveLogove()
		{
			try
			{
				HandleContext();
				db.EventLog.RemoveRange(db.EventLog);
				db.SaveChanges();
				return true;
			}
			catch (Exception ex)
			{
				Console.WriteLine(DateTime.Now.ToString() + " - " + ex.Message);
				return false;
			}
		}

		public static bool IzbrisiPeriodLogova(DateTime start, DateTime end)
		{
			try
			{
				HandleContext();
				// Start is inclusive and end exclusive, so midnight of one day to midnight of the
				// next removes exactly that day.
				db.EventLog.RemoveRange(db.EventLog.Where(x=>x.LogDateTime >= start && x.LogDateTime<end));
				db.SaveChanges();
				return true;
			}
			catch (Exception ex)
			{
				Console.WriteLine(DateTime.Now.ToString() + " - " + ex.Message);
				return false;
			}
		}

		public static void AddEventLog(EventLog item)
        {
            try
            {
                HandleContext();
                db.EventLog.Add(item);
                db.SaveChanges();
            }
            catch (Exception ex)
            {
                Console.WriteLine(DateTime.Now.ToString() + " - " + ex.Message);
            }
        }

		public static void AddEventLogInfo(Aplikacije app, string log, string korisnik)   //Enum vrijednost za aplikaciju
		{
			try
			{
				using (EvvarenDataContext dbCont = new EvvarenDataContext(custom: true))
				{
					EventLog el = new EventLog();

					el.KorisnikNaziv = korisnik;
					el.LogDateTime = DateTime.Now;        // Za logove je potrebno provjeriti datum i vrijeme
					el.LogDescription = log;
					el.LogSourceApp = app.ToString();
					el.LogLevel = 1;
					el.LogExtras = "";
					dbCont.EventLog.Add(el);
					dbCont.SaveChanges();
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(DateTime.Now.ToString() + " - " + ex.Message);
			}
		}

        private static void HandleContext()
        {
            db = new EvvarenDataContext(custom: true);
        }
        #endregion
    }
}
