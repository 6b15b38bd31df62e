/*
 * Produces reports from saved XtraReport layouts against a SQL Server database. Each entry point
 * installs a preview localizer, loads a layout from a file or stream, and connects it to the
 * database. A layout without components gets a new SQL data source built from the parts of the
 * connection string. A layout that already has one gets its first component's connection string
 * replaced. A report ID is then put into a report parameter. The report is either exported to PDF
 * and returned as base64, or printed or previewed. A separate helper writes base64 content to a
 * file under a named folder and returns its path.
 */
using System;
using DevExpress.XtraPrinting.Localization;
using System.Windows.Forms;
using DevExpress.DataAccess.ConnectionParameters;
using System.Data.SqlClient;
using DevExpress.DataAccess.Sql;
using DevExpress.XtraReports.UI;
using System.IO;

namespace LanraLin
{
    public static class ReportsStatic
    {
        /// <summary>
        /// Replaces the captions of the print dialog's Print and Cancel buttons; every other string
        /// falls back to the base localizer.
        /// </summary>
        public class MyPreviewLocalizer : PreviewLocalizer
        {
            public override string GetLocalizedString(PreviewStringId id)
            {
                if (id == PreviewStringId.Dlg_Button_Print)
                    return "Prikaži";

                if (id == PreviewStringId.Dlg_Button_Cancel)
                    return "Poništi";

                return base.GetLocalizedString(id);
            }
        }

