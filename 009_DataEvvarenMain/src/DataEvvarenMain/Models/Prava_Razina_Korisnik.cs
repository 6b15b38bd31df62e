/*
 * Links an int Razina_Id, a string Korisnik_id and an int Aplikacija_Id, with a reference to a
 * Prava_Razina.
 */
namespace DataEvvarenMain
{
    public partial class Prava_Razina_Korisnik
    {
        public int Razina_Id { get; set; }
        public string Korisnik_id { get; set; }
        public int Aplikacija_Id { get; set; }
    
        public virtual Prava_Razina Prava_Razina { get; set; }
    }
}
