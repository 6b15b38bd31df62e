/*
 * Entity for a record tied to one MjestoTroska by a short key, with two codes, an Opis and an
 * active flag. It owns a collection of EskulapPravilaKnjizenjaStavke, which the constructor starts
 * as an empty HashSet.
 */
namespace DataEvvarenMain
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class EskulapPoslovnice
    {
        /// <summary>
        /// NotMapped keeps this property out of the database schema. Nothing in this class fills
        /// it, so it holds only what a caller assigns.
        /// </summary>
        [NotMapped]
        public string MjestoTroskaExp { get; set; }

        public EskulapPoslovnice()
        {
            // Starting with an empty set lets callers add items to a new instance without a null
            // check.
            this.EskulapPravilaKnjizenjaStavke = new HashSet<EskulapPravilaKnjizenjaStavke>();
        }

        public int Id { get; set; }
        public short MjestoTroskaId { get; set; }
        public string SifraIzNazivaDatoteke { get; set; }
        public string SifraIzDeskriptora { get; set; }
        public string Opis { get; set; }
        public bool Aktivan { get; set; }
    
        public virtual MjestoTroska MjestoTroska { get; set; }
        public virtual ICollection<EskulapPravilaKnjizenjaStavke> EskulapPravilaKnjizenjaStavke { get; set; }
    }
}
