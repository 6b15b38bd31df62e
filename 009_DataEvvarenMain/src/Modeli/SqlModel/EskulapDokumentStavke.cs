/*
 * Entity Framework entity for one item of an EskulapDokument. It finds its parent through
 * DokumentId and the EskulapDokument reference, and it has its own list of
 * EskulapPravilaKnjizenjaStavke rows.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class EskulapDokumentStavke
    {
        /// <summary>
        /// Creates the rule collection empty, so a new item can take rows before it is saved.
        /// </summary>
        public EskulapDokumentStavke()     
        {
            this.EskulapPravilaKnjizenjaStavke = new HashSet<EskulapPravilaKnjizenjaStavke>();    
        }
      
        public int Id { get; set; }
        public int DokumentId { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual EskulapDokument EskulapDokument { get; set; }
        public virtual ICollection<EskulapPravilaKnjizenjaStavke> EskulapPravilaKnjizenjaStavke { get; set; }
    }
}
