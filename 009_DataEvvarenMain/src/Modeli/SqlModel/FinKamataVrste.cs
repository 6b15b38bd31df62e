/*
 * Lookup of interest types with an optional numeric code, a formula held as text, a Zakonska flag,
 * a name and an active flag.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class FinKamataVrste
    {
        public int Id { get; set; }
        public Nullable<int> Sifra { get; set; }
        public string FormulaIzracuna { get; set; }
        public bool Zakonska { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
    }
}
