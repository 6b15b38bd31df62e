/*
 * Carries, for one account given as KontoId plus its Konto text, two separate inclusion flags,
 * UlaziURDG and UlaziUBilancu, each paired with its own AOP code string.
 */
namespace DataEvvarenMain
{
    public partial class KontniPlanBilPozicije
    {
        public int Id { get; set; }
        public short KontoId { get; set; }
        public string Konto { get; set; }
        public bool UlaziURDG { get; set; }
        public bool UlaziUBilancu { get; set; }
        public string AOPOznakaRDG { get; set; }
        public string AOPOznakaBilanca { get; set; }
        public bool Aktivan { get; set; }
    }
}
