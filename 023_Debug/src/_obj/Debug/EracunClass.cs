using eRacunCenter;

namespace eRacunCenter
{
    /// <summary>
    /// eRačun
    /// </summary>
    public class EracunClass
    {
        /// <summary>
        /// Podaci pošiljatelja (pošiljatelj prvi put pozvao/registrirao se u FINAeRačun ⇒ njemu se slanje eRačuna omogućava automatski)
        /// </summary>
        public PodaciPosiljatelja PodaciPosiljatelja  { get; set; }

        /// <summary>
        /// Podaci partnera (primatelj prvi put pozvao/registrirao se u FINAeRačun)
        /// </summary>
        public PodaciPartnera PodaciPrimatelja { get; set; }

        /// <summary>
        /// Podaci eRačuna
        /// </summary>
        public Racun Racun { get; set; }

        public EracunClass()
        {
            PodaciPrimatelja = new PodaciPartnera();
            PodaciPosiljatelja = new PodaciPosiljatelja();
            Racun = new Racun();


        }
    }

}
