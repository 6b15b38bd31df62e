/*
 * Header row with a Naziv, a required DatumStart and an Aktivan flag that owns
 * ValreniaPravilaKnjizenjaStavke items. The constructor starts that collection empty, so callers
 * can add to it at once.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class ValreniaPravilaKnjizenjaZaglavlje
    {
        public ValreniaPravilaKnjizenjaZaglavlje()
        {
            this.ValreniaPravilaKnjizenjaStavke = new HashSet<ValreniaPravilaKnjizenjaStavke>();
        }
    
        public int Id { get; set; }
        public string Naziv { get; set; }
        public System.DateTime DatumStart { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<ValreniaPravilaKnjizenjaStavke> ValreniaPravilaKnjizenjaStavke { get; set; }
    }
}
