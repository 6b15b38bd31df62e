/*
 * Entity row for a worker's travel allowance. It holds the employee, an optional place, departure
 * and return times, the purpose, an optional percentage reduction, the EUR amount and an active
 * flag.
 */
using System;

namespace DataEvvarenMain
{
    public class PutniNaloziDodaciINaknade
    {
        public int Id { get; set; }
        public int Djelatnik_Id { get; set; }
        public Nullable<int> Mjesto_Id { get; set; }
        public Nullable<System.DateTime> Odlazak { get; set; }
        public Nullable<System.DateTime> Povratak { get; set; }
        public string Svrha { get; set; }
        public Nullable<decimal> UmanjenjePostotak { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<decimal> IznosEUR { get; set; }
    }
}
