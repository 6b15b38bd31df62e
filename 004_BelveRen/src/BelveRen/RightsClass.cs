namespace BelveRen
{
    /// <summary>
    /// Razine pristupa (šifra razine u Prava_Razina.Sifra je broj iz enuma)
    /// </summary>
    public enum AccountLevelsEnum
    {
        None = 0,
        Administrator = 1,
        Operater = 2,
        Gost = 3,
        Moderator = 4,
        Prilagodeno = 5
    }

    /// <summary>
    /// Šifre razina kako ih uspoređuje URightsControlClass
    /// </summary>
    public class AccountLevels
    {
        private string _administrator = ((int)AccountLevelsEnum.Administrator).ToString();

        public string Administrator
        {
            get { return _administrator; }
            set { _administrator = value; }
        }
    }

    /// <summary>
    /// Pravo jedne razine na jednu opciju (red iz Prava_Razina_Objekt)
    /// </summary>
    public class RightsClass
    {
        public int RazinaId { get; set; }
        public string TypeOfAccount { get; set; }
        public string SpecificOptionCode { get; set; }
        public bool Access { get; set; }
        public bool Read { get; set; }
        public bool Write { get; set; }

        public RightsClass(int razinaId, string razinaSifra, string objektId, bool pristup, bool citanje, bool pisanje)
        {
            RazinaId = razinaId;
            TypeOfAccount = razinaSifra;
            SpecificOptionCode = objektId;
            Access = pristup;
            Read = citanje;
            Write = pisanje;
        }
    }

    /// <summary>
    /// Posebno pravo za razinu koje zadaje sam ekran (ima prednost pred pravima iz baze)
    /// </summary>
    public class DynamicRightsClass
    {
        public AccountLevelsEnum RazinaSifra { get; set; }
        public bool Access { get; set; }
        public bool Read { get; set; }
        public bool Write { get; set; }

        public DynamicRightsClass(AccountLevelsEnum razinaSifra, bool pristup, bool citanje, bool pisanje)
        {
            RazinaSifra = razinaSifra;
            Access = pristup;
            Read = citanje;
            Write = pisanje;
        }
    }
}
