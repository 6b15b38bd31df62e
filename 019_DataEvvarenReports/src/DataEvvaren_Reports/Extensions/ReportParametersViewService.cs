/*
 * Entity Framework access to ReportParametersView rows through one EvvarenDataContext, created in
 * the constructor and kept for the service's lifetime, so changes saved by one method are visible
 * to later calls on the same instance. Most reads turn failures into null and writes turn them
 * into false instead of throwing.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataEvvarenReports
{
    internal class ReportParametersViewService
    {
        private DataEvvarenMain.EvvarenDataContext db;

        public ReportParametersViewService()
        {
            db = new DataEvvarenMain.EvvarenDataContext(true);
        }

        /// <summary>
        /// Loads the whole set into a list; unlike the other reads it has no try, so a database
        /// failure reaches the caller.
        /// </summary>
        public List<ReportParametersView> GetAllReportParametersView(bool samoAktivni = true)
        {
            return db.ReportParametersView.ToList();
        }

        public List<ReportParametersView> GetAllReportParametersViewBYCodeAndKorisnik(string code,string korisnikId)
        {
            try
            {
                // UserId and ReportCode must both match exactly; null signals a failed query, an
                // empty list no match.
                return db.ReportParametersView.Where(x => x.UserId == korisnikId && x.ReportCode == code).ToList();

            }
            catch (Exception wefe)
            {
                return null;
            }
        }

        public bool AddReportParametersView(ReportParametersView item)
        {
            try
            {
                db.ReportParametersView.Add(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception werwe)
            {
                return false;
            }
        }

        public bool UpdateReportParametersView(ReportParametersView item)
        {
            try
            {
                // The stored row is found by Id and overwritten with item's property values
                // through CurrentValues.SetValues, so item itself is never attached. A missing row
                // returns false without saving.
                var original = db.ReportParametersView.Where(x => x.Id == item.Id).FirstOrDefault();
                if (original == null)
                {
                    return false;
                }
                db.Entry(original).CurrentValues.SetValues(item);
                db.SaveChanges();
                return true;
            }
            catch (Exception werwe)
            {
                Console.WriteLine(werwe.Message);
                return false;
            }
        }
        public ReportParametersView GetReportParametersViewById(int id)
        {
            try
            {
                return db.ReportParametersView.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception werwe)
            {
                Console.WriteLine(werwe.Message);
                return null;
            }
        }
    }
}
