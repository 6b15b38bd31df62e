/*
 * A plain record with an id, a name and an active flag.
 */
namespace DataEvvarenMain
{
    public partial class KnjizenjeNamjenaPosao
    {
        public int Id { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
    }
}
