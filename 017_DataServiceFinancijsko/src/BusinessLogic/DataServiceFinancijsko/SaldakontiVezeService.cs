/*
 * Records and maintains the links (SaldakontiVeze rows) between a payment (Uplata) or a storno
 * payment and KnjigaUra or KnjigaIra records or their storno counterparts. Every method works
 * through one EvvarenDataContext created per service instance. The Calculate methods load matching
 * links and add up one amount column, returning 0 if anything throws. The Get methods return
 * ordered queries that run only when the caller enumerates them. Add, Update and the two Remove
 * methods first save the link change, then rebuild DSNaplacenaRealizacija entries for that link
 * when collected-realisation handling applies, and last copy computed balances into the Virtual*
 * columns of every record the link references, saving after each one.
 */
using DataEvvarenMain;
using System;
using System.Data.Entity;
using System.Linq;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// Keeps a single context for its whole lifetime, so entities loaded by one call stay tracked
    /// for later calls on the same instance. The IQueryable results handed out by the Get methods
    /// also run against this context when they are enumerated.
    /// </summary>
    internal class SaldakontiVezeService
    {
        /// <summary>
        /// Shared by every method: all queries, all tracked entities and every SaveChanges call go
        /// through this one instance, which is assigned only in the constructor.
        /// </summary>
        private EvvarenDataContext db;
        public SaldakontiVezeService()
        {
            // The context is created once here with the flag true and is not replaced or disposed
            // anywhere in this class.
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// Sums ZatvoreniIznosKn over every link whose Uplata_Id equals uplataID. Links of 120.00
        /// and 80.50 give 200.50, and no links give 0. A failed query is printed to the console and
        /// also returns 0, so a caller cannot tell an error from a payment with nothing closed.
        /// </summary>
        public decimal CalculateAllZatvoreniIznosKNZaUplatu(int uplataID)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                // ToList runs the query once and brings the rows into memory; the loop then adds
                // up the non-nullable Kn amounts on the client.
                var v = db.SaldakontiVeze.Where(x => x.Uplata_Id == uplataID).ToList();
                foreach (var item in v)
                {
                    zatvoreniIznos += item.ZatvoreniIznosKn;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }

        /// <summary>
        /// Same filter as the Kn version, but it sums the nullable ZatvoreniIznosEUR and counts
        /// null as 0. Links of 10.00, null and 5.25 give 15.25.
        /// </summary>
        public decimal CalculateAllZatvoreniIznosEURZaUplatu(int uplataID)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                var v = db.SaldakontiVeze.Where(x => x.Uplata_Id == uplataID).ToList();
                foreach (var item in v)
                {
                    // The ?? 0 keeps a single missing EUR amount from making the whole total null.
                    zatvoreniIznos += item.ZatvoreniIznosEUR ?? 0;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }
        /// <summary>
        /// Takes only those links of the payment that also carry a StornoUplataId, and sums their
        /// ZatvoreniIznosKnStorno. A nonzero result shows the payment has storno links with
        /// amounts. Zero means there are none, the amounts net to zero, or the query failed.
        /// </summary>
        public decimal CalculateDaLiJeUplataStornirana(int uplataID)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                // The StornoUplataId != null condition is translated to IS NOT NULL in SQL, so
                // links without a storno payment are never loaded.
                var v = db.SaldakontiVeze.Where(x => x.Uplata_Id == uplataID && x.StornoUplataId != null).ToList();
                foreach (var item in v)
                {
                    zatvoreniIznos += item.ZatvoreniIznosKnStorno;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }

        /// <summary>
        /// EUR form of CalculateDaLiJeUplataStornirana: same filter, summing
        /// ZatvoreniIznosEURStorno with null counted as 0.
        /// </summary>
        public decimal CalculateDaLiJeUplataStorniranaEUR(int uplataID)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                var v = db.SaldakontiVeze.Where(x => x.Uplata_Id == uplataID && x.StornoUplataId != null).ToList();
                foreach (var item in v)
                {
                    zatvoreniIznos += item.ZatvoreniIznosEURStorno ?? 0;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }
        /// <summary>
        /// Currency (Dev) form of the storno check: same filter, summing the non-nullable
        /// ZatvoreniIznosDevStorno.
        /// </summary>
        public decimal CalculateDaLiJeUplataStorniranaDEV(int uplataID)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                var v = db.SaldakontiVeze.Where(x => x.Uplata_Id == uplataID && x.StornoUplataId != null).ToList();
                foreach (var item in v)
                {
                    zatvoreniIznos += item.ZatvoreniIznosDevStorno;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }
        /// <summary>
        /// Sums ZatvoreniIznosDev over all links of the payment, with or without a storno side.
        /// Returns 0 when there are no links or the query throws.
        /// </summary>
        public decimal CalculateAllZatvoreniIznosDEVZaUplatu(int uplataID)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                var v = db.SaldakontiVeze.Where(x => x.Uplata_Id == uplataID).ToList();
                foreach (var item in v)
                {
                    zatvoreniIznos += item.ZatvoreniIznosDev;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }


        /// <summary>
        /// Matches uplataID against StornoUplataId, not Uplata_Id, so it totals the links in which
        /// this payment is the storno side. devizno chooses the column: false sums
        /// ZatvoreniIznosKnStorno, true sums ZatvoreniIznosDevStorno. Two links with Kn 50 / Dev 6
        /// and Kn 30 / Dev 4 give 80 when devizno is false and 10 when it is true.
        /// </summary>
        public decimal CalculateAllZatvoreniIznosKNZaUplatuStorno(int uplataID, bool devizno)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                var v = db.SaldakontiVeze.Where(x => x.StornoUplataId == uplataID).ToList();
                foreach (var item in v)
                {
                    // The branch is evaluated per row, but devizno is fixed for the call, so every
                    // row adds from the same column.
                    if (!devizno)
                        zatvoreniIznos += item.ZatvoreniIznosKnStorno;
                    else
                        zatvoreniIznos += item.ZatvoreniIznosDevStorno;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }

        /// <summary>
        /// EUR variant of the storno-payment total. With devizno false it sums
        /// ZatvoreniIznosEURStorno, counting null as 0. With devizno true it still sums the Dev
        /// storno column, so it returns the same as the Kn method in that case.
        /// </summary>
        public decimal CalculateAllZatvoreniIznosKNZaUplatuStornoEUR(int uplataID, bool devizno)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                var v = db.SaldakontiVeze.Where(x => x.StornoUplataId == uplataID).ToList();
                foreach (var item in v)
                {
                    if (!devizno)
                        zatvoreniIznos += item.ZatvoreniIznosEURStorno ?? 0;
                    else
                        zatvoreniIznos += item.ZatvoreniIznosDevStorno;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }

        /// <summary>
        /// Totals the links whose StornoKnjigaURAId equals uraID, meaning links in which this URA
        /// is the storno side. devizno defaults to false, which sums the Kn storno amount; true
        /// sums the Dev storno amount.
        /// </summary>
        public decimal CalculateAllZatvoreniIznosKNZaURAStorno(int uraID, bool devizno = false)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                var v = db.SaldakontiVeze.Where(x => x.StornoKnjigaURAId == uraID).ToList();
                foreach (var item in v)
                {
                    if (!devizno)
                        zatvoreniIznos += item.ZatvoreniIznosKnStorno;
                    else
                        zatvoreniIznos += item.ZatvoreniIznosDevStorno;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }
        /// <summary>
        /// EUR variant for storno URA links: ZatvoreniIznosEURStorno with null as 0 when devizno is
        /// false, and ZatvoreniIznosDevStorno when it is true.
        /// </summary>
        public decimal CalculateAllZatvoreniIznosKNZaURAStornoEUR(int uraID, bool devizno = false)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                var v = db.SaldakontiVeze.Where(x => x.StornoKnjigaURAId == uraID).ToList();
                foreach (var item in v)
                {
                    if (!devizno)
                        zatvoreniIznos += item.ZatvoreniIznosEURStorno ?? 0;
                    else
                        zatvoreniIznos += item.ZatvoreniIznosDevStorno;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }

        /// <summary>
        /// Same as the URA storno total, but it filters on StornoKnjigaIRAId, so it totals links in
        /// which this IRA is the storno side.
        /// </summary>
        public decimal CalculateAllZatvoreniIznosKNZaIRAStorno(int iraID, bool devizno = false)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                var v = db.SaldakontiVeze.Where(x => x.StornoKnjigaIRAId == iraID).ToList();
                foreach (var item in v)
                {
                    if (!devizno)
                        zatvoreniIznos += item.ZatvoreniIznosKnStorno;
                    else
                        zatvoreniIznos += item.ZatvoreniIznosDevStorno;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }

        /// <summary>
        /// EUR variant for storno IRA links. A null EUR storno amount adds 0, and devizno true
        /// switches to the Dev storno column.
        /// </summary>
        public decimal CalculateAllZatvoreniIznosKNZaIRAStornoEUR(int iraID, bool devizno = false)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                var v = db.SaldakontiVeze.Where(x => x.StornoKnjigaIRAId == iraID).ToList();
                foreach (var item in v)
                {
                    if (!devizno)
                        zatvoreniIznos += item.ZatvoreniIznosEURStorno ?? 0;
                    else
                        zatvoreniIznos += item.ZatvoreniIznosDevStorno;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }

        /// <summary>
        /// Returns a query ordered by descending Id without running it. The try only covers
        /// building the query, so a database error surfaces later, when the caller enumerates the
        /// result. null comes back only if building the query itself throws.
        /// </summary>
        public IQueryable<SaldakontiVeze> GetAll()
        {
            //vrati sve saldakonti veze
            try
            {
                return db.SaldakontiVeze.OrderByDescending(x => x.Id);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return null;
            }
        }
        public IQueryable<SaldakontiVeze> GetAllByUplataID(int uplataID)
        {
            //vrati sve saldakonti veze
            try
            {
                // Include eager-loads Uplata, KnjigaUra and KnjigaIra with each link, so callers
                // can read those navigation properties without a separate query per row. Newest Id
                // comes first.
                return db.SaldakontiVeze.Where(x => x.Uplata_Id == uplataID).Include(x => x.Uplata).Include(x => x.KnjigaUra).Include(x => x.KnjigaIra).OrderByDescending(x=>x.Id);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return null;
            }
        }
        /// <summary>
        /// Vraća postojeci saldkontiveze zapis prema njegovom ID-u.
        /// </summary>
        /// <returns></returns>
        public SaldakontiVeze GetById(int id)
        {
            //vrati sve saldakonti veze
            try
            {
                // FirstOrDefault yields null when no link has this id. The returned entity is
                // tracked by this instance's context, so a later SaveChanges on the same instance
                // persists any edits made to it.
                return db.SaldakontiVeze.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return null;
            }
        }
        /// <summary>
        /// Metoda dohvaća sve saldakontivezu prema ID-ju knjige URA.
        /// </summary>
        /// <returns></returns>
        public IQueryable<SaldakontiVeze> GetAllByKnjigaUraID(int uraID)
        {
            //vrati sve saldakonti veze
            try
            {
                // Links whose KnjigaUra_Id equals uraID, with the same three navigation properties
                // eager-loaded and newest first; links that reference this URA only as the storno
                // side are not included.
                return db.SaldakontiVeze.Where(x => x.KnjigaUra_Id == uraID).Include(x => x.Uplata).Include(x => x.KnjigaUra).Include(x => x.KnjigaIra).OrderByDescending(x => x.Id);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return null;
            }
        }
        /// <summary>
        /// Metoda dohvaća sve saldakontivezu prema ID-ju knjige IRA.
        /// </summary>
        /// <returns></returns>
        internal IQueryable<SaldakontiVeze> GetAllByKnjigaIraID(int iraID)
        {
            //vrati sve saldakonti veze
            try
            {
                // IRA counterpart of GetAllByKnjigaUraID: it filters on KnjigaIra_Id only, with
                // the same Includes and ordering.
                return db.SaldakontiVeze.Where(x => x.KnjigaIra_Id == iraID).Include(x => x.Uplata).Include(x => x.KnjigaUra).Include(x => x.KnjigaIra).OrderByDescending(x => x.Id);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return null;
            }
        }

        /// <summary>
        /// Metoda za update saldakontiveze.
        /// </summary>
        /// <returns></returns>
        internal bool UpdateSaldaKontiVeze(SaldakontiVeze skv, bool radPoNaplacenojRealizaciji, bool storno = false)
        {
            // Returns false when no stored link has skv.Id, or when anything throws before the
            // balance refresh; otherwise it returns true. The steps run in this order: overwrite
            // the stored link from skv and save; decide whether collected-realisation handling
            // applies; remove this link's realisation entries and add them again; refresh the
            // Virtual* balances of every referenced record. If a realisation call throws, the
            // refresh is skipped and the method returns false, although the link update was
            // already saved.
            try
            {
                // The tracked row is loaded here and skv's values are copied onto it, so skv
                // itself is never attached to the context.
                var v = db.SaldakontiVeze.Where(x => x.Id == skv.Id).FirstOrDefault();
                if (v != null)
                {
                    // SetValues copies the scalar properties whose names match, foreign keys such
                    // as KnjigaIra_Id and StornoUplataId included; navigation properties on skv
                    // are not copied. The save happens immediately, before any realisation work.
                    db.Entry(v).CurrentValues.SetValues(skv);
                    db.SaveChanges();

                    // A KnjigaUra whose VrstaPartnera is "R2" turns handling on whatever the
                    // caller passed. The test reads skv's own navigation property, not the stored
                    // row's, so it only takes effect when the caller has filled skv.KnjigaUra.
                    // When handling applies, every realisation entry for this link's Id is removed
                    // first and the result is printed. The entries added below therefore replace
                    // the earlier ones instead of adding to them.
                    if (skv.KnjigaUra != null && skv.KnjigaUra.VrstaPartnera == "R2")
                        radPoNaplacenojRealizaciji = true;

                    //NAPLAĆENA REALIZACIJA
                    if (radPoNaplacenojRealizaciji)
                    {
                        //obriši
                        Console.WriteLine("REZ: " + DataServiceFinancijsko.DSNaplacenaRealizacija.RemoveAllBySaldaKontiVezaID(v.Id).ToString());
                        //dodaj
                        if (skv.KnjigaIra_Id.HasValue)
                        {
                            // Reached only when handling applies and the link has a KnjigaIra_Id.
                            // A normal link produces one entry from the payment to the IRA. A
                            // storno link produces two mirrored entries between the IRA and its
                            // storno IRA.
                            if (!storno)
                            {
                                //provjeri da se radi o eurima ili prebaci u eure ...
                                if (skv.KnjigaIra.DatumDokumenta.Year > 2022)
                                {
                                    // The document year chooses the currency. A year after 2022
                                    // uses the EUR fields and AddNaplacenaRealizacijaEURKnjigaIRA;
                                    // earlier years use the Kn fields and the Kn method. The year
                                    // is read from skv.KnjigaIra, so the caller must fill that
                                    // navigation property whenever KnjigaIra_Id is set; if it is
                                    // missing, the outer catch returns false.
                                    var kikEU = DataServiceFinancijsko.DSKnjigaIRA.GetByID(skv.KnjigaIra_Id.Value);

                                    // A null non-taxable EUR amount is passed as 0.
                                    // Uplata_Id.Value requires the link to carry a payment id:
                                    // reading Value on an empty nullable throws
                                    // InvalidOperationException, which ends the method with false.
                                    decimal kikEuNijePodlongEU = kikEU.IznosNePodlijezeEUR.HasValue ? kikEU.IznosNePodlijezeEUR.Value : 0;
                                    DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaEURKnjigaIRA(kikEU.Id, skv.Uplata_Id.Value, kikEuNijePodlongEU, skv.Id, skv.ZatvoreniIznosEUR ?? 0, kikEU.IznosRacunEUR ?? 0);
                                }
                                else
                                {
                                    var kik = DataServiceFinancijsko.DSKnjigaIRA.GetByID(skv.KnjigaIra_Id.Value);

                                    // Kn path: only IznosNePodlijeze needs a default of 0 here.
                                    // The closed amount and the invoice total are passed as they
                                    // are.
                                    decimal kikNijePodlong = kik.IznosNePodlijeze.HasValue ? kik.IznosNePodlijeze.Value : 0;
                                    DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaIRA(kik.Id, skv.Uplata_Id.Value, kikNijePodlong, skv.Id, skv.ZatvoreniIznosKn, kik.IznosRacun);
                                }
                            }
                            else
                            {
                                // A storno IRA link writes two entries. The first has the link's
                                // IRA as primary, StornoKnjigaIRAId as counterpart, and the
                                // absolute storno amount. The second reverses the roles and passes
                                // the storno amount with its sign kept. A ZatvoreniIznosEURStorno
                                // of -40 therefore gives 40 in the first call and -40 in the
                                // second.
                                if (skv.KnjigaIra.DatumDokumenta.Year > 2022)
                                {
                                    var kik = DataServiceFinancijsko.DSKnjigaIRA.GetByID(skv.KnjigaIra_Id.Value);
                                    decimal kikNijePodlong = kik.IznosNePodlijezeEUR.HasValue ? kik.IznosNePodlijezeEUR.Value : 0;
                                    // The first entry uses the primary IRA's own non-taxable EUR
                                    // amount and EUR invoice total, each with a null counted as 0.
                                    Console.WriteLine("PRVA: " + DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaIRAEurSTORNO(kik.Id, skv.StornoKnjigaIRAId.Value, kikNijePodlong, skv.Id, Math.Abs(skv.ZatvoreniIznosEURStorno ?? 0), kik.IznosRacunEUR ?? 0).ToString());
                                    // The reverse entry sits in its own try, so any exception
                                    // there is only printed with "STORNO IRA ERROR". It does not
                                    // stop the method, and the balance refresh still runs.
                                    try
                                    {
                                        // The storno IRA is fetched separately, so the reverse
                                        // entry uses that record's own non-taxable amount and
                                        // invoice total.
                                        var kik2 = DataServiceFinancijsko.DSKnjigaIRA.GetByID(skv.StornoKnjigaIRAId.Value);
                                        decimal kikNijePodlong2 = kik2.IznosNePodlijezeEUR.HasValue ? kik2.IznosNePodlijezeEUR.Value : 0;
                                        Console.WriteLine("DOŠAO DO TUUUUU");
                                        Console.WriteLine("DRUGA: " + DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaIRAEurSTORNO(skv.StornoKnjigaIRAId.Value, kik.Id, kikNijePodlong2, skv.Id, skv.ZatvoreniIznosEURStorno ?? 0, kik2.IznosRacunEUR ?? 0).ToString());
                                    }
                                    catch (Exception exc)
                                    {
                                        Console.WriteLine("STORNO IRA ERROR: " + exc.Message);
                                    }
                                }
                                else
                                {
                                    // The same two-entry pattern on the Kn fields, for documents
                                    // dated 2022 or earlier. Math.Abs is applied to
                                    // ZatvoreniIznosKnStorno in the first call only.
                                    var kik = DataServiceFinancijsko.DSKnjigaIRA.GetByID(skv.KnjigaIra_Id.Value);
                                    decimal kikNijePodlong = kik.IznosNePodlijeze.HasValue ? kik.IznosNePodlijeze.Value : 0;
                                    Console.WriteLine("PRVA: " + DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaIRASTORNO(kik.Id, skv.StornoKnjigaIRAId.Value, kikNijePodlong, skv.Id, Math.Abs(skv.ZatvoreniIznosKnStorno), kik.IznosRacun).ToString());
                                    try
                                    {
                                        // Fetches the storno IRA for the reverse Kn entry; a
                                        // failure is printed, and execution continues with the URA
                                        // branch and the refresh.
                                        var kik2 = DataServiceFinancijsko.DSKnjigaIRA.GetByID(skv.StornoKnjigaIRAId.Value);
                                        decimal kikNijePodlong2 = kik2.IznosNePodlijeze.HasValue ? kik2.IznosNePodlijeze.Value : 0;
                                        Console.WriteLine("DOŠAO DO TUUUUU");
                                        Console.WriteLine("DRUGA: " + DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaIRASTORNO(skv.StornoKnjigaIRAId.Value, kik.Id, kikNijePodlong2, skv.Id, skv.ZatvoreniIznosKnStorno, kik2.IznosRacun).ToString());
                                    }
                                    catch (Exception exc)
                                    {
                                        Console.WriteLine("STORNO IRA ERROR: " + exc.Message);
                                    }
                                }
                            }
                        }
                        // Runs independently of the IRA branch, so a link carrying both ids
                        // produces entries for both. This branch tests the storno flag first and
                        // then applies the same year split. DatumDokumenta is nullable on
                        // KnjigaUra, and reading .Value when it is missing throws into the outer
                        // catch.
                        if (skv.KnjigaUra_Id.HasValue)
                        {
                            if (storno)
                            {
                                //provjeri da se radi o eurima ili prebaci u eure ...
                                if (skv.KnjigaUra.DatumDokumenta.Value.Year > 2022)
                                {
                                    var kik = DataServiceFinancijsko.DSKnjigaURA.GetByID(skv.KnjigaUra_Id.Value);
                                    decimal kikNijePodlong = kik.IznosNePodlijezeEUR.HasValue ? kik.IznosNePodlijezeEUR.Value : 0;
                                    // First storno URA entry: the link's URA as primary, the
                                    // storno URA as counterpart, and the absolute EUR storno
                                    // amount (null counted as 0).
                                    DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaURASTORNOEur(kik.Id, skv.StornoKnjigaURAId.Value, kikNijePodlong, skv.Id, Math.Abs(skv.ZatvoreniIznosEURStorno ?? 0), kik.IznosRacunEUR ?? 0);
                                    try
                                    {
                                        // Reverse storno URA entry with the signed EUR storno
                                        // amount. Its failures are printed and swallowed, just
                                        // like the IRA case.
                                        var kik2 = DataServiceFinancijsko.DSKnjigaURA.GetByID(skv.StornoKnjigaURAId.Value);
                                        decimal kikNijePodlong2 = kik2.IznosNePodlijezeEUR.HasValue ? kik2.IznosNePodlijezeEUR.Value : 0;
                                        DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaURASTORNOEur(skv.StornoKnjigaURAId.Value, kik.Id, kikNijePodlong2, skv.Id, skv.ZatvoreniIznosEURStorno ?? 0, kik2.IznosRacunEUR ?? 0);
                                    }
                                    catch (Exception exc)
                                    {
                                        Console.WriteLine("STORNO URA ERROR: " + exc.Message);
                                    }
                                }
                                else
                                {
                                    // Kn storno URA entries for documents dated 2022 or earlier:
                                    // the absolute amount in the first call, the signed amount in
                                    // the reverse call.
                                    var kik = DataServiceFinancijsko.DSKnjigaURA.GetByID(skv.KnjigaUra_Id.Value);
                                    decimal kikNijePodlong = kik.IznosNePodlijeze.HasValue ? kik.IznosNePodlijeze.Value : 0;
                                    DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaURASTORNO(kik.Id, skv.StornoKnjigaURAId.Value, kikNijePodlong, skv.Id, Math.Abs(skv.ZatvoreniIznosKnStorno), kik.IznosRacun);
                                    try
                                    {
                                        var kik2 = DataServiceFinancijsko.DSKnjigaURA.GetByID(skv.StornoKnjigaURAId.Value);
                                        decimal kikNijePodlong2 = kik2.IznosNePodlijeze.HasValue ? kik2.IznosNePodlijeze.Value : 0;
                                        DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaURASTORNO(skv.StornoKnjigaURAId.Value, kik.Id, kikNijePodlong2, skv.Id, skv.ZatvoreniIznosKnStorno, kik2.IznosRacun);
                                    }
                                    catch (Exception exc)
                                    {
                                        Console.WriteLine("STORNO URA ERROR: " + exc.Message);
                                    }
                                }
                            }
                            else
                            {
                                //provjeri da se radi o eurima ili prebaci u eure ...
                                if (skv.KnjigaUra.DatumDokumenta.Value.Year > 2022)
                                {
                                    // A normal URA link after 2022 adds one EUR entry from the
                                    // payment to the URA. It needs Uplata_Id, just like the IRA
                                    // path.
                                    var kik = DataServiceFinancijsko.DSKnjigaURA.GetByID(skv.KnjigaUra_Id.Value);
                                    decimal kikNijePodlong = kik.IznosNePodlijezeEUR.HasValue ? kik.IznosNePodlijezeEUR.Value : 0;
                                    DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaEurURA(kik.Id, skv.Uplata_Id.Value, kikNijePodlong, skv.Id, skv.ZatvoreniIznosEUR ?? 0, kik.IznosRacunEUR ?? 0);
                                }
                                else
                                {
                                    // A normal URA link dated 2022 or earlier adds one Kn entry
                                    // using ZatvoreniIznosKn and IznosRacun.
                                    var kik = DataServiceFinancijsko.DSKnjigaURA.GetByID(skv.KnjigaUra_Id.Value);
                                    decimal kikNijePodlong = kik.IznosNePodlijeze.HasValue ? kik.IznosNePodlijeze.Value : 0;
                                    DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaURA(kik.Id, skv.Uplata_Id.Value, kikNijePodlong, skv.Id, skv.ZatvoreniIznosKn, kik.IznosRacun);
                                }

                            }
                            
                        }
                    }
                    // The balance refresh runs whether or not realisation handling applied. Each
                    // referenced record is refreshed in its own try with an empty catch. A missing
                    // row (FirstOrDefault returning null) or a failed save therefore skips only
                    // that record, and the method still returns true.
                    try
                    {
                        try
                        {
                            if (skv.KnjigaUra_Id != null)
                            {
                                // Copies the entity's values SaldoDEV, Saldo, SaldoEUR,
                                // TemeljnicaExp, SaldoPripremeKnjizenja and
                                // SaldoPripremeKnjizenjaEUR into the stored Virtual* columns, then
                                // saves. These values are read only after the link change has
                                // already been saved.
                                var v2 = db.KnjigaUra.Where(x => x.Id == skv.KnjigaUra_Id.Value).FirstOrDefault();
                                v2.VirtualDevSaldo = v2.SaldoDEV;
                                v2.VirtualSaldo = v2.Saldo;
                                v2.VirtualSaldoEUR = v2.SaldoEUR;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                                v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                                db.SaveChanges();

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            // The storno URA is refreshed as well, because a storno link
                            // references two URA records and both may need their stored values
                            // updated.
                            if (skv.StornoKnjigaURAId != null)
                            {
                                var v2 = db.KnjigaUra.Where(x => x.Id == skv.StornoKnjigaURAId.Value).FirstOrDefault();
                                v2.VirtualDevSaldo = v2.SaldoDEV;
                                v2.VirtualSaldo = v2.Saldo;
                                v2.VirtualSaldoEUR = v2.SaldoEUR;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                                v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                                db.SaveChanges();

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            // Same refresh for the linked IRA.
                            if (skv.KnjigaIra_Id != null)
                            {
                                var v2 = db.KnjigaIra.Where(x => x.Id == skv.KnjigaIra_Id.Value).FirstOrDefault();
                                v2.VirtualDevSaldo = v2.SaldoDEV;
                                v2.VirtualSaldo = v2.Saldo;
                                v2.VirtualSaldoEUR = v2.SaldoEUR;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                                v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                                db.SaveChanges();

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            // Same refresh for the storno IRA, when the link has one.
                            if (skv.StornoKnjigaIRAId != null)
                            {
                                var v2 = db.KnjigaIra.Where(x => x.Id == skv.StornoKnjigaIRAId.Value).FirstOrDefault();
                                v2.VirtualDevSaldo = v2.SaldoDEV;
                                v2.VirtualSaldo = v2.Saldo;
                                v2.VirtualSaldoEUR = v2.SaldoEUR;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                                v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                                db.SaveChanges();

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            // For a payment marked Povrat, the three linkable amounts are stored
                            // negated: an IznosZaPovezivanje of 150 becomes a VirtualSaldo of
                            // -150. A null Povrat counts as not a refund. TemeljnicaExp and
                            // PovezanaExp are copied unchanged in both branches.
                            if (skv.Uplata_Id != null)
                            {
                                var v2 = db.Uplata.Where(x => x.ID == skv.Uplata_Id.Value).FirstOrDefault();
                                if (v2.Povrat.HasValue && v2.Povrat.Value)
                                {
                                    v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV * -1;
                                    v2.VirtualSaldo = v2.IznosZaPovezivanje * -1;
                                    v2.VirtualSaldoEUR = v2.IznosZaPovezivanjeEUR * -1;
                                    v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                    v2.VirtualPovezana = v2.PovezanaExp;
                                    db.SaveChanges();
                                }
                                else
                                {
                                    v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV;
                                    v2.VirtualSaldo = v2.IznosZaPovezivanje;
                                    v2.VirtualSaldoEUR = v2.IznosZaPovezivanjeEUR;
                                    v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                    v2.VirtualPovezana = v2.PovezanaExp;
                                    db.SaveChanges();

                                }

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            // The storno payment follows the same refund sign rule as the main
                            // payment.
                            if (skv.StornoUplataId != null)
                            {
                                var v2 = db.Uplata.Where(x => x.ID == skv.StornoUplataId.Value).FirstOrDefault();
                                if (v2.Povrat.HasValue && v2.Povrat.Value)
                                {
                                    v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV * -1;
                                    v2.VirtualSaldo = v2.IznosZaPovezivanje * -1;
                                    v2.VirtualSaldoEUR = v2.IznosZaPovezivanjeEUR * -1;
                                    v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                    v2.VirtualPovezana = v2.PovezanaExp;
                                    db.SaveChanges();

                                }
                                else
                                {
                                    v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV;
                                    v2.VirtualSaldo = v2.IznosZaPovezivanje;
                                    v2.VirtualSaldoEUR = v2.IznosZaPovezivanjeEUR;
                                    v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                    v2.VirtualPovezana = v2.PovezanaExp;
                                    db.SaveChanges();

                                }

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                    }
                    catch (Exception exc)
                    {

                    }


                    // true means the link row was found and updated; failures in the balance
                    // refresh are swallowed and do not change this result.
                    return true;
                }
                else
                    return false;
            }
            catch (Exception exc)
            {
                // Any exception from the lookup, the first save or the realisation handling ends
                // up here with false; changes that were already saved remain in the database.
                return false;
            }
        }
        /// <summary>
        /// Metoda za unos novog zapisa u saldaknotive veze.
        /// </summary>
        /// <param name="radPoNaplacenojRealizaciji"></param>
        /// <returns></returns>
        internal bool AddSaldaKontiVeze(SaldakontiVeze skv, bool radPoNaplacenojRealizaciji = false)
        {
            // Inserts skv, adds realisation entries, then refreshes the Virtual* balances. Returns
            // true once the insert and the realisation step have succeeded, even if a balance
            // refresh fails. Any exception before the refresh is printed with a timestamp and
            // returns false; the link may already be saved at that point.
            try
            {
                try
                {
                    // Null EUR closed and EUR storno amounts are stored as 0, not null. The EUR
                    // realisation calls below then receive the same 0 that the ?? 0 fallbacks
                    // would give.
                    if (!skv.ZatvoreniIznosEUR.HasValue)
                        skv.ZatvoreniIznosEUR = 0;
                    if (!skv.ZatvoreniIznosEURStorno.HasValue)
                        skv.ZatvoreniIznosEURStorno = 0;

                }
                catch (Exception exc)
                {

                    
                }
                // The navigation properties are cleared before Add, so only the foreign-key ids
                // are written. EF Add would otherwise also mark any untracked referenced
                // KnjigaUra, KnjigaIra or Uplata objects as new. Because of this, the code below
                // cannot use skv.KnjigaIra or skv.KnjigaUra and fetches those records by id
                // instead.
                skv.KnjigaUra = null; 
                skv.KnjigaIra = null; 
                skv.Uplata = null; 
                db.SaldakontiVeze.Add(skv);
                // The insert must be saved before any realisation entries are added, because each
                // of those calls is given skv.Id.
                db.SaveChanges();

                // With handling requested, entries are added for an IRA link, a URA link, or both,
                // using the same year split as UpdateSaldaKontiVeze. Storno ids are not looked at
                // on this path, so only the non-storno entry kind is created here.
                if (radPoNaplacenojRealizaciji)
                {
                    if (skv.KnjigaIra_Id.HasValue)
                    {
                        // The IRA is fetched through DSKnjigaIRA because the navigation property
                        // was cleared. Its document date decides between the EUR and Kn entry.
                        var kik = DataServiceFinancijsko.DSKnjigaIRA.GetByID(skv.KnjigaIra_Id.Value);

                        if (kik.DatumDokumenta.Year > 2022)
                        {
                            decimal kikEuNijePodlongEU = kik.IznosNePodlijezeEUR.HasValue ? kik.IznosNePodlijezeEUR.Value : 0;
                            // Requires Uplata_Id; an IRA link without a payment throws here and
                            // the method returns false after the insert.
                            DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaEURKnjigaIRA(kik.Id, skv.Uplata_Id.Value, kikEuNijePodlongEU, skv.Id, skv.ZatvoreniIznosEUR ?? 0, kik.IznosRacunEUR ?? 0);
                        }
                        else
                        {
                            decimal kikNijePodlong = kik.IznosNePodlijeze.HasValue ? kik.IznosNePodlijeze.Value : 0;
                            DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaIRA(kik.Id, skv.Uplata_Id.Value, kikNijePodlong, skv.Id, skv.ZatvoreniIznosKn, kik.IznosRacun);
                        }
                    }
                    if (skv.KnjigaUra_Id.HasValue)
                    {
                        // The URA's DatumDokumenta is nullable, and .Value throws when it is
                        // missing, which sends the method to the outer catch and false.
                        var kik = DataServiceFinancijsko.DSKnjigaURA.GetByID(skv.KnjigaUra_Id.Value);

                        if (kik.DatumDokumenta.Value.Year > 2022)
                        {
                            decimal kikNijePodlongEUR = kik.IznosNePodlijezeEUR.HasValue ? kik.IznosNePodlijezeEUR.Value : 0;
                            DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaEurURA(kik.Id, skv.Uplata_Id.Value, kikNijePodlongEUR, skv.Id, skv.ZatvoreniIznosEUR ?? 0, kik.IznosRacunEUR ?? 0);
                        }
                        else
                        {
                            decimal kikNijePodlong = kik.IznosNePodlijeze.HasValue ? kik.IznosNePodlijeze.Value : 0;
                            DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaURA(kik.Id, skv.Uplata_Id.Value, kikNijePodlong, skv.Id, skv.ZatvoreniIznosKn, kik.IznosRacun);
                        }
                    }
                }
                else
                {
                    // Without explicit handling, only a URA link can still produce an entry, and
                    // only when two conditions hold.
                    // DSPoslSubjektNaplReal.CheckIfNaplacenaNaknadaForDate must return false for
                    // the URA's document date. The URA's VrstaPartnera must also be "R2". An IRA
                    // link adds no entry on this path.
                    if (skv.KnjigaUra_Id.HasValue)
                    {
                        //ovdje se u dodavanju saldaKontiVeze moram provjeriti prije nego dodam u naplacenu realizaciju da je datum knigeURA <= DatumDokumenta (ne naplacenoj naknadi za plazu) ...
                        string poruka = "";
                        var kik = DataServiceFinancijsko.DSKnjigaURA.GetByID(skv.KnjigaUra_Id.Value);
                        // The check receives the URA's document date; only its boolean result
                        // decides whether an entry is added here.
                        if (!DataServiceMaticni.DSPoslSubjektNaplReal.CheckIfNaplacenaNaknadaForDate(kik.DatumDokumenta.Value, ref poruka))
                        {
                            //dodat u naplacenu realizaciju
                            if (kik.VrstaPartnera == "R2")
                            {
                                // The same year split: after 2022 the EUR fields and
                                // AddNaplacenaRealizacijaKnjigaEurURA, otherwise the Kn fields and
                                // AddNaplacenaRealizacijaKnjigaURA.
                                if (kik.DatumDokumenta.Value.Year > 2022)
                                {
                                    decimal kikNijePodlongEUR = kik.IznosNePodlijezeEUR.HasValue ? kik.IznosNePodlijezeEUR.Value : 0;
                                    DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaEurURA(kik.Id, skv.Uplata_Id.Value, kikNijePodlongEUR, skv.Id, skv.ZatvoreniIznosEUR ?? 0, kik.IznosRacunEUR ?? 0);
                                }
                                else
                                {
                                    decimal kikNijePodlong = kik.IznosNePodlijeze.HasValue ? kik.IznosNePodlijeze.Value : 0;
                                    DataServiceFinancijsko.DSNaplacenaRealizacija.AddNaplacenaRealizacijaKnjigaURA(kik.Id, skv.Uplata_Id.Value, kikNijePodlong, skv.Id, skv.ZatvoreniIznosKn, kik.IznosRacun);
                                }
                            }
                        }


                    }
                }
                
                // Balance refresh identical to the one in UpdateSaldaKontiVeze. Each referenced
                // record is updated and saved in its own try, and failures are swallowed.
                try
                {
                    try
                    {
                        if (skv.KnjigaUra_Id != null)
                        {
                            // Copies the URA's computed balances into its Virtual* columns; this
                            // runs after the insert, so the new link is already stored.
                            var v2 = db.KnjigaUra.Where(x => x.Id == skv.KnjigaUra_Id.Value).FirstOrDefault();
                            v2.VirtualDevSaldo = v2.SaldoDEV;
                            v2.VirtualSaldo = v2.Saldo;
                            v2.VirtualSaldoEUR = v2.SaldoEUR;
                            v2.VirtualTemeljnica = v2.TemeljnicaExp;
                            v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                            v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                            db.SaveChanges();

                        }
                    }
                    catch (Exception exc)
                    {


                    }
                    try
                    {
                        if (skv.StornoKnjigaURAId != null)
                        {
                            // Refreshes the storno URA when the new link references one.
                            var v2 = db.KnjigaUra.Where(x => x.Id == skv.StornoKnjigaURAId.Value).FirstOrDefault();
                            v2.VirtualDevSaldo = v2.SaldoDEV;
                            v2.VirtualSaldo = v2.Saldo;
                            v2.VirtualSaldoEUR = v2.SaldoEUR;
                            v2.VirtualTemeljnica = v2.TemeljnicaExp;
                            v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                            v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                            db.SaveChanges();

                        }
                    }
                    catch (Exception exc)
                    {


                    }
                    try
                    {
                        if (skv.KnjigaIra_Id != null)
                        {
                            // Refreshes the linked IRA's Virtual* columns from its computed
                            // values.
                            var v2 = db.KnjigaIra.Where(x => x.Id == skv.KnjigaIra_Id.Value).FirstOrDefault();
                            v2.VirtualDevSaldo = v2.SaldoDEV;
                            v2.VirtualSaldo = v2.Saldo;
                            v2.VirtualSaldoEUR = v2.SaldoEUR;
                            v2.VirtualTemeljnica = v2.TemeljnicaExp;
                            v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                            v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                            db.SaveChanges();

                        }
                    }
                    catch (Exception exc)
                    {


                    }
                    try
                    {
                        if (skv.StornoKnjigaIRAId != null)
                        {
                            // Refreshes the storno IRA when present.
                            var v2 = db.KnjigaIra.Where(x => x.Id == skv.StornoKnjigaIRAId.Value).FirstOrDefault();
                            v2.VirtualDevSaldo = v2.SaldoDEV;
                            v2.VirtualSaldo = v2.Saldo;
                            v2.VirtualSaldoEUR = v2.SaldoEUR;
                            v2.VirtualTemeljnica = v2.TemeljnicaExp;
                            v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                            v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                            db.SaveChanges();

                        }
                    }
                    catch (Exception exc)
                    {


                    }
                    try
                    {
                        if (skv.Uplata_Id != null)
                        {
                            // Refunded payments (Povrat true) store the three amounts negated. A
                            // null Povrat falls to the unnegated branch.
                            var v2 = db.Uplata.Where(x => x.ID == skv.Uplata_Id.Value).FirstOrDefault();
                            if (v2.Povrat.HasValue && v2.Povrat.Value)
                            {
                                v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV * -1;
                                v2.VirtualSaldo = v2.IznosZaPovezivanje * -1;
                                v2.VirtualSaldoEUR = v2.IznosZaPovezivanjeEUR * -1;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualPovezana = v2.PovezanaExp;
                                db.SaveChanges();

                            }
                            else
                            {
                                v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV;
                                v2.VirtualSaldo = v2.IznosZaPovezivanje;
                                v2.VirtualSaldoEUR = v2.IznosZaPovezivanjeEUR;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualPovezana = v2.PovezanaExp;
                                db.SaveChanges();

                            }

                        }
                    }
                    catch (Exception exc)
                    {


                    }
                    try
                    {
                        if (skv.StornoUplataId != null)
                        {
                            // The storno payment gets the same sign handling as the main payment.
                            var v2 = db.Uplata.Where(x => x.ID == skv.StornoUplataId.Value).FirstOrDefault();
                            if (v2.Povrat.HasValue && v2.Povrat.Value)
                            {
                                v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV * -1;
                                v2.VirtualSaldo = v2.IznosZaPovezivanje * -1;
                                v2.VirtualSaldoEUR = v2.IznosZaPovezivanjeEUR * -1;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualPovezana = v2.PovezanaExp;
                                db.SaveChanges();

                            }
                            else
                            {
                                v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV;
                                v2.VirtualSaldo = v2.IznosZaPovezivanje;
                                v2.VirtualSaldoEUR = v2.IznosZaPovezivanjeEUR;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualPovezana = v2.PovezanaExp;
                                db.SaveChanges();

                            }

                        }
                    }
                    catch (Exception exc)
                    {

                         
                    }
                }
                catch (Exception exc)
                {

                }
                // true is reached once the insert and any realisation entries succeeded; the
                // refresh result does not affect it.
                return true;
            }
            catch (Exception exc)
            {
                // The failure is printed with the current time before false is returned.
                Console.WriteLine("SK_VEZE GREŠKA:" + DateTime.Now + " - " + exc.Message);
                return false;
            }
        }
        /// <summary>
        /// DeleteSaldaKonteViza
        /// </summary>
        /// <param name="skv"></param>
        /// <returns></returns>
        internal bool RemoveSaldaKontiVeze(SaldakontiVeze skv, bool radPoNaplRealizaciji)
        {
            // Deletes the stored link with skv.Id. When handling applies, its realisation entries
            // are removed first; afterwards, the balances of every record it referenced are
            // refreshed. Returns false when no stored row has that id or when the lookup, removal
            // or delete throws. Once the delete is saved, refresh failures are ignored and the
            // result is true.
            try
            {
                var v = db.SaldakontiVeze.Where(x => x.Id == skv.Id).FirstOrDefault();
                if(v != null)
                {
                    // All six referenced ids are copied into locals before the delete, so the
                    // refresh below does not read them from the deleted entity.
                    var KnjigaUra_Id = v.KnjigaUra_Id;
                    var StornoKnjigaURAId = v.StornoKnjigaURAId;
                    var KnjigaIra_Id = v.KnjigaIra_Id;
                    var StornoKnjigaIRAId = v.StornoKnjigaIRAId;
                    var Uplata_Id = v.Uplata_Id;
                    var StornoUplataId = v.StornoUplataId;


                    // Here the "R2" test reads KnjigaUra on the row loaded from the database, not
                    // on the skv argument, so what the caller passes in skv.KnjigaUra makes no
                    // difference.
                    if (v.KnjigaUra != null && v.KnjigaUra.VrstaPartnera == "R2")
                        radPoNaplRealizaciji = true;
                    
                    //NAPLAĆENA REALIZACIJA
                    if (radPoNaplRealizaciji)
                    {
                        //obriši
                        DataServiceFinancijsko.DSNaplacenaRealizacija.RemoveAllBySaldaKontiVezaID(v.Id);
                    }

                    // The realisation entries are removed before the link itself; the delete goes
                    // ahead without checking what the removal returned.
                    db.SaldakontiVeze.Remove(v);
                    db.SaveChanges();

                    // The refresh uses the captured ids, because the link row no longer exists.
                    // Each record is handled in its own try with an empty catch.
                    try
                    {
                        try
                        {
                            if (KnjigaUra_Id != null)
                            {
                                // The URA's Virtual* columns are recomputed after the delete has
                                // been saved.
                                var v2 = db.KnjigaUra.Where(x => x.Id == KnjigaUra_Id.Value).FirstOrDefault();
                                v2.VirtualDevSaldo = v2.SaldoDEV;
                                v2.VirtualSaldo = v2.Saldo;
                                v2.VirtualSaldoEUR = v2.SaldoEUR;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                                v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                                db.SaveChanges();

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            if (StornoKnjigaURAId != null)
                            {
                                // Storno URA refresh, skipped when the deleted link had no storno
                                // URA.
                                var v2 = db.KnjigaUra.Where(x => x.Id == StornoKnjigaURAId.Value).FirstOrDefault();
                                v2.VirtualDevSaldo = v2.SaldoDEV;
                                v2.VirtualSaldo = v2.Saldo;
                                v2.VirtualSaldoEUR = v2.SaldoEUR;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                                v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                                db.SaveChanges();

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            if (KnjigaIra_Id != null)
                            {
                                // IRA refresh using the captured KnjigaIra_Id.
                                var v2 = db.KnjigaIra.Where(x => x.Id == KnjigaIra_Id.Value).FirstOrDefault();
                                v2.VirtualDevSaldo = v2.SaldoDEV;
                                v2.VirtualSaldo = v2.Saldo;
                                v2.VirtualSaldoEUR = v2.SaldoEUR;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                                v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                                db.SaveChanges();

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            if (StornoKnjigaIRAId != null)
                            {
                                // Storno IRA refresh using the captured id.
                                var v2 = db.KnjigaIra.Where(x => x.Id == StornoKnjigaIRAId.Value).FirstOrDefault();
                                v2.VirtualDevSaldo = v2.SaldoDEV;
                                v2.VirtualSaldo = v2.Saldo;
                                v2.VirtualSaldoEUR = v2.SaldoEUR;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                                v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                                db.SaveChanges();

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            if (Uplata_Id != null)
                            {
                                // For a refunded payment, VirtualSaldo and VirtualSaldoEUR come
                                // from PreostaloUplate and PreostaloUplateEUR negated. The Dev
                                // amount and the non-refund branch use the IznosZaPovezivanje
                                // fields. A PreostaloUplate of 70 stores -70.
                                var v2 = db.Uplata.Where(x => x.ID == Uplata_Id.Value).FirstOrDefault();
                                if (v2.Povrat.HasValue && v2.Povrat.Value)
                                {
                                    v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV * -1;
                                    v2.VirtualSaldo = v2.PreostaloUplate * -1;
                                    v2.VirtualSaldoEUR = v2.PreostaloUplateEUR * -1;
                                    v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                    v2.VirtualPovezana = v2.PovezanaExp;
                                    db.SaveChanges();
                                }
                                else
                                {
                                    v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV;
                                    v2.VirtualSaldo = v2.IznosZaPovezivanje;
                                    v2.VirtualSaldoEUR = v2.IznosZaPovezivanjeEUR;
                                    v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                    v2.VirtualPovezana = v2.PovezanaExp;
                                    db.SaveChanges();

                                }
                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            if (StornoUplataId != null)
                            {
                                // The storno payment here uses the IznosZaPovezivanje fields in
                                // both branches, negated for refunds.
                                var v2 = db.Uplata.Where(x => x.ID == StornoUplataId.Value).FirstOrDefault();
                                if (v2.Povrat.HasValue && v2.Povrat.Value)
                                {
                                    v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV * -1;
                                    v2.VirtualSaldo = v2.IznosZaPovezivanje * -1;
                                    v2.VirtualSaldoEUR = v2.IznosZaPovezivanjeEUR * -1;
                                    v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                    v2.VirtualPovezana = v2.PovezanaExp;
                                    db.SaveChanges();

                                }
                                else
                                {
                                    v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV;
                                    v2.VirtualSaldo = v2.IznosZaPovezivanje;
                                    v2.VirtualSaldoEUR = v2.IznosZaPovezivanjeEUR;
                                    v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                    v2.VirtualPovezana = v2.PovezanaExp;
                                    db.SaveChanges();

                                }

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                    }
                    catch (Exception exc)
                    {

                    }
                    // true once the delete was saved, regardless of what happened in the refresh.
                    return true;
                }
                // No stored link has skv.Id, so nothing was changed.
                return false;
            }
            catch (Exception exc)
            {
                // Exceptions from the lookup, the realisation removal or the delete return false;
                // nothing is printed.
                return false;

            }
        }
        /// <summary>
        /// Metoda dohvaća sve saldakontivezu prema ID-ju storno knjige URA.
        /// </summary>
        /// <returns></returns>
        internal IQueryable<SaldakontiVeze> GetAllByStornoKnjigaURA(int stornoUraID)
        {
            //vrati sve saldakonti veze
            try
            {
                // Links in which this URA is the storno side, with Uplata, KnjigaUra and KnjigaIra
                // eager-loaded and newest first; the query runs when enumerated.
                return db.SaldakontiVeze.Where(x => x.StornoKnjigaURAId == stornoUraID).Include(x => x.Uplata).Include(x => x.KnjigaUra).Include(x => x.KnjigaIra).OrderByDescending(x => x.Id);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return null;
            }
        }
        /// <summary>
        /// Metoda dohvaća sve saldakontivezu prema ID-ju storno knjige IRA.
        /// </summary>
        /// <returns></returns>
        internal IQueryable<SaldakontiVeze> GetAllByStornoKnjigaIRA(int stornoIraID)
        {
            //vrati sve saldakonti veze
            try
            {
                // Links in which this IRA is the storno side, with the same Includes and ordering
                // as the other Get methods.
                return db.SaldakontiVeze.Where(x => x.StornoKnjigaIRAId == stornoIraID).Include(x => x.Uplata).Include(x => x.KnjigaUra).Include(x => x.KnjigaIra).OrderByDescending(x => x.Id);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return null;
            }
        }

        /// <summary>
        /// Metoda dohvaća sve saldakontivezu prema ID-ju storno uplate.
        /// </summary>
        /// <returns></returns>
        internal IQueryable<SaldakontiVeze> GetAllByStornoUplata(int stornoUplataID)
        {
            //vrati sve saldakonti veze
            try
            {
                // Links in which this payment is the storno side, matched on StornoUplataId rather
                // than Uplata_Id.
                return db.SaldakontiVeze.Where(x => x.StornoUplataId == stornoUplataID).Include(x => x.Uplata).Include(x => x.KnjigaUra).Include(x => x.KnjigaIra).OrderByDescending(x => x.Id);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns true only when no link references the IRA, whether as KnjigaIra_Id or as
        /// StornoKnjigaIRAId. A single link of either kind makes it false. If the count query
        /// throws, the catch also returns true.
        /// </summary>
        internal bool CheckIfRacunIRAPovezanUplataStorno(int iraID)
        {
            try
            {
                // Count runs as a single SQL COUNT, so no link rows are loaded.
                int count = (from a in db.SaldakontiVeze
                             where a.KnjigaIra_Id == iraID || a.StornoKnjigaIRAId == iraID
                             select a).Count();
                if (count > 0)
                    return false;
                else
                    return true;
            }
            catch
            {

                return true;
            }
        }

        /// <summary>
        /// URA form of the check: iraID is compared with KnjigaUra_Id and StornoKnjigaURAId. No
        /// link gives true, any link gives false, and a query error gives true.
        /// </summary>
        internal bool CheckIfRacunURAPovezanUplataStorno(int iraID)
        {
            try
            {
                int count = (from a in db.SaldakontiVeze
                             where a.KnjigaUra_Id == iraID || a.StornoKnjigaURAId == iraID
                             select a).Count();
                if (count > 0)
                    return false;
                else
                    return true;
            }
            catch
            {

                return true;
            }
        }

        /// <summary>
        /// Mirror of CalculateDaLiJeUplataStornirana: it picks links in which this payment is the
        /// storno side and that also have a main Uplata_Id, and sums their ZatvoreniIznosKnStorno.
        /// Returns 0 when there are none or on error.
        /// </summary>
        internal decimal CalculateDaLiJeUplataStornirala(int uplataID)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                var v = db.SaldakontiVeze.Where(x => x.StornoUplataId == uplataID && x.Uplata_Id != null).ToList();
                foreach (var item in v)
                {
                    zatvoreniIznos += item.ZatvoreniIznosKnStorno;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }

        /// <summary>
        /// EUR form: sums ZatvoreniIznosEURStorno over the same links, with null counted as 0.
        /// </summary>
        internal decimal CalculateDaLiJeUplataStorniralaEUR(int uplataID)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                var v = db.SaldakontiVeze.Where(x => x.StornoUplataId == uplataID && x.Uplata_Id != null).ToList();
                foreach (var item in v)
                {
                    zatvoreniIznos += item.ZatvoreniIznosEURStorno ?? 0;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }

        /// <summary>
        /// Dev form: sums the non-nullable ZatvoreniIznosDevStorno over the same links.
        /// </summary>
        internal decimal CalculateDaLiJeUplataStorniralaDEV(int uplataID)
        {
            //vrati sumu zatvorenog iznosa u valuti
            try
            {
                decimal zatvoreniIznos = 0;
                var v = db.SaldakontiVeze.Where(x => x.StornoUplataId == uplataID && x.Uplata_Id != null).ToList();
                foreach (var item in v)
                {
                    zatvoreniIznos += item.ZatvoreniIznosDevStorno;
                }
                return zatvoreniIznos;
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                return 0;
            }
        }

        /// <summary>
        /// Unlike RemoveSaldaKontiVeze, it removes realisation entries for the link unconditionally
        /// and deletes the link only if that removal reports true. Exceptions are printed with
        /// "Greška:" and return false.
        /// </summary>
        internal bool RemoveSaldaKontiVezeById(int id)
        {
            try
            {
                var v = db.SaldakontiVeze.Where(x => x.Id == id).FirstOrDefault();

                // The link's fields are read into locals right after the lookup. When no row has
                // this id, reading them throws, and the catch returns false.
                var KnjigaUra_Id = v.KnjigaUra_Id;
                var StornoKnjigaURAId = v.StornoKnjigaURAId;
                var KnjigaIra_Id = v.KnjigaIra_Id;
                var StornoKnjigaIRAId = v.StornoKnjigaIRAId;
                var Uplata_Id = v.Uplata_Id;
                var StornoUplataId = v.StornoUplataId;

                if (v != null)
                {
                    // If RemoveAllBySaldaKontiVezaID returns false, the method returns false and
                    // the link stays in place.
                    if (DataServiceFinancijsko.DSNaplacenaRealizacija.RemoveAllBySaldaKontiVezaID(id))
                    {


                        db.SaldakontiVeze.Remove(v);
                        db.SaveChanges();

                    }
                    else
                        return false;
                    // The refresh runs only after a successful delete, and each record is handled
                    // in its own try with an empty catch.
                    try
                    {
                        try
                        {
                            if (KnjigaUra_Id != null)
                            {
                                // Recomputes the URA's stored Virtual* values from its computed
                                // properties after the link was deleted.
                                var v2 = db.KnjigaUra.Where(x => x.Id == KnjigaUra_Id.Value).FirstOrDefault();
                                v2.VirtualDevSaldo = v2.SaldoDEV;
                                v2.VirtualSaldo = v2.Saldo;
                                v2.VirtualSaldoEUR = v2.SaldoEUR;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                                v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                                db.SaveChanges();

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            if (StornoKnjigaURAId != null)
                            {
                                // Storno URA refresh when the deleted link referenced one.
                                var v2 = db.KnjigaUra.Where(x => x.Id == StornoKnjigaURAId.Value).FirstOrDefault();
                                v2.VirtualDevSaldo = v2.SaldoDEV;
                                v2.VirtualSaldo = v2.Saldo;
                                v2.VirtualSaldoEUR = v2.SaldoEUR;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                                v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                                db.SaveChanges();

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            if (KnjigaIra_Id != null)
                            {
                                // Linked IRA refresh.
                                var v2 = db.KnjigaIra.Where(x => x.Id == KnjigaIra_Id.Value).FirstOrDefault();
                                v2.VirtualDevSaldo = v2.SaldoDEV;
                                v2.VirtualSaldo = v2.Saldo;
                                v2.VirtualSaldoEUR = v2.SaldoEUR;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                                v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                                db.SaveChanges();

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            if (StornoKnjigaIRAId != null)
                            {
                                // Storno IRA refresh.
                                var v2 = db.KnjigaIra.Where(x => x.Id == StornoKnjigaIRAId.Value).FirstOrDefault();
                                v2.VirtualDevSaldo = v2.SaldoDEV;
                                v2.VirtualSaldo = v2.Saldo;
                                v2.VirtualSaldoEUR = v2.SaldoEUR;
                                v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                v2.VirtualDMinP = v2.SaldoPripremeKnjizenja;
                                v2.VirtualDMinPEUR = v2.SaldoPripremeKnjizenjaEUR;
                                db.SaveChanges();

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            if (Uplata_Id != null)
                            {
                                // A refunded main payment takes VirtualSaldo and VirtualSaldoEUR
                                // from PreostaloUplate and PreostaloUplateEUR negated, the same as
                                // in RemoveSaldaKontiVeze. A non-refund payment uses
                                // IznosZaPovezivanje as it is.
                                var v2 = db.Uplata.Where(x => x.ID == Uplata_Id.Value).FirstOrDefault();
                                if (v2.Povrat.HasValue && v2.Povrat.Value)
                                {
                                    v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV * -1;
                                    v2.VirtualSaldo = v2.PreostaloUplate * -1;
                                    v2.VirtualSaldoEUR = v2.PreostaloUplateEUR * -1;
                                    v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                    v2.VirtualPovezana = v2.PovezanaExp;
                                    db.SaveChanges();

                                }
                                else
                                {
                                    v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV;
                                    v2.VirtualSaldo = v2.IznosZaPovezivanje;
                                    v2.VirtualSaldoEUR = v2.IznosZaPovezivanjeEUR;
                                    v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                    v2.VirtualPovezana = v2.PovezanaExp;
                                    db.SaveChanges();

                                }

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                        try
                        {
                            if (StornoUplataId != null)
                            {
                                // The storno payment uses the IznosZaPovezivanje fields, negated
                                // when Povrat is true.
                                var v2 = db.Uplata.Where(x => x.ID == StornoUplataId.Value).FirstOrDefault();
                                if (v2.Povrat.HasValue && v2.Povrat.Value)
                                {
                                    v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV * -1;
                                    v2.VirtualSaldo = v2.IznosZaPovezivanje * -1;
                                    v2.VirtualSaldoEUR = v2.IznosZaPovezivanjeEUR * -1;
                                    v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                    v2.VirtualPovezana = v2.PovezanaExp;
                                    db.SaveChanges();

                                }
                                else
                                {
                                    v2.VirtualDevSaldo = v2.IznosZaPovezivanjeDEV;
                                    v2.VirtualSaldo = v2.IznosZaPovezivanje;
                                    v2.VirtualSaldoEUR = v2.IznosZaPovezivanjeEUR;
                                    v2.VirtualTemeljnica = v2.TemeljnicaExp;
                                    v2.VirtualPovezana = v2.PovezanaExp;
                                    db.SaveChanges();

                                }

                            }
                        }
                        catch (Exception exc)
                        {


                        }
                    }
                    catch (Exception exc)
                    {

                    }
                    // true after the realisation entries and the link were removed; refresh
                    // failures do not change it.
                    return true;
                }
                return false;
            }
            catch (Exception exc)
            {
                Console.WriteLine("Greška:" + exc.Message);
                // The error message is printed before false is returned; changes saved before the
                // exception remain in the database.
                return false;

            }
        }
    }
}
