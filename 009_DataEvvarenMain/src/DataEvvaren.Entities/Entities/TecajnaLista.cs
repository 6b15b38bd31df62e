/*
 * Holds one rate row for a currency: its short Valuta_Id, a calculation amount, buying, middle and
 * selling rates, a Faktor, a note and an optional link to a TecajnaListaMaster.
 */
using System;

namespace DataEvvarenMain
{
    public partial class TecajnaLista
    {
        public int Id { get; set; }
        public short Valuta_Id { get; set; }
        public decimal IznosObracun { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// The three rates are stored separately, and no code here derives one from another.
        /// </summary>
        public decimal ProdajniTecaj { get; set; }
        public decimal KupovniTecaj { get; set; }
        public decimal SrednjiTecaj { get; set; }
        public string Napomena { get; set; }
        public decimal Faktor { get; set; }
        /// <summary>
        /// TecajnaListaMaster_ID is nullable, so a rate row can exist without a master.
        /// </summary>
        public Nullable<int> TecajnaListaMaster_ID { get; set; }
    
        public virtual TecajnaListaMaster TecajnaListaMaster { get; set; }
        public virtual Valuta Valuta { get; set; }
    }
}
