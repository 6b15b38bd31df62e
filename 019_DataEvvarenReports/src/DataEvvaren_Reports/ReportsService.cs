/*
 * Reads, adds and updates report records through one EvvarenReportsEntities context that the
 * constructor creates and every method reuses. Lookups by WebID, ID or the app, module and number
 * codes return the first matching row. Errors are caught and turned into null or false instead of
 * being thrown. AddReport and UpdateReport copy most fields from a caller's item but set activity,
 * licensing, notes, size and creation date themselves. ReportSyncNeeded compares a stored version
 * with a given one to decide whether a report should be fetched again.
 */
using DataEvvarenMain;
using DataEvvarenMaster;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataEvvarenReports
{
    internal class ReportsService
    {
        /// <summary>
        /// Shared by all methods for the life of this service, so entities it loads stay tracked
        /// between calls on the same instance.
        /// </summary>
        private EvvarenReportsEntities db;

        public ReportsService()
        {
            db = new EvvarenReportsEntities();
        }

        /// <summary>
        /// Returns the first report with this WebID whether or not it is active, or null when none
        /// matches or the query throws.
        /// </summary>
        internal Reports GetReportByWebID(int webID)
        {
            try
            {
                
                
                return db.Reports.Where(x => x.WebID == webID).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Same lookup as GetReportByWebID, keyed on ID instead.
        /// </summary>
        internal Reports GetReportByID(int id)
        {
            try
            {
                return db.Reports.Where(x => x.ID == id).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// An absent report and a failed query both give false, so a false result does not tell an
        /// unlicensed report apart from a missing one.
        /// </summary>
        internal bool CheckIsReportLicencedByWebID(int webID)
        {
            try
            { 
                Reports temp = db.Reports.Where(x => x.WebID == webID).FirstOrDefault();
                if(temp == null)
                {
                    return false;
                }
                return temp.Licenced;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Same rule as CheckIsReportLicencedByWebID, matched on ID.
        /// </summary>
        internal bool CheckIsReportLicencedByID(int id)
        {
            try
            {
                Reports temp = db.Reports.Where(x => x.ID == id).FirstOrDefault();
                if (temp == null)
                {
                    return false;
                }
                return temp.Licenced;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Only rows with Aktivan set are returned; on error the message goes to the console and
        /// null is returned rather than an empty list, so callers must check for null.
        /// </summary>
        internal List<Reports> GetAllReports()
        {
            try
            {
                return db.Reports.Where(x=>x.Aktivan).ToList();
            }
            catch(Exception we)
            {
                Console.WriteLine("Get all error: "+we.Message);
                return null;
            }
        }

        internal bool AddReport(Reports item)
        {
            try
            {
                // A new entity is built rather than adding item itself; Aktivan, Licenced, Notes,
                // Size and CreatedDate are fixed here whatever item carries.
                Reports noviReport = new Reports()
                {
                    CodeApp = item.CodeApp,
                    CodeModule = item.CodeModule,
                    CodeNr = item.CodeNr,
                    Aktivan = true,
                    Base64 = item.Base64,
                    FileName = item.FileName,
                    WebID = item.WebID,
                    SourceName = item.SourceName,
                    Title = item.Title,
                    VersionNumber = item.VersionNumber,
                    Custom = item.Custom,
                    CodeModuleDescription = item.CodeModuleDescription,
                    CreatedDate = DateTime.Now,
                    CreatedUser = item.CreatedUser,
                    Licenced = false,
                    Notes = "",
                    Size = 0
                };
                db.Reports.Add(noviReport);
                db.SaveChanges();

                return true;
            }
            catch(Exception wefe)
            {
                Console.WriteLine("Neuspjesno spremanje");
                Console.WriteLine("Greška spremanja reporta: " + wefe.Message + "INNER: " + wefe.InnerException);
                return false;
            }
        }

        /// <summary>
        /// Loads the stored row by item.ID and overwrites it in place; when no row has that ID
        /// nothing is saved, yet the method still returns true.
        /// </summary>
        internal bool UpdateReport(Reports item)
        {
            try
            {
                try
                {
                    Reports temp = db.Reports.Where(x => x.ID == item.ID).FirstOrDefault();
                    if (temp != null)
                    {
                        temp.CodeApp = item.CodeApp;
                        temp.CodeModule = item.CodeModule;
                        temp.CodeNr = item.CodeNr;
                        temp.Aktivan = true;
                        temp.Base64 = item.Base64;
                        temp.FileName = item.FileName;
                        temp.WebID = item.WebID;
                        temp.Notes = item.Notes;
                        temp.SourceName = item.SourceName;
                        temp.Title = item.Title;
                        temp.VersionNumber = item.VersionNumber;
                        temp.Custom = item.Custom;
                        temp.CodeModuleDescription = item.CodeModuleDescription;
                        // The update also resets the creation date to now, Licenced to false,
                        // Notes to empty and Size to 0.
                        temp.CreatedDate = DateTime.Now;
                        temp.CreatedUser = item.CreatedUser;
                        temp.Licenced = false;
                        temp.Notes = "";
                        temp.Size = 0;
                        db.SaveChanges();
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A missing report returns true so it gets pulled; for example stored VersionNumber 3 with
        /// version 4 gives true, and 3 with 3 gives false. A query error returns false, so no sync
        /// follows.
        /// </summary>
        internal bool ReportSyncNeeded(int webID, int version)
        {
            try
            {
                Reports temp = db.Reports.Where(x => x.WebID == webID).FirstOrDefault();
                if(temp == null)
                {
                    return true;
                }
                return temp.VersionNumber != version;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Only active reports whose three codes all match are considered; the first one found is
        /// returned, otherwise null.
        /// </summary>
        internal Reports GetReportByCodes(string appCode , string moduleCode, string nrCode)
        {
            try
            {
                return db.Reports.Where(x => x.Aktivan && x.CodeApp == appCode && x.CodeModule == moduleCode && x.CodeNr == nrCode).FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }
    }
}
