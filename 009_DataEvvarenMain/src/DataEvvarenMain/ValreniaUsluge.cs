/*
 * An entity for a service with code, name and group that exposes a combined label and the rule
 * lines that reference it.
 */
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class ValreniaUsluge
    {
        /// <summary>
        /// Joins code and name, so Sifra "01" and Naziv "X" give "01 - X". A null part is
        /// concatenated as empty.
        /// </summary>
        public string NazivSifraExp
        {
            get
            {
                return Sifra + " - " + Naziv;
            }
                

        }


        /// <summary>
        /// Starts the rule-line collection empty so it can be added to on a new instance.
        /// </summary>
        public ValreniaUsluge()
        {
            this.ValreniaPravilaKnjizenjaStavke = new HashSet<ValreniaPravilaKnjizenjaStavke>();
        }

        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public string Grupa { get; set; }
        public bool Aktivan { get; set; }

        public virtual ICollection<ValreniaPravilaKnjizenjaStavke> ValreniaPravilaKnjizenjaStavke { get; set; }
    }
}
