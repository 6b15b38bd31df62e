/*
 * Lookup of contributions with a code, a name, an optional TipDoprinosaId, an OznakaJOPPDSifra
 * code and an active flag.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRDoprinosi
    {
        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public Nullable<int> TipDoprinosaId { get; set; }
        public string OznakaJOPPDSifra { get; set; }
        public bool Aktivan { get; set; }
    }
}
