/*
 * Code and description lookup with an active flag and no navigation properties.
 */
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HRObrazacOP
    {

        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Opis { get; set; }
        public bool Aktivan { get; set; }
    }
}
