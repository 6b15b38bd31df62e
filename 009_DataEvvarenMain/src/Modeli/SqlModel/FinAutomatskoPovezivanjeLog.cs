/*
 * Log entry with an optional date, the operator, a Guid kept as a string, an optional
 * SaldakontiVezaId and an active flag.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class FinAutomatskoPovezivanjeLog
    {

        public int Id { get; set; }
        public Nullable<System.DateTime> Datum { get; set; }
        public string Operater { get; set; }
        public string Guid { get; set; }
        public Nullable<int> SaldakontiVezaId { get; set; }
        public bool Aktivan { get; set; }
    }
}
