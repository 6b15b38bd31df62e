/*
 * Row with a separate int IdPlacanja, text fields and an Aktivan flag, owning
 * ValreniaPravilaKnjizenjaStavke items in a HashSet the constructor creates empty.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class ValreniaVrstePlacanja
    {
        public ValreniaVrstePlacanja()
        {
            this.ValreniaPravilaKnjizenjaStavke = new HashSet<ValreniaPravilaKnjizenjaStavke>();
        }
    
        public int Id { get; set; }
        public int IdPlacanja { get; set; }
        public string Sifra { get; set; }
        public string Opis { get; set; }
        public bool Aktivan { get; set; }
        /// <summary>
        /// These three flags are independent bools, so nothing here stops more than one, or none,
        /// from being true.
        /// </summary>
        public bool isKartica { get; set; }
        public bool isGotovina { get; set; }
        public bool isTransakcija { get; set; }
    
        public virtual ICollection<ValreniaPravilaKnjizenjaStavke> ValreniaPravilaKnjizenjaStavke { get; set; }
    }
}
