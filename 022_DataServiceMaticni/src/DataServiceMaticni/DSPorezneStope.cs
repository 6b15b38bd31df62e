/*
 * Looks up tax rates (PoreznaStopa) by category and date, by amount, or as the set valid today,
 * and adds new ones. Every method starts from a freshly created EvvarenDataContext held in the
 * static db field. Each one catches any exception and returns null instead of throwing.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceMaticni
{
    public static class DSPorezneStope
    {
        private static EvvarenDataContext db;
        /// <summary>
        /// Category and Aktivan are filtered in the database, but the date range is checked in
        /// memory row by row. The first row returned is the one whose start is on or before the
        /// date and whose end is missing or on or after it, in whatever order the query yields
        /// rows. A null DatumKraj means the rate has no end. Null is returned when nothing matches
        /// or the query fails.
        /// </summary>
        public static PoreznaStopa GetByPoreznaKategorijaAndActiveDate(int kategorijaID, DateTime date)
        {
            HandleContext();

            try
            {
                var poreznaStope = db.PoreznaStopa.Where(x => x.Aktivan == true && x.KategorijaPorezaId == kategorijaID);
                Console.WriteLine(kategorijaID);
                Console.WriteLine("Datum:" + date.Date.ToString());
                foreach (var item in poreznaStope)
                {
                    Console.WriteLine("DatumStart:" + item.DatumStart.Date.ToString());
                    Console.WriteLine("DatumKraj:" + (item.DatumKraj.HasValue ? item.DatumKraj.Value.Date.ToString() : "NEMA"));
                    if (item.DatumStart.Date <= date && (item.DatumKraj == null || date.Date <= item.DatumKraj.Value.Date)) 
                    {
                        
                        return item; 
                    }
                    
                }

                return null;
            }
            catch
            {

                return null;
            }


        }

        /// <summary>
        /// Returns the Id the entity holds after SaveChanges, or null if adding or saving throws.
        /// </summary>
        public static int? AddPoreznaStopa(PoreznaStopa item)
        {
            try
            {
                HandleContext();
                db.PoreznaStopa.Add(item);
                db.SaveChanges();
                return item.Id;
            }
            catch
            {

                return null;
            }

        }

        public static List<PoreznaStopa> GetAllByActiveDate()
        {
            HandleContext();

            try
            {
                var currentDate = DateTime.Today;

                // Filtriranje podataka iz baze (IQueryable)
                var poreznaStope = db.PoreznaStopa
                    .Where(x => x.Aktivan == true
                        && DbFunctions.TruncateTime(x.DatumStart) <= currentDate
                        && (x.DatumKraj == null || currentDate <= DbFunctions.TruncateTime(x.DatumKraj)));
                return poreznaStope.ToList();
            }
            catch (Exception)
            {
                Console.WriteLine();
                return null;
            }
        }


        public static PoreznaStopa GetPoreznaStopaByIznosStopePoreza(decimal iznosStope)
        {
            HandleContext();

            try
            {
                // Only active rates that have no DatumKraj and exactly this amount qualify. When
                // several match, FirstOrDefault picks one without any ordering.
                var poreznaStopa = db.PoreznaStopa.Where(x => x.Aktivan && x.DatumKraj == null && x.Iznos == iznosStope).FirstOrDefault();
                return poreznaStopa;

            }
            catch
            {

                return null;
            }


        }
        /// <summary>
        /// Replaces the shared context with a new one on each call, so entities from earlier calls
        /// belong to a context this class no longer holds.
        /// </summary>
        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }
    }
}
