/*
 * Holds one bank account row of a partner, with foreign-key ids, flags, navigation properties to
 * Partner and Banka, and a computed display label.
 */
using DataEvvarenMaster;
using System;

namespace DataEvvarenMain
{
    public class PartnerRacun
    {
        /// <summary>
        /// If Banka is null, the name part is empty, so an IBAN of X gives " (X )".
        /// </summary>
        public string PartnerRacunBankaExp => Banka?.Naziv + " (" + IBAN+ " )";

        public int Id { get; set; }
        public string Naziv { get; set; }
        public int Partner_Id { get; set; }
        public System.Nullable<short> Banka_Id { get; set; }
        public string IBAN { get; set; }
        public bool Osnovni { get; set; }
        public bool Aktivan { get; set; }
        public System.Nullable<DateTime> DatumBrisanja { get; set; }

        public virtual Partner Partner { get; set; }
        public virtual Banka Banka { get; set; }
    }
}
