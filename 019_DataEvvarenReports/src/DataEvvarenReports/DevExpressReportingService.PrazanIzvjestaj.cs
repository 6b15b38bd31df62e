/*
 * Loads DevExpress report layouts from a file or a memory stream, points their SQL data sources at
 * the caller's connection string, fills report parameters, then either prints the built document
 * or shows it in a WPF DocumentPreviewWindow. Each preview method follows the same order: install
 * the localizer, build MsSqlConnectionParameters from the connection string, load the report into
 * the class-level Report member, patch data sources, set parameters, call CreateDocument, then
 * print or show. The Splash variants run the same steps but show the window minimized and close it
 * at once. The stream variants also look up a partner's main active contact email to prefill the
 * report's email export options. Two helpers turn base64 text into bytes or into a temporary file.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataEvvarenMain;
using DevExpress.DataAccess;
using DevExpress.DataAccess.Sql;
using DevExpress.Utils;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using TextBox = System.Windows.Controls.TextBox;
using DevExpress.XtraPrinting;
using DevExpress.DataAccess.ConnectionParameters;
using NXControlLibrary;
using DataEvvarenReports.Properties;
using DevExpress.XtraPrinting.Localization;
using DevExpress.XtraReports.Parameters;
using DevExpress.Xpf.Printing;
using System.Windows;



namespace DataEvvarenReports
{
   internal partial class DevExpressReportingService
    {

        /// <summary>
        /// Decodes base64 into a file under an InfosRep subfolder of the user's temp directory and
        /// returns its full path, or an empty string if decoding, folder creation or writing fails.
        /// The decoded size is three quarters of the base64 length minus padding, so 8 characters
        /// with no padding give a 6-byte file.
        /// </summary>
        static string CreateFileFromBase64(string base64, string filename)
        {
            try
            {
                byte[] dataBytes = Convert.FromBase64String(base64);
                string temp = System.IO.Path.GetTempPath();
                string tempPath = "InfosRep";
                string executionPath = Path.Combine(temp, tempPath);
                // The folder is created on first use and reused afterwards, so files from earlier
                // calls stay there unless the same filename is written again.
                if (!Directory.Exists(executionPath))
                {
                    Directory.CreateDirectory(executionPath);
                }

                string fullPath = Path.Combine(executionPath, filename);
                // The old file has to go first because FileMode.CreateNew throws when the path
                // already exists; without the delete, a second call with the same filename would
                // fall into the catch and return an empty string.
                if (File.Exists(fullPath))
                {
                    File.Delete(fullPath);
                }
                // FileShare.None keeps other readers out until Close releases the handle.
                FileStream fs = new FileStream(fullPath, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                fs.Write(dataBytes, 0, dataBytes.Length);
                fs.Close();
                return fullPath;
            }
            catch
            {
                // Callers must treat an empty string as failure, because the exception itself is
                // discarded.
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns the decoded bytes without writing anything to disk, or null when the text is not
        /// valid base64.
        /// </summary>
        static byte[] CreateFileFromBase64Byte(string base64, string filename)
        {
            try
            {
                byte[] dataBytes = Convert.FromBase64String(base64);
                return dataBytes;
            }
            catch
            {
                return null;
            }
        }





        /// <summary>
        /// Builds an empty report and a preview window bound to it, kept out of the taskbar and set
        /// to start minimized, and returns the window without showing it, so the caller decides
        /// when to call Show. On any exception it shows the message in a box and returns null.
        /// </summary>
        public DocumentPreviewWindow PreviewBlankReport(string check)
        {
            try
            {
                DevExpress.XtraReports.UI.XtraReport rep = new DevExpress.XtraReports.UI.XtraReport();
                var t = new DevExpress.Xpf.Printing.DocumentPreviewWindow();
                
                t.Loaded += Window_Loaded;
                t.PreviewControl.DocumentSource = rep;
               
                // CreateDocument runs after DocumentSource is assigned, so the preview control
                // already holds the generated document that the next lines query.
                rep.CreateDocument();
                t.ShowInTaskbar = false;
                t.WindowState = System.Windows.WindowState.Minimized;
                // Writes whether the PDF export command is visible; this is a console diagnostic
                // only.
                Console.WriteLine(t.PreviewControl.Document.PrintingSystem.GetCommandVisibility(PrintingSystemCommand.ExportPdf));

                Console.WriteLine(t.PreviewControl.Document.PrintingSystem.GetCommandVisibility(PrintingSystemCommand.ExportPdf));

                return t;



            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                Console.WriteLine();
                return null;
            }
        }

        /// <summary>
        /// Loads a report layout file, binds it to the given SQL Server connection, applies caller
        /// parameters and either prints to printerName or shows a maximized preview. Exceptions
        /// other than NotSupportedException are swallowed after an empty console line, so the
        /// caller gets no signal that the preview did not appear.
        /// </summary>
        static void PreviewReport(string filePath, string connectionString, List<ReportParams> parameters = null, bool disableRestParams = false, bool directPrint = false, string printerName = "")
        {
            try
            {
                // Installs the custom preview localizer globally before any window is created, so
                // every later preview uses its strings.
                PreviewLocalizer.Active = new MyPreviewLocalizer();
                MsSqlConnectionParameters connParams = new MsSqlConnectionParameters();
                SqlConnection conn = new SqlConnection(connectionString);
                // Server, database, user and password are copied from the parsed connection
                // string; AuthorizationType is fixed to SqlServer, so an Integrated Security
                // setting in the string is not carried into these parameters.
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(connectionString);

                connParams.ServerName = sb.DataSource;
                connParams.DatabaseName = sb.InitialCatalog;
                connParams.UserName = sb.UserID;
                connParams.Password = sb.Password;
                connParams.AuthorizationType = MsSqlAuthorizationType.SqlServer;


                // This source is used only when the loaded report carries no stored components.
                SqlDataSource ds = new SqlDataSource(connParams);
                ds.ValidateCustomSqlQuery += SqlDataSource_ValidateCustomSqlQuery;


                XtraReport rep = XtraReport.FromFile(filePath, true);
                // Stores the loaded report in the class-level Report member; each call replaces
                // the previous one.
                Report = rep;

                // A report without stored components gets the freshly built source; otherwise only
                // the first stored component is treated as a SqlDataSource and gets the caller's
                // connection string, while any further components keep what the layout saved. The
                // custom query validator is attached in both branches.
                if (rep.ComponentStorage.Count == 0)
                {
                    rep.ComponentStorage.Add(ds);
                }
                else
                {
                    //update because of changes in connection
                    (rep.ComponentStorage[0] as SqlDataSource).Connection.ConnectionString = connectionString;
                    (rep.ComponentStorage[0] as SqlDataSource).ValidateCustomSqlQuery += SqlDataSource_ValidateCustomSqlQuery;
                }
                // Parameters are applied only when a list is passed; with null the report keeps
                // the values and visibility saved in its layout.
                if(parameters!=null)
                {
                    try
                    {
                        // With disableRestParams every report parameter is hidden first, so only
                        // list entries whose Visible is true come back into view in the loop
                        // below.
                        if(disableRestParams)
                        {
                            foreach (var parameter in rep.Parameters)
                            {
                                parameter.Visible = false;
                            }
                        }
                    }
                    catch { }
                    // Each value is converted to par.ParamType before assignment; a conversion
                    // failure or a missing name here is not caught locally, so the outer handler
                    // ends the call before any document is built.
                    foreach (ReportParams par in parameters)
                    {
                        var value = Convert.ChangeType(par.Value, par.ParamType);
                        rep.Parameters[par.Name].Value =value;
                        rep.Parameters[par.Name].Visible = par.Visible;

                    }

                }

                // The window is created even for direct printing, but on that path it is never
                // shown.
                DocumentPreviewWindow w = new DevExpress.Xpf.Printing.DocumentPreviewWindow();
                w.Loaded += Window_Loaded;
                w.PreviewControl.DocumentSource = rep;
                // DocumentSource is rep itself, so this pass reassigns the same values and sets
                // Visible to false for every entry with a non-null Value, overriding the
                // visibility applied from par.Visible above; entries that fail are skipped
                // silently.
                if (parameters != null)
                {
                    foreach (ReportParams par in parameters)
                    {
                        try
                        {


                            if (par.Value != null)
                            {
                                var value = Convert.ChangeType(par.Value, par.ParamType);
                                (w.PreviewControl.DocumentSource as XtraReport).Parameters[par.Name].Value = value;
                                (w.PreviewControl.DocumentSource as XtraReport).Parameters[par.Name].Visible = false;
                            }
                        }

                        catch { }

                    }

                }


                // The document is generated only after all parameter values are in place, so its
                // pages reflect them.
                rep.CreateDocument();
                // Direct printing sends the generated document to printerName through
                // PrintToolBase and returns without showing the preview window.
                if (directPrint)
                {
                    PrintToolBase ss = new PrintToolBase(rep.PrintingSystem);

                    ss.Print(printerName);

                    
                    return;
                }
                // On the interactive path the window appears in the taskbar and opens maximized;
                // the console lines around Show only report the PDF export command visibility.
                w.ShowInTaskbar = true;
                w.WindowState = System.Windows.WindowState.Maximized;
                Console.WriteLine(w.PreviewControl.Document.PrintingSystem.GetCommandVisibility(PrintingSystemCommand.ExportPdf));

               w.Show();
               Console.WriteLine(w.PreviewControl.Document.PrintingSystem.GetCommandVisibility(PrintingSystemCommand.ExportPdf));

               
            }

            catch (NotSupportedException)
            {
                throw; // pregled/ispis nije dostupan (stand-in DevExpressa): poruku javlja pozivatelj
            }
            catch (Exception ex)
            {
                // The exception is swallowed; only an empty console line marks the failure.
                Console.WriteLine();
            }



        }



       /// <summary>
       /// Runs the same steps as PreviewReport, including direct printing to printerName, but the
       /// preview window is set to Minimized, shown and then closed within the call, so the
       /// document is generated without leaving a window open.
       /// </summary>
       static void PreviewReportSplash(string filePath, string connectionString, List<ReportParams> parameters = null, bool disableRestParams = false, bool directPrint = false, string printerName = "")
        {
            try
            {
                PreviewLocalizer.Active = new MyPreviewLocalizer();
                MsSqlConnectionParameters connParams = new MsSqlConnectionParameters();
                SqlConnection conn = new SqlConnection(connectionString);
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(connectionString);

                connParams.ServerName = sb.DataSource;
                connParams.DatabaseName = sb.InitialCatalog;
                connParams.UserName = sb.UserID;
                connParams.Password = sb.Password;
                connParams.AuthorizationType = MsSqlAuthorizationType.SqlServer;
                SqlDataSource ds = new SqlDataSource(connParams);
                ds.ValidateCustomSqlQuery += SqlDataSource_ValidateCustomSqlQuery;
                XtraReport rep = XtraReport.FromFile(filePath, true);
                Report = rep;

                if (rep.ComponentStorage.Count == 0)
                {
                    rep.ComponentStorage.Add(ds);
                }
                else
                {
                    //update because of changes in connection
                    (rep.ComponentStorage[0] as SqlDataSource).Connection.ConnectionString = connectionString;
                    (rep.ComponentStorage[0] as SqlDataSource).ValidateCustomSqlQuery += SqlDataSource_ValidateCustomSqlQuery;
                }
                // As in PreviewReport, disableRestParams hides all parameters first, then each
                // list entry sets its converted value and its own visibility, and an uncaught
                // conversion failure ends the call through the outer handler.
                if (parameters != null)
                {
                    try
                    {
                        if (disableRestParams)
                        {
                            foreach (var parameter in rep.Parameters)
                            {
                                parameter.Visible = false;
                            }
                        }
                    }
                    catch { }
                    foreach (ReportParams par in parameters)
                    {
                        var value = Convert.ChangeType(par.Value, par.ParamType);
                        rep.Parameters[par.Name].Value = value;
                        rep.Parameters[par.Name].Visible = par.Visible;

                    }

                }

                DocumentPreviewWindow w = new DevExpress.Xpf.Printing.DocumentPreviewWindow();
                w.Loaded += Window_Loaded;
                w.PreviewControl.DocumentSource = rep;
                // Same second pass as in PreviewReport: any entry with a non-null Value ends up
                // hidden.
                if (parameters != null)
                {
                    foreach (ReportParams par in parameters)
                    {
                        try
                        {


                            if (par.Value != null)
                            {
                                var value = Convert.ChangeType(par.Value, par.ParamType);
                                (w.PreviewControl.DocumentSource as XtraReport).Parameters[par.Name].Value = value;
                                (w.PreviewControl.DocumentSource as XtraReport).Parameters[par.Name].Visible = false;
                            }
                        }

                        catch { }

                    }

                }



                rep.CreateDocument();
                // Returns before the window is shown, so direct printing never opens the minimized
                // preview.
                if (directPrint)
                {
                    PrintToolBase ss = new PrintToolBase(rep.PrintingSystem);

                    ss.Print(printerName);

                    return;
                }
                w.ShowInTaskbar = true;
                w.WindowState = System.Windows.WindowState.Minimized;
                Console.WriteLine(w.PreviewControl.Document.PrintingSystem.GetCommandVisibility(PrintingSystemCommand.ExportPdf));

                w.Show();
                Console.WriteLine(w.PreviewControl.Document.PrintingSystem.GetCommandVisibility(PrintingSystemCommand.ExportPdf));

                // Closing right after Show means the window exists only for the duration of this
                // call.
                w.Close();
            }

            catch (NotSupportedException)
            {
                throw; // pregled/ispis nije dostupan (stand-in DevExpressa): poruku javlja pozivatelj
            }
            catch (Exception ex)
            {
                Console.WriteLine();
            }



        }

        /// <summary>
        /// Sets e.Valid to true for every custom SQL query, so the data sources it is attached to
        /// accept any query text; the query text read here has no influence on the outcome.
        /// </summary>
        private static void SqlDataSource_ValidateCustomSqlQuery(object sender, ValidateCustomSqlQueryEventArgs e)
        {
            try
            {
                string query = e.CustomSqlQuery;
                bool namedColoms = true; 

                e.Valid = namedColoms;



            }
            catch
            {

            }
        }
       /// <summary>
       /// Loads a report from a memory stream, binds it to the connection string, sets parameters,
       /// prefills the email export recipient from the partner named in the parameters, and then
       /// prints or shows a maximized preview attached to owner. choosePrinter selects between a
       /// print dialog and printing straight to the default printer.
       /// </summary>
       static void PreviewReportFromStream(MemoryStream ms, string connectionString, List<ReportParameterInfo> parameters = null, bool directPrint = false, bool choosePrinter = false, object owner = null)
        {
            try
            {

                PreviewLocalizer.Active = new MyPreviewLocalizer();
                // This static flag turns off custom query validation for every SqlDataSource in
                // the process, not just this report, and stays set after the call returns.
                DevExpress.DataAccess.Sql.SqlDataSource.DisableCustomQueryValidation = true;
                MsSqlConnectionParameters connParams = new MsSqlConnectionParameters();
                SqlConnection conn = new SqlConnection(connectionString);
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(connectionString);

                connParams.ServerName = sb.DataSource;
                connParams.DatabaseName = sb.InitialCatalog;
                connParams.UserName = sb.UserID;
                connParams.Password = sb.Password;
                connParams.AuthorizationType = MsSqlAuthorizationType.SqlServer;

                // No validation handler is attached to this source; the global flag above covers
                // it.
                SqlDataSource ds = new SqlDataSource(connParams);


                XtraReport report = XtraReport.FromStream(ms, true);
                string ttl = "";
                // Walks the report's own parameters: ttl ends up as the last non-empty
                // description, so descriptions "", "Invoice", "Period" in that order give
                // "Period". The lookup dump is console-only; a parameter without dynamic list
                // lookup makes the cast yield null, and its catch logs the message.
                foreach (DevExpress.XtraReports.Parameters.Parameter par in report.Parameters)
                {
                    var pname = par.Description;
                    var type = par.Type.GetType();
                    var multi = par.MultiValue;
                    try
                    {
                        if (par.Description != "") ttl = par.Description;
                    }
                    catch (Exception ex) { Console.WriteLine("Greška:" + ex.Message); }
                    try
                    {
                        var lookup = par.LookUpSettings as DynamicListLookUpSettings;
                        Console.WriteLine(lookup.DataMember);
                        Console.WriteLine(lookup.ValueMember);
                        Console.WriteLine(lookup.DataSource.ToString());
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }

                // partnerId stays -1 when no entry's name or description contains "partner" in any
                // letter case; the first match wins and its Value goes through Convert.ToInt32. A
                // null parameters list throws at the loop, and the catch below leaves email empty.
                var partnerId = -1;
                string email = "";
                try
                {
                    foreach (var test in parameters)
                    {
                        if (test.Name.ToLower().Contains("partner") || test.Description.ToLower().Contains("partner")) { partnerId = Convert.ToInt32(test.Value); Console.WriteLine("ID: " + (partnerId).ToString()); break; }

                    }
                    // Looks up the partner's contact that is both Osnovni and Aktivan; the first
                    // such row supplies the email when it is not an empty string.
                    using (var db = new DataEvvarenMain.EvvarenDataContext(true))
                    {
                        var partnerKontakt = db.PartnerKontakt.Where(x => x.Osnovni && x.Partner_Id == partnerId && x.Aktivan).FirstOrDefault();
                        if (partnerKontakt != null)
                        {
                            if (partnerKontakt.Email != "")
                            {
                                email = partnerKontakt.Email;
                                Console.WriteLine(email);
                            }

                        }
                    }

                }
                catch (Exception e) { Console.WriteLine(e.Message); }

                // The email export fields are touched only when a contact email was found; the
                // subject is ttl when present, which also renames the report, otherwise the
                // existing report name.
                if (email != "")
                {
                  
                    report.ExportOptions.Email.RecipientAddress = email;
                    if (ttl != "")
                    {
                        report.ExportOptions.Email.Subject = ttl;
                        report.Name = ttl;
                    }
                    else report.ExportOptions.Email.Subject = report.Name;
                }

                // Stores the report in the class-level Report member, replacing any earlier one.
                Report = report;
                // Unlike the file-based methods, every stored component gets the caller's
                // connection string, which requires each to be a SqlDataSource; any other type
                // makes the cast yield null and the outer handler ends the call.
                if (report.ComponentStorage.Count == 0)
                {
                    report.ComponentStorage.Add(ds);
                }
                else
                {
                    //update because of changes in connection
                    for (int i = 0; i < report.ComponentStorage.Count; i++)
                    {
                        (report.ComponentStorage[i] as SqlDataSource).Connection.ConnectionString = connectionString;
                    }
                }

                // Every entry with a non-null Value is converted to par.type, assigned and hidden;
                // entries with a null Value, an unknown name or a failed conversion are skipped
                // one at a time without stopping the loop.
                if (parameters != null)
                {
                    foreach (ReportParameterInfo par in parameters)
                    {
                        try
                        {


                            if (par.Value != null)
                            {
                                var value = Convert.ChangeType(par.Value, par.type);
                                report.Parameters[par.Name].Value = value;
                                report.Parameters[par.Name].Visible = false;

                            }
                        }

                        catch { }

                    }

                }

                DocumentPreviewWindow w = new DevExpress.Xpf.Printing.DocumentPreviewWindow();
                w.Loaded += Window_Loaded;

                w.PreviewControl.DocumentSource = report;
                // DocumentSource is the same report object, so this pass repeats the assignments
                // above with the same outcome.
                if (parameters != null)
                {
                    foreach (ReportParameterInfo par in parameters)
                    {
                        try
                        {


                            if (par.Value != null)
                            {
                                var value = Convert.ChangeType(par.Value, par.type);
                                (w.PreviewControl.DocumentSource as XtraReport).Parameters[par.Name].Value = value;
                                (w.PreviewControl.DocumentSource as XtraReport).Parameters[par.Name].Visible = false;
                            }
                        }

                        catch { }

                    }

                }

                // A failure while generating the document is only logged, and the call carries on
                // to printing or preview.
                try
                {
                    report.CreateDocument();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                // With choosePrinter false the document goes straight to the default printer; with
                // true the print dialog opens first. Either way the method returns without showing
                // the preview.
                if (directPrint)
                {

                    if (!choosePrinter)
                    {
                        DevExpress.Xpf.Printing.PrintHelper.PrintDirect(report);

                    }
                    else
                        DevExpress.Xpf.Printing.PrintHelper.Print(report);


                    return;
                }
                w.ShowInTaskbar = true;
                w.WindowState = System.Windows.WindowState.Maximized;
                Console.WriteLine(w.PreviewControl.Document.PrintingSystem.GetCommandVisibility(PrintingSystemCommand.ExportPdf));
                // An owner that is not a WPF Window makes the cast yield null, leaving the preview
                // without an owner.
                try
                {
                    if (owner != null)
                    {
                        w.Owner = owner as System.Windows.Window;
                    }
                }
                catch (Exception ex)
                {

                }

                w.Show();
                // Brings the owner back to a visible, normal, active state after the preview
                // opens; toggling Topmost on and off raises it in the z-order without leaving it
                // pinned on top. A null or non-Window owner throws here and the empty catch
                // ignores it.
                try
                {
                    {
                        if ((owner as System.Windows.Window).IsVisible == false)
                        {
                            (owner as System.Windows.Window).Show();

                        }
                        (owner as System.Windows.Window).WindowState = System.Windows.WindowState.Normal;
                        (owner as System.Windows.Window).Activate();
                        (owner as System.Windows.Window).Topmost = true;
                        (owner as System.Windows.Window).Topmost = false;
                        (owner as System.Windows.Window).Focus();
                    }
                }
                catch (Exception ex)
                {

                }


            }

            catch (NotSupportedException)
            {
                throw; // pregled/ispis nije dostupan (stand-in DevExpressa): poruku javlja pozivatelj
            }
            catch (Exception ex)
            {
                // Swallowed as in the file-based methods; only an empty console line is written.
                Console.WriteLine();
            }



        }

        /// <summary>
        /// Runs the same pipeline as PreviewReportFromStream, including the partner email lookup
        /// and the direct printing branch, but the preview window is shown minimized and closed at
        /// once, after which the owner is restored and activated.
        /// </summary>
        static void PreviewReportFromStreamSplash(MemoryStream ms, string connectionString, List<ReportParameterInfo> parameters = null, bool directPrint = false, bool choosePrinter = false, object owner = null)
        {
            try
            {

                PreviewLocalizer.Active = new MyPreviewLocalizer();
                DevExpress.DataAccess.Sql.SqlDataSource.DisableCustomQueryValidation = true;
                MsSqlConnectionParameters connParams = new MsSqlConnectionParameters();
                SqlConnection conn = new SqlConnection(connectionString);
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(connectionString);

                connParams.ServerName = sb.DataSource;
                connParams.DatabaseName = sb.InitialCatalog;
                connParams.UserName = sb.UserID;
                connParams.Password = sb.Password;
                connParams.AuthorizationType = MsSqlAuthorizationType.SqlServer;

                SqlDataSource ds = new SqlDataSource(connParams);


                XtraReport report = XtraReport.FromStream(ms, true);
                string ttl = "";
                // Same scan as in PreviewReportFromStream: ttl becomes the last non-empty
                // parameter description, and the lookup details go to the console only.
                foreach (DevExpress.XtraReports.Parameters.Parameter par in report.Parameters)
                {
                    var pname = par.Description;
                    var type = par.Type.GetType();
                    var multi = par.MultiValue;
                    try
                    {
                        if (par.Description != "") ttl = par.Description;
                    }
                    catch (Exception ex) { Console.WriteLine("Greška:" + ex.Message); }
                    try
                    {
                        var lookup = par.LookUpSettings as DynamicListLookUpSettings;
                        Console.WriteLine(lookup.DataMember);
                        Console.WriteLine(lookup.ValueMember);
                        Console.WriteLine(lookup.DataSource.ToString());
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }

                // Takes the first entry whose name or description contains "partner" in any letter
                // case and converts its Value to int; with no match partnerId stays -1 and the
                // query below runs with that value.
                var partnerId = -1;
                string email = "";
                try
                {
                    foreach (var item in parameters)
                    {
                        if (item.Name.ToLower().Contains("partner") || item.Description.ToLower().Contains("partner"))
                        {
                            partnerId = Convert.ToInt32(item.Value);
                            Console.WriteLine("ID: " + partnerId.ToString());
                            break;
                        }
                    }
                    using (var db = new DataEvvarenMain.EvvarenDataContext(true))
                    {
                        var contact = db.PartnerKontakt.Where(x => x.Osnovni && x.Partner_Id == partnerId && x.Aktivan).FirstOrDefault();
                        // A missing contact or an empty email leaves email empty, so the export
                        // options below stay untouched.
                        if (contact != null && contact.Email != "")
                        {
                            email = contact.Email;
                            Console.WriteLine(email);
                        }
                    }

                }
                catch (Exception e) { Console.WriteLine(e.Message); }

                if (email != "")
                {
                    report.ExportOptions.Email.RecipientAddress = email;
                    if (ttl != "")
                    {
                        report.ExportOptions.Email.Subject = ttl;
                        report.Name = ttl;
                    }
                    else report.ExportOptions.Email.Subject = report.Name;
                }

                Report = report;
                // Every stored component is treated as a SqlDataSource and gets the caller's
                // connection string.
                if (report.ComponentStorage.Count == 0)
                {
                    report.ComponentStorage.Add(ds);
                }
                else
                {
                    //update because of changes in connection
                    for (int i = 0; i < report.ComponentStorage.Count; i++)
                    {
                        (report.ComponentStorage[i] as SqlDataSource).Connection.ConnectionString = connectionString;
                    }
                }

                if (parameters != null)
                {
                    foreach (ReportParameterInfo par in parameters)
                    {
                        try
                        {
                            if (par.Value != null)
                            {
                                var converted = Convert.ChangeType(par.Value, par.type);
                                report.Parameters[par.Name].Value = converted;
                                report.Parameters[par.Name].Visible = false;
                            }
                        }
                        catch { }
                    }
                }

                DocumentPreviewWindow w = new DevExpress.Xpf.Printing.DocumentPreviewWindow();
                w.Loaded += Window_Loaded;
                w.PreviewControl.DocumentSource = report;
                // Repeats the assignments on the same report object reached through
                // DocumentSource.
                if (parameters != null)
                {
                    foreach (ReportParameterInfo par in parameters)
                    {
                        try
                        {
                            if (par.Value != null)
                            {
                                var converted = Convert.ChangeType(par.Value, par.type);
                                var source = w.PreviewControl.DocumentSource as XtraReport;
                                source.Parameters[par.Name].Value = converted;
                                source.Parameters[par.Name].Visible = false;
                            }
                        }
                        catch { }
                    }
                }

                // Generation errors are logged only; the method still continues.
                try
                {
                    report.CreateDocument();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                // Without choosePrinter the document goes straight to the default printer; with it
                // the print dialog decides. Both paths return before the window appears.
                if (directPrint)
                {
                    if (!choosePrinter)
                    {
                        DevExpress.Xpf.Printing.PrintHelper.PrintDirect(report);
                        return;
                    }
                    DevExpress.Xpf.Printing.PrintHelper.Print(report);
                    return;
                }
                w.ShowInTaskbar = true;
                w.WindowState = System.Windows.WindowState.Maximized;
                Console.WriteLine(w.PreviewControl.Document.PrintingSystem.GetCommandVisibility(PrintingSystemCommand.ExportPdf));
                try
                {
                    if (owner != null)
                    {
                        w.Owner = owner as System.Windows.Window;
                    }
                }
                catch (Exception ex)
                {

                }

                // Overrides the Maximized state set above, so the window shows minimized and is
                // closed right after Show.
                w.WindowState = System.Windows.WindowState.Minimized;
                w.Show();
                w.Close();
                // Runs after the window has closed: the owner is shown if hidden, restored,
                // activated, briefly made topmost to raise it, and focused; a null or non-Window
                // owner throws here and the empty catch ignores it.
                try
                {
                    var ownerWindow = owner as System.Windows.Window;
                    if (!ownerWindow.IsVisible)
                    {
                        ownerWindow.Show();
                    }
                    ownerWindow.WindowState = System.Windows.WindowState.Normal;
                    ownerWindow.Activate();
                    ownerWindow.Topmost = true;
                    ownerWindow.Topmost = false;
                    ownerWindow.Focus();
                }
                catch (Exception ex)
                {

                }
            }

            catch (NotSupportedException)
            {
                throw; // pregled/ispis nije dostupan (stand-in DevExpressa): poruku javlja pozivatelj
            }
            catch (Exception ex)
            {
                Console.WriteLine();
            }

        }
    }
}
