/*
 * Per-user settings row holding theme codes and the last chosen company for several modules, plus
 * a language and SID. MasterService finds it by KorisnikMail or KorisnikId, and only where Aktivan
 * is true.
 */
namespace DataEvvarenMaster
{
    public class KorisnikPostavke
    {
        public int Id { get; set; }
        public string SifraTeme { get; set; }
        public string KorisnikId { get; set; }
        public bool Aktivan { get; set; }
        public string KorisnikMail { get; set; }
        public string SifraTemeProtokol { get; set; }
        public string SifraTemePutniNalozi { get; set; }
        public string SifraTemeERacun { get; set; }
        public string ZadnjaTvrtkaFinId { get; set; }
        public string ZadnjaTvrtkaProtId { get; set; }
        public string ZadnjaTvrtkaPutniId { get; set; }
        public string ZadnjaTvrtkaEracId { get; set; }
        /// <summary>
        /// Unlike the other theme codes, this one is a nullable number.
        /// </summary>
        public int? SifraTemeVizitSolutions { get; set; }
        public string ZadnjaTvrtkaVizitSolutions { get; set; }
        public string JezikVizitSolutions { get; set; }
        public string SID { get; set; }
    }
}
