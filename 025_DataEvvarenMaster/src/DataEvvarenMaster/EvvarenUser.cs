/*
 * Holds one user's session data: id, email, names, Tvrtke and SelectedTvrtka, RazinaPrava, a
 * counter and a MasterAdmin flag. The full constructor fills these fields and loads every Korisnik
 * row through EvvarenUsers. GetKorisnikByID then searches that list. After the parameterless
 * constructor the list stays null, so lookups return null.
 */
using System.Collections.Generic;

namespace DataEvvarenMaster
{
    public class EvvarenUser
    {
        public List<Korisnik> ListaKorisnika { get; set; }

        private string _id;
        public string KorisnikID
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _email;
        public string KorisnikEmail
        {
            get { return _email; }
            set { _email = value; }
        }
        private bool _masterAdmin;
        public bool MasterAdmin
        {
            get { return _masterAdmin; }
            set { _masterAdmin = value; }
        }
        private Tvrtka _selectedTvrtka = null;
        public Tvrtka SelectedTvrtka
        {
            get { return _selectedTvrtka; }
            set { _selectedTvrtka = value; }
        }

        private string _ime;
        public string KorisnikIme
        {
            get { return _ime; }
            set { _ime = value; }
        }

        private string _prezime;
        public string KorisnikPrezime
        {
            get { return _prezime; }
            set { _prezime = value; }
        }

        /// <summary>
        /// Surname first, then a space. With _ime "X" and _prezime "Y" it gives "Y X", and a null
        /// part becomes empty text.
        /// </summary>
        public string KorisnikPrezimeIme
        {
            get { return _prezime + " " + _ime;  }
            
        }

        /// <summary>
        /// Stays "4" until something sets it; the constructors leave it unchanged.
        /// </summary>
        private string _razinaPrava = "4";
        public string RazinaPrava
        {
            get { return _razinaPrava; }
            set { _razinaPrava = value; }
        }

        public string KorisnikImePrezime
        {
            // Given name first. With _ime "X" and _prezime "Y" it gives "X Y".
            get { return _ime + " " + _prezime; }

        }

        private int _korisnikBrojac;

        /// <summary>
        /// Read-only view of the brojac passed to the full constructor; it is 0 after the
        /// parameterless one.
        /// </summary>
        public int StackPanel
        {
            get { return _korisnikBrojac; }
            
        }

        private string _korisnik;

        public string Korisnik
        {
            // Gives the same text as KorisnikImePrezime.
            get { return _ime + " " + _prezime; }
            
        }

        private List<Tvrtka> _tvrtke = null;

        public List<Tvrtka> Tvrtke
        {
            get { return _tvrtke; }
            set {  _tvrtke = value; }
        }

        public EvvarenUser(string id, string email, string ime, string prezime,List<Tvrtka> tvrtke, int brojac, bool masterAdmin)
        {
           
            _id = id;
            _email = email;
            _ime = ime;
            _prezime = prezime;
            _tvrtke = tvrtke;
            _korisnikBrojac = brojac;
            _masterAdmin = masterAdmin;
            // Each construction opens a context and loads the whole Korisnik table into memory.
            ListaKorisnika = new EvvarenUsers().Korisnici;
        }
        public EvvarenUser()
        {

        }

        /// <summary>
        /// Linear scan with ordinal, case-sensitive string equality on Korisnik.Id. It returns the
        /// first match, or null when the list is null or holds no match.
        /// </summary>
        public Korisnik GetKorisnikByID(string oib)
        {
            if (ListaKorisnika == null)
            {
                return null;
            }
            foreach (Korisnik k in ListaKorisnika)
            {
                if (oib == k.Id)
                {
                    return k;
                }
            }
            return null;
        }
    }
}
