/*
 * Builds request URLs for the exchange-rate API. Each URL combines a configurable server base, one
 * of two fixed paths and the date query parameters, and a year after 2022 selects the euro path.
 */
using System;

namespace NXDeviznoPoslovanje
{
    public class HNBAPIRoutes
    {
        public static string HNBInternaSifraBanke = "HNB001";
        public static string HNBInternaNazivBanke = "HRVATSKA NARODNA BANKA";
        /// <summary>
        /// Uses the "HnbServer" app setting when it is present, and otherwise falls back to the
        /// built-in default server.
        /// </summary>
        public static string Server = System.Configuration.ConfigurationManager.AppSettings["HnbServer"] ?? "https://api.hnb.hr";
        public static string Path = "tecajn/v1";
        public static string PathEUR = "tecajn-eur/v3";
        public static string APIUsername = "";
        public static string APIPass = "";

        public static string GetTecajbyDatum(string date)
        {
            // DateTime.Parse uses the current culture and throws on text it cannot read. For
            // example, "2023-01-05" has year 2023, so it gets the euro path, and the original
            // string is appended as given.
            return GetServerCombinedString((DateTime.Parse(date).Year > 2022)) + "?datum-primjene=" + date;
        }

        public static string GetTecajbyDatum(string startDate, string enddate)
        {
            var endD = DateTime.Parse(enddate);
            // Only the end date chooses the path. A range from 2022-12-30 to 2023-01-02 therefore
            // goes to the euro path.
            return GetServerCombinedString((endD.Year > 2022)) +
                "?datum-primjene-od=" + startDate + "&datum-primjene-do=" + enddate;
        }

        private static string GetServerCombinedString(bool euro = true)
        {
            return Server + "/" + (euro ? PathEUR : Path);
        }

    }
}
