/*
 * Holds one unit row: a Sifra code, a Naziv and an Aktivan flag, with no relations.
 */
namespace DataEvvarenMain
{
    public partial class OSJedinicaMjere
    {
        public int Id { get; set; }
        public string Sifra { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
    }
}
