/*
 * Row with a required DatumStart, an optional DatumKraj and an Aktivan flag, tied to a PozicijaPdv
 * through the nullable IdPozicijaPDV and the virtual PozicijaPdv property.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class ValreniaIzjavePDV
    {
        public int Id { get; set; }
        public int IdIzjava { get; set; }
        public string Naziv { get; set; }
        public string Sifra { get; set; }
        public bool Aktivan { get; set; }
        public System.DateTime DatumStart { get; set; }
        public Nullable<System.DateTime> DatumKraj { get; set; }
        public Nullable<int> IdPozicijaPDV { get; set; }
    
        public virtual PozicijaPdv PozicijaPdv { get; set; }
    }
}
