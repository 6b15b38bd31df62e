/*
 * Holds one kind of journal entry: a code, a name and several flags, plus a display string built
 * from the code and name. It also holds three related collections that start out empty.
 */
using System;  
using System.Collections.Generic;  
  
namespace DataEvvarenMain  
{  
    public class NalogVrsta 
    {
        public string VrstaTemeljniceExp
        {
            get
            {
                // Concatenation turns a null part into an empty string. So Sifra "01" and Naziv
                // "Ulazni" give "01 - Ulazni", and a null Sifra gives " - Ulazni".
                return Sifra + " - " + Naziv;
            }
        }
        /// <summary>
        /// Fills the three collections with empty HashSets, so a newly built instance can be added
        /// to without a null check.
        /// </summary>
        public NalogVrsta()  
        {  
            this.Dokument = new HashSet<Dokument>();  
            this.Temeljnica = new HashSet<Temeljnica>();  
            this.TemeljnicaRadna = new HashSet<TemeljnicaRadna>();  
        }  
    
        public short Id { get; set; }  
        public string Sifra { get; set; }  
        public string Naziv { get; set; }  
        public bool Aktivan { get; set; }  
        public bool Pocetno_stanje { get; set; }  
        public bool TemeljnicaJeIzvod { get; set; }  
        public bool PocetnoStanje { get; set; }  
        public Nullable<bool> TemTecajnihRazlika { get; set; }  
        public Nullable<bool> DeviznaTemeljnica { get; set; }  
  
        public virtual ICollection<Dokument> Dokument { get; set; }  
        public virtual ICollection<Temeljnica> Temeljnica { get; set; }  
        public virtual ICollection<TemeljnicaRadna> TemeljnicaRadna { get; set; }  
    }  
}  
