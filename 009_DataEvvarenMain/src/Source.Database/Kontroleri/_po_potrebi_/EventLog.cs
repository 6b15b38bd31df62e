/*
 * Log entry record whose numeric LogLevel is turned into a display label by LogLevelText. All
 * other properties are plain stored values with no logic attached.
 */
using System;

namespace DataEvvarenMain
{
    public class EventLog
    {
        public string LogLevelText
        {
            get
            {
                // Only the codes 5, 10, 15 and 25 have their own label. Any other code, such as 20
                // or 0, falls back to the same text as 5.
                switch (LogLevel)
                {
                    case 5: return "Informacija";
                    case 10: return "Greška";
                    case 15: return "Upozorenje";
                    case 25: return "Kritična greška";
                    default: return "Informacija";
                }
            }
        }

        public int ID { get; set; }
        public DateTime LogDateTime { get; set; }
        public string KorisnikID { get; set; }
        public string KorisnikNaziv { get; set; }
        public string SystemInfo { get; set; }
        public string LogSourceApp { get; set; }
        public string LogSourceModule { get; set; }
        public short LogLevel { get; set; }
        public string LogDescription { get; set; }
        public string LogExtras { get; set; }
        public string MachineName { get; set; }
        public string MachineIpAddress { get; set; }
        public string MachineDomain { get; set; }
        public string MachineCurrentUser { get; set; }
    }
}
