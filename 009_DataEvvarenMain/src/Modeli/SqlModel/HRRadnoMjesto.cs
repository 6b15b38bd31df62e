/*
 * Lookup with a code and name and four nullable flags: RacunaSeBrutto, RacunajuSePorezi,
 * RacunajuSeDoprnosi and IsplacujeSeNeto.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRRadnoMjesto
    {

        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public Nullable<bool> RacunaSeBrutto { get; set; }
        public Nullable<bool> RacunajuSePorezi { get; set; }
        public Nullable<bool> RacunajuSeDoprnosi { get; set; }
        public Nullable<bool> IsplacujeSeNeto { get; set; }
        public bool Aktivan { get; set; }
    }
}
