/*
 * Holds one list header with an optional DatumUtvrde, a required Datum, a number as text, an
 * active flag, a note and an optional bank header id. It reaches its TecajnaLista rows through a
 * collection that the constructor creates empty.
 */
using System;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public partial class TecajnaListaMaster
    {
        public TecajnaListaMaster()
        {
            this.TecajnaLista = new HashSet<TecajnaLista>();
        }

        public int Id { get; set; }
        /// <summary>
        /// DatumUtvrde may be null while Datum is required, so code needing a date should read
        /// Datum.
        /// </summary>
        public Nullable<System.DateTime> DatumUtvrde { get; set; }
        public System.DateTime Datum { get; set; }
        public string BrojTecajneListe { get; set; }
        public bool Aktivan { get; set; }
        public string Napomena { get; set; }
        /// <summary>
        /// TecListaBanka_Id pairs with the TecajnaListaZaglavljeBanka navigation property.
        /// </summary>
        public Nullable<int> TecListaBanka_Id { get; set; }
    
        public virtual ICollection<TecajnaLista> TecajnaLista { get; set; }
        public virtual TecajnaListaZaglavljeBanka TecajnaListaZaglavljeBanka { get; set; }
    }
}
