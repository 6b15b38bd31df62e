/*
 * Static entry points for the naplacena realizacija entries tied to KnjigaIRA and KnjigaURA, in
 * plain, EUR, storno and neoporezivo variants, plus a date check and a removal keyed by saldakonti
 * link. Every method creates a new ServiceNaplacenaRealizacija, passes its arguments through in
 * order and returns the service result unchanged. No state is kept in this class, so calls do not
 * depend on each other or on any call order.
 */
namespace DataServiceFinancijsko
{

    public static class DSNaplacenaRealizacija
    {
        /// <summary>
        /// iraID and uplataID go first, followed by neoporezivIznosRacuna, saldakontiVezaID,
        /// iznosZatvaranja and iznosRacuna; the service receives them in exactly this order.
        /// </summary>
        public static bool AddNaplacenaRealizacijaKnjigaIRA(int iraID, int uplataID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
        {
            ServiceNaplacenaRealizacija service = new ServiceNaplacenaRealizacija();
            return service.AddNaplacenaRealizacijaKnjigaIRA(iraID, uplataID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
        }
        /// <summary>
        /// The EUR variant returns bool? straight from the service, so callers must handle null
        /// separately and not read the result as a plain true or false.
        /// </summary>
        public static bool? AddNaplacenaRealizacijaEURKnjigaIRA(int iraID, int uplataID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
        {
            ServiceNaplacenaRealizacija service = new ServiceNaplacenaRealizacija();
            return service.AddNaplacenaRealizacijaEURKnjigaIRA(iraID, uplataID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
        }
        /// <summary>
        /// Storno variants take stornoID in the position where the plain variants take uplataID;
        /// the remaining four amounts and the link ID keep the same order.
        /// </summary>
        public static bool AddNaplacenaRealizacijaKnjigaIRASTORNO(int iraID, int stornoID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
        {
            ServiceNaplacenaRealizacija service = new ServiceNaplacenaRealizacija();
            return service.AddNaplacenaRealizacijaKnjigaIRASTORNO(iraID, stornoID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
        }
        /// <summary>
        /// Like the IRA storno variant but with a nullable result that is passed through as is.
        /// </summary>
        public static bool? AddNaplacenaRealizacijaKnjigaIRAEurSTORNO(int iraID, int stornoID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
        {
            ServiceNaplacenaRealizacija service = new ServiceNaplacenaRealizacija();
            return service.AddNaplacenaRealizacijaKnjigaIRAEurSTORNO(iraID, stornoID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
        }
        /// <summary>
        /// Same argument layout as the IRA storno variant, with uraID in first position.
        /// </summary>
        public static bool AddNaplacenaRealizacijaKnjigaURASTORNO(int uraID, int stornoID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
        {
            ServiceNaplacenaRealizacija service = new ServiceNaplacenaRealizacija();
            return service.AddNaplacenaRealizacijaKnjigaURASTORNO(uraID, stornoID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
        }
        /// <summary>
        /// Nullable-result counterpart of the URA storno variant; null reaches the caller
        /// unchanged.
        /// </summary>
        public static bool? AddNaplacenaRealizacijaKnjigaURASTORNOEur(int uraID, int stornoID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
        {
            ServiceNaplacenaRealizacija service = new ServiceNaplacenaRealizacija();
            return service.AddNaplacenaRealizacijaKnjigaURASTORNOEur(uraID, stornoID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
        }
        /// <summary>
        /// URA counterpart of the plain IRA variant: uraID replaces iraID, and every other argument
        /// keeps its place.
        /// </summary>
        public static bool AddNaplacenaRealizacijaKnjigaURA(int uraID, int uplataID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
        {
            ServiceNaplacenaRealizacija service = new ServiceNaplacenaRealizacija();
            return service.AddNaplacenaRealizacijaKnjigaURA(uraID, uplataID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
        }
        /// <summary>
        /// EUR URA variant; like the other EUR methods it returns the service's bool? without
        /// conversion.
        /// </summary>
        public static bool? AddNaplacenaRealizacijaKnjigaEurURA(int uraID, int uplataID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
        {
            ServiceNaplacenaRealizacija service = new ServiceNaplacenaRealizacija();
            return service.AddNaplacenaRealizacijaKnjigaEurURA(uraID, uplataID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
        }
        /// <summary>
        /// Takes both uplataID and a nullable stornoID, and always passes false as an eighth
        /// argument, so callers of this wrapper can never set that flag.
        /// </summary>
        public static bool AddNaplacenaRealizacijaKnjigaIRANeoporezivo(int iraID, int uplataID, int? stornoID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
        {
            ServiceNaplacenaRealizacija service = new ServiceNaplacenaRealizacija();
            return service.AddNaplacenaRealizacijaKnjigaIRANeoporezivo(iraID, uplataID, stornoID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna, false);
        }
        /// <summary>
        /// URA neoporezivo variant passes the same seven arguments as its IRA counterpart but adds
        /// no extra flag.
        /// </summary>
        public static bool AddNaplacenaRealizacijaKnjigaURANeoporezivo(int uraID, int uplataID, int? stornoID, decimal neoporezivIznosRacuna, int saldakontiVezaID, decimal iznosZatvaranja, decimal iznosRacuna)
        {
            ServiceNaplacenaRealizacija service = new ServiceNaplacenaRealizacija();
            return service.AddNaplacenaRealizacijaKnjigaURANeoporezivo(uraID, uplataID, stornoID, neoporezivIznosRacuna, saldakontiVezaID, iznosZatvaranja, iznosRacuna);
        }

        /// <summary>
        /// Only the DateTime is forwarded; the nullable answer comes back untouched.
        /// </summary>
        public static bool? CheckIfNaplacenaRealizacija(System.DateTime value)
        {
            ServiceNaplacenaRealizacija service = new ServiceNaplacenaRealizacija();
            return service.CheckIfNaplacenaRealizacija(value);
        }

        /// <summary>
        /// Removal keyed by one id, matching the saldakontiVezaID parameter that every Add method
        /// takes.
        /// </summary>
        public static bool RemoveAllBySaldaKontiVezaID(int id)
        {
            ServiceNaplacenaRealizacija service = new ServiceNaplacenaRealizacija();
            return service.RemoveAllBySaldaKontiVezaID(id);
        }

    }
}
