/*
 * Plain data holder for one log entry: when it happened, the user and application, machine
 * details, the source method, the level, a description and extra text. The factory methods in
 * MainClass create and fill it.
 */
using System;

namespace AldaLix 
{
    public class LogArguments
    {
        public DateTime LogDateTime
        {
            get;
            set;
        }

        public string KorisnikID
        {
            get;
            set;
        }

        public string Aplikacija
        {
            get;
            set;
        }

        public int TvrtkaID
        {
            get;
            set;
        }

        public string KorisnikNaziv
        {
            get;
            set;
        }

        public string SystemInfo
        {
            get;
            set;
        }

        public string LogSource
        {
            get;
            set;
        }

        public LogLevels LogLevel
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public string Extras
        {
            get;
            set;
        }

        /// <summary>
        /// The factories in MainClass set this to the numeric value of LogLevel, such as 5 with
        /// Information and 10 with Error.
        /// </summary>
        public Int16 LogLevelID
        {
            get;
            set;
        }
    }
}
