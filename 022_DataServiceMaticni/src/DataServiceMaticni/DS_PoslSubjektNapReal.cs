/*
 * Manages the per-year collection records (PoslSubjektGodinaNaplacReal) and answers whether a fee
 * counts as collected for a given date. All methods share one static context field, which
 * HandleContext overwrites with a new EvvarenDataContext before each operation, so entities loaded
 * in one call are not tracked by the next. Writes return bool and reads return null on failure.
 * CheckIfNaplacenaNaknadaForDate consults DSPoslovniSubjekt before it queries this table.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
    public static class DSPoslSubjektNaplReal
    {
        /// <summary>
        /// This context is created when the type initializes and is then replaced by HandleContext
        /// on every call.
        /// </summary>
        private static EvvarenDataContext db = new EvvarenDataContext(true);
        private static List<PoslSubjektGodinaNaplacReal> GetAllPoslSubjetkNaplRealizacijaList()
        {
            try
            {
                HandleContext();
                return db.PoslSubjektGodinaNaplacReal.ToList();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }
       
        public static bool AddPoslSubjekGodinaNaplacReal(PoslSubjektGodinaNaplacReal item)
        {
            try
            {
                HandleContext();
                db.PoslSubjektGodinaNaplacReal.Add(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        public static List<PoslSubjektGodinaNaplacReal> GetAll()
        {
            try
            {
                HandleContext();
                return db.PoslSubjektGodinaNaplacReal.ToList();
            }
            catch
            {
                return null;
            }
        }
        public static bool DeletePoslSubjektGodinaNaplReal(PoslSubjektGodinaNaplacReal item)
        {
            try
            {
                HandleContext();
               // The record is looked up again by ID on the fresh context, so the entity passed to
               // Remove is one that the current context tracks. An unknown ID returns false.
               var poslSubjGodNaplRealToDelete = db.PoslSubjektGodinaNaplacReal.Where(x => x.ID == item.ID).FirstOrDefault();
                if (poslSubjGodNaplRealToDelete == null)
                {
                    return false;
                }
                db.PoslSubjektGodinaNaplacReal.Remove(poslSubjGodNaplRealToDelete);
                db.SaveChanges();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool UpdatePoslSubjektNapReal(PoslSubjektGodinaNaplacReal item)
        {
            try
            {
                HandleContext();
                PoslSubjektGodinaNaplacReal e = db.PoslSubjektGodinaNaplacReal.Where(x => x.ID == item.ID).FirstOrDefault();
                if (e == null)
                {
                    return false;
                }
                // SetValues copies item's scalar values onto the freshly loaded entity. Navigation
                // properties are not applied, and an unknown ID returns false without saving.
                db.Entry(e).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true without querying the table when the active PoslovniSubjekt has JeObrt set
        /// to true. A null subject, or a JeObrt that is null or false, falls through to the table
        /// check.
        /// </summary>
        public static bool CheckIfNaplacenaNaknadaForDate(DateTime date, ref string error)
        {
            try
            {
                var subj = DSPoslovniSubjekt.GetPoslovniSubjekt(); 
                if (subj != null)
                {
                    if (subj.JeObrt.HasValue)
                    {
                        if (subj.JeObrt.Value)
                            return true;
                    }
                }
                HandleContext();
                // Any record for the date's year whose OdMjeseca is at or before the date's month
                // counts. For month 5, a record with OdMjeseca 3 matches and one with 7 does not;
                // records for other years are ignored.
                var result = db.PoslSubjektGodinaNaplacReal.Where(x => x.Godina == date.Year && x.OdMjeseca <= date.Month).FirstOrDefault();
                if (result == null)
                    return false;
                return true;
            }catch (Exception e)
            {
                // A failure also returns false, so callers tell it apart from "no record" only by
                // whether error was set. On every other path error is left untouched.
                error = e.Message;
                return false;
            }
        }

        private static void HandleContext()
        {
            db = new EvvarenDataContext(true);
        }
    }
}
