using System.Configuration;

namespace LanroRix.LocalData
{
    /// <summary>
    /// Adrese licencnog poslužitelja. Poslužitelj: postavka "LicenceApiServer" (app.config appSettings), zadano pravi poslužitelj;
    /// korisnik i lozinka: postavke "LicenceApiUser" i "LicenceApiPassword".
    /// </summary>
    public static class APIRoutesAndStuff
    {
        /// <summary>
        /// Je li poslužitelj u oblaku (licence, izvještaji) u uporabi; inače se radi s lokalnim podacima.
        /// </summary>
        public static bool isCloudServerAvaliable = true;

        public static string server = ConfigurationManager.AppSettings["LicenceApiServer"] ?? "https://licences.example";
        public const string licencePath = "/api/produkcija/licences/public/";
        public static string username = ConfigurationManager.AppSettings["LicenceApiUser"] ?? "";
        public static string pass = ConfigurationManager.AppSettings["LicenceApiPassword"] ?? "";
    }
}
