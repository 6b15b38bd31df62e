/*
 * Holds one settings row with two parallel sets of four strings, one prefixed Produkcija and one
 * prefixed Test, plus an Okolina string and an on/off flag.
 */
namespace DataEvvarenMain
{
    public partial class MerBanking_Podesavanje
    {
        public int Id { get; set; }
        public string Produkcija_KorisnickoIme { get; set; }
        public string Produkcija_Lozinka { get; set; }
        public string Produkcija_ApiUrl { get; set; }
        public string Produkcija_PortalUrl { get; set; }
        public string Test_KorisnickoIme { get; set; }
        public string Test_Lozinka { get; set; }
        public string Test_ApiUrl { get; set; }
        public string Test_PortalUrl { get; set; }
        /// <summary>
        /// Free-form string; nothing in this class maps its value to either prefixed set.
        /// </summary>
        public string Okolina { get; set; }
        public bool IsUslugaAktivna { get; set; }
    }
}
