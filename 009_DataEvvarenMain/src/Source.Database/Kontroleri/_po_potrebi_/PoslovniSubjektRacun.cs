/*
 * Bank account record. RacunExp puts the IBAN first and Banka.Naziv in parentheses, so it throws
 * if Banka is null. Id is a byte, so values run from 0 to 255.
 */
using DataEvvarenMaster;

namespace DataEvvarenMain
{
    public class PoslovniSubjektRacun
    {
         public string RacunExp => this.IBAN + " (" + this.Banka.Naziv + ")";

        public byte Id { get; set; }
        public string Naziv { get; set; }
        public short Banka_Id { get; set; }
        public string IBAN { get; set; }
        public bool Osnovni { get; set; }
        public bool Aktivan { get; set; }

        public virtual Banka Banka { get; set; }
    }
}
