/*
 * A payment method with a name, a code and a tax marker. It links to the
 * ObrtKnjigaPrimitakaIzdataka and Uplata records that use it, and both of these sets start empty.
 */
namespace DataEvvarenMain
{
    using System;
    using System.Collections.Generic;
    
    public partial class ObrtNacinPlacanja
    {
        public ObrtNacinPlacanja()
        {
            this.ObrtKnjigaPrimitakaIzdataka = new HashSet<ObrtKnjigaPrimitakaIzdataka>();
            this.Uplata = new HashSet<Uplata>();
        }
    
        public int Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
        public string Sifra { get; set; }
        public string PoreznaOznaka { get; set; }
        /// <summary>
        /// Nullable, so besides true and false it can be left unset, and code that reads it must
        /// handle null.
        /// </summary>
        public Nullable<bool> SystemField { get; set; }
    
        public virtual ICollection<ObrtKnjigaPrimitakaIzdataka> ObrtKnjigaPrimitakaIzdataka { get; set; }
        public virtual ICollection<Uplata> Uplata { get; set; }
    }
}
