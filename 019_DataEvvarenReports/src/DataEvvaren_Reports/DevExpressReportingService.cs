/*
 * Turns a stored DevExpress report into a list of ReportParameterInfo descriptions that a caller
 * can use to build a parameter form, and adjusts the print preview window. Both
 * GetReportParameters overloads get the report stream from GetReportPathByWebID and fill a licence
 * or error message when none comes back. Otherwise they load the stream with
 * XtraReport.FromStream, walk its visible parameters, copy names, types and lookup details, and
 * pick one SQL text per dynamic lookup. Window_Loaded strips four ribbon commands from a
 * DocumentPreviewWindow, MyPreviewLocalizer replaces two button captions, and the static fields
 * hold one report and one button pair shared by every instance.
 */
using DataEvvarenReports;
using System;
using System.Collections.Generic;
using BrinoRen;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using System.ServiceModel;
using DataEvvarenMain;
using DevExpress.XtraReports.Parameters;
using System.Windows;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Core;
using DevExpress.DataAccess.Sql;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.DocumentViewer;

namespace DataEvvarenReports
{
    internal partial class DevExpressReportingService
    {
        #region STATIC VARIABLES

        /// <summary>
        /// Static, so a single XtraReport created at type initialization is shared by every
        /// instance of the service.
        /// </summary>
        public static XtraReport Report = new XtraReport();

        /// <summary>
        /// Static like Report, so every user of the class works with the same two button controls.
        /// </summary>
        public static SimpleButton ResetButton = new SimpleButton();
        public static SimpleButton SubmitButton = new SimpleButton();
        private static List<Object> parametersList = new List<object>();

        #endregion
        /// <summary>
        /// Expects sender to be a DocumentPreviewWindow whose preview control uses a
        /// CommandProvider, and registers RemoveAction entries so the ribbon elements named bSave,
        /// bOpen, bOpenRemote and bDocumentMap are taken out.
        /// </summary>
        private static void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // If sender or the command provider has another type, the as cast gives null and the
            // next member access throws. The catch then skips the remaining removals, keeps any
            // actions already added and only writes the message to the console.
            try
            {
                                ((sender as DocumentPreviewWindow).PreviewControl.ActualCommandProvider as CommandProvider).RibbonActions.Add(new RemoveAction()
                {
                    ElementName = "bSave",
                });
                ((sender as DocumentPreviewWindow).PreviewControl.ActualCommandProvider as CommandProvider).RibbonActions.Add(new RemoveAction()
                {
                    ElementName = "bOpen",
                });
                ((sender as DocumentPreviewWindow).PreviewControl.ActualCommandProvider as CommandProvider).RibbonActions.Add(new RemoveAction()
                {
                    ElementName = "bOpenRemote",
                });
                ((sender as DocumentPreviewWindow).PreviewControl.ActualCommandProvider as CommandProvider).RibbonActions.Add(new RemoveAction()
                {
                    ElementName = "bDocumentMap",
                });
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }
           
        }

