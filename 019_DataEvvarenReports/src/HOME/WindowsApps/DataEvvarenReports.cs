/*
 * Opens stored reports for preview or printing. Each public entry point finds the report
 * definition first, either as a file path (by app, module and number codes) or as an in-memory
 * stream (by web ID). It then hands the result to the matching preview method, choosing between
 * the plain and splash variants. Lookup checks the local report database first and opens a
 * ReportSync dialog when the report is missing or its version differs. Custom reports must pass
 * CallReport.CheckReportLicence with the serial number stored at construction. Failures never
 * escape to callers: resolvers return an empty string or null, and entry points report through out
 * strings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.IO.Compression;
using BrinoRen;
using System.Windows.Forms;
using LanroRix.LocalData;

namespace DataEvvarenReports
{
    partial class DevExpressReportingService
    {
        /// <summary>
        /// Serial number sent with every CallReport.CheckReportLicence call in this class; it is
        /// empty until the constructor sets it.
        /// </summary>
        string reportCheckSerialNumber = "";
        /// <summary>
        /// The serial number supplied here decides the outcome of every licence check for custom
        /// reports made through this instance.
        /// </summary>
        public DevExpressReportingService(string reportCheckSerialnum)
        {
            reportCheckSerialNumber = reportCheckSerialnum;
        }

        /// <summary>
        /// Resolves a report file by its three codes and previews it against the main data
        /// connection string. On success error is empty. A failed lookup or any exception leaves a
        /// message in error instead of throwing. Callers must therefore check error after the call.
        /// </summary>
        public void OpenReportByCodes(string codeApp,string codeModule, string codeNr, out string error, bool custom = false, List<ReportParams> parameters = null, bool disableRestParams = false, bool directPrint = false, string printerName = "")
        {
            try
            {
                error = string.Empty;
                string path_to_report = "";
                // When the cloud server is flagged available, the lookup may contact the server
                // and show a sync dialog. Otherwise only the local database is read, so a report
                // never stored locally cannot be opened offline.
                if (APIRoutesAndStuff.isCloudServerAvaliable)
                {
                    path_to_report = GetReportPathByCodes(codeApp, codeModule, codeNr);
                }
                else
                {
                    path_to_report = GetReportPathByCodesLocalDbOffline(codeApp, codeModule, codeNr);
                }
                // Both resolvers return an empty string for every failure (not found, sync
                // cancelled, licence refused, exception), so a single check covers them all.
                if (path_to_report == string.Empty)
                {
                    error = "Izvještaj nije uspješno generiran! Molimo pokušajte ponovo!";
                    return;
                }

                // Only reached with a non-empty path, so preview always receives a file path
                // produced by CreateFileFromBase64.
                PreviewReport(path_to_report, DataManager.ConnectionStringData.ConnStrEvvarenData, parameters, disableRestParams, directPrint, printerName);
            }
            catch (Exception ex)
            {
                // Exceptions from the preview step end up here. Lookup exceptions are already
                // swallowed inside the resolvers and appear only as an empty path.
                error = ex.Message;
            }
        }
        /// <summary>
        /// Same resolution as OpenReportByCodes, but the found file is passed to
        /// PreviewReportSplash instead of PreviewReport.
        /// </summary>
        public void OpenReportByCodesSplash(string codeApp, string codeModule, string codeNr, out string error, bool custom = false, List<ReportParams> parameters = null, bool disableRestParams = false, bool directPrint = false, string printerName = "")
        {
            try
            {
                error = string.Empty;
                string path_to_report = "";
                if (APIRoutesAndStuff.isCloudServerAvaliable)
                {
                    path_to_report = GetReportPathByCodes(codeApp, codeModule, codeNr);
                }
                else
                {
                    path_to_report = GetReportPathByCodesLocalDbOffline(codeApp, codeModule, codeNr);
                }
                if (path_to_report == string.Empty)
                {
                    error = "Izvještaj nije uspješno generiran! Molimo pokušajte ponovo!";
                    return;
                }

                PreviewReportSplash(path_to_report, DataManager.ConnectionStringData.ConnStrEvvarenData, parameters, disableRestParams, directPrint, printerName);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
        }


        /// <summary>
        /// Skips the code-based lookup entirely. The path comes from GetReportPathByCodesForSplash
        /// with no codes, and it is previewed through the splash variant.
        /// </summary>
        public void OpenReportByCodesSplashOffline(out string error, bool custom = false, List<ReportParams> parameters = null, bool disableRestParams = false, bool directPrint = false, string printerName = "")
        {
            try
            {
                error = string.Empty;
                // An empty result is treated as failure exactly like the code-based resolvers.
                string path_to_report = GetReportPathByCodesForSplash();
                if (path_to_report == string.Empty)
                {
                    error = "Izvještaj nije uspješno generiran! Molimo pokušajte ponovo!";
                    return;
                }

                PreviewReportSplash(path_to_report, DataManager.ConnectionStringData.ConnStrEvvarenData, parameters, disableRestParams, directPrint, printerName);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
        }

        /// <summary>
        /// Opens a report by web ID and expected version, previewing it from memory rather than
        /// from a file path. Two out strings separate outcomes. licence is set when a custom report
        /// is refused by the licence check, and error is set for every other failure. Both stay
        /// empty on success.
        /// </summary>
        public void OpenReport(int id,int version, out string error, out string licence, bool custom = false, string reportCheckSerialNum = "", List<ReportParameterInfo> listParam = null, bool direktanIspis = false, bool koristiZadaniPisac = true, bool notSyncLocal = false, object owner = null)
        {
            // Both out values are assigned before the try, so the catch only needs to fill error
            // and licence stays empty on an exception.
            error = string.Empty;
            licence = string.Empty;
            try
            {
                bool customDenied = false;
                // The using block disposes the stream once preview returns, so preview must finish
                // reading it before this method exits.
                using (MemoryStream stream = GetReportPathByWebID(id, version, ref customDenied,custom, null, notSyncLocal))
                {
                    if (stream == null)
                    {
                        // customDenied is set only by GetReportPathByWebID's licence branches. An
                        // inactive report, a cancelled sync or an exception yields null with it
                        // still false, which produces the generic error.
                        if (customDenied)
                        {
                            licence = "Izvještaj koji želite pokrenuti je naplativ, kontaktirajte proizvođača!";
                        }
                        else
                        {
                            error = "Izvještaj nije uspješno generiran! Molimo pokušajte ponovo!";
                        }
                        return;
                    }
                    // The default-printer flag is inverted on the way in. The default
                    // koristiZadaniPisac = true passes false, and false passes true.
                    PreviewReportFromStream(stream, DataManager.ConnectionStringData.ConnStrEvvarenData, listParam, direktanIspis, !koristiZadaniPisac, owner);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
        }

        /// <summary>
        /// Same flow as OpenReport by ID, but previews against the caller's connection string
        /// instead of the main data connection, and passes no owner.
        /// </summary>
        public void OpenReportVizitIspisi(int id, string connString, int version, out string error, out string licence, bool custom = false, string reportCheckSerialNum = "", List<ReportParameterInfo> listParam = null, bool direktanIspis = false, bool koristiZadaniPisac = true, bool notSyncLocal = false)
        {
            error = string.Empty;
            licence = string.Empty;
            try
            {
                bool customDenied = false;
                using (MemoryStream stream = GetReportPathByWebID(id, version, ref customDenied, custom, null, notSyncLocal))
                {
                    if (stream == null)
                    {
                        if (customDenied)
                        {
                            licence = "Izvještaj koji želite pokrenuti je naplativ, kontaktirajte proizvođača!";
                        }
                        else
                        {
                            error = "Izvještaj nije uspješno generiran! Molimo pokušajte ponovo!";
                        }
                        return;
                    }
                    // owner is always null here because this overload has no owner parameter.
                    PreviewReportFromStream(stream, connString, listParam, direktanIspis, !koristiZadaniPisac, null);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
        }

        /// <summary>
        /// Splash counterpart of OpenReportVizitIspisi by ID: identical lookup and out-value rules,
        /// with the stream handed to PreviewReportFromStreamSplash.
        /// </summary>
        public void OpenReportVizitIspisiSplash(int id, string connString, int version, out string error, out string licence, bool custom = false, string reportCheckSerialNum = "", List<ReportParameterInfo> listParam = null, bool direktanIspis = false, bool koristiZadaniPisac = true, bool notSyncLocal = false)
        {
            error = string.Empty;
            licence = string.Empty;
            try
            {
                bool customDenied = false;
                using (MemoryStream stream = GetReportPathByWebID(id, version, ref customDenied, custom, null, notSyncLocal))
                {
                    if (stream == null)
                    {
                        if (customDenied)
                        {
                            licence = "Izvještaj koji želite pokrenuti je naplativ, kontaktirajte proizvođača!";
                        }
                        else
                        {
                            error = "Izvještaj nije uspješno generiran! Molimo pokušajte ponovo!";
                        }
                        return;
                    }
                    PreviewReportFromStreamSplash(stream, connString, listParam, direktanIspis, !koristiZadaniPisac, null);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
        }


        /// <summary>
        /// Takes ID, version and custom flag from a WebFiles record and forwards the record itself
        /// to the lookup. On a licence refusal it builds a message that includes the record's
        /// CodeExp and Title.
        /// </summary>
        public void OpenReportVizitIspisi(WebFiles wf, string connString, out string error, out string licence, List<ReportParameterInfo> listaParam = null, bool direktanIspis = false, bool koristiZadaniPisac = true, bool notSyncLocal = false)
        {
            try
            {
                int id = wf.ID;
                int version = wf.VersionNumber;
                // Custom is a string here, and only the exact text "true" counts. "True" or "1"
                // gives false, so such a report is treated as non-custom by this overload.
                bool custom = wf.Custom == "true" ? true : false;

                System.Console.WriteLine(notSyncLocal);

                // The out values are assigned inside the try, after wf is read. The catch must
                // assign both, because a null wf throws before this line and an out parameter has
                // to be set on every path.
                error = string.Empty;
                licence = string.Empty;
                bool customDenied = false;
                using (MemoryStream stream = GetReportPathByWebID(id, version, ref customDenied, custom, wf, notSyncLocal))
                {
                    if (stream == null)
                    {
                        if (customDenied)
                        {
                            // The refusal message names the report by wf.CodeExp and wf.Title so
                            // the user can identify which paid report was blocked.
                            licence = "Izvještaj\r\n\r\nŠifra: " + wf.CodeExp +
                                        "\r\nNaziv: " + wf.Title +
                                        "\r\n\r\nOvaj izvještaj nije uključen u vašu licencu i posebno se naplaćuje.\r\n"
                                    + "Ukoliko želite koristiti isti, molimo kontaktirajte proizvođača!";
                        }
                        else
                        {
                            error = "Izvještaj nije uspješno generiran! Molimo pokušajte ponovo!";
                        }
                        return;
                    }
                    PreviewReportFromStream(stream, connString, listaParam, direktanIspis, !koristiZadaniPisac, null);
                }
            }
            catch(Exception ex)
            {
                error = ex.Message;
                licence = "";
            }
        }

        /// <summary>
        /// Same as the WebFiles overload of OpenReportVizitIspisi, but previews against the main
        /// data connection string and passes the caller's owner through to preview.
        /// </summary>
        public void OpenReport(WebFiles wf, out string error, out string licence, List<ReportParameterInfo> listaParam = null, bool direktanIspis = false, bool koristiZadaniPisac = true, bool notSyncLocal = false, object owner = null)
        {
            try
            {
                int id = wf.ID;
                var version = wf.VersionNumber;
                bool custom = wf.Custom == "true" ? true : false;

                // Set after reading wf, so the catch below re-assigns licence to satisfy definite
                // assignment when wf itself is null.
                error = string.Empty;
                licence = string.Empty;
                bool customDenied = false;
                using (MemoryStream stream = GetReportPathByWebID(id, version, ref customDenied, custom, wf, notSyncLocal))
                {
                    if (stream == null)
                    {
                        if (customDenied)
                        {
                            licence = "Izvještaj\r\n\r\nŠifra: " + wf.CodeExp +
                                        "\r\nNaziv: " + wf.Title +
                                        "\r\n\r\nOvaj izvještaj nije uključen u vašu licencu i posebno se naplaćuje.\r\n"
                                    + "Ukoliko želite koristiti isti, molimo kontaktirajte proizvođača!";
                        }
                        else
                        {
                            error = "Izvještaj nije uspješno generiran! Molimo pokušajte ponovo!";
                        }
                        return;
                    }
                    PreviewReportFromStream(stream, DataManager.ConnectionStringData.ConnStrEvvarenData, listaParam, direktanIspis, !koristiZadaniPisac, owner);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                licence = "";
            }
        }
        /// <summary>
        /// Opens a report from a locally stored Reports row, using its WebID and version. The
        /// lookup therefore normally finds the same row and skips syncing when the versions match.
        /// </summary>
        public void OpenReport(Reports report, out string error, out string licence, List<ReportParameterInfo> listaParam = null, bool direktanIspis = false, bool koristiZadaniPisac = true, bool notSyncLocal = false, object owner = null)
        {
            try
            {
                int id = report.WebID;
                var version = report.VersionNumber;
                // Unlike WebFiles, Reports exposes Custom as a bool, so no string comparison is
                // needed.
                bool custom = report.Custom;

                error = string.Empty;
                licence = string.Empty;
                bool customDenied = false;
                // No WebFiles object is passed and notSyncLocal is passed as false.
                using (MemoryStream stream = GetReportPathByWebID(id, version, ref customDenied, custom, null, false))
                {
                    if (stream == null)
                    {
                        if (customDenied)
                        {
                            licence = "Izvještaj\r\n\r\nŠifra: " + report.CodeExp +
                                        "\r\nNaziv: " + report.Title +
                                        "\r\n\r\nOvaj izvještaj nije uključen u vašu licencu i posebno se naplaćuje.\r\n"
                                    + "Ukoliko želite koristiti isti, molimo kontaktirajte proizvođača!";
                        }
                        else
                        {
                            error = "Izvještaj nije uspješno generiran! Molimo pokušajte ponovo!";
                        }
                        return;
                    }
                    PreviewReportFromStream(stream, DataManager.ConnectionStringData.ConnStrEvvarenData, listaParam, direktanIspis, !koristiZadaniPisac, owner);
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                licence = "";
            }
        }

        /// <summary>
        /// Dohvaća izvještaj sa web servera ili sa lokalne baze. 
        /// Otvara ReportSync prozor za obavještavanja korisnika
        /// kad se nađu novi izvještaji na web serveru
        /// Ukoliko nije uspješno povezivanje sa web serverom ila o javi null
        /// </summary>
        private MemoryStream GetReportPathByWebID(int id,int version, ref bool isCustomDenied, bool custom = false, WebFiles webFile = null, bool notSyncLocal = false)
        {
            // Every failure path, including any exception, returns null. Callers use the
            // isCustomDenied flag to tell a licence refusal apart from other failures.
            try
            {
                // The local database is keyed by web ID here. A null result means the report has
                // never been stored locally and must be fetched through ReportSync.
                Reports report_from_local_db = DSReports.GetReportByWebID(id);
                System.Console.WriteLine(notSyncLocal);
                if (report_from_local_db == null)
                {
                    // Missing report: the sync dialog is the only source. Anything other than OK
                    // (for example the user closing it) returns null without setting
                    // isCustomDenied.
                    ReportSync rs = new ReportSync(id, null, true, notSyncLocal);
                    if (rs.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            // Licenced is read through .Value, so it is nullable. False means
                            // refused. If it has no value, .Value throws, the empty catch swallows
                            // it, and the flow continues to the custom-report check below.
                            if (!rs.Licenced.Value)
                            {
                                isCustomDenied = true;
                                return null;
                            }
                        }
                        catch { }
                        Reports report_from_sync = rs.ReportRowResult;
                            System.Console.WriteLine(report_from_sync.Custom);
                            // A custom report that has just been synced is checked against the
                            // server every time it arrives. Non-custom reports skip the check and
                            // go straight to saving.
                            if (report_from_sync.Custom)
                            {
                                // The licence key is the three codes joined without separators.
                                // For example, CodeApp "A", CodeModule "B" and CodeNr "7" give
                                // "AB7".
                                if (CallReport.CheckReportLicence(report_from_sync.CodeApp + report_from_sync.CodeModule + report_from_sync.CodeNr, reportCheckSerialNumber))
                                {
                                    report_from_sync.Licenced = true;
                                    // Licenced is set to true before saving, so the stored row is
                                    // marked licensed. UpdateReport then writes the row again with
                                    // that state.
                                    SpremiSinkroniziraniIzvjestaj(report_from_sync);
                                    DSReports.UpdateReport(report_from_sync);
                                    return new MemoryStream(CreateFileFromBase64Byte(report_from_sync.Base64, report_from_sync.FileName));
                                }
                                else
                                {
                                    CreateFileFromBase64Byte(report_from_sync.Base64, report_from_sync.FileName);
                                    isCustomDenied = true;
                                    return null;
                                }
                            }
                            // Non-custom synced reports are saved locally before the stream is
                            // built. A later call with the same ID and version then takes the
                            // local branch without a dialog.
                            SpremiSinkroniziraniIzvjestaj(report_from_sync);
                             
                            return new MemoryStream(CreateFileFromBase64Byte(report_from_sync.Base64, report_from_sync.FileName));
                        
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // The local copy exists but its version differs from the requested one, so a
                    // sync dialog is shown with the local row supplied.
                    if (report_from_local_db.VersionNumber != version)
                    {
                        // This branch does not call SpremiSinkroniziraniIzvjestaj. Only the
                        // licence-success path below writes the synced row back via UpdateReport.
                        ReportSync rs = new ReportSync(id, report_from_local_db);
                        if (rs.ShowDialog() == DialogResult.OK)
                        {
                            Reports report_from_sync = rs.ReportRowResult;
                            // An inactive synced report returns null without setting
                            // isCustomDenied, so callers show the generic failure message rather
                            // than the licence one.
                            if (report_from_sync.Aktivan)
                            {
                                if (report_from_sync.Custom)
                                {
                                    string codeFull = report_from_sync.CodeApp + report_from_sync.CodeModule + report_from_sync.CodeNr;
                                    // A synced custom report already marked licensed is opened
                                    // without asking the server again.
                                    if (!report_from_sync.Licenced)
                                    {
                                        if (CallReport.CheckReportLicence(codeFull, reportCheckSerialNumber))
                                        {
                                            report_from_sync.Licenced = true;
                                            DSReports.UpdateReport(report_from_sync);
                                            return new MemoryStream(CreateFileFromBase64Byte(report_from_sync.Base64, report_from_sync.FileName));
                                        }
                                        else
                                        {
                                            isCustomDenied = true;
                                            return null;
                                        }
                                    }
                                    else
                                    {
                                        return new MemoryStream(CreateFileFromBase64Byte(report_from_sync.Base64, report_from_sync.FileName));
                                    }
                                }
                                else
                                {
                                    // The content is read from rs.ReportRowResult directly, which
                                    // is the same object as report_from_sync.
                                    return new MemoryStream(CreateFileFromBase64Byte(rs.ReportRowResult.Base64, report_from_sync.FileName));
                                }
                            }
                            else
                            {
                                return null;
                            }
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        // Versions match, so the local copy is used as is. The joined code is
                        // built here for the licence check below.
                        string codeFull = report_from_local_db.CodeApp + report_from_local_db.CodeModule + report_from_local_db.CodeNr;

                        // With matching versions, a custom report is re-checked against the server
                        // on every open, even if its stored Licenced is already true. A refusal
                        // sets isCustomDenied.
                        if (report_from_local_db.Custom)
                        {
                            if (CallReport.CheckReportLicence(codeFull, reportCheckSerialNumber))
                            {
                                report_from_local_db.Licenced = true;
                                DSReports.UpdateReport(report_from_local_db);
                                return new MemoryStream(CreateFileFromBase64Byte(report_from_local_db.Base64, report_from_local_db.FileName));
                            }
                            else
                            {
                                isCustomDenied = true;
                                return null;
                            }
                        }
                        else
                        {
                            return new MemoryStream(CreateFileFromBase64Byte(report_from_local_db.Base64, report_from_local_db.FileName));
                        }
                    }
                } 
            }


            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                // Exceptions from the database, the dialog or decoding all collapse to null with
                // isCustomDenied unchanged, unless a licence branch had already set it.
                return null;
            }
        }

        /// <summary>
        /// Sinkronizirani izvještaj sprema se u lokalnu bazu tek kad smije biti otvoren (nije naplativ ili mu je licenca potvrđena):
        /// lokalna baza ga poslije otvara bez provjere.
        /// </summary>
        private static void SpremiSinkroniziraniIzvjestaj(Reports report)
        {
            // String.IsNullOrEmpty covers both a null and an empty Base64, so such a row is never
            // added to the local database.
            if (string.IsNullOrEmpty(report.Base64))
            {
                return; // ReportSync koji je odbio naplativi izvještaj vraća prazan red
            }
            // Adding the row and then reading it back by WebID is the order needed to learn the ID
            // the database assigned.
            DSReports.AddReport(report);
            // Copies the stored row's ID onto the in-memory object so the later UpdateReport calls
            // can target it. The ID falls back to 0 when the lookup finds nothing.
            report.ID = DSReports.GetReportByWebID(report.WebID)?.ID ?? 0;
        }

        /// <summary>
        /// Online resolver by codes. It asks CallReport for the server record and DSReports for the
        /// local row, and returns the path of a file written from Base64 content. It returns an
        /// empty string on any failure.
        /// </summary>
        private string GetReportPathByCodes(string codeApp, string codeModule, string codeNr)
        {
            try
            {
                // The server record supplies the web ID and current version. If it is null,
                // reading wf.ID or wf.VersionNumber throws, and the catch returns an empty string.
                WebFiles wf = CallReport.GetReportByCodes(codeApp, codeModule, codeNr);
                Reports report_from_local_db = DSReports.GetReportByCodes(codeApp, codeModule, codeNr);
                // No local row: the report has to come through the sync dialog, keyed by the
                // server record's ID.
                if (report_from_local_db == null)
                {
                    ReportSync rs = new ReportSync(wf.ID, null, true, false);
                    if (rs.ShowDialog() == DialogResult.OK)
                    {
                        Reports report_from_sync = rs.ReportRowResult;

                        // A custom report already marked licensed after sync is written out
                        // directly, without the server check and without saving it locally here.
                        if (report_from_sync.Custom)
                        {
                            string codeFull = report_from_sync.CodeApp + report_from_sync.CodeModule + report_from_sync.CodeNr;
                            if (!report_from_sync.Licenced)
                            {
                                if (CallReport.CheckReportLicence(codeFull, reportCheckSerialNumber))
                                {
                                    report_from_sync.Licenced = true;
                                    SpremiSinkroniziraniIzvjestaj(report_from_sync);
                                    DSReports.UpdateReport(report_from_sync);
                                    return CreateFileFromBase64(report_from_sync.Base64, report_from_sync.FileName);
                                }
                                else
                                {
                                    return "";
                                }
                            }
                            else
                            {
                                return CreateFileFromBase64(report_from_sync.Base64, report_from_sync.FileName);
                            }
                        }
                        else
                        {
                            // Non-custom reports are stored locally before the file is created, so
                            // the next lookup by these codes finds a local row.
                            SpremiSinkroniziraniIzvjestaj(report_from_sync);
                            return CreateFileFromBase64(report_from_sync.Base64, report_from_sync.FileName);
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    // A version mismatch between the local row and the server record triggers a
                    // sync. With equal versions, the local copy is used.
                    if (report_from_local_db.VersionNumber != wf.VersionNumber)
                    {
                        ReportSync rs = new ReportSync(wf.ID, report_from_local_db);
                        if (rs.ShowDialog() == DialogResult.OK)
                        {
                            Reports report_from_sync = rs.ReportRowResult;
                            // As in the web-ID lookup, only the licence-success path writes the
                            // synced custom row back via UpdateReport. The other outcomes leave
                            // the local row unchanged.
                            if (report_from_sync.Custom)
                            {
                                string codeFull = report_from_sync.CodeApp + report_from_sync.CodeModule + report_from_sync.CodeNr;
                                if (!report_from_sync.Licenced)
                                {
                                    if (CallReport.CheckReportLicence(codeFull, reportCheckSerialNumber))
                                    {
                                        report_from_sync.Licenced = true;
                                        DSReports.UpdateReport(report_from_sync);
                                        return CreateFileFromBase64(report_from_sync.Base64, report_from_sync.FileName);
                                    }
                                    else
                                    {
                                        return "";
                                    }
                                }
                                else
                                {
                                    return CreateFileFromBase64(report_from_sync.Base64, report_from_sync.FileName);
                                }
                            }
                            else
                            {
                                return CreateFileFromBase64(rs.ReportRowResult.Base64, report_from_sync.FileName);
                            }
                        }
                        else
                        {
                            return "";
                        }
                    }
                    else
                    {
                        // Matching versions return the local copy with no licence check, even for
                        // custom reports. This differs from the web-ID lookup, which re-checks
                        // them.
                        return CreateFileFromBase64(report_from_local_db.Base64, report_from_local_db.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // An empty string is the shared failure signal that OpenReportByCodes and
                // OpenReportByCodesSplash test for.
                return string.Empty;
            }
        }


        /// <summary>
        /// Offline resolver: reads only the local database by codes, with no server call, sync
        /// dialog or licence check.
        /// </summary>
        private string GetReportPathByCodesLocalDbOffline(string codeApp, string codeModule, string codeNr)
        {
            try
            {
                // A report absent from the local database cannot be produced offline, so the
                // method returns an empty string.
                Reports report_from_local_db = DSReports.GetReportByCodes(codeApp, codeModule, codeNr);
                if (report_from_local_db == null)
                {
                    return string.Empty;
                }
                return CreateFileFromBase64(report_from_local_db.Base64, report_from_local_db.FileName);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return string.Empty;
            }
        }
    }
}
