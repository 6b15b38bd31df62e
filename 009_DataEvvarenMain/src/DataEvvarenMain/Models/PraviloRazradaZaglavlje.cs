/*
 * Record with an int Id, an Opis text and an Aktivan flag.
 */
namespace DataEvvarenMain
{
    public partial class PraviloRazradaZaglavlje
    {
        public int Id { get; set; }
        public string Opis { get; set; }
        public bool Aktivan { get; set; }
    }
}
