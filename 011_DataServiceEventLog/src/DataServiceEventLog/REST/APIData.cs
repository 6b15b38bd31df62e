namespace DataServiceEventLog.REST
{
    public class APIData
    {
        public static string InsertMetaStats = GetServerCombinedString() + "add_meta";
        public static string InsertInAppMessage = GetServerCombinedString() + "ins/com";
        public const string Server = "https://api.metastats.example";
        public const string Path = "api/produkcija/metastats/public/";
        public const string username = "YOUR_API_USERNAME";
        public const string pass = "YOUR_API_PASSWORD";
        private static string GetServerCombinedString()
        {
            return Server + "/" + Path;
        }
    }
}
