/*
 * One contract of an employee, found by a string DjelatnikId. It holds agreed gross and net
 * amounts, two PoreznoPriznatiIzdatak amounts, flags for ObracunPrireza and ObracunPosebnogPoreza,
 * a payout type, a bank and an IBAN.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRDjelatnikUgovor
    {
        public int Id { get; set; }
        public string DjelatnikId { get; set; }
        /// <summary>
        /// These flags are nullable bools, so readers must treat null apart from false.
        /// </summary>
        public Nullable<bool> UlaziURs { get; set; }
        public Nullable<int> StupadIDD { get; set; }
        public Nullable<decimal> IznosZaNesamostalniRad { get; set; }
        public string BrojcanaOznakaRacunaZaUplatu { get; set; }
        public Nullable<decimal> UgovoreniBrutto { get; set; }
        public Nullable<decimal> UgovoreniNetto { get; set; }
        public Nullable<decimal> PoreznoPriznatiIzdatak1 { get; set; }
        public Nullable<decimal> PoreznoPriznatiIzdatak2 { get; set; }
        public Nullable<bool> ObracunPrireza { get; set; }
        public Nullable<bool> ObracunPosebnogPoreza { get; set; }
        public Nullable<int> TipIsplateId { get; set; }
        public Nullable<int> BankaId { get; set; }
        public string IBAN { get; set; }
        public bool Aktivan { get; set; }
    }
}
