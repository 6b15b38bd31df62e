using Newtonsoft.Json;
using BrinoRen.Properties;
using System.Windows.Forms;

namespace BrinoRen
{
    public class APIData
    {
        public  const string server = "https://api.reports.example";
        public const string reportPath = "/api/produkcija/reports/public/";
        public const string username = "<API_USERNAME>";
        public const string pass = "<API_PASSWORD>";
        
    }
}
