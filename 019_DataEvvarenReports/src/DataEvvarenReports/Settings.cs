/*
 * Holds print and user settings as static fields shared across the assembly.
 * PostaviPrijavljenogKorisnika fills them after login, and until then they keep their empty or
 * null defaults.
 */
namespace DataEvvarenReports
{
    public static class Settings
    {
        public static string IspisPoKriteriju = "";
        /// <summary>
        /// Null means either that no user has been set yet or that the user settings object was
        /// null.
        /// </summary>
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

        /// <summary>
        /// Predaja postavki ispisa nakon prijave: prijavljeni korisnik, njegove postavke (mail, zadnji parametri) i jezik ispisa iz postavki aplikacije.
        /// </summary>
        public static void PostaviPrijavljenogKorisnika(DataEvvarenMaster.EvvarenUser korisnik, DataEvvarenMain.PostavkeKorisnik postavkeKorisnika, DataEvvarenMain.PostavkeFinancijsko postavkeAplikacije, int aplikacijaID)
        {
            KorisnikId = korisnik.KorisnikID;
            KorisnikImePrezime = korisnik.KorisnikImePrezime;
            // The numeric application ID is stored as decimal text, so 7 becomes "7".
            AppCode = aplikacijaID.ToString();
            JezikIspisa = postavkeAplikacije?.JezikIspisa ?? "";
            // With null postavkeKorisnika, the flag and MailPort become null, while the string
            // fields fall back to "" through ??.
            UcitajZaKorisnikaZadnjeParamere = postavkeKorisnika?.SpremajZadnjeParametreIspisa;
            MailAdresa = postavkeKorisnika?.MailAdress ?? "";
            MailSmtp = postavkeKorisnika?.SMTPMail ?? "";
            MailPort = postavkeKorisnika?.MailPort;
            MailUsername = postavkeKorisnika?.MailUsername ?? "";
            MailPassword = postavkeKorisnika?.MailPassword ?? "";
        }
    }
}
