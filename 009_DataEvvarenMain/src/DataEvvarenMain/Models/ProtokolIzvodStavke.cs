/*
 * Record of one item under an IzvodId. It holds optional partner data, Potrazuje and Duguje
 * amounts in base and EUR columns, and references to a Partner and two Valuta objects.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class ProtokolIzvodStavke
    {
        public int Id { get; set; }
        public int IzvodId { get; set; }
        public bool IznosStanja { get; set; }
        public Nullable<int> PartnerId { get; set; }
        public string PartnerNaziv { get; set; }
        public string IbanPartnera { get; set; }
        /// <summary>
        /// Potrazuje and Duguje are separate nullable decimals, so a record may carry either one,
        /// both or neither. Null is not the same as 0.
        /// </summary>
        public Nullable<decimal> Potrazuje { get; set; }
        public Nullable<decimal> Duguje { get; set; }
        public Nullable<short> ValutaId { get; set; }
        public string OpisPlacanja { get; set; }
        public string ModelPlacanja { get; set; }
        public bool BezPartnera { get; set; }
        public string AdresaPartnera { get; set; }
        public string PozivNaBroj { get; set; }
        public string OznakaValute { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// The EUR amounts and ValutaEURId sit beside the base amounts, and the class does no
        /// conversion. For example, setting Duguje to 100 leaves DugujeEUR null until it is set
        /// separately.
        /// </summary>
        public Nullable<decimal> PotrazujeEUR { get; set; }
        public Nullable<decimal> DugujeEUR { get; set; }
        public Nullable<short> ValutaEURId { get; set; }
        public Nullable<System.DateTime> DatumStavke { get; set; }
    
        public virtual Partner Partner { get; set; }
        /// <summary>
        /// The Valuta and Valuta1 references sit beside ValutaId and ValutaEURId. Each reference is
        /// set apart from the ids.
        /// </summary>
        public virtual Valuta Valuta { get; set; }
        public virtual Valuta Valuta1 { get; set; }
    }
}
