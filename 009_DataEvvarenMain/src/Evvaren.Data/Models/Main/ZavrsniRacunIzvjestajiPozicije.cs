/*
 * Describes one line of a financial report. It has a group, a position, a name, an optional AOP
 * code and several flags. NazivExp joins these into one readable label, and the constructor starts
 * the related result items as an empty set.
 */
using System;  
using System.Collections.Generic;  
  
namespace DataEvvarenMain
{
    public class ZavrsniRacunIzvjestajiPozicije
    {
        public string NazivExp
        {
            get
            {
                // The AOP part is left out only when AOP is exactly "". Grupa "A", Pozicija "1",
                // Naziv "Prihodi", AOP "" gives "GRUPA:A, POZICIJA: 1,Naziv: Prihodi". A null AOP
                // still adds ",AOP:" with nothing after it.
                return "GRUPA:" + Grupa + ", POZICIJA: " + Pozicija +",Naziv: " + Naziv + (AOP != "" ? ",AOP:" + AOP : "");
            }
        }
        public ZavrsniRacunIzvjestajiPozicije()  
        {  
            this.ZavrsniRezultatStavke = new HashSet<ZavrsniRezultatStavke>();  
        }  
    
        public int Id { get; set; }  
        public string Naziv { get; set; }  
        public Nullable<int> ZaglavljeId { get; set; }  
        public string Grupa { get; set; }  
        public string Pozicija { get; set; }  
        public string Napomena { get; set; }  
        public Nullable<int> Aktivan { get; set; }  
        public string AOP { get; set; }  
        public Nullable<bool> Custom { get; set; }  
        public Nullable<bool> SumaPozicija { get; set; }  
        public Nullable<bool> DozvoliNegativnuVrijednost { get; set; }  
  
        public virtual ICollection<ZavrsniRezultatStavke> ZavrsniRezultatStavke { get; set; }
    }  
}  
