/*
 * Holds one report entry with app, module and number codes, a title, a group name, a user id and
 * flags. Prikazi and NemaPrava are nullable bools, so each has three states.
 */
using System;

namespace DataEvvarenMain
{
    public partial class ReportSettings
    {
        public int ID { get; set; }
        public string CodeApp { get; set; }
        public string CodeModule { get; set; }
        public string CodeNr { get; set; }
        public string Title { get; set; }
        public string GrupaOriginalniNaziv { get; set; }
        public string KorisnikId { get; set; }
        public bool Aktivan { get; set; }
        public bool Grupa { get; set; }
        /// <summary>
        /// Null here differs from false, so a check such as == true treats null as not shown.
        /// </summary>
        public Nullable<bool> Prikazi { get; set; }
        public Nullable<bool> NemaPrava { get; set; }
    }
}
