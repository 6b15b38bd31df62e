/*
 * Static entry points for ReportParametersView records. Each method builds a new
 * ReportParametersViewService, and with it a new EvvarenDataContext, calls the matching method and
 * returns its result unchanged. No context outlives a single call, so an entity returned by one
 * call is not tracked by the next, and UpdateReportParametersView matches by Id in a fresh
 * context.
 */
using DataEvvarenMain;
using DataEvvarenMaster;
using System.Collections.Generic;

namespace DataEvvarenReports
{
    public static class DSReportParametersView
    {
        public static List<ReportParametersView> GetAllReportParametersView(bool samoAktivni = true)
        {
            ReportParametersViewService service = new ReportParametersViewService();
            return service.GetAllReportParametersView(samoAktivni);
        }
        public static bool AddReportParametersView(ReportParametersView item)
        {
            ReportParametersViewService service = new ReportParametersViewService();
            return service.AddReportParametersView(item);
        }
        public static bool UpdateReportParametersView(ReportParametersView item)
        {
            ReportParametersViewService service = new ReportParametersViewService();
            return service.UpdateReportParametersView(item);
        }
        public static ReportParametersView GetReportParametersViewById(int id)
        {
            ReportParametersViewService service = new ReportParametersViewService();
            return service.GetReportParametersViewById(id);
        }
        /// <summary>
        /// Null here means the query failed, while an empty list means no row matched both the code
        /// and the user id.
        /// </summary>
        public static List<ReportParametersView> GetAllReportParametersViewBYCodeAndKorisnik(string code, string korisnikId)
        {
            ReportParametersViewService service = new ReportParametersViewService();
            return service.GetAllReportParametersViewBYCodeAndKorisnik(code, korisnikId);
        }
    }
}
