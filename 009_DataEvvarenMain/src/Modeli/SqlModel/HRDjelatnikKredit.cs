/*
 * One loan of an employee. It holds a bank, an amount, a currency and rate, and a due date. It
 * also holds the annuity count, first and later annuity amounts, the count paid, the amount
 * repaid, the balance, and a payment model and reference.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRDjelatnikKredit
    {
        public int Id { get; set; }
        /// <summary>
        /// DjelatnikId is a string here, not an int like the other ids in the class.
        /// </summary>
        public string DjelatnikId { get; set; }
        public Nullable<int> BankaId { get; set; }
        public Nullable<decimal> IznosKredita { get; set; }
        public Nullable<int> ValutaId { get; set; }
        public Nullable<System.DateTime> DatumDospijeca { get; set; }
        public Nullable<decimal> Tecaj { get; set; }
        public Nullable<int> BrojAnuiteta { get; set; }
        public Nullable<decimal> Iznos1Anuiteta { get; set; }
        public Nullable<decimal> IznosOstalihAnuiteta { get; set; }
        public Nullable<int> BrojUplAnuiteta { get; set; }
        public Nullable<decimal> Otplaceno { get; set; }
        public Nullable<decimal> Saldo { get; set; }
        public string PozivNaBroj { get; set; }
        public string Model { get; set; }
        public bool Aktivan { get; set; }
    }
}