        /// <summary>
        /// Supplies fixed captions for the exception window's Print and Cancel buttons and hands
        /// every other string id to the base PreviewLocalizer.
        /// </summary>
        public class MyPreviewLocalizer : DevExpress.XtraPrinting.Localization.PreviewLocalizer
        {
            public override string GetLocalizedString(DevExpress.XtraPrinting.Localization.PreviewStringId id)
            {
                if (id == DevExpress.XtraPrinting.Localization.PreviewStringId.ExceptionWindow_Btn_Print)
                    return "Ispiši";
                if (id == DevExpress.XtraPrinting.Localization.PreviewStringId.ExceptionWindow_Btn_Cancel)
                    return "Poništi";
                return base.GetLocalizedString(id);
            }
        }
        /// <summary>
        /// Regenerates the document of the report that raised the event; a sender that is not an
        /// XtraReport makes the cast null and CreateDocument throws.
        /// </summary>
        private static void DevExpressReportingService_Click(object sender, EventArgs e)
        {
            (sender as XtraReport).CreateDocument();
        }
        /// <summary>
        /// Returns the visible parameters of the report a WebFiles record points to, or null. On
        /// success both out strings are empty. When no stream comes back, exactly one string is
        /// set, chosen by the needLicence flag the callee raises through ref. On an exception,
        /// error gets its message and licence is empty. A null report from FromStream returns null
        /// with both strings empty. notSyncLocal goes straight to GetReportPathByWebID.
        /// </summary>
        internal List<ReportParameterInfo> GetReportParameters(WebFiles WebFiles, out string error, out string licence, bool notSyncLocal = false)
        {

            try
            {
                int webID = WebFiles.ID;
                int version = WebFiles.VersionNumber;
                // Custom is a string here and counts as true only when it equals "true" exactly,
                // so "True" or "1" give false.
                bool customReport = WebFiles.Custom == "true" ? true : false;
                Console.WriteLine(notSyncLocal);
                // If WebFiles is null, the reads above throw before these assignments, and the
                // catch assigns both out values instead.
                error = string.Empty;
                licence = string.Empty;

                bool needLicence = false;
                // needLicence starts false and only the callee can raise it, so a null result with
                // the flag still false is reported as a generic failure.
                var reportName = GetReportPathByWebID(webID, version, ref needLicence, customReport, WebFiles, notSyncLocal);
                if (reportName == null)
                {
                    if(needLicence)
                    { 
                        licence = $"Izvještaj\r\n\r\nŠifra: " +WebFiles.CodeExp + "\r\nNaziv: " + WebFiles.Title +"\r\n\r\nOvaj izvještaj nije uključen u vašu licencu i posebno se naplaćuje.\r\nUkoliko želite koristiti isti, molimo kontaktirajte proizvođača!";
                    }
                    else
                    {
                        error = "Izvještaj nije uspješno generiran! Molimo pokušajte ponovo!";
                    }
                    return null;
                }
                // The stream is disposed when this block ends, including the early return for a
                // failed load, so the whole list has to be built inside it.
                using (reportName)
                {

                    var parameters = new List<ReportParameterInfo>();

                    XtraReport temprpt = XtraReport.FromStream(reportName, true);
                    if (temprpt == null)
                    {
                        return null;
                    }

                    // Each visible parameter yields exactly one entry, in report order. A failure
                    // while reading its lookup details does not drop it; the entry is added with
                    // whatever fields were filled so far.
                    foreach (Parameter rp in temprpt.Parameters)
                    {
                        ReportParameterInfo info = new ReportParameterInfo();

                        // The entry is discarded for hidden parameters, so the result can be
                        // shorter than Parameters, or empty.
                        if (!rp.Visible)
                            continue;

                        //populate parameter info
                        info.Description = rp.Description;

                        // type keeps the Type object and ParamType its name string; a static
                        // lookup later replaces type but leaves ParamType as declared.
                        info.type = rp.Type;
                        info.Name = rp.Name;
                        info.ParamType = rp.Type.ToString();
                        info.HasLookupSettings = rp.LookUpSettings != null;
                        List<string> tempSqlList = new List<string>();
                        // With no lookup settings, GetType throws and the empty catch below
                        // absorbs it, so a plain parameter keeps default DisplayMember,
                        // ValueMember, SQL, CombineChar and CombineWithColumn.
                        try
                        {
                            // Exact type comparison, so a subclass of either settings class enters
                            // neither branch.
                            var type = rp.LookUpSettings.GetType();
                            if (type == typeof(DynamicListLookUpSettings))
                            {
                                var lookupSetting = rp.LookUpSettings as DynamicListLookUpSettings;
                                info.DisplayMember = lookupSetting.DisplayMember;
                                info.ValueMember = lookupSetting.ValueMember;
                                info.SourceName = lookupSetting.DataMember;
                                if (rp.MultiValue)
                                {
                                    info.Multiselect = true;
                                }
                                else
                                {
                                    info.Multiselect = false;
                                }
                                try
                                {


                                    // A named DataMember selects that query of the SqlDataSource
                                    // directly. A query that is not a CustomSqlQuery casts to
                                    // null, the Sql access throws, and the catch leaves SQL unset.
                                    if ((rp.LookUpSettings as DynamicListLookUpSettings).DataMember != "")
                                    {
                                        info.SQL = ((lookupSetting.DataSource as SqlDataSource).Queries[lookupSetting.DataMember] as CustomSqlQuery).Sql;

                                    }
                                    else
                                    {

                                        // With no DataMember, every query of the source is
                                        // scanned. A query's SQL becomes a candidate when,
                                        // compared in lower case, it contains both the value
                                        // member and the display member names. Queries of other
                                        // kinds throw inside the inner try and are skipped.
                                        // DataMember is empty in this branch, so its Contains test
                                        // always passes.
                                        foreach (var item in (lookupSetting.DataSource as SqlDataSource).Queries)
                                        {
                                            try
                                            {
                                                var temp1 = item as CustomSqlQuery;
                                                if (temp1.Sql.ToLower().Contains(info.ValueMember.ToLower()) && temp1.Sql.ToLower().Contains(info.DisplayMember.ToLower()) && temp1.Sql.ToLower().Contains(lookupSetting.DataMember.ToLower()))
                                                {
                                                    tempSqlList.Add(temp1.Sql);
                                                }
                                            }
                                            catch { }

                                        }


                                    }
                                }
                                catch { }
                            }
                            else if (type == typeof(StaticListLookUpSettings))
                            {
                                // Static lists expose their LookUpValues under the fixed member
                                // names Description and Value, and the parameter is reported as
                                // int whatever its declared type.
                                var lookupSetting = rp.LookUpSettings as StaticListLookUpSettings;
                                info.StaticDataSource = lookupSetting.LookUpValues;
                                info.DisplayMember = "Description";
                                info.ValueMember = "Value";
                                info.type = (new int()).GetType();
                                info.StaticDataSource = lookupSetting.LookUpValues;
                            }
                            info.CombineChar = "";
                            info.CombineWithColumn = "";
                            // Settles the final SQL: the named query again when DataMember is set,
                            // otherwise the shortest candidate. For static lists the cast to
                            // DynamicListLookUpSettings gives null, the access throws into the
                            // empty catch, the candidate list is empty and SQL ends as the empty
                            // string.
                            try
                            {
                                string tempSql = "";
                                try
                                {
                                    var lookupSetting = rp.LookUpSettings as DynamicListLookUpSettings;
                                    if ((rp.LookUpSettings as DynamicListLookUpSettings).DataMember != "")
                                    {
                                        info.SQL = ((lookupSetting.DataSource as SqlDataSource).Queries[lookupSetting.DataMember] as CustomSqlQuery).Sql;
                                        tempSql = info.SQL;
                                    }
                                }
                                catch (Exception wwww)
                                {

                                }
                                // Picks the shortest candidate, with the earlier one winning ties.
                                // For example, lengths 120, 80 and 95 take 120 first, switch to
                                // 80, then stay at 80.
                                if (tempSql == "")
                                {
                                    foreach (var item in tempSqlList)
                                    {
                                        if (tempSql == "")
                                        {
                                            tempSql = item;
                                            continue;
                                        }
                                        else if (tempSql.Length > item.Length)
                                        {
                                            tempSql = item;
                                        }
                                    }
                                }

                                // Overwrites the value from the first pass; when nothing matched,
                                // this stores the empty string rather than null.
                                info.SQL = tempSql;
                            }
                            catch { }
                        }
                        catch
                        {

                        }
                        parameters.Add(info);
                    }
                    return parameters;
                }

            }
            catch (Exception wwww)
            {
                // Reached by failures outside the per-parameter catches, such as a failed
                // FromStream, so no partial list is ever returned.
                error = wwww.Message;
                licence = "";
                return null;

            }
        }
        /// <summary>
        /// Same extraction as the WebFiles overload, but driven by a stored Reports row. WebID and
        /// the boolean Custom replace WebFiles.ID and the string comparison, the callee gets null
        /// for the WebFiles record and false for notSyncLocal, and the licence text uses the row's
        /// CodeExp and Title.
        /// </summary>
        internal List<ReportParameterInfo> GetReportParameters(Reports WebFiles, out string error, out string licence)
        {

            try
            {
                int webID = WebFiles.WebID;
                int version = WebFiles.VersionNumber;
                bool customReport = WebFiles.Custom;
                error = string.Empty;
                licence = string.Empty;

                bool needLicence = false;
                var reportName = GetReportPathByWebID(webID, version, ref needLicence, customReport , null, false);
                if (reportName == null)
                {
                    if (needLicence)
                    {
                        licence = $"Izvještaj\r\n\r\nŠifra: " + WebFiles.CodeExp + "\r\nNaziv: " + WebFiles.Title + "\r\n\r\nOvaj izvještaj nije uključen u vašu licencu i posebno se naplaćuje.\r\nUkoliko želite koristiti isti, molimo kontaktirajte proizvođača!";
                    }
                    else
                    {
                        error = "Izvještaj nije uspješno generiran! Molimo pokušajte ponovo!";
                    }
                    return null;
                }
                using (reportName)
                { 

                    var parameters = new List<ReportParameterInfo>();

                    XtraReport temprpt = XtraReport.FromStream(reportName, true);
                    if (temprpt == null)
                    {
                        return null;
                    }

                    // Parameter handling, the lookup scan and the shortest-SQL choice repeat the
                    // WebFiles overload step for step; a change to one is not seen by the other.
                    foreach (Parameter rp in temprpt.Parameters)
                    {
                        ReportParameterInfo info = new ReportParameterInfo();

                        if (!rp.Visible)
                            continue;

                        //populate parameter info
                        info.Description = rp.Description;

                        info.type = rp.Type;
                        info.Name = rp.Name;
                        info.ParamType = rp.Type.ToString();
                        info.HasLookupSettings = rp.LookUpSettings != null;
                        List<string> tempSqlList = new List<string>();
                        try
                        {
                            var type = rp.LookUpSettings.GetType();
                            if (type == typeof(DynamicListLookUpSettings))
                            {
                                var lookupSetting = rp.LookUpSettings as DynamicListLookUpSettings;
                                info.DisplayMember = lookupSetting.DisplayMember;
                                info.ValueMember = lookupSetting.ValueMember;
                                info.SourceName = lookupSetting.DataMember;
                                if (rp.MultiValue)
                                {
                                    info.Multiselect = true;
                                }
                                else
                                {
                                    info.Multiselect = false;
                                }
                                try
                                {
                                    

                                    if ((rp.LookUpSettings as DynamicListLookUpSettings).DataMember != "")
                                    {
                                        info.SQL = ((lookupSetting.DataSource as SqlDataSource).Queries[lookupSetting.DataMember] as CustomSqlQuery).Sql;

                                    }
                                    else
                                    {

                                        foreach (var item in (lookupSetting.DataSource as SqlDataSource).Queries)
                                        {
                                            try
                                            {
                                                var temp1 = item as CustomSqlQuery;
                                                if (temp1.Sql.ToLower().Contains(info.ValueMember.ToLower()) && temp1.Sql.ToLower().Contains(info.DisplayMember.ToLower()) && temp1.Sql.ToLower().Contains(lookupSetting.DataMember.ToLower()))
                                                {
                                                    tempSqlList.Add(temp1.Sql);
                                                }
                                            }
                                            catch { }

                                        }


                                    }
                                }
                                catch { }
                            }
                            else if (type == typeof(StaticListLookUpSettings))
                            {
                                var lookupSetting = rp.LookUpSettings as StaticListLookUpSettings;
                                info.StaticDataSource = lookupSetting.LookUpValues;
                                info.DisplayMember = "Description";
                                info.ValueMember = "Value";
                                info.type = (new int()).GetType();
                                info.StaticDataSource = lookupSetting.LookUpValues;
                            }
                            info.CombineChar = "";
                            info.CombineWithColumn = "";
                            try
                            {
                                string tempSql = "";
                                try
                                {
                                    var lookupSetting = rp.LookUpSettings as DynamicListLookUpSettings;
                                    if ((rp.LookUpSettings as DynamicListLookUpSettings).DataMember != "")
                                    {
                                        info.SQL = ((lookupSetting.DataSource as SqlDataSource).Queries[lookupSetting.DataMember] as CustomSqlQuery).Sql;
                                        tempSql = info.SQL;
                                    }
                                }
                                catch (Exception wwww)
                                {

                                }
                                if (tempSql == "")
                                {
                                    foreach (var item in tempSqlList)
                                    {
                                        if (tempSql == "")
                                        {
                                            tempSql = item;
                                            continue;
                                        }
                                        else if (tempSql.Length > item.Length)
                                        {
                                            tempSql = item;
                                        }
                                    }
                                }

                                info.SQL = tempSql;
                            }
                            catch { }
                        }
                        catch
                        {

                        }
                        parameters.Add(info);
                    }
                    return parameters;
                }

            }
            catch (Exception wwww)
            {
                error = wwww.Message;
                licence = "";
                return null;

            }
        }
    }
}
