/*
 * Collects error messages in one shared static buffer and, on request, writes them to a
 * timestamped text file in the temp folder and opens that file. AddError appends one line per
 * message, Reset discards the collected messages, and FinishReporting writes only when something
 * was collected. FinishReporting does not clear the buffer, so Reset is what starts a fresh set of
 * messages.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace NXFirstRunWizard
{
    public static class ErrorReporting
    {
        public static StringBuilder Errors = new StringBuilder();
        public static bool AddError(string error, string source ="")
        {
            try
            {
                // For example, AddError("x", "Net") stores "[Net] x", while an omitted source
                // stores just "x".
                if (source != "")
                {
                    error = "[" + source + "] " + error;
                }
                Errors.AppendLine(error);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static void Reset()
        {
            Errors = new StringBuilder();

        }
        public static void FinishReporting()
        {
            try
            {
                if (Errors.Length > 0)
                {
                    // The name has one-second resolution, so two reports in the same second write
                    // to the same file and the second overwrites the first.
                    string vrstaIzvoza = "FRWizard_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss");
                    const string extension = ".txt";
                    string filename = vrstaIzvoza + extension;
                    string filePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), filename);
                    System.IO.File.WriteAllText(filePath, Errors.ToString());
                    // On .NET Framework this goes through the shell, so the file opens in the
                    // program associated with .txt.
                    System.Diagnostics.Process.Start(filePath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
