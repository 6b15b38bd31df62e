/*
 * Static entry points for report settings. Every method creates a new ReportSettingsServiceMaster,
 * forwards its arguments unchanged, including the samoAktivni flag that defaults to true, and
 * returns the service's result, so callers share no service instance between calls.
 */
using DataEvvarenMaster;
using System.Collections.Generic;

namespace DataEvvarenReports
{
    public static class DSReportSettingsMaster
    {
        public static List<ReportSettings> GetAllReportSettings(bool samoAktivni = true)
        {
            ReportSettingsServiceMaster service = new ReportSettingsServiceMaster();
            return service.GetAllReportSettings(samoAktivni);
        }
        public static List<ReportSettings> GetAllReportSettingsGrupaByKorisnikId(string korisnikId, bool samoAktivni = true)
        {
            ReportSettingsServiceMaster service = new ReportSettingsServiceMaster();
            return service.GetAllReportSettingsGrupaByKorisnikId(korisnikId, samoAktivni);
        }
        /// <summary>
        /// All three codes and the user id are forwarded as given; the result is a single
        /// ReportSettings, not a list.
        /// </summary>
        public static ReportSettings GetAllReportSettingsByCodes(string appCode , string codeModule , string codeNr , string korisnikId, bool samoAktivni = true)
        {
            ReportSettingsServiceMaster service = new ReportSettingsServiceMaster();
            return service.GetAllReportSettingsByCodes(appCode, codeModule, codeNr, korisnikId, samoAktivni);
        }
        /// <summary>
        /// Add and update report success only through the bool the service returns.
        /// </summary>
        public static bool AddReportSettings(ReportSettings item)
        {
            ReportSettingsServiceMaster service = new ReportSettingsServiceMaster();
            return service.AddReportSettings(item);
        }
        public static bool UpdateReportSettings(ReportSettings item)
        {
            ReportSettingsServiceMaster service = new ReportSettingsServiceMaster();
            return service.UpdateReportSettings(item);
        }
        public static ReportSettings GetReportSettingsById(int id)
        {
            ReportSettingsServiceMaster service = new ReportSettingsServiceMaster();
            return service.GetReportSettingsById(id);
        }
        /// <summary>
        /// Differs from the group lookup above only in which service method receives the same user
        /// id and flag.
        /// </summary>
        public static List<ReportSettings> GetAllReportSettingsByKorisnikId(string korisnikId, bool samoAktivni = true)
        {
            ReportSettingsServiceMaster service = new ReportSettingsServiceMaster();
            return service.GetAllReportSettingsByKorisnikId(korisnikId, samoAktivni);
        }
    }
}
