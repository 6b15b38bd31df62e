using System;
using System.Reflection;
using System.Security.Principal;
using DataEvvarenMain;
using DataEvvarenMaster;
using LanroRix;

namespace VizitUserData
{
    /// <summary>
    /// Podaci prijavljenog korisnika i sesije. Jedan program = jedna sesija, pa ERacunStatic, ProtokolStatic,
    /// PutniNaloziStatic, EvvarenStatic i HRStatic dijele iste vrijednosti (postavljene pod jednim imenom, čitane pod drugim).
    /// Po aplikaciji se razlikuje samo AplikacijaID.
    /// </summary>
    public partial class KorisnikStatic
    {
        public static EvvarenUser evvarenUser { get; set; }
        public static EvvarenPostavke evvarenPostavke { get; set; }

        public static bool SUPERADMIN { get; set; }
        public static bool SystemUser { get; set; }
        public static bool TEST_MODE { get; set; }
        public static bool EDUCATIONAL { get; set; }

        public static int KorisnikRazinaID { get; set; } = -1;
        public static string KorisnikRazinaSifra { get; set; }

        /// <summary>
        /// Vrijednost koju instalacija upisuje u registry (GlobalFirstRun / FirstRun) dok prvo pokretanje nije dovršeno; nakon čarobnjaka upisuje se "0"
        /// </summary>
        public const string FirstRunSecurityCode = "1";

        public static DateTime? VrijemePrijave { get; private set; }

        public static Version currVersion
        {
            get { return (Assembly.GetEntryAssembly() ?? typeof(KorisnikStatic).Assembly).GetName().Version; }
        }

        public static string GetCurrentVersion()
        {
            return currVersion.ToString();
        }

        public static void LoggedOn()
        {
            VrijemePrijave = DateTime.Now;
        }

        /// <summary>
        /// Je li program pokrenut s administratorskim ovlastima sustava (potrebno za nadogradnju)
        /// </summary>
        public static bool IsAdministrator()
        {
            try
            {
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Postoji li na poslužitelju licenci novija verzija od instalirane
        /// </summary>
        internal static bool NadogradnjaPostoji(RegistrationMain registracija, int aplikacijaID)
        {
            try
            {
                Version online;
                if (registracija == null || !Version.TryParse(registracija.GetActualVersionOnline(aplikacijaID.ToString()), out online))
                    return false;
                return online > currVersion;
            }
            catch
            {
                return false;
            }
        }
    }
}
