/*
 * A document record with a code, a name and a note. Its VrstaDokumentaId and Aktivan are nullable,
 * so both may be left unset.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class OSDokument
    {
        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public string Napomena { get; set; }
        public Nullable<int> VrstaDokumentaId { get; set; }
        public Nullable<bool> Aktivan { get; set; }
    
        public virtual OSVrstaDokumenta OSVrstaDokumenta { get; set; }
    }
}
