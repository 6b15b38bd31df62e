/*
 * Item row with nullable ids into several other tables, nullable decimal amounts and an Aktivan
 * flag, plus a virtual ZavrsniRacunIzvjestajiPozicije navigation property.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class ZavrsniRezultatStavke
    {
        public int Id { get; set; }
        public Nullable<int> ZavrsniRezultatZaglavljeId { get; set; }
        public Nullable<int> ZavrsniIzvjestajiZaglavljeId { get; set; }
        public Nullable<int> ZavrsniIzvjestajPozicijaId { get; set; }
        /// <summary>
        /// The four amounts are nullable decimals, and no rule here ties them together. A lifted
        /// sum such as IznosDuguje + IznosPotrazuje is null whenever either side is null.
        /// </summary>
        public Nullable<decimal> Iznos { get; set; }
        public Nullable<decimal> IznosDuguje { get; set; }
        public Nullable<decimal> IznosPotrazuje { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<int> MjestoTroskaId { get; set; }
        public Nullable<int> PartnerId { get; set; }
        public Nullable<decimal> IznosProslaGodina { get; set; }
    
        public virtual ZavrsniRacunIzvjestajiPozicije ZavrsniRacunIzvjestajiPozicije { get; set; }
    }
}
