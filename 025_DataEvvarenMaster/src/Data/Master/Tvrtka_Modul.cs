/*
 * Entity row joining a Tvrtka and a Modul by their ids, with DatumaNabava, an optional end date
 * and an Aktivan flag.
 */
using System;

namespace DataEvvarenMaster
{
    public partial class Tvrtka_Modul
    {
        public string Tvrtka_Id { get; set; }
        public short Modul_id { get; set; }
        public System.DateTime DatumaNabava { get; set; }
        /// <summary>
        /// Null when no end date is stored.
        /// </summary>
        public Nullable<System.DateTime> DatumVrijediDo { get; set; }
        public bool Aktivan { get; set; }

        public virtual Modul Modul { get; set; }
        public virtual Tvrtka Tvrtka { get; set; }
    }
}
