/*
 * Builds LogArguments records for logging. Each working factory stamps the entry with the local
 * time, machine details from ToolClasses.GetSystemInfo and the name of a source method, then sets
 * the level and description. GetErrorLog and GetInformationLog take that method as a MethodBase
 * argument. The per-application information factories read it from the stack instead, so they must
 * be called directly from the method that should be named. The filled record goes back to the
 * caller and is not written anywhere here.
 */
using System;
using System.Reflection;

namespace AldaLix
{
    public static class MainClass
    {
        /// <summary>
        /// Turns an exception into an Error entry. The exception message becomes Description, and
        /// the source is whatever method mb names. The user, application and company fields are
        /// left unset, as null and 0.
        /// </summary>
        public static LogArguments GetErrorLog(Exception ex, MethodBase mb)
        {
			LogArguments GetallArgs = new LogArguments()
			{
				Description = ex.Message,
				Extras = "Stacktrace: " + ex.StackTrace + "\r\nInnerException:" + ex.InnerException?.ToString(),
				SystemInfo = ToolClasses.GetSystemInfo(),
				LogSource = ToolClasses.GetMethod(mb),
				LogLevel = LogLevels.Error,
				LogLevelID = 10,
				LogDateTime = DateTime.Now,
			};
			return GetallArgs;
        }

        /// <summary>
        /// Information entry for a caller that supplies its own MethodBase. User ID, application
        /// and user name each default to "NEPOZNATO" when omitted.
        /// </summary>
        public static LogArguments GetInformationLog(string information, MethodBase mb, string korisnikID = "NEPOZNATO", string aplikacija = "NEPOZNATO", string nazivKorisnika = "NEPOZNATO")
        {
			LogArguments GetallArgs = new LogArguments()
			{
				Description = information,
				Extras = "",
				SystemInfo = ToolClasses.GetSystemInfo(),
				LogSource = ToolClasses.GetMethod(mb),
				LogLevel = LogLevels.Information,
				LogLevelID = 5,
				LogDateTime = DateTime.Now,
				KorisnikID = korisnikID,
				KorisnikNaziv = nazivKorisnika,
				Aplikacija = aplikacija
			};

			return GetallArgs;
        }
        /// <summary>
        /// Builds the same entry as GetInformationLog, but the application name is fixed and the
        /// source method is taken from the stack rather than passed in. The sibling methods below
        /// differ only in that fixed name.
        /// </summary>
        public static LogArguments GetInformationLogFinancijsko(string information, string korisnikID = "NEPOZNATO", string nazivKorisnika = "NEPOZNATO")
        {
            string aplikacija = "Vizit Financijsko";
            LogArguments GetallArgs = new LogArguments()
            {
                Description = information,
                Extras = "",
                SystemInfo = ToolClasses.GetSystemInfo(),
                LogSource = ToolClasses.GetMethod(new System.Diagnostics.StackFrame(1).GetMethod()),
                LogLevel = LogLevels.Information,
                LogLevelID = 5,
                LogDateTime = DateTime.Now,
                KorisnikID = korisnikID,
                KorisnikNaziv = nazivKorisnika,                
                Aplikacija = aplikacija
            };

            return GetallArgs;
        }
        public static LogArguments GetInformationLogMaticni(string information, string korisnikID = "NEPOZNATO", string nazivKorisnika = "NEPOZNATO")
        {
            string aplikacija = "Vizit - Matični podaci";
            LogArguments GetallArgs = new LogArguments()
            {
                Description = information,
                Extras = "",
                SystemInfo = ToolClasses.GetSystemInfo(),
                LogSource = ToolClasses.GetMethod(new System.Diagnostics.StackFrame(1).GetMethod()),
                LogLevel = LogLevels.Information,
                LogLevelID = 5,
                LogDateTime = DateTime.Now,
                KorisnikID = korisnikID,
                KorisnikNaziv = nazivKorisnika,
                Aplikacija = aplikacija
            };

            return GetallArgs;
        }
        public static LogArguments GetInformationLogProtokol(string information, string korisnikID = "NEPOZNATO", string nazivKorisnika = "NEPOZNATO")
        {
            string aplikacija = "Vizit Protokol";
            LogArguments GetallArgs = new LogArguments()
            {
                Description = information,
                Extras = "",
                SystemInfo = ToolClasses.GetSystemInfo(),
                LogSource = ToolClasses.GetMethod(new System.Diagnostics.StackFrame(1).GetMethod()),
                LogLevel = LogLevels.Information,
                LogLevelID = 5,
                LogDateTime = DateTime.Now,
                KorisnikID = korisnikID,
                KorisnikNaziv = nazivKorisnika,
                Aplikacija = aplikacija
            };

            return GetallArgs;
        }
        public static LogArguments GetInformationLogEracun(string information, string korisnikID = "NEPOZNATO", string nazivKorisnika = "NEPOZNATO")
        {
            string aplikacija = "Vizit eRačun";
            LogArguments GetallArgs = new LogArguments()
            {
                Description = information,
                Extras = "",
                SystemInfo = ToolClasses.GetSystemInfo(),
                LogSource = ToolClasses.GetMethod(new System.Diagnostics.StackFrame(1).GetMethod()),
                LogLevel = LogLevels.Information,
                LogLevelID = 5,
                LogDateTime = DateTime.Now,
                KorisnikID = korisnikID,
                KorisnikNaziv = nazivKorisnika,
                Aplikacija = aplikacija
            };

            return GetallArgs;
        }
        public static LogArguments GetInformationLogPutniNalozi(string information, string korisnikID = "NEPOZNATO", string nazivKorisnika = "NEPOZNATO")
        {
            string aplikacija = "GarveVex";
            LogArguments GetallArgs = new LogArguments()
            {
                Description = information,
                Extras = "",
                SystemInfo = ToolClasses.GetSystemInfo(),
                LogSource = ToolClasses.GetMethod(new System.Diagnostics.StackFrame(1).GetMethod()),
                LogLevel = LogLevels.Information,
                LogLevelID = 5,
                LogDateTime = DateTime.Now,
                KorisnikID = korisnikID,
                KorisnikNaziv = nazivKorisnika,
                Aplikacija = aplikacija
            };

            return GetallArgs;
        }
        public static LogArguments GetCriticalErrorLog(Exception ex, MethodBase mb)
        {
			return null;
        }

        public static LogArguments GetWarningLog(string warningText, MethodBase mb)
        {
			return null;
        }
    }
}
