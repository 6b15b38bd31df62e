/*
 * Header for a set of EskulapPravilaKnjizenjaStavke rows, with a name, a required DatumStart and
 * an active flag.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class EskulapPravilaKnjizenjaZaglavlje
    {
        /// <summary>
        /// Starts the line collection empty, so lines can be added to a new header before it is
        /// saved.
        /// </summary>
        public EskulapPravilaKnjizenjaZaglavlje()     
        {
            this.EskulapPravilaKnjizenjaStavke = new HashSet<EskulapPravilaKnjizenjaStavke>();    
        }
      
        public int Id { get; set; }
        public string Naziv { get; set; }
        public System.DateTime DatumStart { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<EskulapPravilaKnjizenjaStavke> EskulapPravilaKnjizenjaStavke { get; set; }
    }
}
