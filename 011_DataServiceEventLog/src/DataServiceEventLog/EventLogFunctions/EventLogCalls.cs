/*
 * Copies a log-argument object field by field into a new EventLog row and hands it to
 * DSEventLog.AddEventLog, which saves it.
 */
using DataEvvarenMain;
using AldaLix;
using System;

namespace DataServiceEventLog.EventLogData
{
    public static class EventLogCalls
    {
        public static void SaveLog(LogArguments args)
        {
            try
            {
                DSEventLog.AddEventLog(new EventLog()
                {
                    KorisnikID = args.KorisnikID,
                    KorisnikNaziv = args.KorisnikNaziv,
                    LogDateTime = args.LogDateTime,
                    LogDescription = args.Description,
                    LogExtras = args.Extras,
                    LogLevel = args.LogLevelID,
                    LogSourceApp = args.Aplikacija,
                    LogSourceModule = args.LogSource,
                    SystemInfo = args.SystemInfo
                });
            }
            catch (Exception ex)
            {
                // Save errors are already caught inside AddEventLog. This catch covers failures
                // while building the row, such as a null args, and writes only an empty line.
                Console.WriteLine();
            }
        }
    }
}
