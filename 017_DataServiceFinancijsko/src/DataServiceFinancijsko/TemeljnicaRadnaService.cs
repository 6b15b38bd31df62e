/*
 * Manages working journal-order rows (TemeljnicaRadna) through an Entity Framework context: it
 * numbers, creates, updates, lists and deletes them. Each delete runs in the same order. It first
 * detaches ProtokolIzvod rows, then walks the linked DnevnikRadna entries and saves, then clears
 * the TecRazlikeZaglavlje link, and only then removes the row. The DeleteWithAllRacuniAndUplate
 * variants also delete the payments and IRA/URA book entries tied to those entries. Overloads
 * without a context parameter use the db field; the others work on the context the caller passes
 * in. Errors are caught and turned into false, null, 0 or 1 instead of being thrown.
 */
using DataEvvarenMain;
using HelpManager;
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Data.Entity.Core.Objects;
using System.Data.SqlTypes;
using System.Collections.Concurrent;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// Keeps one long-lived context for its whole lifetime. Any entity changed through that context
    /// is written by the next SaveChanges call on it, even a call made by a different method.
    /// </summary>
    class TemeljnicaRadnaService
    {
        /// <summary>
        /// Created once in the constructor and shared by every overload that takes no context
        /// argument. Entities loaded by one call stay tracked and visible to later calls.
        /// </summary>
        private EvvarenDataContext db;


        public TemeljnicaRadnaService()
        {

            db = new EvvarenDataContext(true);


        }
        
        /// <summary>
        /// Detaches the order from its protocol-statement rows and journal entries, then removes
        /// it. Steps that were saved before an exception stay saved, because there is no
        /// surrounding transaction and each SaveChanges commits on its own.
        /// </summary>
        public bool Delete(TemeljnicaRadna item, bool brisanjeNePrebacajUPravu = false)
        {
            try
            {
                // Materialised first so that the entries are tracked by db; the changes made to
                // them in the loop are then written by the single SaveChanges after it.
                var dnevnici = db.DnevnikRadna.Where(x => x.Temeljnica_Id == item.ID).ToList();

                //remove ProtokoliIzvod Veze
                try
                {
                    // Selects only active rows that point at this order through RadnaTemeljnicaId.
                    // Each reset row is saved at once, so one row that fails to save does not undo
                    // the rows before it.
                    var protokolizvodi=db.ProtokolIzvod.Where(x => x.Aktivan && x.RadnaTemeljnicaId.HasValue && x.RadnaTemeljnicaId.Value== item.ID).ToList();
                    foreach(var item2 in protokolizvodi)
                    {
                        // Rows that already carry a TemeljnicaId are left untouched, keeping both
                        // links. Only rows linked solely to this working order are reset to
                        // unposted.
                        if (!item2.TemeljnicaId.HasValue)
                        {
                            item2.RadnaTemeljnicaId = null;
                            item2.TemeljnicaId = null;
                            item2.Knjizen = false;
                            db.SaveChanges();
                        }
                    }
                   
                }
                catch (Exception ex)
                {
                    // The exception is only logged, and the deletion goes on to the journal
                    // entries.
                    System.Console.WriteLine(ex.Message);
                }



                if (dnevnici != null)
                {
                    foreach (var item1 in dnevnici)
                    {
                        //remove temeljnica uplata veze
                        if (item.NalogVrsta.TemTecajnihRazlika.HasValue && item.NalogVrsta.TemTecajnihRazlika.Value) break;

                        // For statement-type orders, the payment linked to the entry is marked
                        // inactive and its links are removed through DSUplata. The Aktivan change
                        // is written by the db.SaveChanges call after the loop.
                        if (item.NalogVrsta.TemeljnicaJeIzvod)
                            if (item1.Uplata_Id.HasValue)
                            {
                                var up = db.Uplata.Where(x => x.ID == item1.Uplata_Id.Value).FirstOrDefault();
                                up.Aktivan = false;
                                DSUplata.RemoveVeze(up.ID);
                            }
                        // The entry itself is kept; only its link to this order and its
                        // VezniBrojDokmentaEvvarenOS are cleared.
                        item1.Temeljnica_Id = null;
                        item1.VezniBrojDokmentaEvvarenOS = null;


                    }
                }





                // Commits all entry unlinks and payment deactivations in one save, before the
                // order row is removed.
                db.SaveChanges();


                // Reloads the row by ID from db, so the entity handed to Remove is one this
                // context tracks. If no row is found, nothing more is removed and the method still
                // returns true.
                var u = db.TemeljnicaRadna.Where(x => x.ID == item.ID).FirstOrDefault();
                int id = -1;
                if (u != null)
                {
                    id = u.ID;


                    // Only the first exchange-difference header that references this order is
                    // unlinked. Its change is saved before the order is removed.
                    var tecRazlikeFinkompenZag = db.TecRazlikeZaglavlje.Where(x => x.RadnaTemeljnicaId == id).FirstOrDefault();
                    if (tecRazlikeFinkompenZag != null)
                    {
                        tecRazlikeFinkompenZag.RadnaTemeljnicaId = null;
                        tecRazlikeFinkompenZag.Temeljnica_Id = null;
                        db.SaveChanges();
                    }



                    db.TemeljnicaRadna.Remove(u);
                    db.SaveChanges();
                }



                // Also reached when the order row was not found at the reload step.
                return true;
            }
            catch (Exception e)
            {

                // Any failure outside the inner try ends up here as false. Changes saved before
                // the failure remain in the database.
                return false;

            }

        }

        /// <summary>
        /// Same sequence as the other Delete, run on the caller's context so that it shares
        /// tracking with the caller's other work. Here a failure while resetting protocol rows
        /// returns false instead of continuing, and DSUplata.RemoveVeze receives the same context.
        /// </summary>
        public bool Delete(TemeljnicaRadna item, EvvarenDataContext dbTemeljnica, bool brisanjeNePrebacajUPravu = false)
        {
            try
            {
                var dnevnici = dbTemeljnica.DnevnikRadna.Where(x => x.Temeljnica_Id == item.ID).ToList();

                //remove ProtokoliIzvod Veze
                try
                {
                    var protokolizvodi = dbTemeljnica.ProtokolIzvod.Where(x => x.Aktivan && x.RadnaTemeljnicaId.HasValue && x.RadnaTemeljnicaId.Value == item.ID).ToList();
                    if (protokolizvodi != null)
                    {
                        foreach (var item2 in protokolizvodi)
                        {
                            if (!item2.TemeljnicaId.HasValue)
                            {
                                item2.RadnaTemeljnicaId = null;
                                item2.TemeljnicaId = null;
                                item2.Knjizen = false;
                                dbTemeljnica.SaveChanges();
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    // Returns before any journal entry is touched; protocol rows reset before the
                    // failure stay saved.
                    return false;
                }



                if (dnevnici != null)
                {
                    foreach (var item1 in dnevnici)
                    {
                        //remove temeljnica uplata veze
                        if (item.NalogVrsta.TemTecajnihRazlika.HasValue && item.NalogVrsta.TemTecajnihRazlika.Value) break;

                        if (item.NalogVrsta.TemeljnicaJeIzvod)
                            if (item1.Uplata_Id.HasValue)
                            {
                                var up = dbTemeljnica.Uplata.Where(x => x.ID == item1.Uplata_Id.Value).FirstOrDefault();
                                up.Aktivan = false;
                                // The context is passed on, so DSUplata works on the same tracked
                                // entities as this method.
                                DSUplata.RemoveVeze(up.ID, dbTemeljnica);
                            }
                        item1.Temeljnica_Id = null;
                        item1.VezniBrojDokmentaEvvarenOS = null;


                    }
                }





                // Writes the entry unlinks and payment deactivations in one save on the caller's
                // context.
                dbTemeljnica.SaveChanges();


                var u = dbTemeljnica.TemeljnicaRadna.Where(x => x.ID == item.ID).FirstOrDefault();
                int id = -1;
                if (u != null)
                {
                    id = u.ID;


                    var tecRazlikeFinkompenZag = dbTemeljnica.TecRazlikeZaglavlje.Where(x => x.RadnaTemeljnicaId == id).FirstOrDefault();
                    if (tecRazlikeFinkompenZag != null)
                    {
                        tecRazlikeFinkompenZag.RadnaTemeljnicaId = null;
                        tecRazlikeFinkompenZag.Temeljnica_Id = null;
                        dbTemeljnica.SaveChanges();
                    }



                    dbTemeljnica.TemeljnicaRadna.Remove(u);
                    dbTemeljnica.SaveChanges();
                }



                return true;
            }
            catch (Exception e)
            {

                return false;

            }

        }

        /// <summary>
        /// Deletes the order together with the payments and IRA/URA book entries reachable from its
        /// journal entries. The korisnikID value is passed through to each delete call. Each side
        /// step is wrapped in its own try, so a failure is logged and the loop moves on to the next
        /// step or entry.
        /// </summary>
        public bool DeleteWithAllRacuniAndUplate(TemeljnicaRadna item, bool brisanjeNePrebacajUPravu = false, string korisnikID = "")
        {
            try
            {
                var dnevnici = db.DnevnikRadna.Where(x => x.Temeljnica_Id == item.ID).ToList();

                //remove ProtokoliIzvod Veze
                try
                {
                    // Unlike Delete, every active linked protocol row is reset, including rows
                    // that already carry a TemeljnicaId.
                    var protokolizvodi = db.ProtokolIzvod.Where(x => x.Aktivan && x.RadnaTemeljnicaId.HasValue && x.RadnaTemeljnicaId.Value == item.ID).ToList();
                    foreach (var item2 in protokolizvodi)
                    {
                        item2.RadnaTemeljnicaId = null;
                        item2.TemeljnicaId = null;
                        item2.Knjizen = false;
                        db.SaveChanges();
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }



                if (dnevnici != null)
                {
                    foreach (var item1 in dnevnici)
                    {
                        //remove temeljnica uplata veze
                        if (item.NalogVrsta.TemTecajnihRazlika.HasValue && item.NalogVrsta.TemTecajnihRazlika.Value) break;


                        // Payments on entries that also carry a BlagajnaUplIspl_Id are skipped.
                        // Other payments are marked inactive, deleted through DSUplata and then
                        // unlinked.
                        if (item1.Uplata_Id != null && item1.BlagajnaUplIspl_Id==null)
                        {
                            var up = db.Uplata.Where(x => x.ID == item1.Uplata_Id.Value).FirstOrDefault();
                            up.Aktivan = false;
                            
                            DSUplata.Delete(up, korisnikID);
                            DSUplata.RemoveVeze(up.ID);
                        }


                        // For a linked IRA entry: mark it inactive and delete it, clear
                        // PrebacenURAIRA on its Protokol, then remove its protocol info and links.
                        if (item1.KnjigaIra_Id != null)
                        {
                            var ira = db.KnjigaIra.Where(x => x.Id == item1.KnjigaIra_Id.Value).FirstOrDefault();
                            ira.Aktivan = false;
                            DSKnjigaIRA.Delete(ira, korisnikID);
                            //remove protokol - moze biti da je nedostajao u protokolUra i da je uradjena veza u ovom trenutku
                            try{
                                // Runs after DSKnjigaIRA.Delete, so it reads the Protokol_Id still
                                // held on the tracked ira entity.
                                if (ira.Protokol_Id != null)
                                {
                                    var protokola= db.Protokol.Where(x => x.Id == ira.Protokol_Id.Value).FirstOrDefault();
                                    if(protokola!=null)
                                    {
                                        protokola.PrebacenURAIRA = false;
                                        db.SaveChanges();
                                    }
                                }
                            }
                            catch(Exception ex)
                            {

                                // Logged only, so the link removal below still runs.
                                System.Console.WriteLine("Greška:" + ex.Message);
                            }



                            try
                            {
                                // Both removals share one try: if the first throws, the second is
                                // skipped for this entry.
                                DSKnjigaIRA.RemoveProtokolKnjigaIraInfo(ira.Id);
                                DSKnjigaIRA.RemoveIRAVeze(ira.Id);
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine("Greška:" + ex.Message);
                            }
                        }

                        // Same handling as IRA. In addition, an IRA entry that DSKnjigaIRA finds
                        // for this URA through GetKnjigaIRAByKnjigaURAReverseCharge is deleted
                        // with an empty user id and unlinked.
                        if (item1.KnjigaUra_Id != null)
                        {
                            var ura = db.KnjigaUra.Where(x => x.Id == item1.KnjigaUra_Id.Value).FirstOrDefault();
                            ura.Aktivan = false;
                            DSKnjigaURA.Delete(ura, korisnikID);
                            try
                            {
                                if (ura.Protokol_Id != null)
                                {
                                    var protokola = db.Protokol.Where(x => x.Id == ura.Protokol_Id.Value).FirstOrDefault();
                                    if (protokola != null)
                                    {
                                        protokola.PrebacenURAIRA = false;
                                        db.SaveChanges();
                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine("Greška:" + ex.Message);
                            }
                            try
                            {
                                DSKnjigaURA.RemoveProtokolKnjigaUraInfo(ura.Id);
                                DSKnjigaURA.RemoveURAVeze(ura.Id);
                                // Done inside the same try as the URA link removal; an exception
                                // in either step also skips the reverse-charge deletion.
                                KnjigaIra knjigaIraReverseCharge=DSKnjigaIRA.GetKnjigaIRAByKnjigaURAReverseCharge(ura.Id);
                                if (knjigaIraReverseCharge != null)
                                {
                                    DSKnjigaIRA.Delete(knjigaIraReverseCharge,"");
                                    DSKnjigaIRA.RemoveIRAVeze(knjigaIraReverseCharge.Id);
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine("Greška:" + ex.Message);
                            }
                        }

                        // Runs for every entry that reaches this point, even when the calls above
                        // failed and were only logged.
                        item1.Temeljnica_Id = null;
                        item1.VezniBrojDokmentaEvvarenOS = null;

                    }
                }





                //remove kompenzacija veze jer je u tec. raz. nalog
                try
                {
                    // Takes the first active compensation header tied to this order and clears its
                    // validation (DatumOvjere, Ovjereno). The change is written by the save that
                    // follows. In the SQL query, a header with a null TemeljnicaRadna_Id simply
                    // does not match.
                    var finKopenzacijeZag = db.FinKompenzacijeZaglavlje.Where(x => x.Aktivan.HasValue && x.Aktivan.Value && x.TemeljnicaRadna_Id.Value== item.ID).FirstOrDefault();
                    if (finKopenzacijeZag != null)
                    {
                        finKopenzacijeZag.DatumOvjere = null;
                        finKopenzacijeZag.Ovjereno = false;


                    }
                }
                catch (Exception ex)
                {
                }

                // Commits the entry unlinks, the deactivations done through db and the
                // compensation reset together.
                db.SaveChanges();

                var u = db.TemeljnicaRadna.Where(x => x.ID == item.ID).FirstOrDefault();
                int id = -1;
                if (u != null)
                {
                    id = u.ID;


                    // The exchange-difference header is unlinked and saved first; the order row is
                    // then removed in a separate save.
                    var tecRazlikeFinkompenZag = db.TecRazlikeZaglavlje.Where(x => x.RadnaTemeljnicaId == id).FirstOrDefault();
                    if (tecRazlikeFinkompenZag != null)
                    {
                        tecRazlikeFinkompenZag.RadnaTemeljnicaId = null;
                        tecRazlikeFinkompenZag.Temeljnica_Id = null;
                        db.SaveChanges();
                    }



                    db.TemeljnicaRadna.Remove(u);
                    db.SaveChanges();
                }



                // Returned even if some IRA/URA side steps failed, because those failures were
                // only logged.
                return true;
            }
            catch (Exception e)
            {

                return false;

            }

        }

        /// <summary>
        /// Strict form of DeleteWithAllRacuniAndUplate on the caller's context. Each DS* call
        /// returns a bool, and the first false or caught exception returns false at once.
        /// Everything saved up to that point stays saved, so the caller must handle a partly
        /// processed order.
        /// </summary>
        public bool DeleteWithAllRacuniAndUplate(TemeljnicaRadna item, EvvarenDataContext dbTemeljnica, bool brisanjeNePrebacajUPravu = false, string korisnikID = "")
        {
            try
            {
                var dnevnici = dbTemeljnica.DnevnikRadna.Where(x => x.Temeljnica_Id == item.ID).ToList();

                //remove ProtokoliIzvod Veze
                try
                {
                    var protokolizvodi = dbTemeljnica.ProtokolIzvod.Where(x => x.Aktivan && x.RadnaTemeljnicaId.HasValue && x.RadnaTemeljnicaId.Value == item.ID).ToList();
                    if (protokolizvodi != null)
                    {
                        foreach (var item2 in protokolizvodi)
                        {
                            item2.RadnaTemeljnicaId = null;
                            item2.TemeljnicaId = null;
                            item2.Knjizen = false;
                            dbTemeljnica.SaveChanges();
                        }
                    }

                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    return false;
                }



                if (dnevnici != null)
                {
                    foreach (var item1 in dnevnici)
                    {
                        //remove temeljnica uplata veze
                        if (item.NalogVrsta.TemTecajnihRazlika.HasValue && item.NalogVrsta.TemTecajnihRazlika.Value) break;


                        if (item1.Uplata_Id != null && item1.BlagajnaUplIspl_Id==null)
                        {
                            var up = dbTemeljnica.Uplata.Where(x => x.ID == item1.Uplata_Id.Value).FirstOrDefault();
                            up.Aktivan = false;
                            bool s = DSUplata.Delete(up, dbTemeljnica, korisnikID);
                            bool s1 = DSUplata.RemoveVeze(up.ID, dbTemeljnica);
                            // Either failing step stops the whole deletion. Payments and entries
                            // handled in earlier iterations keep their changes.
                            if (!s || !s1)
                            {
                                //greska je
                                return false;

                            }
                        }


                        if (item1.KnjigaIra_Id != null)
                        {
                            var ira = dbTemeljnica.KnjigaIra.Where(x => x.Id == item1.KnjigaIra_Id.Value).FirstOrDefault();
                            ira.Aktivan = false;
                            // A failed IRA delete stops the method before its protocol and links
                            // are touched.
                            bool s= DSKnjigaIRA.Delete(ira, dbTemeljnica, korisnikID);
                            if (!s)
                            {
                                //greska je
                                return false;

                            }
                            //remove protokol - moze biti da je nedostajao u protokolUra i da je uradjena veza u ovom trenutku
                            try
                            {
                                if (ira.Protokol_Id != null)
                                {
                                    var protokola = dbTemeljnica.Protokol.Where(x => x.Id == ira.Protokol_Id.Value).FirstOrDefault();
                                    if (protokola != null)
                                    {
                                        protokola.PrebacenURAIRA = false;
                                        dbTemeljnica.SaveChanges();
                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine("Greška:" + ex.Message);
                                return false;
                            }



                            try
                            {
                                // Both results are checked together, so a false from either one
                                // returns false. An exception thrown by either call is logged and
                                // the loop continues, unlike the URA branch below, which returns
                                // false.
                                bool s1 = DSKnjigaIRA.RemoveProtokolKnjigaIraInfo(ira.Id, dbTemeljnica);
                                bool s2 = DSKnjigaIRA.RemoveIRAVeze(ira.Id, dbTemeljnica);
                                if (!s1 || !s2)
                                {
                                    //greska je
                                    return false;

                                }
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine("Greška:" + ex.Message);
                            }
                        }

                        if (item1.KnjigaUra_Id != null)
                        {
                            var ura = dbTemeljnica.KnjigaUra.Where(x => x.Id == item1.KnjigaUra_Id.Value).FirstOrDefault();
                            ura.Aktivan = false;
                            // A failed URA delete stops the method before its protocol, links and
                            // reverse-charge IRA are touched.
                            bool s=DSKnjigaURA.Delete(ura, dbTemeljnica, korisnikID);
                            if (!s)
                            {
                               
                                return false;

                            }
                           
                            try
                            {
                                if (ura.Protokol_Id != null)
                                {
                                    var protokola = dbTemeljnica.Protokol.Where(x => x.Id == ura.Protokol_Id.Value).FirstOrDefault();
                                    if (protokola != null)
                                    {
                                        protokola.PrebacenURAIRA = false;
                                        dbTemeljnica.SaveChanges();
                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine("Greška:" + ex.Message);
                                // Unlike the shared-context IRA branch, a protocol failure here
                                // ends the method.
                                return false;
                            }
                            try
                            {
                                
                                bool s1 = DSKnjigaURA.RemoveProtokolKnjigaUraInfo(ura.Id, dbTemeljnica);
                                bool s2 = DSKnjigaURA.RemoveURAVeze(ura.Id, dbTemeljnica);
                                if (!s1 || !s2)
                                {
                                   
                                    return false;

                                }
                                //obrisati isto tako i knjigu ira reversecharge
                                KnjigaIra knjigaIraReverseCharge = DSKnjigaIRA.GetKnjigaIRAByKnjigaURAReverseCharge(ura.Id, dbTemeljnica);
                                if (knjigaIraReverseCharge != null)
                                {
                                    // The reverse-charge IRA is deleted with an empty user id, the
                                    // same as in the non-context overload.
                                    bool s11= DSKnjigaIRA.Delete(knjigaIraReverseCharge,dbTemeljnica,"");
                                    bool s12 = DSKnjigaIRA.RemoveIRAVeze(knjigaIraReverseCharge.Id,dbTemeljnica);
                                    if(!s11||!s12)
                                    {
                                        return false;}
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine("Greška:" + ex.Message);
                                return false;
                            }
                        }

                        // Reached only when every check in this iteration passed.
                        item1.Temeljnica_Id = null;
                        item1.VezniBrojDokmentaEvvarenOS = null;

                    }
                }





                //remove kompenzacija veze jer je u tec. raz. nalog
                var finKopenzacijeZag = dbTemeljnica.FinKompenzacijeZaglavlje.Where(x => x.Aktivan.HasValue &&x.Aktivan.Value && x.TemeljnicaRadna_Id.Value == item.ID).FirstOrDefault();
                // This lookup has no try of its own. An exception here goes to the outer catch and
                // returns false, after the per-entry work has already been saved.
                if (finKopenzacijeZag != null)
                {
                    finKopenzacijeZag.DatumOvjere = null;
                    finKopenzacijeZag.Ovjereno = false;


                }

                // Writes the entry unlinks, the deactivations and the compensation reset in one
                // save on the caller's context.
                dbTemeljnica.SaveChanges();

                // Reloaded from the caller's context so that Remove targets a tracked entity. A
                // missing row still gives true.
                var u = dbTemeljnica.TemeljnicaRadna.Where(x => x.ID == item.ID).FirstOrDefault();
                int id = -1;
                if (u != null)
                {
                    id = u.ID;


                    var tecRazlikeFinkompenZag = dbTemeljnica.TecRazlikeZaglavlje.Where(x => x.RadnaTemeljnicaId == id).FirstOrDefault();
                    if (tecRazlikeFinkompenZag != null)
                    {
                        tecRazlikeFinkompenZag.RadnaTemeljnicaId = null;
                        tecRazlikeFinkompenZag.Temeljnica_Id = null;
                        dbTemeljnica.SaveChanges();
                    }



                    dbTemeljnica.TemeljnicaRadna.Remove(u);
                    dbTemeljnica.SaveChanges();
                }



                // True means every checked step succeeded, or the row was already gone when
                // reloaded.
                return true;
            }
            catch (Exception e)
            {

                return false;

            }

        }


        /// <summary>
        /// Returns an unexecuted query with NalogVrsta included, newest ID first. The SQL runs only
        /// when the caller enumerates it, so database errors surface at the caller rather than in
        /// this catch.
        /// </summary>
        public IQueryable<TemeljnicaRadna> GetAll(bool onlyActive = true)
        {
            try
            {
                if (onlyActive)
                    return db.TemeljnicaRadna.Where(x => x.Aktivan).Include(x => x.NalogVrsta).OrderByDescending(x => x.ID);
                else return db.TemeljnicaRadna.Include(x => x.NalogVrsta).Include(x => x.NalogVrsta).OrderByDescending(x => x.ID);


            }
            catch (Exception e)
            {
                return null;

            }

        }
        /// <summary>
        /// Counts active orders with this number and type in the year taken from date. On error it
        /// returns true, so a caller treats the number as taken rather than reusing it.
        /// </summary>
        public bool CheckBrojExistsByVrstaId(int broj, short vrstaTemeljniceID, DateTime date)
        {
            try
            {
                var count = db.TemeljnicaRadna.Where(x => x.Aktivan && x.TemeljnicaBroj == broj && x.NalogVrsta_Id == vrstaTemeljniceID && x.Godina == date.Year).Count();
                if (count == 0)
                {
                    return false;
                }
                else return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Greška CheckBrojTemeljnice: "+ex.Message);
                return true;
            }



        }
        /// <summary>
        /// Returns null for a missing ID, for an inactive row and on any query error, so the caller
        /// cannot tell these cases apart.
        /// </summary>
        public TemeljnicaRadna GetByID(int id)
        {
            try
            {
                var obj = db.TemeljnicaRadna.Where(x => x.ID == id&&x.Aktivan).FirstOrDefault();
                return obj;

            }
            catch (Exception e)
            {
                System.Console.WriteLine("GetByID error: " + e.Message);
                return null;

            }



        }
        /// <summary>
        /// Gives the highest number among active orders of this type in the given year, e.g.
        /// numbers 3, 7 and 5 give 7. When no row matches, Max over the empty set throws, and the
        /// catch returns 0.
        /// </summary>
        public int GetLastBrojByVrstaID(int vrstaID,int godina)
        {
            try
            {
                int br = db.TemeljnicaRadna.Where(x => x.Aktivan && x.Godina == godina && x.NalogVrsta_Id == vrstaID).Max(x => x.TemeljnicaBroj);
                return br;

            }
            catch (Exception e)
            {
                return 0;

            }



        }
        /// <summary>
        /// Next number is the highest active number plus one, e.g. 1, 2 and 5 give 6. With no
        /// active rows Max throws and 1 is returned. Inactive rows are ignored, so the number of a
        /// deactivated order can be handed out again.
        /// </summary>
        public int GetNextBrojByVrstaID(short vrstaID,int godina)
        {


            try
            {
                int br = db.TemeljnicaRadna.Where(x => x.Aktivan && x.Godina==godina && x.NalogVrsta_Id == vrstaID).Max(x => x.TemeljnicaBroj);
                br = br + 1;

                return br;

            }
            catch (Exception e)
            {
                return 1;

            }


        }

        /// <summary>
        /// Same numbering on the caller's context, so rows added there but not yet visible to db
        /// are not counted unless already saved.
        /// </summary>
        public int GetNextBrojByVrstaID(short vrstaID, int godina, EvvarenDataContext dbTemeljenicaRadna)
        {


            try
            {
                int br = dbTemeljenicaRadna.TemeljnicaRadna.Where(x => x.Aktivan && x.Godina == godina && x.NalogVrsta_Id == vrstaID).Max(x => x.TemeljnicaBroj);
                br = br + 1;

                return br;

            }
            catch (Exception e)
            {
                return 1;

            }


        }
        /// <summary>
        /// Single throws when no row, or more than one row, has this ID; the catch turns that into
        /// false. SetValues copies the matching scalar properties of item onto the tracked row, and
        /// the save then writes them.
        /// </summary>
        public bool Update(TemeljnicaRadna item)
        {
            try
            {
                var obj = db.TemeljnicaRadna.Where(x => x.ID == item.ID).Single();

                if (obj == null) return false;
                else
                {
                    db.Entry(obj).CurrentValues.SetValues(item);

                    db.SaveChanges();
                    return true;
                }




            }
            catch (Exception e)
            {
                return false;

            }


        }

        /// <summary>
        /// Three-way result: true after a successful save, and null for any exception, including a
        /// missing ID, because Single throws in that case.
        /// </summary>
        public bool? Update(TemeljnicaRadna item, EvvarenDataContext dbTemeljnicaRadna)
        {
            try
            {
                var obj = dbTemeljnicaRadna.TemeljnicaRadna.Where(x => x.ID == item.ID).Single();

                if (obj == null) return false;
                else
                {
                    dbTemeljnicaRadna.Entry(obj).CurrentValues.SetValues(item);

                    dbTemeljnicaRadna.SaveChanges();
                    return true;
                }




            }
            catch (Exception e)
            {
                bool? s = null;
                return s;

            }


        }

        /// <summary>
        /// Builds a fresh entity from selected fields of item instead of adding item itself. Both
        /// deactivation fields are forced to null, and BrojIzTemeljnice and ArhivskaGodina_Id are
        /// not copied. After the save, the generated ID is written back into item.ID so the caller
        /// can use it.
        /// </summary>
        public bool AddRadnaTemeljnica(TemeljnicaRadna item)
        {
            try
            {



                var radnaTemeljnica = new TemeljnicaRadna();
                radnaTemeljnica.Aktivan = item.Aktivan;
                radnaTemeljnica.StvorioOperater_Id = item.StvorioOperater_Id;
                radnaTemeljnica.Datum = item.Datum;
                radnaTemeljnica.Godina = item.Godina;
                radnaTemeljnica.Mjesec = item.Mjesec;
                radnaTemeljnica.NalogVrsta_Id = item.NalogVrsta_Id;
                radnaTemeljnica.Opis = item.Opis;
                radnaTemeljnica.PostavioNeaktivan_Operater_Id = null;
                radnaTemeljnica.PrviUnos = item.PrviUnos;
                radnaTemeljnica.TemeljnicaBroj = item.TemeljnicaBroj;
                radnaTemeljnica.DatumNeaktivan = null;
                radnaTemeljnica.BrojJednakProknjizenoj = item.BrojJednakProknjizenoj;
                radnaTemeljnica.Operater = item.Operater;


                db.TemeljnicaRadna.Add(radnaTemeljnica);
                db.SaveChanges();
                item.ID = radnaTemeljnica.ID;
                return true;



            }
            catch (Exception e)
            {
                System.Console.WriteLine("greska je : " + e.Message);
                return false;

            }


        }



        /// <summary>
        /// Unlike AddRadnaTemeljnica, this copies the deactivation operator, BrojIzTemeljnice, and
        /// DatumNeaktivan and ArhivskaGodina_Id when set. It returns the new ID instead of writing
        /// it into item, or null on failure.
        /// </summary>
        internal int? AddRadnaTemeljnicaWithReturnID(TemeljnicaRadna item)
        {
            try
            {



                var radnaTemeljnica = new TemeljnicaRadna();
                radnaTemeljnica.Aktivan = item.Aktivan;
                radnaTemeljnica.StvorioOperater_Id = item.StvorioOperater_Id;
                radnaTemeljnica.Datum = item.Datum;
                radnaTemeljnica.Godina = item.Godina;
                radnaTemeljnica.Mjesec = item.Mjesec;
                radnaTemeljnica.NalogVrsta_Id = item.NalogVrsta_Id;
                radnaTemeljnica.Opis = item.Opis;
                radnaTemeljnica.PostavioNeaktivan_Operater_Id = item.PostavioNeaktivan_Operater_Id;
                radnaTemeljnica.PrviUnos = item.PrviUnos;
                radnaTemeljnica.TemeljnicaBroj = item.TemeljnicaBroj;
                // Assigned only when set; otherwise the new entity keeps its default.
                if (item.DatumNeaktivan.HasValue) radnaTemeljnica.DatumNeaktivan = item.DatumNeaktivan;

                radnaTemeljnica.BrojIzTemeljnice = item.BrojIzTemeljnice;

                if (item.ArhivskaGodina_Id.HasValue) radnaTemeljnica.ArhivskaGodina_Id = item.ArhivskaGodina_Id;

                radnaTemeljnica.BrojJednakProknjizenoj = item.BrojJednakProknjizenoj;
                radnaTemeljnica.Operater = item.Operater;

                db.TemeljnicaRadna.Add(radnaTemeljnica);
                db.SaveChanges();
                return radnaTemeljnica.ID;



            }
            catch (Exception e)
            {
                System.Console.WriteLine("greska je : " + e.Message);
                return null;

            }


        }


        /// <summary>
        /// Same copy and insert as the overload above, added and saved through the caller's
        /// context.
        /// </summary>
        internal int? AddRadnaTemeljnicaWithReturnID(TemeljnicaRadna item, EvvarenDataContext dbTemeljnicaRadna)
        {
            try
            {



                var radnaTemeljnica = new TemeljnicaRadna();
                radnaTemeljnica.Aktivan = item.Aktivan;
                radnaTemeljnica.StvorioOperater_Id = item.StvorioOperater_Id;
                radnaTemeljnica.Datum = item.Datum;
                radnaTemeljnica.Godina = item.Godina;
                radnaTemeljnica.Mjesec = item.Mjesec;
                radnaTemeljnica.NalogVrsta_Id = item.NalogVrsta_Id;
                radnaTemeljnica.Opis = item.Opis;
                radnaTemeljnica.PostavioNeaktivan_Operater_Id = item.PostavioNeaktivan_Operater_Id;
                radnaTemeljnica.PrviUnos = item.PrviUnos;
                radnaTemeljnica.TemeljnicaBroj = item.TemeljnicaBroj;
                if (item.DatumNeaktivan.HasValue) radnaTemeljnica.DatumNeaktivan = item.DatumNeaktivan;

                radnaTemeljnica.BrojIzTemeljnice = item.BrojIzTemeljnice;

                if (item.ArhivskaGodina_Id.HasValue) radnaTemeljnica.ArhivskaGodina_Id = item.ArhivskaGodina_Id;

                radnaTemeljnica.BrojJednakProknjizenoj = item.BrojJednakProknjizenoj;
                radnaTemeljnica.Operater = item.Operater;

                dbTemeljnicaRadna.TemeljnicaRadna.Add(radnaTemeljnica);
                dbTemeljnicaRadna.SaveChanges();
                return radnaTemeljnica.ID;



            }
            catch (Exception e)
            {
                System.Console.WriteLine("greska je : " + e.Message);
                return null;

            }


        }


        /// <summary>
        /// Four filters in all. When bezArhivske is true, only rows without an archive year are
        /// returned. When it is false, rows dated in the year of DateTime.Today are returned, plus
        /// rows whose archive year equals arhivskaid; a null arhivskaid adds nothing, because of
        /// the HasValue test. onlyActive additionally requires Aktivan. The query is not executed
        /// here.
        /// </summary>
        internal IQueryable<TemeljnicaRadna> GetAllBezArhivske(bool onlyActive,bool bezArhivske,int? arhivskaid)
        {
            if (onlyActive)
            {
                if (bezArhivske)
                {
                    return db.TemeljnicaRadna.Where(x => x.Aktivan && !x.ArhivskaGodina_Id.HasValue).Include(x => x.NalogVrsta).OrderByDescending(x => x.ID);
                }
                else return db.TemeljnicaRadna.Where(x => x.Aktivan && (x.Datum.Year == DateTime.Today.Year || (x.ArhivskaGodina_Id.HasValue && x.ArhivskaGodina_Id == arhivskaid))).Include(x => x.NalogVrsta).OrderByDescending(x => x.ID);
            }
            else
            {
                if (bezArhivske)
                {
                    return db.TemeljnicaRadna.Where(x => !x.ArhivskaGodina_Id.HasValue).Include(x => x.NalogVrsta).OrderByDescending(x => x.ID);
                }
                else return db.TemeljnicaRadna.Where(x => x.Datum.Year == DateTime.Today.Year || (x.ArhivskaGodina_Id.HasValue && x.ArhivskaGodina_Id == arhivskaid)).Include(x => x.NalogVrsta).OrderByDescending(x => x.ID);
                
            }
            
        }

        /// <summary>
        /// Copies the computed *Exp values of the stored row into its Virtual* fields and saves
        /// them. The row is located by p.ID, and p itself is not changed.
        /// </summary>
        internal void UpdateVirtual(TemeljnicaRadna p)
        {
            try
            {
                // Single throws if the ID is missing. The empty outer catch then ends the method
                // with nothing saved.
                var s = db.TemeljnicaRadna.Where(x => x.ID == p.ID).Single();

                if (s == null) return;
                
                // A failed count conversion is ignored, leaving VirtualBrojStavkiTemeljnice
                // unchanged while the other fields are still updated.
                try
                {
                    s.VirtualBrojStavkiTemeljnice = Convert.ToInt32(s.BrojStavkiTemeljniceExp);
                }
                catch (Exception ex)
                {

                }
                s.VirtualTemeljnicaBroj= s.TemeljnicaBrojExp;
                // A failed conversion here goes to the outer catch and skips the save. Fields
                // assigned before it stay modified on the tracked entity, and a later SaveChanges
                // on db would write them.
                s.VirtualTemeljnicaDuguje = Convert.ToDecimal(s.TemeljnicaDugujeExp);
                s.VirtualTemeljnicaPotrazuje = Convert.ToDecimal(s.TemeljnicaPotrazujeExp);
                s.VirtualTemeljnicaSaldo = Convert.ToDecimal(s.TemeljnicaSaldoExp);
                s.VirtualTemeljnicaDugujeEUR = Convert.ToDecimal(s.TemeljnicaDugujeEURExp);
                s.VirtualTemeljnicaPotrazujeEUR = Convert.ToDecimal(s.TemeljnicaPotrazujeEURExp);
                s.VirtualTemeljnicaSaldoEUR = Convert.ToDecimal(s.TemeljnicaSaldoExpEUR);

                // One save writes all the Virtual* fields together.
                db.SaveChanges();

            }
            catch (Exception ex)
            {

            }
        }


    }
}
