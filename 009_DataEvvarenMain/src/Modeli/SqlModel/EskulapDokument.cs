/*
 * Entity Framework entity for a document with a name, an active flag and a VizitSifra code. It has
 * one-to-many links to its EskulapDokumentStavke items and to EskulapPravilaKnjizenjaStavke rows.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class EskulapDokument
    {
        /// <summary>
        /// Starts both collections empty, so code can add children to a new document before saving
        /// without a null check.
        /// </summary>
        public EskulapDokument()     
        {
            this.EskulapDokumentStavke = new HashSet<EskulapDokumentStavke>();    
            this.EskulapPravilaKnjizenjaStavke = new HashSet<EskulapPravilaKnjizenjaStavke>();    
        }
      
        public int Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
        public string VizitSifra { get; set; }
    
        public virtual ICollection<EskulapDokumentStavke> EskulapDokumentStavke { get; set; }
        public virtual ICollection<EskulapPravilaKnjizenjaStavke> EskulapPravilaKnjizenjaStavke { get; set; }
    }
}
