/*
 * Reads, adds, soft-deletes and updates BlagajnaUplatniceIsplatnice rows through one
 * EvvarenDataContext owned by the service instance. Adding and updating can also create or sync a
 * linked Uplata through DSUplata and a linked DnevnikRadna entry through DSDnevnikRadna. The order
 * matters: the row is saved first so it has an ID, then the Uplata is created so its ID can be
 * stored on the row and the journal entry, and the journal entry comes last. Deletes only clear
 * Aktivan flags. Exceptions are caught and turned into null or false, and most are also written to
 * the console.
 */
using DataEvvarenMain;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DataServiceFinancijsko
{
    internal class BlagajnaUplIsplService
    {
        /// <summary>
        /// Every method works on this one context, so entities loaded here stay tracked and a later
        /// SaveChanges writes any edits made to them.
        /// </summary>
        private EvvarenDataContext db;

        public BlagajnaUplIsplService()
        {
            db = new EvvarenDataContext(true);
        }

        /// <summary>
        /// With onlyActive, the query keeps Aktivan rows, eager-loads BlagajnaStavke and Partner,
        /// and orders by ID with the highest first. Otherwise it returns the whole set with no
        /// filter, no order and no includes. The query is deferred, so it runs only when the caller
        /// enumerates it.
        /// </summary>
        public IQueryable<BlagajnaUplatniceIsplatnice> GetAll(bool onlyActive)
        {
            try
            {
                if (onlyActive)
                    return db.BlagajnaUplatniceIsplatnice.Where(x => x.Aktivan).Include(x => x.BlagajnaStavke).Include(x => x.Partner).OrderByDescending(x => x.ID);
                else
                    return db.BlagajnaUplatniceIsplatnice;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }

        }
        /// <summary>
        /// The row is always stored as active. An Uplata (when genUplatu is set) and a journal
        /// entry (when genDnevnik is set and MjestoTroskaID is present) are generated only when
        /// KontniPlan_Id is set. Without KontniPlan_Id the method returns true right after the
        /// first save.
        /// </summary>
        internal bool AddBlagajnaStavkaUplIspl(BlagajnaUplatniceIsplatnice item, bool genUplatu = true, bool genDnevnik = true)
        {
            try
            {

                item.Aktivan = true;
                db.BlagajnaUplatniceIsplatnice.Add(item);
                // This save must come first, because it gives item.ID the value that GetById and
                // the journal entry's BlagajnaUplIspl_Id rely on.
                db.SaveChanges();

                if (item.KontniPlan_Id != null)
                {
                    // GetById filters on Aktivan and includes BlagajnaStavke and Partner. Its
                    // BrojDokumentaExp is used when it returns a row, and the in-memory item's
                    // value is the fallback.
                    var itemSaved = GetById(item.ID);
                    int? ID = null;

                    if (genUplatu)
                    {
                        // The Uplata starts with zero amounts and JeUplata true, and the Ulaz or
                        // Izlaz block below fills in the real figures.
                        var uplata = new Uplata()
                        {
                            Aktivan = true,
                            BrojDokumenta = itemSaved != null ? itemSaved.BrojDokumentaExp : item.BrojDokumentaExp,
                            DatumPDV = item.Datum,
                            DatumUplate = item.Datum,
                            IznosKunski = 0,
                            IznosEUR = 0,
                            IznosDevizni = 0,
                            Knjizen = true,
                            KontniPlan_Id = (short)item.KontniPlan_Id.Value,
                            Partner_Id = item.PartnerID,
                            PozivNaBroj = "",
                            TecajIznos = item.TecajVrijednost,
                            TecajIznosEUR = item.TecajVrijednostEUR,
                            ValutaId = item.ValutaId,
                            ValutaEURId = item.ValutaEURId,
                            JeUplata = true
                        };

                        // If both Ulaz and Izlaz are zero, the Uplata keeps its zero amounts and
                        // stays marked JeUplata true.
                        if (item.Ulaz != 0)
                        {
                            uplata.IznosKunski = item.Ulaz;
                            uplata.IznosEUR = item.UlazEUR ?? 0;
                            uplata.IznosDevizni = item.UlazDevizno;
                            uplata.JeUplata = true;
                        }

                        // This block runs after the Ulaz block, so Izlaz wins when both are
                        // nonzero. For example, Ulaz 100 and Izlaz 40 give IznosKunski 40 and
                        // JeUplata false.
                        if (item.Izlaz != 0)
                        {
                            uplata.IznosKunski = item.Izlaz;
                            uplata.IznosEUR = item.IzlazEUR ?? 0;
                            uplata.IznosDevizni = item.IzlazDevizno;
                            uplata.JeUplata = false;
                            uplata.KontniPlan_Id = (short)item.KontniPlan_Id.Value;
                        }

                        uplata.BlagajnaStavkaID = item.BlagajnaStavkaID;

                        // The returned Uplata ID is written to the saved row here and also becomes
                        // the journal entry's Uplata_Id below. When genUplatu is false, ID stays
                        // null.
                        ID = DSUplata.AddUplataWithIDReturn(uplata);

                        itemSaved.Uplata_Id = ID.Value;

                        db.SaveChanges();
                    }

                    // The journal takes Izlaz amounts into the Duguje fields and Ulaz amounts into
                    // the Potrazuje fields. Its Partner, KnjigaIra, KnjigaUra and Temeljnica links
                    // are left null.
                    if (genDnevnik && item.MjestoTroskaID != null)
                    {
                        DnevnikRadna dnevnik = new DnevnikRadna()
                        {
                            Aktivan = true,
                            BlagajnaStavke_Id = item.BlagajnaStavkaID,
                            BrojDokumenta = itemSaved.BrojDokumentaExp,
                            DatumDokumenta = item.Datum,
                            DatumPDV = item.Datum,
                            DevizniZapis = false,
                            Duguje = item.Izlaz,
                            DugujeEUR = item.IzlazEUR,
                            Potrazuje = item.Ulaz,
                            PotrazujeEUR = item.UlazEUR,
                            DugujeDevizno = item.IzlazDevizno,
                            PotrazujeDevizno = item.UlazDevizno,
                            MjestoTroska_Id = item.MjestoTroskaID.Value,
                            Konto_Id = (short)item.KontniPlan_Id.Value,
                            Opis = item.Napomena,
                            KnjigaIra_Id = null,
                            KnjigaUra_Id = null,
                            Partner_Id = null,
                            TecajVrijednost = item.TecajVrijednost,
                            TecajVrijednostEUR = item.TecajVrijednostEUR,
                            Valuta_Id = item.ValutaId,
                            ValutaEURId = item.ValutaEURId,
                            VezniBrojDokumenta = "",
                            Temeljnica_Id = null,
                            Uplata_Id = ID,
                            BlagajnaUplIspl_Id = itemSaved.ID,
                        };

                        // The result is only logged, so the method returns true whether or not the
                        // journal entry was added.
                        var daliJeUspjesno = DSDnevnikRadna.AddRadniDnevnik(dnevnik);
                        if (daliJeUspjesno) Console.WriteLine("DODAN DNEVNIK!");
                        else Console.WriteLine(" NIJE DODAN DNEVNIK!");
                    }

                    return true;
                }
                else return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Deactivates only this row and returns false when no row has the given ID. The linked
        /// Uplata and journal entry are left untouched, unlike in DeleteUplIspl.
        /// </summary>
        internal bool Delete(BlagajnaUplatniceIsplatnice item)
        {
            try
            {
                var itemSaved = db.BlagajnaUplatniceIsplatnice.Where(x => x.ID == item.ID).FirstOrDefault();
                if (itemSaved == null)
                    return false;

                itemSaved.Aktivan = false;
                db.SaveChanges();

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Deactivates the row, its linked Uplata if one exists, and its journal entry. The single
        /// SaveChanges writes all three flags together. Any exception returns false and is not
        /// logged.
        /// </summary>
        internal bool DeleteUplIspl(BlagajnaUplatniceIsplatnice item)
        {
            try
            {
                var itemSaved = db.BlagajnaUplatniceIsplatnice.Where(x => x.ID == item.ID).FirstOrDefault();
                if (itemSaved == null)
                    return false;

                itemSaved.Aktivan = false;

                // ažuriranje povezane uplate (ako postoji)
                if (itemSaved.Uplata_Id != null)
                {
                    var uplata = db.Uplata.Where(x => x.ID == itemSaved.Uplata_Id.Value).FirstOrDefault();
                    if (uplata != null)
                    {
                        uplata.Aktivan = false;
                    }
                }

                // ažuriranje povezanog zapisa u dnevniku rada (ako postoji)
                var dnevnikRadna = db.DnevnikRadna.Where(x => x.BlagajnaUplIspl_Id == itemSaved.ID).FirstOrDefault();
                // Only the first DnevnikRadna found with this BlagajnaUplIspl_Id is deactivated.
                if (dnevnikRadna != null)
                {
                    dnevnikRadna.Aktivan = false;
                }

                db.SaveChanges();

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns a materialized list of the active rows for one BlagajnaStavkaID, with
        /// BlagajnaStavke and Partner loaded. The list is empty when there are no matches and null
        /// on error.
        /// </summary>
        internal List<BlagajnaUplatniceIsplatnice> GetByBlagajnaStavkaId(int id)
        {
            try
            {
                return db.BlagajnaUplatniceIsplatnice.Where(x => x.BlagajnaStavkaID == id && x.Aktivan).
                    Include(x => x.BlagajnaStavke).Include(x => x.Partner).ToList();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns null for a missing ID and also for an inactive row, so a row removed by Delete
        /// can no longer be read here.
        /// </summary>
        internal BlagajnaUplatniceIsplatnice GetById(int id)
        {
            try
            {
                return db.BlagajnaUplatniceIsplatnice.Where(x => x.ID == id && x.Aktivan).Include(x => x.BlagajnaStavke).
                    Include(x => x.Partner).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Unless arhiviranje is set, the update is refused when DSUplata reports that the linked
        /// Uplata closes something, and message explains why. Otherwise the row is overwritten and
        /// saved. Then, depending on updateUplata and updateDnevnikRadna, the linked Uplata and
        /// journal entry are synced or created.
        /// </summary>
        internal bool Update(BlagajnaUplatniceIsplatnice item, ref string message, bool updateUplata = false, bool updateDnevnikRadna = false, bool arhiviranje = false)
        {
            try
            {
                if(!arhiviranje)
                {
                    if (item.Uplata_Id != null && DSUplata.DaLiUplataZatvaraNestoByUplataId((int)item.Uplata_Id))
                    {
                        message = "Nije moguće ažurirati uplatnicu/isplatnicu jer postoje zapisi da ista zatvara račun/uplatu/storno!\r\n";
                        return false;
                    }
                }    


                // Single throws when no row matches the ID, and the catch below turns that into a
                // false return.
                var currentRow = db.BlagajnaUplatniceIsplatnice.Where(x => x.ID == item.ID).Single();
                if (currentRow == null)
                    return false;

                // SetValues copies item's scalar properties by name onto the tracked row.
                // Navigation properties are not copied.
                db.Entry(currentRow).CurrentValues.SetValues(item);
                db.SaveChanges();

                // When an Uplata is already linked, it is updated in place rather than replaced.
                if(item.Uplata_Id != null)
                {
                    if (updateUplata)
                    {
                        var uplata = DSUplata.GetuplataByUplataID((int)item.Uplata_Id, true);
                        if (uplata != null)
                        {
                            // Without a partner the linked Uplata is deactivated instead of
                            // edited.
                            if (item.PartnerID == null)
                            {
                                uplata.Aktivan = false;
                            }
                            else
                            {
                                uplata.Partner_Id = item.PartnerID.Value;

                                // As in the add path, a positive Izlaz is checked second, so it
                                // overrides Ulaz when both are positive.
                                if (item.Ulaz > 0)
                                {
                                    uplata.IznosKunski = item.Ulaz;
                                    uplata.IznosEUR = item.UlazEUR ?? 0;
                                    uplata.JeUplata = true;
                                }

                                if (item.Izlaz > 0)
                                {
                                    uplata.IznosKunski = item.Izlaz;
                                    uplata.IznosEUR = item.IzlazEUR ?? 0;
                                    uplata.JeUplata = false;
                                    uplata.KontniPlan_Id = (short)item.KontniPlan_Id.Value;
                                }
                            }
                            DSUplata.Update(uplata, "");
                        }
                    }
                }
                else
                {
                    // When no Uplata is linked yet, a new one is created. It is active only when
                    // PartnerID is set.
                    if (updateUplata)
                    {

                        var uplata = new Uplata()
                        {
                            Aktivan = item.PartnerID != null,
                            BrojDokumenta = item.BrojDokumentaExp,
                            DatumPDV = item.Datum,
                            DatumUplate = item.Datum,
                            IznosKunski = 0,
                            IznosEUR = 0,
                            IznosDevizni = 0,
                            Knjizen = true,
                            KontniPlan_Id = (short)item.KontniPlan_Id.Value,
                            Partner_Id = item.PartnerID,
                            PozivNaBroj = "",
                            TecajIznos = item.TecajVrijednost,
                            TecajIznosEUR = item.TecajVrijednostEUR,
                            ValutaId = item.ValutaId,
                            ValutaEURId = item.ValutaEURId,
                            JeUplata = true
                        };

                        // A positive Ulaz zeroes Izlaz on item, so the Izlaz block below is
                        // skipped. For example, Ulaz 50 and Izlaz 20 give IznosKunski 50 and
                        // JeUplata true. These changes to item are made after the row was saved,
                        // so they reach the journal fields below but not the stored row.
                        if (item.Ulaz > 0)
                        {
                            uplata.IznosKunski = item.Ulaz;
                            uplata.IznosEUR = item.UlazEUR ?? 0;
                            uplata.IznosDevizni = item.UlazDevizno;
                            item.Izlaz = 0;
                            item.IzlazDevizno = 0;
                            uplata.JeUplata = true;
                        }

                        // Reached only when Ulaz was not positive, so here Ulaz and UlazDevizno
                        // are zeroed on item in the same way.
                        if (item.Izlaz > 0)
                        {
                            uplata.IznosKunski = item.Izlaz;
                            uplata.IznosEUR = item.IzlazEUR ?? 0;
                            uplata.IznosDevizni = item.IzlazDevizno;
                            item.Ulaz = 0;
                            item.UlazDevizno = 0;
                            uplata.JeUplata = false;

                            uplata.KontniPlan_Id = (short)item.KontniPlan_Id.Value;
                        }

                        uplata.BlagajnaStavkaID = item.BlagajnaStavkaID;

                        // The Uplata is added even without a partner, in which case it is
                        // inactive. The link is stored only when PartnerID is set.
                        var uplataIDTMP = DSUplata.AddUplataWithIDReturn(uplata);

                        if (item.PartnerID != null)
                        {
                            currentRow.Uplata_Id = uplataIDTMP.Value;
                            item.Uplata_Id = uplataIDTMP.Value;
                            db.SaveChanges();
                        }
                        else
                        {
                            // With no partner, the row and item both keep a null Uplata_Id, so the
                            // journal entry below gets no Uplata link.
                            currentRow.Uplata_Id = null;
                            item.Uplata_Id = null;
                            db.SaveChanges();
                        }
                    }
                }

                // An existing journal entry for this row is overwritten from item. If none exists,
                // a new one is created, but only when MjestoTroskaID is set.
                if (updateDnevnikRadna)
                {
                    var currentDnevnik = DSDnevnikRadna.GetByBlagajnaUplIsplID(item.ID);

                    if (currentDnevnik != null)
                    {
                        currentDnevnik.Aktivan = true;
                        currentDnevnik.BlagajnaStavke_Id = item.BlagajnaStavkaID;
                        currentDnevnik.BrojDokumenta = item.BrojDokumentaExp;
                        currentDnevnik.DatumDokumenta = item.Datum;
                        currentDnevnik.DatumPDV = item.Datum;
                        currentDnevnik.DevizniZapis = false;
                        currentDnevnik.Duguje = item.Izlaz;
                        currentDnevnik.DugujeEUR = item.IzlazEUR;
                        currentDnevnik.Potrazuje = item.Ulaz;
                        currentDnevnik.PotrazujeEUR = item.UlazEUR;
                        currentDnevnik.DugujeDevizno = item.IzlazDevizno;
                        currentDnevnik.PotrazujeDevizno = item.UlazDevizno;
                        // When item has no MjestoTroskaID, the entry keeps its current one.
                        currentDnevnik.MjestoTroska_Id = item.MjestoTroskaID ?? currentDnevnik.MjestoTroska_Id;
                        currentDnevnik.Konto_Id = (short?)item.KontniPlan_Id;
                        currentDnevnik.Opis = item.Napomena;
                        currentDnevnik.KnjigaIra_Id = null;
                        currentDnevnik.KnjigaUra_Id = null;
                        currentDnevnik.Partner_Id = null;
                        currentDnevnik.TecajVrijednost = item.TecajVrijednost;
                        currentDnevnik.TecajVrijednostEUR = item.TecajVrijednostEUR;
                        currentDnevnik.Valuta_Id = item.ValutaId;
                        currentDnevnik.ValutaEURId = item.ValutaEURId;
                        currentDnevnik.VezniBrojDokumenta = "";
                        // This takes item.Uplata_Id after the Uplata step above, so it includes
                        // any link created in this call.
                        currentDnevnik.Uplata_Id = item.Uplata_Id;
                        currentDnevnik.BlagajnaUplIspl_Id = item.ID;
                        currentDnevnik.Konto_Id = item.KontniPlan_Id == null ? null : (short?)item.KontniPlan_Id;

                        DSDnevnikRadna.Update(currentDnevnik);
                    }
                    else if (item.MjestoTroskaID != null)
                    {
                        // The new entry mirrors the one built in AddBlagajnaStavkaUplIspl: Izlaz
                        // amounts go to Duguje and Ulaz amounts go to Potrazuje.
                        DnevnikRadna dnevnik = new DnevnikRadna()
                        {
                            Aktivan = true,
                            BlagajnaStavke_Id = item.BlagajnaStavkaID,
                            BlagajnaUplIspl_Id = item.ID,
                            BrojDokumenta = item.BrojDokumentaExp,
                            DatumDokumenta = item.Datum,
                            DatumPDV = item.Datum,
                            DevizniZapis = false,
                            Duguje = item.Izlaz,
                            DugujeEUR = item.IzlazEUR,
                            Potrazuje = item.Ulaz,
                            PotrazujeEUR = item.UlazEUR,
                            DugujeDevizno = item.IzlazDevizno,
                            PotrazujeDevizno = item.UlazDevizno,
                            MjestoTroska_Id = item.MjestoTroskaID.Value,
                            Konto_Id = (short?)item.KontniPlan_Id.Value,
                            Opis = item.Napomena,
                            KnjigaIra_Id = null,
                            KnjigaUra_Id = null,
                            Partner_Id = null,
                            TecajVrijednost = item.TecajVrijednost,
                            TecajVrijednostEUR = item.TecajVrijednostEUR,
                            Valuta_Id = item.ValutaId,
                            ValutaEURId = item.ValutaEURId,
                            VezniBrojDokumenta = "",
                            Uplata_Id = (item.Uplata_Id == null ? (int?)null : item.Uplata_Id)
                        };

                        // As in the add path, a failure here is only logged, and Update still
                        // returns true.
                        var daliJeUspjesno = DSDnevnikRadna.AddRadniDnevnik(dnevnik);
                        if (daliJeUspjesno) Console.WriteLine("DODAN DNEVNIK!");
                        else Console.WriteLine(" NIJE DODAN DNEVNIK!");
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Errors from any step end here, including a throw from Single and a failed save.
                // By then, earlier saves in this call may already have been written.
                Console.WriteLine("BlagajnaUplatniceIsplatnice UPDATE ERROR: " + ex.Message);
                return false;
            }
        }
    }
}
