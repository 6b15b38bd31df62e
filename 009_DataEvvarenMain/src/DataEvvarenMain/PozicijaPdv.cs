/*
 * Holds one position row: group, number and description fields, a start date with an optional end
 * date, flags, and navigation collections the constructor starts empty. PozicijaPDVExp joins the
 * group, number and description into one display label.
 */
using System;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class PozicijaPdv
    {
        /// <summary>
        /// Joins the parts as "GrupaPdv.PozicijaPdv1 Opis", so GrupaPdv "II", PozicijaPdv1 3 and
        /// Opis "Sales" give "II.3 Sales". A null PozicijaPdv1 prints as empty text, giving "II.
        /// Sales", and null strings also concatenate as empty.
        /// </summary>
        public string PozicijaPDVExp
        {
            get
            {
                try
                {
                    return this.GrupaPdv + "." + this.PozicijaPdv1.ToString() + " " + this.Opis;
                }
                catch
                {
                    return "-";
                }
            }
        }
    
        /// <summary>
        /// Every navigation collection starts as an empty HashSet, so a new instance can be added
        /// to without null checks.
        /// </summary>
        public PozicijaPdv()
        {
            this.KnjizenjePravilo_KatRazrPoreza = new HashSet<KnjizenjePravilo_KatRazrPoreza>();
            this.KontoPozicijaPDV = new HashSet<KontoPozicijaPDV>();
            this.PravilaKnjizenja_PostavkeKontiranja = new HashSet<PravilaKnjizenja_PostavkeKontiranja>();
            this.RazradaPorezaIRA = new HashSet<RazradaPorezaIRA>();
            this.RazradaPorezaIRANaplacenaReal = new HashSet<RazradaPorezaIRANaplacenaReal>();
            this.RazradaPorezaUra = new HashSet<RazradaPorezaUra>();
            this.RazradaPorezaURANaplacenaReal = new HashSet<RazradaPorezaURANaplacenaReal>();
            this.RenteonIzjavePDV = new HashSet<RenteonIzjavePDV>();
            this.ValreniaIzjavePDV = new HashSet<ValreniaIzjavePDV>();
        }

        public int Id { get; set; }
        public string Opis { get; set; }
        public string GrupaPdv { get; set; }
        /// <summary>
        /// This nullable number is shown after the dot in PozicijaPDVExp.
        /// </summary>
        public Nullable<int> PozicijaPdv1 { get; set; }
        public string NacinObracuna { get; set; }
        public System.DateTime DatumStart { get; set; }
        /// <summary>
        /// DatumKraj is nullable while DatumStart is not, so a row always carries a start date but
        /// may have no end date.
        /// </summary>
        public Nullable<System.DateTime> DatumKraj { get; set; }
        public bool Aktivan { get; set; }
        public bool uUpotrebi { get; set; }
        public bool PripadaObrascu { get; set; }
        public bool KnjigaUra { get; set; }
    
        public virtual ICollection<KnjizenjePravilo_KatRazrPoreza> KnjizenjePravilo_KatRazrPoreza { get; set; }
        public virtual ICollection<KontoPozicijaPDV> KontoPozicijaPDV { get; set; }
        public virtual ICollection<PravilaKnjizenja_PostavkeKontiranja> PravilaKnjizenja_PostavkeKontiranja { get; set; }
        public virtual ICollection<RazradaPorezaIRA> RazradaPorezaIRA { get; set; }
        public virtual ICollection<RazradaPorezaIRANaplacenaReal> RazradaPorezaIRANaplacenaReal { get; set; }
        public virtual ICollection<RazradaPorezaUra> RazradaPorezaUra { get; set; }
        public virtual ICollection<RazradaPorezaURANaplacenaReal> RazradaPorezaURANaplacenaReal { get; set; }
        public virtual ICollection<RenteonIzjavePDV> RenteonIzjavePDV { get; set; }
        public virtual ICollection<ValreniaIzjavePDV> ValreniaIzjavePDV { get; set; }
    }
}
