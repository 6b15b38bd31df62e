/*
 * Entity row joining a Tvrtka and an Aplikacija by id, with DatumNabave, a byte LicencaBroj
 * limited to 0–255, a nullable DatumPrestanka and an Aktivan flag.
 */
using System;

namespace DataEvvarenMaster
{
    public partial class Tvrtka_Aplikacija
    {
        public string Tvrtka_id { get; set; }
        public byte Aplikacija_id { get; set; }
        public System.DateTime DatumNabave { get; set; }
        public byte LicencaBroj { get; set; }
        public Nullable<System.DateTime> DatumPrestanka { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual Aplikacija Aplikacija { get; set; }
        public virtual Tvrtka Tvrtka { get; set; }
    }
}
