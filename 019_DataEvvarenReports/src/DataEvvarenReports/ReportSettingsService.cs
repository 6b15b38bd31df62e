/*
 * Reads and writes the ReportSettings set of EvvarenDataContext, filtering by the Aktivan flag,
 * the user, the group flag and the report codes. Each instance owns one context, created in the
 * constructor, and all of its methods use that context. Most failures are caught, written to the
 * console, and turned into false or null. GetAllReportSettings has no handler, so its exceptions
 * reach the caller.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataEvvarenReports
{

    internal class ReportSettingsService
    {

        /// <summary>
        /// This context lives as long as the instance, and anything it tracks stays tracked until
        /// the instance is dropped.
        /// </summary>
        private EvvarenDataContext db ;
      
        public ReportSettingsService()
        {
            db= new EvvarenDataContext(true);
        }

        public List<ReportSettings> GetAllReportSettings(bool samoAktivni = true)
        {
            if (samoAktivni)
            { return db.ReportSettings.Where(x => x.Aktivan == true).ToList(); }
            else
            { return db.ReportSettings.ToList(); }
        }


        /// <summary>
        /// Any exception, whether it comes from Add or from SaveChanges, gives false. A successful
        /// insert gives true.
        /// </summary>
        public bool AddReportSettings(ReportSettings item)
        {
            try
            {
                db.ReportSettings.Add(item);
                db.SaveChanges();

                return true;
            }
            catch (Exception) { return false; }
        }
        public bool UpdateReportSettings(ReportSettings item)
        {
            try
            {
                // Loads the stored row with the same ID into this context. If no row has that ID,
                // the method returns false and saves nothing.
                var rezultat = db.ReportSettings.Where(x => x.ID == item.ID).FirstOrDefault();
                if (rezultat == null)
                {
                    return false;
                }
                else
                {
                   
                    // SetValues copies the scalar property values of item onto the tracked row by
                    // property name. Because of this, item does not need to be attached to this
                    // context, and only properties whose values differ are marked modified.
                    db.Entry(rezultat).CurrentValues.SetValues(item);
                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        public ReportSettings GetReportSettingsById(int id)
        {
            try
            {
                return db.ReportSettings.Where(x => x.ID == id).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        internal ReportSettings GetAllReportSettingsByCodes(string appCode, string codeModule, string codeNr, string korisnikId, bool samoAktivni)
        {
            try
            {
                // Exact equality on all three codes, the user and Aktivan. Without an ordering, if
                // several rows match, which one FirstOrDefault returns is up to the database.
                return db.ReportSettings.Where(x => x.CodeApp == appCode && x.CodeModule == codeModule && x.CodeNr == codeNr && x.Aktivan == true && x.KorisnikId == korisnikId).FirstOrDefault();
            }
            catch (Exception x)
            {
                Console.WriteLine("Greška:" + x.Message);
                return null;
            }
        }

        internal List<ReportSettings> GetAllReportSettingsByKorisnikId(string korisnikId, bool samoAktivni)
        {
            try
            {
                // Only active rows for this user are returned. The result is null if the query
                // fails and an empty list if nothing matches.
                return db.ReportSettings.Where(x => x.Aktivan == true &&x.KorisnikId == korisnikId).ToList();
            }
            catch (Exception x)
            {
                Console.WriteLine("Greška:" + x.Message);
                return null;
            }
        }

        internal List<ReportSettings> GetAllReportSettingsGrupaByKorisnikId(string korisnikId, bool samoAktivni)
        {
            try
            {
                // Same filter as the previous method, plus Grupa, so only group rows are returned.
                return db.ReportSettings.Where(x => x.Aktivan == true && x.KorisnikId == korisnikId&& x.Grupa == true).ToList();
            }
            catch (Exception x)
            {
                Console.WriteLine("Greška:" + x.Message);
                return null;
                }
        }

        internal ReportSettings GetAllReportSettingsGrupaByNaziv(string naziv, string korisnikId)
        {
            try
            {
                // naziv is compared with GrupaOriginalniNaziv, and only active group rows
                // belonging to korisnikId are considered.
                return db.ReportSettings.Where(x => x.Aktivan == true && x.KorisnikId == korisnikId && x.Grupa == true && x.GrupaOriginalniNaziv == naziv).FirstOrDefault();
            }
            catch (Exception x)
            {
                Console.WriteLine("Greška:" + x.Message);
                return null;
            }

        }
    }
}
