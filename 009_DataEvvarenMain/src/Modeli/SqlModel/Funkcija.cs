/*
 * Lookup with a byte Id, allowing at most 256 values, and a name, listing its PartnerKontakt rows.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class Funkcija
    {
        /// <summary>
        /// Starts the contact collection empty so contacts can be added before saving.
        /// </summary>
        public Funkcija()     
        {
            this.PartnerKontakt = new HashSet<PartnerKontakt>();    
        }
      
        public byte Id { get; set; }
        public string Naziv { get; set; }
    
        public virtual ICollection<PartnerKontakt> PartnerKontakt { get; set; }
    }
}
