/*
 * Static entry points over ReportsService. Each call constructs a new service, and so a new
 * EvvarenReportsEntities context, then returns its answer as is. Null and false therefore keep the
 * service's meanings: either no matching row or a caught failure.
 */
using DataEvvarenMain;
using DataEvvarenMaster;
using System.Collections.Generic;

namespace DataEvvarenReports
{
    public static class DSReports
    {
        public static bool AddReport(Reports item)
        {
            ReportsService service = new ReportsService();
            return service.AddReport(item);
        }
        public static Reports GetReportByCodes( string appCode, string moduleCode, string nrCode)
        {
            ReportsService service = new ReportsService();
            return service.GetReportByCodes( appCode, moduleCode, nrCode);
        }
        public static Reports GetReportByWebID(int webID)
        {
            ReportsService service = new ReportsService();
            return service.GetReportByWebID(webID);
        }
        public static Reports GetReportByID(int id)
        {
            ReportsService service = new ReportsService();
            return service.GetReportByID(id);
        }
        /// <summary>
        /// False both for an unknown web id and for a row whose Licenced flag is false.
        /// </summary>
        public static bool CheckIsReportLicencedByWebID(int webID)
        {
            ReportsService service = new ReportsService();
            return service.CheckIsReportLicencedByWebID(webID);
        }
        public static bool CheckIsReportLicencedByID(int id)
        {
            ReportsService service = new ReportsService();
            return service.CheckIsReportLicencedByID(id);
        }
        /// <summary>
        /// Only rows with Aktivan set; null rather than an empty list when the query fails.
        /// </summary>
        public static List<Reports> GetAllReports()
        {
            ReportsService service = new ReportsService();
            return service.GetAllReports();
        }
        public static bool UpdateReport(Reports item)
        {
            ReportsService service = new ReportsService();
            return service.UpdateReport(item);
        }
        /// <summary>
        /// The service answers true for an equal stored version and false for a differing one, a
        /// missing row or an error.
        /// </summary>
        public static bool ReportSyncNeeded(int webID, int version)
        {
            ReportsService service = new ReportsService();
            return service.ReportSyncNeeded(webID, version);
        }
    }
}
