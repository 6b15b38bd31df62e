/*
 * Defines a variable with a code, a name, a description and a flag that marks it as a tax
 * variable. It links to the posting-settings records and to three groups of rule-line records that
 * use it. Each of the four collections is created empty in the constructor.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    
    public partial class KnjizenjePraviloVarijabla
    {
        /// <summary>
        /// Starting the sets empty means a new variable can take linked lines at once. A HashSet
        /// stores the same object only once, even if it is added twice.
        /// </summary>
        public KnjizenjePraviloVarijabla()
        {
            this.PravilaKnjizenja_PostavkeKontiranja = new HashSet<PravilaKnjizenja_PostavkeKontiranja>();
            this.RenteonPravilaKnjizenjaStavke = new HashSet<RenteonPravilaKnjizenjaStavke>();
            this.ValreniaPravilaKnjizenjaStavke = new HashSet<ValreniaPravilaKnjizenjaStavke>();
            this.EskulapPravilaKnjizenjaStavke = new HashSet<EskulapPravilaKnjizenjaStavke>();
        }
    
        /// <summary>
        /// An int, matching the int KnjizenjePraviloVarijabla_Id field on KnjizenjePraviloStavka.
        /// That type declares no navigation property back to this class.
        /// </summary>
        public int Id { get; set; }
        public string SifraVarijable { get; set; }
        public string Naziv { get; set; }
        public bool PoreznaVarijabla { get; set; }
        public string Opis { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual ICollection<PravilaKnjizenja_PostavkeKontiranja> PravilaKnjizenja_PostavkeKontiranja { get; set; }
        public virtual ICollection<RenteonPravilaKnjizenjaStavke> RenteonPravilaKnjizenjaStavke { get; set; }
        public virtual ICollection<ValreniaPravilaKnjizenjaStavke> ValreniaPravilaKnjizenjaStavke { get; set; }
        public virtual ICollection<EskulapPravilaKnjizenjaStavke> EskulapPravilaKnjizenjaStavke { get; set; }
    }
}
