namespace eRacunAPI
{
    public static class StaticsAndConstants
    {
        public static bool IS_TEST = true;

        public static eRacunArgs Args { get; set; } = new eRacunArgs();

        /// <summary>
        /// Oznaka softvera koju moj-eRačun dodjeljuje proizvođaču: postavka "MojERacunSoftwareId" (app.config appSettings)
        /// </summary>
        public static string SOFTWAREID = System.Configuration.ConfigurationManager.AppSettings["MojERacunSoftwareId"] ?? "YOUR-SOFTWARE-ID";

        /// <summary>
        /// Adresa statističkog API-ja (RestExe): postavka "StatsApiServer" (app.config appSettings), zadano pravi poslužitelj
        /// </summary>
        public static string StatsServer = System.Configuration.ConfigurationManager.AppSettings["StatsApiServer"] ?? "https://api.stats.example";

        public static void SetProduction()
        {
            IS_TEST = false;
        }
    }
}
