/*
 * A plain record with an id, a description text and an active flag.
 */
namespace DataEvvarenMain
{
    public partial class KnjizenjeOpis
    {
        public int Id { get; set; }
        public string Opis { get; set; }
        public bool Aktivan { get; set; }
    }
}
