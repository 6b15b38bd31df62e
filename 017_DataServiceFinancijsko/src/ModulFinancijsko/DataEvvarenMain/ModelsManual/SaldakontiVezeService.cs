/*
 * Exposes SaldakontiVeze operations as static methods that hold no state. Each method creates a
 * fresh SaldakontiVezeService and returns that service's result unchanged, so callers need no
 * instance and nothing is kept between calls. The methods fall into a few groups: decimal
 * calculations keyed by an uplata, IRA or URA id, often offered in KN, EUR and DEV forms; boolean
 * checks on IRA and URA ids; IQueryable lookups filtered by one id; and add, update and remove
 * operations that pass their flags straight through.
 */
using System.Linq;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// Has no fields, so concurrent callers share nothing at this level.
    /// </summary>
    public static class DSSaldakontiVeze
    {
        public static decimal CalculateAllZatvoreniIznosKNZaUplatu(int uplataID)
        {
            SaldakontiVezeService skvService
            = new SaldakontiVezeService();
                // The uplataID is passed on as given, with no validation here, so the service
                // alone decides what a zero or unknown id yields.
                return skvService.CalculateAllZatvoreniIznosKNZaUplatu(uplataID);           
        }

        /// <summary>
        /// Same shape as the KN method above, but it forwards to the service's EUR calculation for
        /// the same uplataID.
        /// </summary>
        public static decimal CalculateAllZatvoreniIznosEURZaUplatu(int uplataID)
        {
            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.CalculateAllZatvoreniIznosEURZaUplatu(uplataID);
        }
        
        /// <summary>
        /// The bool comes straight from the service for the given IRA id.
        /// </summary>
        public static bool CheckIfRacunIRAPovezanUplataStorno(int iraID)
        {

            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.CheckIfRacunIRAPovezanUplataStorno(iraID);
        }

        

        /// <summary>
        /// The id, named iraID here, is handed to the service's URA check.
        /// </summary>
        public static bool CheckIfRacunURAPovezanUplataStorno(int iraID)
        {
            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.CheckIfRacunURAPovezanUplataStorno(iraID);
        }
     
        /// <summary>
        /// devizno defaults to false and is forwarded unchanged, so how the flag alters the amount
        /// is decided by the service.
        /// </summary>
        public static decimal CalculateAllZatvoreniIznosKNZaUplatuStorno(int uplataID, bool devizno= false)
        {

            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.CalculateAllZatvoreniIznosKNZaUplatuStorno(uplataID, devizno);

        }

        /// <summary>
        /// EUR counterpart of the method above; it takes the same devizno flag, also defaulting to
        /// false.
        /// </summary>
        public static decimal CalculateAllZatvoreniIznosKNZaUplatuStornoEUR(int uplataID, bool devizno = false)
        {

            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.CalculateAllZatvoreniIznosKNZaUplatuStornoEUR(uplataID, devizno);

        }

        /// <summary>
        /// The result is the decimal returned by the service and is not turned into a flag here, so
        /// callers compare the value themselves.
        /// </summary>
        public static decimal CalculateDaLiJeUplataStornirana(int uplataID)
        {
            SaldakontiVezeService skvService
             = new SaldakontiVezeService();

            return skvService.CalculateDaLiJeUplataStornirana(uplataID);
            
        }

        public static decimal CalculateDaLiJeUplataStorniranaEUR(int uplataID)
        {
            SaldakontiVezeService skvService
             = new SaldakontiVezeService();

            return skvService.CalculateDaLiJeUplataStorniranaEUR(uplataID);

        }

        /// <summary>
        /// The Stornirala methods mirror the Stornirana ones above, in plain, EUR and DEV forms,
        /// and each forwards only uplataID.
        /// </summary>
        public static decimal CalculateDaLiJeUplataStornirala(int uplataID)
        {
            SaldakontiVezeService skvService
             = new SaldakontiVezeService();

            return skvService.CalculateDaLiJeUplataStornirala(uplataID);

        }

        public static decimal CalculateDaLiJeUplataStorniralaEUR(int uplataID)
        {
            SaldakontiVezeService skvService
             = new SaldakontiVezeService();

            return skvService.CalculateDaLiJeUplataStorniralaEUR(uplataID);

        }

        public static decimal CalculateDaLiJeUplataStorniranaDEV(int uplataID)
        {
            SaldakontiVezeService skvService
             = new SaldakontiVezeService();

            return skvService.CalculateDaLiJeUplataStorniranaDEV(uplataID);

        }

        public static decimal CalculateDaLiJeUplataStorniralaDEV(int uplataID)
        {
            SaldakontiVezeService skvService
             = new SaldakontiVezeService();

            return skvService.CalculateDaLiJeUplataStorniralaDEV(uplataID);

        }

        /// <summary>
        /// URA storno amounts take the same optional devizno flag as the payment storno methods, in
        /// a plain and an EUR form.
        /// </summary>
        public static decimal CalculateAllZatvoreniIznosKNZaURAStorno(int uraID, bool devizno = false)
        {

            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.CalculateAllZatvoreniIznosKNZaURAStorno(uraID, devizno);

        }


        public static decimal CalculateAllZatvoreniIznosKNZaURAStornoEUR(int uraID, bool devizno = false)
        {

            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.CalculateAllZatvoreniIznosKNZaURAStornoEUR(uraID, devizno);

        }


        /// <summary>
        /// IRA storno amounts follow the same pattern, keyed by iraID.
        /// </summary>
        public static decimal CalculateAllZatvoreniIznosKNZaIRAStorno(int iraID, bool devizno = false)
        {

            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.CalculateAllZatvoreniIznosKNZaIRAStorno(iraID, devizno);

        }

        public static decimal CalculateAllZatvoreniIznosKNZaIRAStornoEUR(int iraID, bool devizno = false)
        {

            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.CalculateAllZatvoreniIznosKNZaIRAStornoEUR(iraID, devizno);

        }

        /// <summary>
        /// DEV amount for a payment; unlike the storno methods, it takes no devizno flag.
        /// </summary>
        public static decimal CalculateAllZatvoreniIznosDEVZaUplatu(int uplataID)
        {

            SaldakontiVezeService skvService
             = new SaldakontiVezeService();
            return skvService.CalculateAllZatvoreniIznosDEVZaUplatu(uplataID);

        }
        /// <summary>
        /// The result is an IQueryable, so callers can add further LINQ operators before
        /// enumerating it, and the query is built through a service created just for this call.
        /// </summary>
        public static IQueryable<SaldakontiVeze> GetAll()
        {
            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.GetAll();

        }

        /// <summary>
        /// Each GetAllBy lookup takes a single id and returns the service's query for it unchanged.
        /// </summary>
        public static IQueryable<SaldakontiVeze> GetAllByUplataID(int uplataID)
        {

            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.GetAllByUplataID(uplataID);

        }

        /// <summary>
        /// The storno lookups for URA, IRA and uplata filter on the storno id passed in, not on the
        /// original document id.
        /// </summary>
        public static IQueryable<SaldakontiVeze> GetAllByStornoKnjigaURA(int stornoUraID)
        {
            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.GetAllByStornoKnjigaURA(stornoUraID);

        }

        public static IQueryable<SaldakontiVeze> GetAllByStornoKnjigaIRA(int stornoIraID)
        {

            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.GetAllByStornoKnjigaIRA(stornoIraID);

        }


        public static IQueryable<SaldakontiVeze> GetAllByStornoUplata(int stornoUplataID)
        {
            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.GetAllByStornoUplata(stornoUplataID);

        }

        public static IQueryable<SaldakontiVeze> GetAllByKnjigaUraID(int uraID)
        {
            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.GetAllByKnjigaUraID(uraID);

        }

        public static IQueryable<SaldakontiVeze> GetAllByKnjigaIraID(int iraID)
        {

            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.GetAllByKnjigaIraID(iraID);

        }

        /// <summary>
        /// Whether a missing id gives null is decided by the service; nothing is checked here.
        /// </summary>
        public static SaldakontiVeze GetById(int id)
        {
            SaldakontiVezeService skvService
                 = new SaldakontiVezeService();
            return skvService.GetById(id);

        }

        /// <summary>
        /// Both flags default to false and are passed by position. A caller that sets only storno
        /// must therefore name it, or also supply radPoNaplacenojRealizaciji.
        /// </summary>
        public static bool UpdateSaldaKontiVeze(SaldakontiVeze skv, bool radPoNaplacenojRealizaciji = false, bool storno = false)
        {
            SaldakontiVezeService skvService
                = new SaldakontiVezeService();
            return skvService.UpdateSaldaKontiVeze(skv, radPoNaplacenojRealizaciji, storno);


        }

        /// <summary>
        /// The flag, spelled radpoNaplacenojRealizaciji here, plays the same pass-through role and
        /// defaults to false.
        /// </summary>
        public static bool AddSaldaKontiVeze(SaldakontiVeze skv, bool radpoNaplacenojRealizaciji = false)
        {
            SaldakontiVezeService skvService
               = new SaldakontiVezeService();
            return skvService.AddSaldaKontiVeze(skv, radpoNaplacenojRealizaciji);


        }

        /// <summary>
        /// Unlike add and update, the flag here has no default, so every caller must state it.
        /// </summary>
        public static bool RemoveSaldaKontiVeze(SaldakontiVeze skv, bool radPoNaplRealizaciji)
        {
            SaldakontiVezeService skvService
               = new SaldakontiVezeService();
            return skvService.RemoveSaldaKontiVeze(skv, radPoNaplRealizaciji);

        }

        /// <summary>
        /// Removing by id needs neither an entity nor a flag; the bool result comes straight from
        /// the service.
        /// </summary>
        public static bool RemoveSaldaKontiVezeById(int id)
        {
            SaldakontiVezeService skvService
               = new SaldakontiVezeService();
            return skvService.RemoveSaldaKontiVezeById(id);
        }
    }


}
