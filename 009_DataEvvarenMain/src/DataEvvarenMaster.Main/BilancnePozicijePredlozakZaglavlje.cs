/*
 * Template header entity owning template lines and referenced by report lines.
 */
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class BilancnePozicijePredlozakZaglavlje
    {
        /// <summary>
        /// Both collections start as empty HashSets, so a new header can be given lines or queried
        /// through them without a null check.
        /// </summary>
        public BilancnePozicijePredlozakZaglavlje()
        {
            this.BilancnePozicijeIzvjestajStavke = new HashSet<BilancnePozicijeIzvjestajStavke>();
            this.BilancnePozicijePredlozakStavke = new HashSet<BilancnePozicijePredlozakStavke>();
        }

        public int Id { get; set; }
        public string Naziv { get; set; }
        public string Opis { get; set; }
        public bool Aktivan { get; set; }

        public virtual ICollection<BilancnePozicijeIzvjestajStavke> BilancnePozicijeIzvjestajStavke { get; set; }
        public virtual ICollection<BilancnePozicijePredlozakStavke> BilancnePozicijePredlozakStavke { get; set; }
    }
}
