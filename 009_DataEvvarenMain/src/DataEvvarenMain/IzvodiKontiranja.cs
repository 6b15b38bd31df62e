/*
 * Entity tying a numeric SifraVarijable to a Konto text, a KontoId, a Duguje flag and optional
 * Banka and Partner links. VarijablaExp turns the code into a fixed label.
 */
using System;

namespace DataEvvarenMain
{
    public partial class IzvodiKontiranja
    {
        /// <summary>
        /// Codes 1 to 4 each map to their own label; null, 0 and any other number give "-".
        /// </summary>
        public string VarijablaExp
        {
            get
            {
                if (this.SifraVarijable == 1)
                {
                    return "Konto uplate";
                }
                else if(this.SifraVarijable == 2)
                {
                    return "Konto isplate";
                }
                else if (this.SifraVarijable == 3)
                {
                    return "Konto ukupnog iznosa uplata";
                }
                else if (this.SifraVarijable == 4)
                {
                    return "Konto ukupnog iznosa isplata";
                }
                else 
                {
                    return "-";
                }
            }
        }

        public int Id { get; set; }
        public Nullable<int> SifraVarijable { get; set; }
        public string Naziv { get; set; }
        /// <summary>
        /// Konto is free text held apart from KontoId and the KontniPlan link, and nothing here
        /// keeps them in agreement.
        /// </summary>
        public string Konto { get; set; }
        public Nullable<int> PartnerId { get; set; }
        public Nullable<bool> Duguje { get; set; }
        public Nullable<short> KontoId { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<short> BankaId { get; set; }

        public virtual Banka Banka { get; set; }
        public virtual KontniPlan KontniPlan { get; set; }
        public virtual Partner Partner { get; set; }
    }
}
