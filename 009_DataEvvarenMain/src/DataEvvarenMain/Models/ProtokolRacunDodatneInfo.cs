/*
 * Record of extra fields for a ProtokolId: partner name, VAT, address and email, an optional
 * IznosRabata, PostotakRabata and VrijednostTecaja, an OznakaValute and an Aktivan flag.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class ProtokolRacunDodatneInfo
    {
        public int Id { get; set; }
        public int ProtokolId { get; set; }
        public string PartnerNaziv { get; set; }
        public string PartnerVat { get; set; }
        /// <summary>
        /// IznosRabata and PostotakRabata are stored independently, and neither is computed from
        /// the other.
        /// </summary>
        public Nullable<decimal> IznosRabata { get; set; }
        public Nullable<decimal> PostotakRabata { get; set; }
        public Nullable<decimal> VrijednostTecaja { get; set; }
        public string OznakaValute { get; set; }
        public string PartnerAdresa { get; set; }
        public string PartnerEmail { get; set; }
        public bool Aktivan { get; set; }
    }
}
