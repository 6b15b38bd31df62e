/*
 * Holds one case record with optional references to office, type, class, secrecy level, partner,
 * employee, status, storage place and organisational unit, plus its documents. Two computed
 * properties format the class label and map StatusId to a status text. The constructor sets up the
 * empty document set.
 */
using System.Collections.Generic;

namespace DataEvvarenMain
{
    public class DMSPredmeti
    {
        public int Id { get; set; }
        public int? UredId { get; set; }
        public int? VrstaId { get; set; }
        public int? KlasaId { get; set; }
        public int? KlasaRbr { get; set; }
        public int? TajnostId { get; set; }
        public int? PartnerId { get; set; }
        public string DjelatnikId { get; set; }
        public int? StatusId { get; set; }
        public int? MjestoPohraneId { get; set; }
        public string Naziv { get; set; }
        public string Napomena { get; set; }
        public System.DateTime? DatumUnosa { get; set; }
        public short? OrganizacijskaJedinicaId { get; set; }
        public string DjelatnikImePrezime { get; set; }
        public bool Aktivan { get; set; }

        /// <summary>
        /// Joins the linked class's Oznaka and KlasaRbr with a slash, so Oznaka "A" and KlasaRbr 7
        /// give "A/7"; a missing class and a missing KlasaRbr together give just "/".
        /// </summary>
        public string KlasaExp
        {
            get
            {
                return (DMSKlase != null ? DMSKlase.Oznaka : null) + "/" + KlasaRbr;
            }
        }
        /// <summary>
        /// Null or 1 gives "U radu"; every other value, including 0, gives "Ad acta".
        /// </summary>
        public string StatusExp
        {
            get
            {
                if (!StatusId.HasValue)
                {
                    return "U radu";
                }
                else if (StatusId == 1)
                {
                    return "U radu";
                }
                else
                {
                    return "Ad acta";
                }
            }
        }

        public virtual Djelatnik Djelatnik { get; set; }
        public virtual DMSDokumentiVrste DMSDokumentiVrste { get; set; }
        public virtual DMSKlase DMSKlase { get; set; }
        public virtual DMSMjestaPohrane DMSMjestaPohrane { get; set; }
        public virtual DMSTajnosti DMSTajnosti { get; set; }
        public virtual DMSUredi DMSUredi { get; set; }
        public virtual OrganizacijskaJedinica OrganizacijskaJedinica { get; set; }
        public virtual Partner Partner { get; set; }
        public virtual ICollection<DMSDokumenti> DMSDokumenti { get; set; }
        /// <summary>
        /// Starts DMSDokumenti as an empty HashSet, so a new case can be enumerated or filled
        /// without a null check.
        /// </summary>
        public DMSPredmeti()
        {
            this.DMSDokumenti = new HashSet<DMSDokumenti>();
        }
    }
}
