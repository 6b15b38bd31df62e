/*
 * Entity row joining a Tvrtka and a Korisnik by string ids, with an Aktivan flag, optional
 * DatumStart and DatumKraj, and a StandardLic string.
 */
using System;

namespace DataEvvarenMaster
{
    public partial class Tvrtka_Korisnik
    {
        public string Tvrtka_id { get; set; }
        public string Korisnik_id { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<System.DateTime> DatumStart { get; set; }
        public Nullable<System.DateTime> DatumKraj { get; set; }
        public string StandardLic { get; set; }

        public virtual Korisnik Korisnik { get; set; }
        public virtual Tvrtka Tvrtka { get; set; }
    }
}
