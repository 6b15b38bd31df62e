namespace DataServiceEventLog.REST
{
    public class APIData
    {
        public static string InsertMetaStats => GetServerCombinedString() + "add_meta";
        public static string InsertInAppMessage => GetServerCombinedString() + "ins/com";
        /// <summary>Adresa poslužitelja MetaStats: postavka "MetaStatsServer" (app.config appSettings), zadano pravi poslužitelj.</summary>
        public static string Server = System.Configuration.ConfigurationManager.AppSettings["MetaStatsServer"] ?? "https://api.metastats.example";
        /// <summary>Servis koji vraća javnu IP adresu: postavka "PublicIpServer", zadano icanhazip.com.</summary>
        public static string PublicIpServer = System.Configuration.ConfigurationManager.AppSettings["PublicIpServer"] ?? "http://icanhazip.com/";
        public const string Path = "api/produkcija/metastats/public/";
        public const string username = "YOUR_API_USERNAME";
        public const string pass = "YOUR_API_PASSWORD";
        private static string GetServerCombinedString()
        {
            return Server + "/" + Path;
        }
    }
}
