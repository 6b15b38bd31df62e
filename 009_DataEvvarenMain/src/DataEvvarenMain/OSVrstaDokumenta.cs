/*
 * A document kind with a code and a name. Its OSDokument set starts empty, and Aktivan is
 * nullable, which gives it a null state besides true and false.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class OSVrstaDokumenta
    {
        public OSVrstaDokumenta()
        {
            this.OSDokument = new HashSet<OSDokument>();
        }
    
        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public Nullable<bool> Aktivan { get; set; }
    
        public virtual ICollection<OSDokument> OSDokument { get; set; }
    }
}
