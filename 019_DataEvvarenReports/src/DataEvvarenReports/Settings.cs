namespace DataEvvarenReports
{
    public static class Settings
    {
        public static string IspisPoKriteriju = "";
        public static bool? UcitajZaKorisnikaZadnjeParamere = null;
        public static string MailAdresa = "";
        public static string MailSmtp = "";
        public static int? MailPort = null;
        public static string MailUsername = "";
        public static string MailPassword = "";
        public static string JezikIspisa = "";
        public static string KorisnikImePrezime = "";
        public static string KorisnikId = "";
        public static string AppCode = "";
    }
}
