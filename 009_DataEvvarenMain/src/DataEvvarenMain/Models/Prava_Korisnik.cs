/*
 * Record with an Id, Ime, Prezime, Email, PasswordHash and PasswordSalt strings, a byte
 * PaswordFormat and an Aktivan flag.
 */
namespace DataEvvarenMain
{
    public partial class Prava_Korisnik
    {
        public int Id { get; set; }
        public string Ime { get; set; }
        public string Prezime { get; set; }
        public string Email { get; set; }
        public string PasswordHash { get; set; }
        public string PasswordSalt { get; set; }
        public byte PaswordFormat { get; set; }
        public bool Aktivan { get; set; }
    }
}
