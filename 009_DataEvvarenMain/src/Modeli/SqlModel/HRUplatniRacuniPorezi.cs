/*
 * Tax payment account with an IBAN, a model and a reference, keyed by a nullable VrstaObveznikaId
 * and TipId.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRUplatniRacuniPorezi
    {

        public int Id { get; set; }
        public Nullable<int> VrstaObveznikaId { get; set; }
        public Nullable<int> TipId { get; set; }
        public string IBAN { get; set; }
        public string Model { get; set; }
        public string PozivNaBroj { get; set; }
        public bool Aktivan { get; set; }
    }
}
