/*
 * Reads, adds, edits and soft-deletes Uplata rows through an Entity Framework context, and keeps
 * the cached Virtual* fields of payments and of linked KnjigaIra and KnjigaUra rows up to date.
 * Most methods use the context created in the constructor. The overloads that take an
 * EvvarenDataContext work on the caller's context instead and compute cached values with
 * VirtualSaldoCalcV2. When a payment ends up inactive, Delete and Update look up the user's
 * PostavkeKorisnik connection settings and reset the matching AVEZAG row in a second SQL Server
 * database over plain ADO.NET. RemoveVeze undoes a payment's SaldakontiVeze links: it deletes the
 * dependent tax rows first, then the links, then refreshes the cached balances of the payment and
 * of each book the links touched.
 */
using DataEvvarenMain;
using DataServiceFinancijsko.Helpers;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// Keeps one context for its whole lifetime. Entities read in one call stay tracked, and any
    /// pending change on them is written by the next SaveChanges in any method of the same
    /// instance.
    /// </summary>
    class UplataService
    {
        /// <summary>
        /// Shared by every method that takes no context parameter. It is set once in the
        /// constructor and never replaced.
        /// </summary>
        EvvarenDataContext db;

        public UplataService()
        {
            // Each UplataService gets its own context, so two instances do not see each other's
            // unsaved changes or tracked entities.
            db = new EvvarenDataContext(true);
        }
        /// <summary>
        /// Soft-deletes the payment that has item's ID, then may reset its linked AVEZAG row in the
        /// external database. The reset runs only if korisnikId matches a PostavkeKorisnik row with
        /// all four connection settings filled and an active VizitEvvarenVeza link exists. Returns
        /// true when every step that was reached succeeded, and false on any exception. Only
        /// item.ID is read from item.
        /// </summary>
        public bool Delete(Uplata item, string korisnikId = "")
        {
            try
            {
                // Only the ID is matched. Every other value carried in item is ignored by the
                // delete.
                var upl = db.Uplata.Where(x => x.ID == item.ID).FirstOrDefault();
                if (upl != null)
                {
                    // The row is kept and only Aktivan is cleared, so the query methods below with
                    // onlyActive true stop returning it.
                    upl.Aktivan = false;
                    // This commits at once. A later failure in the external update still returns
                    // false, but the soft delete stays saved.
                    db.SaveChanges();
                }

                try
                {
                    // When no row matched, upl is null and this read throws. The inner catch then
                    // logs the error and returns false.
                    if (upl.Aktivan == false)
                    {
                        // If no user row matches korisnikId, the external step is skipped and the
                        // method returns true after the soft delete.
                        var korisnik = db.PostavkeKorisnik.Where(x => x.ID == korisnikId).FirstOrDefault();

                        if (korisnik != null)
                        {
                            string evvarenRobnoServer = korisnik.EvvarenRobnoServer;
                            string evvarenRobnoUserName = korisnik.EvvarenRobnoUserName;
                            string evvarenRobnoPass = korisnik.EvvarenRobnoPass;
                            string evvarenRobnoDB = korisnik.EvvarenRobnoDBName;

                            // A missing connection setting ends the call with true. The soft
                            // delete counts as done and the external database is not touched.
                            if (string.IsNullOrEmpty(evvarenRobnoServer) || string.IsNullOrEmpty(evvarenRobnoUserName) || string.IsNullOrEmpty(evvarenRobnoPass) || string.IsNullOrEmpty(evvarenRobnoDB))
                            {
                                return true;
                            }
                            // Only an active link whose UplataId equals this payment's ID
                            // qualifies. If several match, the first one the query returns is
                            // used.
                            var veza = db.VizitEvvarenVeza.Where(x => x.UplataId != null && x.Aktivan != null && x.Aktivan == true && x.UplataId == upl.ID).FirstOrDefault();
                            if (veza != null)
                            {
                                // The connection string is built from the four user settings read
                                // above.
                                string sqlCon = DataManager.ConnectionStringData.GenerateConnStringByAllData(evvarenRobnoServer, evvarenRobnoUserName, evvarenRobnoPass, evvarenRobnoDB, "");
                                using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("", new System.Data.SqlClient.SqlConnection(sqlCon)))
                                {
                                    command.Connection.Open();
                                    // Sets PoslanUEvvarenNGFin to 0 and TEMELJNICA to an empty
                                    // string on every AVEZAG row whose three key columns match the
                                    // link. If no row matches, the command simply changes nothing
                                    // and no error is raised.
                                    command.CommandText = "UPDATE AVEZAG SET PoslanUEvvarenNGFin = 0, TEMELJNICA ='' WHERE PPSSKL = @PPSSKL and PPSVRK = @PPSVRK and PPKBRD = @PPKBRD";
                                    // Null key values are sent as empty strings. ADO.NET treats a
                                    // parameter whose Value is null as not supplied, and the
                                    // command would then fail.
                                    command.Parameters.AddWithValue("@PPSSKL", (object)veza.PPSSKL ?? string.Empty);
                                    command.Parameters.AddWithValue("@PPSVRK", (object)veza.PPKVRK ?? string.Empty);
                                    command.Parameters.AddWithValue("@PPKBRD", (object)veza.PPKBRD ?? string.Empty);
                                    // Login, network or SQL errors from here go to the inner
                                    // catch, so the method returns false even though the soft
                                    // delete is already saved.
                                    command.ExecuteNonQuery();
                                    command.Connection.Close();
                                }


                            }
                        }

                    }

                    return true;
                }
                catch (Exception ex)
                {
                    // The "Greška:" prefix separates failures after the soft delete from the outer
                    // catch, which logs the bare message.
                    Console.WriteLine("Greška:" + ex.Message);
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Reached only when loading or saving the payment itself fails.
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same steps as the other Delete, but on the caller's context. Incomplete connection
        /// settings skip the external update and fall through to the same true result instead of
        /// returning early.
        /// </summary>
        public bool Delete(Uplata item, EvvarenDataContext dbUplata, string korisnikId = "")
        {
            try
            {
                // The payment is loaded through dbUplata, so the soft delete is tracked by the
                // caller's context and not by this service's own context.
                var upl = dbUplata.Uplata.Where(x => x.ID == item.ID).FirstOrDefault();
                if (upl != null)
                {
                    upl.Aktivan = false;
                    // SaveChanges on dbUplata also writes any other changes the caller has pending
                    // on that context.
                    dbUplata.SaveChanges();
                }

                try
                {
                    // When no row matched, upl is null and this read throws. The inner catch then
                    // returns false.
                    if (upl.Aktivan == false)
                    {
                        var korisnik = dbUplata.PostavkeKorisnik.Where(x => x.ID == korisnikId).FirstOrDefault();

                        if (korisnik != null)
                        {
                            string evvarenRobnoServer = korisnik.EvvarenRobnoServer;
                            string evvarenRobnoUserName = korisnik.EvvarenRobnoUserName;
                            string evvarenRobnoPass = korisnik.EvvarenRobnoPass;
                            string evvarenRobnoDB = korisnik.EvvarenRobnoDBName;

                            // The negated test lets the external update run only when all four
                            // settings are non-empty.
                            if (!(string.IsNullOrEmpty(evvarenRobnoServer) || string.IsNullOrEmpty(evvarenRobnoUserName) || string.IsNullOrEmpty(evvarenRobnoPass) || string.IsNullOrEmpty(evvarenRobnoDB)))
                            {
                                // The lookup uses the caller's context, so a link added there and
                                // already saved is found.
                                var veza = dbUplata.VizitEvvarenVeza.Where(x => x.UplataId != null && x.Aktivan != null && x.Aktivan == true && x.UplataId == upl.ID).FirstOrDefault();
                                if (veza != null)
                                {
                                    string sqlCon = DataManager.ConnectionStringData.GenerateConnStringByAllData(evvarenRobnoServer, evvarenRobnoUserName, evvarenRobnoPass, evvarenRobnoDB, "");
                                    using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("", new System.Data.SqlClient.SqlConnection(sqlCon)))
                                    {
                                        command.Connection.Open();
                                        command.CommandText = "UPDATE AVEZAG SET PoslanUEvvarenNGFin = 0, TEMELJNICA ='' WHERE PPSSKL = @PPSSKL and PPSVRK = @PPSVRK and PPKBRD = @PPKBRD";
                                        // Null keys become empty strings, so ADO.NET does not
                                        // treat the parameter as missing.
                                        command.Parameters.AddWithValue("@PPSSKL", (object)veza.PPSSKL ?? string.Empty);
                                        command.Parameters.AddWithValue("@PPSVRK", (object)veza.PPKVRK ?? string.Empty);
                                        command.Parameters.AddWithValue("@PPKBRD", (object)veza.PPKBRD ?? string.Empty);
                                        command.ExecuteNonQuery();
                                        command.Connection.Close();
                                    }
                                }
                            }

                        }

                    }
                    // Also reached when no user, no complete settings or no active link was found.
                    return true;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Greška:" + ex.Message);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds a deferred query; nothing runs until the caller enumerates it. startDate and
        /// endDate are both inclusive and each applies only when given, so passing only endDate
        /// returns every payment up to that moment. Partner, Valuta, Valuta1 and KontniPlan are
        /// loaded eagerly, and the newest ID comes first.
        /// </summary>
        public IQueryable<Uplata> GetAll(bool onlyActive = true, DateTime? startDate = null, DateTime? endDate = null)
        {
            IQueryable<Uplata> uplate = db.Uplata;
            // A row with a null DatumUplate fails any date comparison, so setting either bound
            // drops such rows.
            if (startDate != null)
                uplate = uplate.Where(x => x.DatumUplate >= startDate);
            if (endDate != null)
                uplate = uplate.Where(x => x.DatumUplate <= endDate);
            if (onlyActive)
            {
                // Both branches include the same four related entities and use the same order.
                // Only the Aktivan filter differs.
                return uplate.Where(x => x.Aktivan).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.Valuta1).Include(x => x.KontniPlan).OrderByDescending(x => x.ID);
            }
            else
            {
                return uplate.Include(x => x.Partner).Include(x => x.KontniPlan).Include(x => x.Valuta).Include(x => x.Valuta1).OrderByDescending(x => x.ID);
            }
        }

        /// <summary>
        /// Runs the query at once and returns a list. GetAllUplataByPartnerID returns the same
        /// rows, in the same order, as a deferred query.
        /// </summary>
        public List<Uplata> GetAllListByPartnerID(int partnerID, bool onlyActive = true)
        {
            if (onlyActive)
            {
                // With onlyActive true, both Aktivan and the partner must match. For example, an
                // inactive payment of partner 7 is left out when partnerID is 7.
                return db.Uplata.Where(x => x.Aktivan && x.Partner_Id == partnerID).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.Valuta1).Include(x => x.KontniPlan).OrderByDescending(x => x.ID).ToList();
            }
            else
            {
                return db.Uplata.Where(x => x.Partner_Id == partnerID).Include(x => x.Partner).Include(x => x.KontniPlan).Include(x => x.Valuta).Include(x => x.Valuta1).OrderByDescending(x => x.ID).ToList();
            }
        }
        
        /// <summary>
        /// Deferred variant. The query runs on this service's context when the caller enumerates
        /// it, so the service must still be in use at that point.
        /// </summary>
        public IQueryable<Uplata> GetAllUplataByPartnerID(int partnerId, bool onlyActive = true)
        {
            if (onlyActive)
            {
                return db.Uplata.Where(x => x.Aktivan && x.Partner_Id == partnerId).Include(x => x.Partner).Include(x => x.KontniPlan).Include(x => x.Valuta).Include(x => x.Valuta1).OrderByDescending(x => x.ID);
            }
            else
            {
                return db.Uplata.Where(x => x.Partner_Id == partnerId).Include(x => x.Partner).Include(x => x.KontniPlan).Include(x => x.Valuta).Include(x => x.Valuta1).OrderByDescending(x => x.ID);
            }
        }

        /// <summary>
        /// Returns null when no row has this ID, or when onlyActive is true and the row is
        /// inactive. The related entities are loaded together with the row.
        /// </summary>
        public Uplata GetuplataByUplataID(int uplataID, bool onlyActive = true)
        {
            if (onlyActive)
            {
                return db.Uplata.Where(x => x.Aktivan && x.ID == uplataID).Include(x => x.Partner).Include(x => x.KontniPlan).Include(x => x.Valuta).Include(x => x.Valuta1).OrderByDescending(x => x.ID).FirstOrDefault();
            }
            else
            {
                return db.Uplata.Where(x => x.ID == uplataID).Include(x => x.Partner).Include(x => x.KontniPlan).Include(x => x.Valuta).Include(x => x.Valuta1).OrderByDescending(x => x.ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Same lookup on the caller's context. The returned entity is tracked there, so the caller
        /// can change it and save it through dbUplata.
        /// </summary>
        public Uplata GetuplataByUplataID(int uplataID, EvvarenDataContext dbUplata, bool onlyActive = true)
        {
            if (onlyActive)
            {
                return dbUplata.Uplata.Where(x => x.Aktivan && x.ID == uplataID).Include(x => x.Partner).Include(x => x.KontniPlan).Include(x => x.Valuta).Include(x => x.Valuta1).OrderByDescending(x => x.ID).FirstOrDefault();
            }
            else
            {
                return dbUplata.Uplata.Where(x => x.ID == uplataID).Include(x => x.Partner).Include(x => x.KontniPlan).Include(x => x.Valuta).Include(x => x.Valuta1).OrderByDescending(x => x.ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// samoNeKnjizene keeps only rows with Knjizen false, and onlyActive keeps only rows with
        /// Aktivan true. Each of the four combinations has its own branch. For example,
        /// samoNeKnjizene true with onlyActive false returns every row with Knjizen false, active
        /// or not.
        /// </summary>
        public IQueryable<Uplata> GetAllUplata(bool samoNeKnjizene = false, bool onlyActive = true)
        {
            try
            {
                if (!onlyActive)
                {
                    if (samoNeKnjizene)
                    {
                        return db.Uplata.Where(x => !x.Knjizen).Include(x => x.Partner).Include(x => x.KontniPlan).Include(x => x.Valuta).Include(x => x.Valuta1).OrderByDescending(x => x.ID);
                    }
                    else
                    {
                        return db.Uplata.Include(x => x.Partner).Include(x => x.KontniPlan).Include(x => x.Valuta).Include(x => x.Valuta1).OrderByDescending(x => x.ID);
                    }
                }
                else
                {
                    if (samoNeKnjizene)
                    {
                        return db.Uplata.Where(x => x.Aktivan && !x.Knjizen).Include(x => x.Partner).Include(x => x.KontniPlan).Include(x => x.Valuta).Include(x => x.Valuta1).OrderByDescending(x => x.ID);
                    }
                    else
                    {
                        return db.Uplata.Where(x => x.Aktivan).Include(x => x.Partner).Include(x => x.KontniPlan).Include(x => x.Valuta).Include(x => x.Valuta1).OrderByDescending(x => x.ID);
                    }
                }
            }
            catch (Exception ex)
            {
                // The query is only composed here. Errors from running it appear where the caller
                // enumerates it, not in this catch. A caught error gives a null result, which
                // callers must handle.
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Copies a fixed set of fields from item onto the stored payment with the same ID and
        /// saves. It then refreshes the cached Virtual* fields, and if the payment is now inactive,
        /// it resets the linked AVEZAG row in the external database. Returns true once the main
        /// save succeeds, even when the later steps fail and are only logged. Returns false when
        /// the lookup or the main save throws.
        /// </summary>
        public bool Update(Uplata item, string korisnikId = "")
        {
            try
            {
                // Single throws if no row, or more than one row, has this ID. The outer catch
                // turns that into false.
                var uraK = db.Uplata.Where(x => x.ID == item.ID).Single();
                if (uraK == null)
                {
                    return false;
                }

                // Only the fields assigned here are taken from item. Any other column keeps its
                // stored value, so it cannot be changed through Update.
                uraK.IznosDevizni = item.IznosDevizni;
                uraK.IznosKunski = item.IznosKunski;
                uraK.IznosEUR = item.IznosEUR;
                uraK.Knjizen = item.Knjizen;
                uraK.KontniPlan_Id = item.KontniPlan_Id;
                uraK.Partner_Id = item.Partner_Id;
                uraK.TecajIznos = item.TecajIznos;
                uraK.TecajIznosEUR = item.TecajIznosEUR;
                uraK.ValutaId = item.ValutaId;
                uraK.ValutaEURId = item.ValutaEURId;
                uraK.Aktivan = item.Aktivan;
                uraK.BrojDokumenta = item.BrojDokumenta;
                uraK.DatumPDV = item.DatumPDV;
                uraK.DatumUplate = item.DatumUplate;
                uraK.PozivNaBroj = item.PozivNaBroj;
                uraK.Aktivan = item.Aktivan;
                uraK.BlagajnaStavkaID = item.BlagajnaStavkaID;
                uraK.JeUplata = item.JeUplata;
                uraK.ArhivskaGodina_Id = item.ArhivskaGodina_Id;
                uraK.Povrat = item.Povrat;
                uraK.ProjektId = item.ProjektId;
                uraK.VrstaPlacanjaId = item.VrstaPlacanjaId;
                // The first save commits the edited fields before the derived values are worked
                // out.
                db.SaveChanges();
                try
                {
                    // The values come from the entity's own properties after the save. If any of
                    // them throws, the edit stays saved and the Virtual* fields keep their
                    // previous values, with no message written.
                    uraK.VirtualSaldo = uraK.IznosZaPovezivanje;
                    uraK.VirtualSaldoEUR = uraK.IznosZaPovezivanjeEUR;
                    uraK.VirtualDevSaldo = uraK.IznosZaPovezivanjeDEV;
                    uraK.VirtualTemeljnica = uraK.TemeljnicaExp;
                    uraK.VirtualPovezana = uraK.PovezanaExp;
                    db.SaveChanges();
                }
                catch (Exception ex)
                {

                }

                try
                {
                    // Only a payment that this edit leaves inactive triggers the external update.
                    // An active payment goes straight to the final log line and returns true.
                    if (uraK.Aktivan == false)
                    {
                        // If no user row matches korisnikId, nothing more is done and the method
                        // still returns true.
                        var korisnik = db.PostavkeKorisnik.Where(x => x.ID == korisnikId).FirstOrDefault();

                        if (korisnik != null)
                        {
                            string evvarenRobnoServer = korisnik.EvvarenRobnoServer;
                            string evvarenRobnoUserName = korisnik.EvvarenRobnoUserName;
                            string evvarenRobnoPass = korisnik.EvvarenRobnoPass;
                            string evvarenRobnoDB = korisnik.EvvarenRobnoDBName;

                            // Unlike Delete, this overload runs no emptiness check on the four
                            // settings before it looks up the link and builds the connection. Any
                            // resulting failure is logged by the inner catch, and the method still
                            // returns true.
                            var veza = db.VizitEvvarenVeza.Where(x => x.UplataId != null && x.Aktivan != null && x.Aktivan == true && x.UplataId == uraK.ID).FirstOrDefault();
                            if (veza != null)
                            {
                                string sqlCon = DataManager.ConnectionStringData.GenerateConnStringByAllData(evvarenRobnoServer, evvarenRobnoUserName, evvarenRobnoPass, evvarenRobnoDB, "");
                                using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("", new System.Data.SqlClient.SqlConnection(sqlCon)))
                                {
                                    command.Connection.Open();
                                    command.CommandText = "UPDATE AVEZAG SET PoslanUEvvarenNGFin = 0, TEMELJNICA ='' WHERE PPSSKL = @PPSSKL and PPSVRK = @PPSVRK and PPKBRD = @PPKBRD";
                                    // Null keys become empty strings, so ADO.NET does not treat
                                    // the parameter as missing.
                                    command.Parameters.AddWithValue("@PPSSKL", (object)veza.PPSSKL ?? string.Empty);
                                    command.Parameters.AddWithValue("@PPSVRK", (object)veza.PPKVRK ?? string.Empty);
                                    command.Parameters.AddWithValue("@PPKBRD", (object)veza.PPKBRD ?? string.Empty);
                                    command.ExecuteNonQuery();
                                    command.Connection.Close();
                                }


                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // External failures are only logged. They do not change the true result,
                    // because the payment edit is already committed.
                    Console.WriteLine("Greška:" + ex.Message);
                }
                // Written on every path that gets past the main save, whether or not the later
                // steps worked.
                Console.WriteLine("UPLATA AŽURIRANA!!!");
                return true;
            }
            catch (Exception ex)
            {
                // The exception is dropped without logging. Callers only see false.
                return false;
            }

        }

        /// <summary>
        /// Returns a three-state result: true once the main save succeeds, null when the lookup or
        /// the main save throws. Callers must test for null separately from false. All reads and
        /// writes go through the caller's context.
        /// </summary>
        public bool? Update(Uplata item, EvvarenDataContext dbUplata, string korisnikId = "")
        {
            try
            {
                // Single throws when no row or several rows match. That gives the null result from
                // the outer catch.
                var uraK = dbUplata.Uplata.Where(x => x.ID == item.ID).Single();
                if (uraK == null)
                {
                    return false;
                }

                uraK.IznosDevizni = item.IznosDevizni;
                uraK.IznosKunski = item.IznosKunski;
                uraK.IznosEUR = item.IznosEUR;
                uraK.Knjizen = item.Knjizen;
                uraK.KontniPlan_Id = item.KontniPlan_Id;
                uraK.Partner_Id = item.Partner_Id;
                uraK.TecajIznos = item.TecajIznos;
                uraK.TecajIznosEUR = item.TecajIznosEUR;
                uraK.ValutaId = item.ValutaId;
                uraK.ValutaEURId = item.ValutaEURId;
                uraK.Aktivan = item.Aktivan;
                uraK.BrojDokumenta = item.BrojDokumenta;
                uraK.DatumPDV = item.DatumPDV;
                uraK.DatumUplate = item.DatumUplate;
                uraK.PozivNaBroj = item.PozivNaBroj;
                uraK.Aktivan = item.Aktivan;
                uraK.BlagajnaStavkaID = item.BlagajnaStavkaID;
                uraK.JeUplata = item.JeUplata;
                uraK.ArhivskaGodina_Id = item.ArhivskaGodina_Id;
                uraK.Povrat = item.Povrat;
                uraK.ProjektId = item.ProjektId;
                uraK.VrstaPlacanjaId = item.VrstaPlacanjaId;
                // Commits the copied fields through dbUplata, together with anything else the
                // caller has pending on it.
                dbUplata.SaveChanges();
                try
                {
                    // Derived values come from VirtualSaldoCalcV2 with dbUplata passed in. They
                    // are computed through the same context that holds the edit just saved. A
                    // failure is swallowed and leaves the edit saved.
                    var helper = new VirtualSaldoCalcV2();
                    uraK.VirtualSaldo = helper.UPLATA_IznosZaPovezivanje(uraK, dbUplata);
                    uraK.VirtualSaldoEUR = helper.UPLATA_IznosZaPovezivanjeEUR(uraK, dbUplata);
                    uraK.VirtualDevSaldo = helper.UPLATA_IznosZaPovezivanjeDEV(uraK, dbUplata);
                    uraK.VirtualTemeljnica = helper.UPLATA_TemeljnicaExp(uraK, dbUplata);
                    uraK.VirtualPovezana = helper.UPLATA_PovezanaExp(uraK, dbUplata);
                    dbUplata.SaveChanges();
                }
                catch (Exception ex)
                {

                }

                try
                {
                    // As in the other overload, only a payment that ends up inactive leads to the
                    // external AVEZAG update.
                    if (uraK.Aktivan == false)
                    {
                        var korisnik = dbUplata.PostavkeKorisnik.Where(x => x.ID == korisnikId).FirstOrDefault();

                        if (korisnik != null)
                        {
                            string evvarenRobnoServer = korisnik.EvvarenRobnoServer;
                            string evvarenRobnoUserName = korisnik.EvvarenRobnoUserName;
                            string evvarenRobnoPass = korisnik.EvvarenRobnoPass;
                            string evvarenRobnoDB = korisnik.EvvarenRobnoDBName;
                            // Incomplete settings return true at once and skip the log line at the
                            // end of the method.
                            if (string.IsNullOrEmpty(evvarenRobnoServer) || string.IsNullOrEmpty(evvarenRobnoUserName) || string.IsNullOrEmpty(evvarenRobnoPass) || string.IsNullOrEmpty(evvarenRobnoDB))
                            {
                                return true;
                            }
                            var veza = dbUplata.VizitEvvarenVeza.Where(x => x.UplataId != null && x.Aktivan != null && x.Aktivan == true && x.UplataId == uraK.ID).FirstOrDefault();
                            if (veza != null)
                            {
                                string sqlCon = DataManager.ConnectionStringData.GenerateConnStringByAllData(evvarenRobnoServer, evvarenRobnoUserName, evvarenRobnoPass, evvarenRobnoDB, "");
                                using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand("", new System.Data.SqlClient.SqlConnection(sqlCon)))
                                {
                                    command.Connection.Open();
                                    command.CommandText = "UPDATE AVEZAG SET PoslanUEvvarenNGFin = 0, TEMELJNICA ='' WHERE PPSSKL = @PPSSKL and PPSVRK = @PPSVRK and PPKBRD = @PPKBRD";
                                    // Null keys become empty strings, so ADO.NET does not treat
                                    // the parameter as missing.
                                    command.Parameters.AddWithValue("@PPSSKL", (object)veza.PPSSKL ?? string.Empty);
                                    command.Parameters.AddWithValue("@PPSVRK", (object)veza.PPKVRK ?? string.Empty);
                                    command.Parameters.AddWithValue("@PPKBRD", (object)veza.PPKBRD ?? string.Empty);
                                    command.ExecuteNonQuery();
                                    command.Connection.Close();
                                }


                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // External failures are logged, and the method still returns true.
                    Console.WriteLine("Greška:" + ex.Message);
                }
                Console.WriteLine("UPLATA AŽURIRANA!!!");
                return true;
            }
            catch (Exception ex)
            {
                // Null here, unlike false in the other overload, marks a failed lookup or save.
                return null;
            }

        }

        /// <summary>
        /// Inserts a new row built from some of item's fields. BlagajnaStavkaID, JeUplata,
        /// ArhivskaGodina_Id and Povrat are not copied and keep the initial values of a new Uplata.
        /// On success the generated ID is written back to item.ID and the method returns true. item
        /// itself is never attached to the context.
        /// </summary>
        public bool AddUplata(Uplata item)
        {
            try
            {
                Uplata uplata = new Uplata();
                uplata.IznosDevizni = item.IznosDevizni;
                uplata.IznosKunski = item.IznosKunski;
                uplata.IznosEUR = item.IznosEUR;
                uplata.Knjizen = item.Knjizen;
                uplata.KontniPlan_Id = item.KontniPlan_Id;
                uplata.Partner_Id = item.Partner_Id;
                uplata.TecajIznos = item.TecajIznos;
                uplata.TecajIznosEUR = item.TecajIznosEUR;
                uplata.ValutaId = item.ValutaId;
                uplata.ValutaEURId = item.ValutaEURId;
                uplata.Aktivan = item.Aktivan;
                uplata.BrojDokumenta = item.BrojDokumenta;
                uplata.DatumPDV = item.DatumPDV;
                uplata.DatumUplate = item.DatumUplate;
                uplata.PozivNaBroj = item.PozivNaBroj;
                uplata.ProjektId = item.ProjektId;
                uplata.VrstaPlacanjaId = item.VrstaPlacanjaId;
                db.Uplata.Add(uplata);
                // The insert must be saved first so the database assigns uplata.ID. Only then can
                // the ID be copied to item and the derived values be read.
                db.SaveChanges();
                // Callers get the new key through the object they passed in, since the method
                // returns only true or false.
                item.ID = uplata.ID;
                try
                {
                    // A failure here is swallowed. The row stays inserted with its cached fields
                    // unset, and the method still returns true.
                    uplata.VirtualSaldo = uplata.IznosZaPovezivanje;
                    uplata.VirtualSaldoEUR = uplata.IznosZaPovezivanjeEUR;
                    uplata.VirtualDevSaldo = uplata.IznosZaPovezivanjeDEV;
                    uplata.VirtualTemeljnica = uplata.TemeljnicaExp;
                    uplata.VirtualPovezana = uplata.PovezanaExp;
                    db.SaveChanges();
                }
                catch (Exception ex)
                {

                }

                return true;
            }
            catch (Exception ex)
            {
                // Writes message, inner exception, stack and target method to the console, then
                // reports the insert as failed with false.
                Console.WriteLine("greska je : " + ex.Message);
                Console.WriteLine("greska je inner: " + ex.InnerException?.ToString());
                Console.WriteLine("greska je stack: " + ex.StackTrace);
                Console.WriteLine("greska je target: " + ex.TargetSite?.ToString());
                return false;
            }
        }

        /// <summary>
        /// Unlike AddUplata, this adds the caller's object itself. Every field set on item is
        /// stored, and item stays tracked by this service's context afterwards. Returns the
        /// generated ID, or null when the insert fails.
        /// </summary>
        public int? AddUplataWithIDReturn(Uplata item)
        {
            try
            {
                Uplata uplata = new Uplata();
                db.Uplata.Add(item);
                // After this save, item.ID holds the key the database generated.
                db.SaveChanges();
                try
                {
                    // The derived values are set on item after the insert. If this step fails, the
                    // ID is still returned.
                    item.VirtualSaldo = item.IznosZaPovezivanje;
                    item.VirtualSaldoEUR = item.IznosZaPovezivanjeEUR;
                    item.VirtualDevSaldo = item.IznosZaPovezivanjeDEV;
                    item.VirtualTemeljnica = item.TemeljnicaExp;
                    item.VirtualPovezana = item.PovezanaExp;
                    db.SaveChanges();
                }
                catch (Exception ex)
                {

                }
                return item.ID;
            }
            catch (Exception ex)
            {
                Console.WriteLine("greska je : " + ex.Message);
                Console.WriteLine("greska je inner: " + ex.InnerException?.ToString());
                Console.WriteLine("greska je stack: " + ex.StackTrace);
                Console.WriteLine("greska je target: " + ex.TargetSite?.ToString());
                return null;
            }
        }

        /// <summary>
        /// Finds payments linked through SaldakontiVeze to the IRA or URA book entry of the given
        /// Dnevnik row. It keeps only those whose account, currency and partner equal the journal
        /// row's Konto_Id, Valuta_Id and PartnerIDExp. Returns null when the journal row is missing
        /// or an error occurs, and an empty list when nothing matches.
        /// </summary>
        internal List<Uplata> GetUplateByDnevnikIDSaldaKontiVeze(int dnevnikID)
        {
            try
            {
                var spojeneUplate = new List<Uplata>();
                var dnevnik = db.Dnevnik.Where(x => x.ID == dnevnikID).FirstOrDefault();
                if (dnevnik == null)
                {
                    return null;
                }

                if (dnevnik.KnjigaIra_Id != null)
                {
                    // Only Uplata_Id is read from each link. A link with no payment ID finds no
                    // payment and is skipped.
                    var skVeze = db.SaldakontiVeze.Where(x => x.KnjigaIra_Id == dnevnik.KnjigaIra_Id).Select(x => x.Uplata_Id);
                    foreach (var veza in skVeze)
                    {
                        // Each link ID triggers its own lookup, so a journal row with many links
                        // runs one query per link.
                        var uplata = db.Uplata.Where(x => x.ID == veza).FirstOrDefault();
                        if (uplata != null)
                        {
                            // The context returns the same tracked instance for a given row, so
                            // Contains by reference drops a payment reached through several links
                            // or through both books.
                            if (!spojeneUplate.Contains(uplata))
                                spojeneUplate.Add(uplata);
                        }
                    }
                }

                // Both the IRA and the URA branch can run for the same journal row. The results
                // are merged into one list.
                if (dnevnik.KnjigaUra_Id != null)
                {
                    var skVeze = db.SaldakontiVeze.Where(x => x.KnjigaUra_Id == dnevnik.KnjigaUra_Id).Select(x => x.Uplata_Id);
                    foreach (var veza in skVeze)
                    {
                        var uplata = db.Uplata.Where(x => x.ID == veza).FirstOrDefault();
                        if (uplata != null)
                        {
                            if (!spojeneUplate.Contains(uplata))
                                spojeneUplate.Add(uplata);
                        }
                    }
                }
                List<DataEvvarenMain.Uplata> listaOdUplata = new List<Uplata>();
                foreach (var uplataK in spojeneUplate)
                {
                    // All three values must match. For example, a payment on the same account and
                    // partner but with a different ValutaId is left out.
                    if (uplataK.KontniPlan_Id == dnevnik.Konto_Id && uplataK.ValutaId == dnevnik.Valuta_Id && dnevnik.PartnerIDExp == uplataK.Partner_Id)
                        listaOdUplata.Add(uplataK);
                }
                    return listaOdUplata;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Counts links where the payment is on the Uplata_Id side or the StornoUplataId side. For
        /// example, a count of 2 gives true and 0 gives false.
        /// </summary>
        internal bool DaLiUplataZatvaraNestoByUplataId(int uplataID)
        {
            try
            {



                int i = db.SaldakontiVeze.Where(x => x.Uplata_Id == uplataID || x.StornoUplataId == uplataID).Count();
                if (i > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Any exception answers true, so callers treat the payment as linked when the
                // check cannot run.
                return true;
            }
        }

        /// <summary>
        /// With bezArhivske true, only rows with no ArhivskaGodina_Id are kept. Otherwise a row is
        /// kept when its DatumUplate falls in the current calendar year or its ArhivskaGodina_Id
        /// equals arhivskaid. For example, with arhivskaid 5, a row from an earlier year stays only
        /// if its archive ID is 5. onlyActive adds the Aktivan filter in both cases.
        /// </summary>
        internal IQueryable<Uplata> GetAllBezArhivske(bool onlyActive, bool bezArhivske, int? arhivskaid)
        {
            if (onlyActive)
            {
                if (bezArhivske)
                {
                    return db.Uplata.Where(x => x.Aktivan && !x.ArhivskaGodina_Id.HasValue).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.Valuta1).Include(x => x.KontniPlan).OrderByDescending(x => x.ID);
                }
                else
                {
                    return db.Uplata.Where(x => x.Aktivan && (x.DatumUplate.Value.Year == DateTime.Today.Year || (x.ArhivskaGodina_Id.HasValue && x.ArhivskaGodina_Id.Value == arhivskaid.Value))).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.Valuta1).Include(x => x.KontniPlan).OrderByDescending(x => x.ID);
                }
            }
            else
            {
                if (bezArhivske)
                {
                    return db.Uplata.Where(x => !x.ArhivskaGodina_Id.HasValue).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.Valuta1).Include(x => x.KontniPlan).OrderByDescending(x => x.ID);
                }
                else
                {
                    // Same year-or-archive rule as the active branch, without the Aktivan filter.
                    return db.Uplata.Where(x => x.DatumUplate.Value.Year == DateTime.Today.Year || (x.ArhivskaGodina_Id.HasValue && x.ArhivskaGodina_Id.Value == arhivskaid.Value)).Include(x => x.Partner).Include(x => x.Valuta).Include(x => x.Valuta1).Include(x => x.KontniPlan).OrderByDescending(x => x.ID);
                }
            }
        }

        /// <summary>
        /// Removes every SaldakontiVeze link in which this payment is the payment or the storno
        /// payment, together with the RazradaPoreza...NaplacenaReal rows tied to each link. It then
        /// refreshes the cached balances of the payment and of each IRA and URA book the links
        /// pointed to. Each step catches and logs its own errors and the rest still run, so saved
        /// changes from earlier steps are kept. Does nothing when no payment has the ID.
        /// </summary>
        internal void RemoveVeze(int iD)
        {
            var uraK = db.Uplata.Where(x => x.ID == iD).FirstOrDefault();
            if (uraK != null)
            {
                try
                {
                    // Book IDs are gathered before the links are deleted, because afterwards they
                    // can no longer be found through the links. A book reached by several links is
                    // added once per link.
                    List<int> URAKnjigeZaUpdate = new List<int>();
                    List<int> IRAKnjigeZaUpdate = new List<int>();
                    // ToList loads the links now, so the list can still be walked and passed to
                    // RemoveRange later.
                    var SaldaKontiVeziIRA = db.SaldakontiVeze.Where(x => (x.Uplata_Id.HasValue && x.Uplata_Id.Value == uraK.ID) || (x.StornoUplataId.HasValue && x.StornoUplataId.Value == uraK.ID)).ToList();
                    foreach (var sk in SaldaKontiVeziIRA)
                    {

                        try
                        {
                            if (sk.KnjigaUra_Id.HasValue)
                            {
                                URAKnjigeZaUpdate.Add(sk.KnjigaUra_Id.Value);
                            }
                            if (sk.StornoKnjigaURAId.HasValue)
                            {
                                URAKnjigeZaUpdate.Add(sk.StornoKnjigaURAId.Value);
                            }




                            if (sk.KnjigaIra_Id.HasValue)
                            {
                                IRAKnjigeZaUpdate.Add(sk.KnjigaIra_Id.Value);
                            }
                            if (sk.StornoKnjigaIRAId.HasValue)
                            {
                                IRAKnjigeZaUpdate.Add(sk.StornoKnjigaIRAId.Value);
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                        //URA
                        //IRA



                        if (sk.KnjigaUra_Id.HasValue)
                        {
                            try
                            {
                                var razradaporezauraset = db.RazradaPorezaUra.Where(x => x.KnjigaUraId == sk.KnjigaUra_Id.Value).ToList();
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Greška:" + ex.Message);
                            }




                            try
                            {
                                // Removes only rows tied to this exact link through
                                // SaldaKontiVezeID, where the book is either the main URA entry or
                                // its storno entry. Rows for other links of the same book are
                                // kept.
                                var razradaPorezauraNaplacenaReal = db.RazradaPorezaURANaplacenaReal.Where(x => (x.KnjigaUraId == sk.KnjigaUra_Id.Value || (x.KnjigaUraStornoID.HasValue && x.KnjigaUraStornoID.Value == sk.KnjigaUra_Id.Value)) && x.SaldaKontiVezeID == sk.Id).ToList();
                                db.RazradaPorezaURANaplacenaReal.RemoveRange(razradaPorezauraNaplacenaReal);
                                // Saved separately for each link and book, so a later failure does
                                // not undo deletions already made.
                                db.SaveChanges();
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Greška:" + ex.Message);
                            }
                        }

                        // Same removal for the storno URA book, matched on either its main column
                        // or its storno column.
                        if (sk.StornoKnjigaURAId.HasValue)
                        {
                            
                            try
                            {
                                var razradaporezauraset = db.RazradaPorezaUra.Where(x => x.KnjigaUraId == sk.StornoKnjigaURAId.Value).ToList();
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Greška:" + ex.Message);
                            }
                            try
                            {
                                var razradaPorezauraNaplacenaReal = db.RazradaPorezaURANaplacenaReal.Where(x => (x.KnjigaUraId == sk.StornoKnjigaURAId.Value || (x.KnjigaUraStornoID.HasValue && x.KnjigaUraStornoID.Value == sk.StornoKnjigaURAId.Value)) && x.SaldaKontiVezeID == sk.Id).ToList();
                                db.RazradaPorezaURANaplacenaReal.RemoveRange(razradaPorezauraNaplacenaReal);
                                db.SaveChanges();
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Greška:" + ex.Message);
                            }
                        }


                        if (sk.KnjigaIra_Id.HasValue)
                        {
                            try
                            {
                                var razradaiRAset = db.RazradaPorezaIRA.Where(x => x.KnjigaIraId == sk.KnjigaIra_Id.Value).ToList();
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Greška:" + ex.Message);
                            }

                            try
                            {
                                // Removes the IRA tax rows tied to this link, where the IRA book
                                // is either the main entry or the storno entry.
                                var razradaPorezaIRANaplacenaReal = db.RazradaPorezaIRANaplacenaReal.Where(x => (x.KnjigaIraId == sk.KnjigaIra_Id.Value || (x.KnjigaIRAStornoID.HasValue && x.KnjigaIRAStornoID.Value == sk.KnjigaIra_Id.Value)) && x.SaldaKontiVezeID == sk.Id).ToList();
                                db.RazradaPorezaIRANaplacenaReal.RemoveRange(razradaPorezaIRANaplacenaReal);
                                db.SaveChanges();
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Greška:" + ex.Message);
                            }
                        }

                        if (sk.StornoKnjigaIRAId.HasValue)
                        {
                            try
                            {
                                // Same removal for the storno IRA book.
                                var razradaPorezaIRANaplacenaReal = db.RazradaPorezaIRANaplacenaReal.Where(x => (x.KnjigaIraId == sk.StornoKnjigaIRAId.Value || (x.KnjigaIRAStornoID.HasValue && x.KnjigaIRAStornoID.Value == sk.StornoKnjigaIRAId.Value)) && x.SaldaKontiVezeID == sk.Id).ToList();
                                db.RazradaPorezaIRANaplacenaReal.RemoveRange(razradaPorezaIRANaplacenaReal);
                                db.SaveChanges();
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Greška:" + ex.Message);
                            }
                        }



                    }

                    //Brisanje veza
                    try
                    {

                        // Links are removed only after their dependent tax rows, so none of those
                        // rows is left pointing at a removed link. A failure here is logged, and
                        // the refresh below still runs.
                        db.SaldakontiVeze.RemoveRange(SaldaKontiVeziIRA);
                        db.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Greška:" + ex.Message);
                    }
                    try
                    {


                        // The cached payment values are recomputed after the link deletion, so
                        // they reflect the payment without those links. Errors are logged and the
                        // book refresh still runs.
                        uraK.VirtualDevSaldo = uraK.IznosZaPovezivanjeDEV;

                        uraK.VirtualSaldo = uraK.IznosZaPovezivanje;
                        uraK.VirtualSaldoEUR = uraK.IznosZaPovezivanjeEUR;
                        uraK.VirtualTemeljnica = uraK.TemeljnicaExp;
                        uraK.VirtualPovezana = uraK.PovezanaExp;
                        db.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }

                    try
                    {
                        // A book listed more than once is reloaded and saved once per listing.
                        foreach (var iD2 in IRAKnjigeZaUpdate)
                        {
                            var irak = db.KnjigaIra.Where(x => x.Id == iD2).FirstOrDefault();
                            if (irak == null)
                            {
                                continue;
                            }
                            // The cached fields take the book's own computed balances. An error
                            // stops the refresh of the remaining IRA books without any message,
                            // but the URA refresh below still runs.
                            irak.VirtualSaldo = irak.Saldo;
                            irak.VirtualSaldoEUR = irak.SaldoEUR;
                            irak.VirtualDevSaldo = irak.SaldoDEV;


                            db.SaveChanges();
                        }


                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        foreach (var iD2 in URAKnjigeZaUpdate)
                        {
                            var urak = db.KnjigaUra.Where(x => x.Id == iD2).FirstOrDefault();
                            if (urak == null)
                            {
                                continue;
                            }
                            // Same refresh for URA books. An error skips the remaining ones
                            // silently.
                            urak.VirtualSaldo = urak.Saldo;
                            urak.VirtualSaldoEUR = urak.SaldoEUR;
                            urak.VirtualDevSaldo = urak.SaldoDEV;


                            db.SaveChanges();
                        }


                    }
                    catch (Exception ex)
                    {
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Greška:" + ex.Message);
                }


            }
        }

        /// <summary>
        /// Same removal as the other RemoveVeze, but on the caller's context, with
        /// VirtualSaldoCalcV2 for every derived value. It stops with false at the first failing
        /// step. Steps saved before the failure stay saved, because each SaveChanges commits on its
        /// own. Returns true when the payment is not found or every step succeeds.
        /// </summary>
        internal bool RemoveVeze(int iD, EvvarenDataContext dbIzvod)
        {
            var uraK = dbIzvod.Uplata.Where(x => x.ID == iD).FirstOrDefault();
            if (uraK != null)
            {
                var helper = new DataServiceFinancijsko.Helpers.VirtualSaldoCalcV2();
                try
                {
                    List<int> URAKnjigeZaUpdate = new List<int>();
                    List<int> IRAKnjigeZaUpdate = new List<int>();
                    // Matches the payment on either the payment side or the storno side of the
                    // link, as in the other overload.
                    var SaldaKontiVeze = dbIzvod.SaldakontiVeze.Where(x => (x.Uplata_Id.HasValue && x.Uplata_Id.Value == uraK.ID) || (x.StornoUplataId.HasValue && x.StornoUplataId.Value == uraK.ID)).ToList();
                    if (SaldaKontiVeze == null)
                    {
                        return true;
                    }
                    foreach (var sk in SaldaKontiVeze)
                    {

                        // Unlike the other overload, collecting book IDs has no try of its own. An
                        // error here reaches the outer catch and returns false.
                        if (sk.KnjigaUra_Id.HasValue)
                        {
                            URAKnjigeZaUpdate.Add(sk.KnjigaUra_Id.Value);
                        }
                        if (sk.StornoKnjigaURAId.HasValue)
                        {
                            URAKnjigeZaUpdate.Add(sk.StornoKnjigaURAId.Value);
                        }




                        if (sk.KnjigaIra_Id.HasValue)
                        {
                            IRAKnjigeZaUpdate.Add(sk.KnjigaIra_Id.Value);
                        }
                        if (sk.StornoKnjigaIRAId.HasValue)
                        {
                            IRAKnjigeZaUpdate.Add(sk.StornoKnjigaIRAId.Value);
                        }
                        //URA
                        //IRA



                        if (sk.KnjigaUra_Id.HasValue)
                        {
                            try
                            {
                                // Dependent tax rows for this link and URA book are removed and
                                // saved before moving on. Any error ends the whole call with
                                // false.
                                var razradaPorezauraNaplacenaReal = dbIzvod.RazradaPorezaURANaplacenaReal.Where(x => (x.KnjigaUraId == sk.KnjigaUra_Id.Value || (x.KnjigaUraStornoID.HasValue && x.KnjigaUraStornoID.Value == sk.KnjigaUra_Id.Value)) && x.SaldaKontiVezeID == sk.Id).ToList();
                                if (razradaPorezauraNaplacenaReal != null)
                                {
                                    dbIzvod.RazradaPorezaURANaplacenaReal.RemoveRange(razradaPorezauraNaplacenaReal);
                                    dbIzvod.SaveChanges();
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Greška:" + ex.Message);
                                return false;
                            }
                        }

                        if (sk.StornoKnjigaURAId.HasValue)
                        {
                            try
                            {
                                // Storno URA book: rows matched on either its main column or its
                                // storno column, for this link only.
                                var razradaPorezauraNaplacenaReal = dbIzvod.RazradaPorezaURANaplacenaReal.Where(x => (x.KnjigaUraId == sk.StornoKnjigaURAId.Value || (x.KnjigaUraStornoID.HasValue && x.KnjigaUraStornoID.Value == sk.StornoKnjigaURAId.Value)) && x.SaldaKontiVezeID == sk.Id).ToList();
                                if (razradaPorezauraNaplacenaReal != null)
                                {
                                    dbIzvod.RazradaPorezaURANaplacenaReal.RemoveRange(razradaPorezauraNaplacenaReal);
                                    dbIzvod.SaveChanges();
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Greška:" + ex.Message);
                                return false;
                            }
                        }


                        if (sk.KnjigaIra_Id.HasValue)
                        {
                            try
                            {
                                // IRA book: rows tied to this link, matched on the main or the
                                // storno IRA column.
                                var razradaporezaIRANaplacenaReal = dbIzvod.RazradaPorezaIRANaplacenaReal.Where(x => (x.KnjigaIraId == sk.KnjigaIra_Id.Value || (x.KnjigaIRAStornoID.HasValue && x.KnjigaIRAStornoID.Value == sk.KnjigaIra_Id.Value)) && x.SaldaKontiVezeID == sk.Id).ToList();
                                if (razradaporezaIRANaplacenaReal != null)
                                {
                                    dbIzvod.RazradaPorezaIRANaplacenaReal.RemoveRange(razradaporezaIRANaplacenaReal);
                                    dbIzvod.SaveChanges();
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Greška:" + ex.Message);
                                return false;
                            }
                        }

                        if (sk.StornoKnjigaIRAId.HasValue)
                        {
                            try
                            {
                                // Storno IRA book, matched the same way.
                                var razradaporezaIRANaplacenaReal = dbIzvod.RazradaPorezaIRANaplacenaReal.Where(x => (x.KnjigaIraId == sk.StornoKnjigaIRAId.Value || (x.KnjigaIRAStornoID.HasValue && x.KnjigaIRAStornoID.Value == sk.StornoKnjigaIRAId.Value)) && x.SaldaKontiVezeID == sk.Id).ToList();
                                if (razradaporezaIRANaplacenaReal != null)
                                {
                                    dbIzvod.RazradaPorezaIRANaplacenaReal.RemoveRange(razradaporezaIRANaplacenaReal);
                                    dbIzvod.SaveChanges();
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Greška:" + ex.Message);
                                return false;
                            }
                        }
                    }

                    //Brisanje veza
                    try
                    {

                        // The links are deleted only after every dependent tax row is gone. A
                        // failure here returns false, with those tax rows already deleted.
                        dbIzvod.SaldakontiVeze.RemoveRange(SaldaKontiVeze);
                        dbIzvod.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Greška:" + ex.Message);
                        return false;
                    }
                    try
                    {


                        // Recomputed through the helper against dbIzvod after the link deletion is
                        // saved.
                        uraK.VirtualDevSaldo = helper.UPLATA_IznosZaPovezivanjeDEV(uraK, dbIzvod);

                        uraK.VirtualSaldo = helper.UPLATA_IznosZaPovezivanje(uraK, dbIzvod);
                        uraK.VirtualSaldoEUR = helper.UPLATA_IznosZaPovezivanjeEUR(uraK, dbIzvod);
                        uraK.VirtualTemeljnica = helper.UPLATA_TemeljnicaExp(uraK, dbIzvod);
                        uraK.VirtualPovezana = helper.UPLATA_PovezanaExp(uraK, dbIzvod);
                        dbIzvod.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        return false;
                    }

                    try
                    {
                        foreach (var iD2 in IRAKnjigeZaUpdate)
                        {
                            // A book ID that no longer exists is skipped rather than treated as an
                            // error.
                            var irak = dbIzvod.KnjigaIra.Where(x => x.Id == iD2).FirstOrDefault();
                            if (irak == null)
                            {
                                continue;
                            }
                            // IRA books get their cached values from the helper. An error returns
                            // false without a message, and URA books are then not refreshed.
                            irak.VirtualSaldo = helper.IRA_Saldo(irak, dbIzvod);
                            irak.VirtualSaldoEUR = helper.IRA_SaldoEUR(irak, dbIzvod);
                            irak.VirtualDevSaldo = helper.IRA_SaldoDEV(irak, dbIzvod);


                            dbIzvod.SaveChanges();
                        }


                    }
                    catch (Exception ex)
                    {
                        return false;
                    }

                    try
                    {
                        foreach (var iD2 in URAKnjigeZaUpdate)
                        {
                            var urak = dbIzvod.KnjigaUra.Where(x => x.Id == iD2).FirstOrDefault();
                            if (urak == null)
                            {
                                continue;
                            }
                            // Same refresh for URA books. An error returns false, while the IRA
                            // refresh already saved stays in place.
                            urak.VirtualSaldo = helper.URA_Saldo(urak, dbIzvod);
                            urak.VirtualSaldoEUR = helper.URA_SaldoEUR(urak, dbIzvod);
                            urak.VirtualDevSaldo = helper.URA_SaldoDEV(urak, dbIzvod);


                            dbIzvod.SaveChanges();
                        }


                    }
                    catch (Exception ex)
                    {
                        return false;
                    }

                    // Every step succeeded.
                    return true;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Greška:" + ex.Message);
                    return false;
                }
            }
            // No payment has the given ID. Having nothing to remove counts as success.
            return true;
        }
    }
}
