/*
 * Flat record of one movement of goods with no navigation properties. It holds an optional Rbr, a
 * country code and name, and two PDV ids kept as strings. It also holds an optional return flag,
 * the entering user and entry date, the movement date, a note and an active flag.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class EvidencijaPremjestanjaDobara
    {
        public int Id { get; set; }
        public Nullable<int> Rbr { get; set; }
        public string KodDrzave { get; set; }
        public string PDVPotencPrimatelja { get; set; }
        public string PDVPotencZamjene { get; set; }
        public Nullable<bool> PovratDobara { get; set; }
        public string UnioKorisnik { get; set; }
        public Nullable<System.DateTime> DatumUnosa { get; set; }
        public Nullable<System.DateTime> DatumPremjestanja { get; set; }
        public bool Aktivan { get; set; }
        public string Napomena { get; set; }
        public string NazivDrzave { get; set; }
    }
}