        /// <summary>
        /// Returns the exported PDF as a base64 string, or an empty string after showing the error
        /// in a message box if any step fails.
        /// </summary>
        public static string CreatePDF(string connectionString, string filePath, int ID, string operater)
        {
            try
            {
                string ispisString = "";
                // PreviewLocalizer.Active is process-wide state, so setting it here affects every
                // report preview that follows.
                PreviewLocalizer.Active = new MyPreviewLocalizer();

                var settings = new MsSqlConnectionParameters();
                var conString = new SqlConnection(connectionString);
                var conStringBuilder = new SqlConnectionStringBuilder(connectionString);
                MsSqlConnectionParameters msSqlConnectionParameters = new MsSqlConnectionParameters();

                // Only server, database, user ID and password are taken from the connection
                // string, with SQL Server authentication. Other settings in the string are not
                // carried into this data source.
                msSqlConnectionParameters.ServerName = conStringBuilder.DataSource;
                msSqlConnectionParameters.DatabaseName = conStringBuilder.InitialCatalog;
                msSqlConnectionParameters.UserName = conStringBuilder.UserID;
                msSqlConnectionParameters.Password = conStringBuilder.Password;
                msSqlConnectionParameters.AuthorizationType = MsSqlAuthorizationType.SqlServer;
                SqlDataSource sqlDataSource = new SqlDataSource(msSqlConnectionParameters);
                // Load report layout from file or Byte
                XtraReport report = XtraReport.FromFile(filePath, true);

                // The parsed parameters are used only when the layout has no components. Otherwise
                // the first component is cast to SqlDataSource and given the full connection
                // string, and if it is not one, the cast yields null and the call fails into the
                // catch block.
                if (report.ComponentStorage.Count == 0)
                {
                    report.ComponentStorage.Add(sqlDataSource);
                }
                else
                {
                    (report.ComponentStorage[0] as SqlDataSource).Connection.ConnectionString = connectionString;
                }

                
                // The layout must define parameters named "parameter1" and, unless operater is
                // empty, "operater"; a missing name throws and the method returns "".
                report.Parameters["parameter1"].Value = ID;
                if(operater != "")
                    report.Parameters["operater"].Value = operater;

                using (ReportPrintTool printTool = new ReportPrintTool(report))
                {
                    using (MemoryStream pdfStream = new MemoryStream())
                    {

                        // The export writes into memory for the base64 result. The next line also
                        // writes a Racun.pdf file relative to the current working directory.
                        report.ExportToPdf(pdfStream);
                        report.ExportToPdf("Racun.pdf");
                        ispisString = Convert.ToBase64String(pdfStream.ToArray());
                    }
                }

                return ispisString;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Takes the layout from a stream instead of a file, and lets the caller name the parameter
        /// that receives the ID. It returns the base64 PDF, or "" after logging and showing the
        /// error.
        /// </summary>
        public static string CreatePDFFromStream(string connectionString, MemoryStream ispis, int ID, string operater, string paramName = "parameter1")
        {
            try
            {
                string ispisString = "";
                PreviewLocalizer.Active = new MyPreviewLocalizer();

                var settings = new MsSqlConnectionParameters();
                var conString = new SqlConnection(connectionString);
                var conStringBuilder = new SqlConnectionStringBuilder(connectionString);
                MsSqlConnectionParameters msSqlConnectionParameters = new MsSqlConnectionParameters();

                msSqlConnectionParameters.ServerName = conStringBuilder.DataSource;
                msSqlConnectionParameters.DatabaseName = conStringBuilder.InitialCatalog;
                msSqlConnectionParameters.UserName = conStringBuilder.UserID;
                msSqlConnectionParameters.Password = conStringBuilder.Password;
                msSqlConnectionParameters.AuthorizationType = MsSqlAuthorizationType.SqlServer;
                SqlDataSource sqlDataSource = new SqlDataSource(msSqlConnectionParameters);
                // Load report layout from file or Byte
                XtraReport report = XtraReport.FromStream(ispis, true);

                if (report.ComponentStorage.Count == 0)
                {
                    report.ComponentStorage.Add(sqlDataSource);
                }
                else
                {
                    (report.ComponentStorage[0] as SqlDataSource).Connection.ConnectionString = connectionString;
                }


                // Only the ID parameter is set here; the operater argument is not written to any
                // report parameter.
                report.Parameters[paramName].Value = ID;

                using (ReportPrintTool printTool = new ReportPrintTool(report))
                {
                    using (MemoryStream pdfStream = new MemoryStream())
                    {

                        report.ExportToPdf(pdfStream);
                        ispisString = Convert.ToBase64String(pdfStream.ToArray());
                    }
                }

                return ispisString;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                MessageBox.Show(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Has no try/catch, so loading, connection or printing errors reach the caller.
        /// </summary>
        public static void OpenReport(string filePath, string connectionString, int id, bool preview, int numCopies = 1)
        {
            PreviewLocalizer.Active = new MyPreviewLocalizer();

            var settings = new MsSqlConnectionParameters();
            var conString = new SqlConnection(connectionString);
            var conStringBuilder = new SqlConnectionStringBuilder(connectionString);
            MsSqlConnectionParameters msSqlConnectionParameters = new MsSqlConnectionParameters();

            msSqlConnectionParameters.ServerName = conStringBuilder.DataSource;
            msSqlConnectionParameters.DatabaseName = conStringBuilder.InitialCatalog;
            msSqlConnectionParameters.UserName = conStringBuilder.UserID;
            msSqlConnectionParameters.Password = conStringBuilder.Password;
            msSqlConnectionParameters.AuthorizationType = MsSqlAuthorizationType.SqlServer;
            SqlDataSource sqlDataSource = new SqlDataSource(msSqlConnectionParameters);
            // Load report layout from file or Byte
            XtraReport report = XtraReport.FromFile(filePath, true);

            if (report.ComponentStorage.Count == 0)
            {
                report.ComponentStorage.Add(sqlDataSource);
            }
            else
            {
                (report.ComponentStorage[0] as SqlDataSource).Connection.ConnectionString = connectionString;
            }

            // The ID goes to the first parameter by position, whatever its name, so the layout
            // must declare at least one.
            report.Parameters[0].Value = id;
            
            // The handler runs when printing starts and sets the printer's copy count from
            // numCopies. That value is narrowed to short because PrinterSettings.Copies is a
            // short.
            report.PrintingSystem.StartPrint += new DevExpress.XtraPrinting.PrintDocumentEventHandler(
       delegate (object s, DevExpress.XtraPrinting.PrintDocumentEventArgs d)
       {
           // Set the number of copies.
           d.PrintDocument.PrinterSettings.Copies = (short)numCopies;
       });

            // With preview false the report is sent to print with no dialog; otherwise the preview
            // dialog is shown.
            if (!preview)
                report.Print("");
            else
                report.ShowPreviewDialog();
        }

        /// <summary>
        /// Loads the layout, connects it the same way and prints it without setting any parameter;
        /// errors reach the caller.
        /// </summary>
        public static void OpenReport(string filePath, string connectionString)
        {
            PreviewLocalizer.Active = new MyPreviewLocalizer();

            var settings = new MsSqlConnectionParameters();
            var conString = new SqlConnection(connectionString);
            var conStringBuilder = new SqlConnectionStringBuilder(connectionString);
            MsSqlConnectionParameters msSqlConnectionParameters = new MsSqlConnectionParameters();

            msSqlConnectionParameters.ServerName = conStringBuilder.DataSource;
            msSqlConnectionParameters.DatabaseName = conStringBuilder.InitialCatalog;
            msSqlConnectionParameters.UserName = conStringBuilder.UserID;
            msSqlConnectionParameters.Password = conStringBuilder.Password;
            msSqlConnectionParameters.AuthorizationType = MsSqlAuthorizationType.SqlServer;
            SqlDataSource sqlDataSource = new SqlDataSource(msSqlConnectionParameters);
            // Load report layout from file or Byte
            XtraReport report = XtraReport.FromFile(filePath, true);

            if (report.ComponentStorage.Count == 0)
            {
                report.ComponentStorage.Add(sqlDataSource);
            }
            else
            {
                (report.ComponentStorage[0] as SqlDataSource).Connection.ConnectionString = connectionString;
            }

            report.Print("");
        }

        /// <summary>
        /// Writes decoded base64 content to path\folderName\filename, or to the temp folder when
        /// useTemp is true, and returns the full path. Any error, including invalid base64, returns
        /// string.Empty.
        /// </summary>
        public static string CreateFileFromBase64(string path, string base64, string filename, string folderName = "AlmenixRep", bool useTemp = false)
        {
            try
            {
                // Decoding happens before any folder is created, so invalid input leaves the file
                // system untouched.
                byte[] bytes = Convert.FromBase64String(base64);

                string tempPath = System.IO.Path.GetTempPath();
                string folderPath = "";


                if (useTemp)
                {
                    folderPath = System.IO.Path.Combine(tempPath, folderName);
                }
                else
                {
                    folderPath = System.IO.Path.Combine(path, folderName);
                }

                if (!System.IO.Directory.Exists(folderPath))
                {
                    System.IO.Directory.CreateDirectory(folderPath);
                }

                string tempFolholderPath = System.IO.Path.Combine(folderPath, filename);

                // An existing file is returned as it is and not overwritten, so calling again with
                // different content under the same name still yields the old file.
                if (File.Exists(tempFolholderPath))
                    return tempFolholderPath;

                // CreateNew throws if the file appears between the existence check and this line,
                // which falls through to the empty result.
                FileStream stream = new FileStream(tempFolholderPath, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();

                return tempFolholderPath;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
