/*
 * Entity for a unit of measure with Naziv, SkraceniNaziv and flags, holding eRacunArtikal and
 * eRacunDokumentStavke collections started as empty sets. NazivSifraExp joins the short and full
 * names.
 */
using System;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public partial class eRacunJedinicaMjere
    {
        /// <summary>
        /// Joins the two names with a hyphen and no spaces; for example, "kg" and "kilogram" give
        /// "kg-kilogram". A null part becomes empty text.
        /// </summary>
        public string NazivSifraExp
        {
            get
            {
                return SkraceniNaziv + "-" + Naziv;
            }
        }

        public eRacunJedinicaMjere()
        {
            this.eRacunArtikal = new HashSet<eRacunArtikal>();
            this.eRacunDokumentStavke = new HashSet<eRacunDokumentStavke>();
        }

        public int Id { get; set; }
        public string Naziv { get; set; }
        public string SkraceniNaziv { get; set; }
        public bool Aktivan { get; set; }
        public bool OsnovnaJedinica { get; set; }
        public Nullable<bool> PropisanaUN_ECE_20 { get; set; }

        public virtual ICollection<eRacunArtikal> eRacunArtikal { get; set; }
        public virtual ICollection<eRacunDokumentStavke> eRacunDokumentStavke { get; set; }
    }
}
