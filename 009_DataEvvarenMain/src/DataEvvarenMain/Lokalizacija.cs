/*
 * A plain record that pairs a country value with a name and an active flag.
 */
namespace DataEvvarenMain
{
    public partial class Lokalizacija
    {
        public int Id { get; set; }
        public string Drzava { get; set; }
        public string Naziv { get; set; }
        public bool Aktivan { get; set; }
    }
}
