/*
 * Code and name lookup, with an active flag, holding no links to other rows.
 */
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRZdravstvenoOsiguranje
    {

        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
    }
}
