/*
 * Payment details per contribution: code, model, IBAN, reference and name. Unlike most entities
 * here, Aktivan is nullable, so filters on it must handle null.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRDoprinosiStavke
    {
        public int Id { get; set; }
        public Nullable<int> DoprinosId { get; set; }
        public string Sifra { get; set; }
        public string Model { get; set; }
        public string IBAN { get; set; }
        public string PozivNaBroj { get; set; }
        public string Naziv { get; set; }
        public Nullable<bool> Aktivan { get; set; }
    }
}
