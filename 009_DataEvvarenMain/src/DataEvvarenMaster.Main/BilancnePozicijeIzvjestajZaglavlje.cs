/*
 * Report header entity with two collections of line items and three computed display strings built
 * from Sifra, Naziv, KoristiZaIspis and Predznak.
 */
using System;
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class BilancnePozicijeIzvjestajZaglavlje
    {
        /// <summary>
        /// Both collections start empty, so a new header can take lines at once; each holds
        /// BilancnePozicijeIzvjestajStavke, which declares two references back to this header type.
        /// </summary>
        public BilancnePozicijeIzvjestajZaglavlje()
        {
            this.BilancnePozicijeIzvjestajStavke = new HashSet<BilancnePozicijeIzvjestajStavke>();
            this.BilancnePozicijeIzvjestajStavke1 = new HashSet<BilancnePozicijeIzvjestajStavke>();
        }

        public int Id { get; set; }
        public string Sifra { get; set; }
        public Nullable<bool> KoristiZaIspis { get; set; }
        public Nullable<bool> Predznak { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }

        public virtual ICollection<BilancnePozicijeIzvjestajStavke> BilancnePozicijeIzvjestajStavke { get; set; }
        public virtual ICollection<BilancnePozicijeIzvjestajStavke> BilancnePozicijeIzvjestajStavke1 { get; set; }

        /// <summary>
        /// Joins code and name with " - ", e.g. Sifra "A1" and Naziv "Aktiva" give "A1 - Aktiva";
        /// string concatenation treats a null part as empty.
        /// </summary>
        public string NazivExp
        {
            get { return Sifra + " - " + Naziv; }
        }
        /// <summary>
        /// Only true yields "ISPISNI"; false and null both yield "IZRAČUNSKI".
        /// </summary>
        public string TipExp
        {
            get
            {
                if (KoristiZaIspis.HasValue)
                {
                    if (KoristiZaIspis.Value)
                        return "ISPISNI";
                    else
                        return "IZRAČUNSKI";
                }
                else
                {
                    return "IZRAČUNSKI";
                }
            }
        }
        public string PredznakExp
        {
            get
            {
                if (Predznak.HasValue)
                {
                    if (Predznak.Value)
                        return "+";
                    else
                        return "-";
                }
                return "-";
            }
        }
    }
}
