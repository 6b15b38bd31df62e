/*
 * Lookup entity with an Eskulap card code, a name, a description and an active flag, and no
 * navigation properties.
 */
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class EskulapKartice
    {

        public int Id { get; set; }
        public string SifraKarticeEskulap { get; set; }
        public string Naziv { get; set; }
        public string Opis { get; set; }
        public bool Aktivan { get; set; }
    }
}
