/*
 * Holds one bank header with an optional short Banka_Id, three default-rate flags, an active flag,
 * text and a code. It reaches its TecajnaListaMaster rows through a collection that the
 * constructor creates empty.
 */
using System;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public partial class TecajnaListaZaglavljeBanka
    {
        public TecajnaListaZaglavljeBanka()
        {
            this.TecajnaListaMaster = new HashSet<TecajnaListaMaster>();
        }

        public int Id { get; set; }
        /// <summary>
        /// Banka_Id is a nullable short, matching the key type expected by the Banka navigation
        /// property.
        /// </summary>
        public Nullable<short> Banka_Id { get; set; }
        /// <summary>
        /// The three default flags are separate bools, and nothing in this class stops more than
        /// one from being true.
        /// </summary>
        public bool KupovniTecajDefault { get; set; }
        public bool SrednjiTecajDefault { get; set; }
        public bool ProdajniTecajDefault { get; set; }
        public bool Aktivan { get; set; }
        public string Naziv { get; set; }
        public string Sifra { get; set; }
    
        public virtual ICollection<TecajnaListaMaster> TecajnaListaMaster { get; set; }
        public virtual Banka Banka { get; set; }
    }
}
