/*
 * Writes one event-log entry for a change, tagged with the logged-in user's ID and name, or
 * "NEPOZNATO" for whichever is missing, through MainClass and the event-log data service.
 */
using AldaLix;
using VizitUserData;

namespace QuavaRo
{
    /// <summary>
    /// Zapis u dnevnik događaja (EventLog) za promjene matičnih podataka
    /// </summary>
    public static class EventLogCalls
    {
        public static void SaveLogMaticni(string poruka)
        {
            string korisnikID = KorisnikStatic.evvarenUser?.KorisnikID ?? "NEPOZNATO";
            string korisnikNaziv = KorisnikStatic.evvarenUser?.KorisnikImePrezime ?? "NEPOZNATO";
            DataServiceEventLog.EventLogData.EventLogCalls.SaveLog(MainClass.GetInformationLogMaticni(poruka, korisnikID, korisnikNaziv));
        }
    }
}
