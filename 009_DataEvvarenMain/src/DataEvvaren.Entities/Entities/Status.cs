/*
 * Holds one row with a short key, an optional Aplikacija_Id, text, start and end flags, an active
 * flag and an optional order number. It reaches Dokument_Status and Protokol rows through two
 * collections that the constructor creates empty.
 */
using System;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public partial class Status
    {
        public Status()
        {
            this.Dokument_Status = new HashSet<Dokument_Status>();
            this.Protokol = new HashSet<Protokol>();
        }

        /// <summary>
        /// The key is a short, so related ids must use the same type.
        /// </summary>
        public short Id { get; set; }
        public Nullable<int> Aplikacija_Id { get; set; }
        public string Naziv { get; set; }
        /// <summary>
        /// PocetniStatus and ZavrsniStatus are separate bools, and nothing here stops both being
        /// true.
        /// </summary>
        public bool PocetniStatus { get; set; }
        public bool ZavrsniStatus { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// RedniBroj is nullable, so ordering by it must place nulls explicitly.
        /// </summary>
        public Nullable<int> RedniBroj { get; set; }
    
        public virtual ICollection<Dokument_Status> Dokument_Status { get; set; }
        public virtual ICollection<Protokol> Protokol { get; set; }
    }
}
