/*
 * A static entry point for reading and saving ReportSettings rows. Each method creates a new
 * ReportSettingsService, and with it a new data context, then forwards its arguments and returns
 * the result unchanged. No state is kept between calls. An entity read by one call is therefore
 * not tracked by the context that a later UpdateReportSettings call uses. The update matches rows
 * by ID, so passing back an object read earlier still works.
 */
using DataEvvarenMain;
using System.Collections.Generic;

namespace DataEvvarenReports
{
    public static class DSReportSettings
    {

        /// <summary>
        /// When samoAktivni is true, only rows with Aktivan set are returned; when false, every row
        /// is returned.
        /// </summary>
        public static List<DataEvvarenMain.ReportSettings> GetAllReportSettings(bool samoAktivni = true)
        {
            ReportSettingsService dataServices = new ReportSettingsService();
            return dataServices.GetAllReportSettings(samoAktivni);
        }

        public static List<ReportSettings> GetAllReportSettingsByKorisnikId(string korisnikId, bool samoAktivni = true)
        {
            ReportSettingsService dataServices = new ReportSettingsService();
            return dataServices.GetAllReportSettingsByKorisnikId(korisnikId, samoAktivni);
        }

        public static List<ReportSettings> GetAllReportSettingsGrupaByKorisnikId(string korisnikId, bool samoAktivni = true)
        {
            ReportSettingsService dataServices = new ReportSettingsService();
            return dataServices.GetAllReportSettingsGrupaByKorisnikId(korisnikId, samoAktivni);
        }

        public static bool AddReportSettings(ReportSettings item)
        {
            ReportSettingsService dataServices = new ReportSettingsService();

            return dataServices.AddReportSettings(item);
        }

        public static bool UpdateReportSettings(ReportSettings item)
        {
            ReportSettingsService dataServices = new ReportSettingsService();
            return dataServices.UpdateReportSettings(item);

        }
        /// <summary>
        /// Returns null when no row has this ID, or when the query fails.
        /// </summary>
        public static ReportSettings GetReportSettingsById(int id)
        {
            ReportSettingsService dataServices = new ReportSettingsService();
            return dataServices.GetReportSettingsById(id);
        }

        /// <summary>
        /// Returns the first active group row where the user matches and GrupaOriginalniNaziv
        /// equals naziv, or null when there is none.
        /// </summary>
        public static ReportSettings GetReportSettingsGrupaByNaziv(string naziv, string korisnikId)
        {
            ReportSettingsService dataServices = new ReportSettingsService();
            return dataServices.GetAllReportSettingsGrupaByNaziv(naziv, korisnikId);
        }

        /// <summary>
        /// Returns one row, not a list: the first active row where all three codes and the user
        /// match, or null.
        /// </summary>
        public static ReportSettings GetAllReportSettingsByCodes(string appCode, string codeModule, string codeNr, string korisnikId, bool samoAktivni = true)
        {
            ReportSettingsService dataServices = new ReportSettingsService();
            return dataServices.GetAllReportSettingsByCodes(appCode, codeModule, codeNr, korisnikId, samoAktivni);
        }
    }
}
