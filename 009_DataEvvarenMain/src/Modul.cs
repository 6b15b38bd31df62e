/*
 * Holds one Modul row with its Naziv, an Aplikacija_Id kept as a plain short and an Aktivan flag.
 */
namespace DataEvvarenMain
{
    public partial class Modul
    {
        public short Id { get; set; }
        public string Naziv { get; set; }
        public short Aplikacija_Id { get; set; }
        public bool Aktivan { get; set; }
    }
}
