/*
 * Location record linked by Partner_Id to one Partner. The constructor creates its PartnerKontakt
 * set empty, and SifraExp joins code and name for display.
 */
using DataEvvarenMaster;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class PartnerLokacija
    {
        /// <summary>
        /// C# concatenation treats null as empty, so Sifra "01" with a null Naziv gives "01 - " and
        /// never throws.
        /// </summary>
        public string SifraExp => Sifra + " - " + Naziv;

        public PartnerLokacija()
        {
            PartnerKontakt = new HashSet<PartnerKontakt>();
        }

        public short Id { get; set; }
        public string Naziv { get; set; }
        public int Partner_Id { get; set; }
        public string Adresa { get; set; }
        public System.Nullable<int> Mjesto_Id { get; set; }
        public string Telefon { get; set; }
        public string GSM { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
        public string Napomena { get; set; }
        public bool Osnovni { get; set; }
        public bool Aktivan { get; set; }
        public string Sifra { get; set; }

        public virtual Mjesto Mjesto { get; set; }
        public virtual Partner Partner { get; set; }
        public virtual ICollection<PartnerKontakt> PartnerKontakt { get; set; }
    }

}
