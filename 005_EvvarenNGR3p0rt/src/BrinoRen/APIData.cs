/*
 * Holds the connection settings shared by every report request: the server base address, the
 * report path prefix appended to it, and the user name and password sent as Basic authentication.
 */
using Newtonsoft.Json;
using BrinoRen.Properties;
using System.Windows.Forms;

namespace BrinoRen
{
    public class APIData
    {
        /// <summary>Adresa poslužitelja izvještaja: postavka "ReportApiServer" (app.config appSettings), zadano pravi poslužitelj.</summary>
        public static string server = System.Configuration.ConfigurationManager.AppSettings["ReportApiServer"] ?? "https://api.reports.example";
        public const string reportPath = "/api/produkcija/reports/public/";
        public const string username = "<API_USERNAME>";
        public const string pass = "<API_PASSWORD>";
        
    }
}
