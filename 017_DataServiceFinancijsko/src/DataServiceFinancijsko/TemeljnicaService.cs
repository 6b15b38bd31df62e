/*
 * Wraps one Entity Framework context for reading, numbering, inserting, updating and moving
 * Temeljnica rows. Most methods catch every exception and report failure through a return value
 * (false, null, -1, 0 or 1) instead of throwing. Several methods come in pairs: one uses the db
 * context created in the constructor, and the other takes a caller-supplied EvvarenDataContext so
 * the work runs on that context and is committed by its SaveChanges. The
 * MoveTemeljnicaToRadnaWithAllData pair takes a Temeljnica out of use and does these steps in
 * order: it marks the row inactive, creates a TemeljnicaRadna through DSTemeljnicaRadna, copies
 * the Dnevnik rows into DnevnikRadna with raw SQL, repoints ProtokolIzvod rows, recomputes the
 * Virtual summary columns and finally saves. GetNextBrojByVrstaID numbers new rows from the
 * highest existing TemeljnicaBroj in both the Temeljnica and TemeljnicaRadna tables.
 */
using DataEvvarenMain;
using DataManager;

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Data.SqlClient;

namespace DataServiceFinancijsko
{
    class TemeljnicaService
    {
        /// <summary>
        /// Created once per instance and shared by every method that has no context parameter.
        /// Tracked entities build up across calls, so a SaveChanges in one method also writes any
        /// pending change another method left in this context.
        /// </summary>
        EvvarenDataContext db;
        public TemeljnicaService()
        {
            db = new EvvarenDataContext(custom: true);
        }

        /// <summary>
        /// This is a hard delete: Attach marks the caller's object as an unchanged entity, Remove
        /// marks it deleted, and SaveChanges issues the DELETE without loading the row first. If an
        /// entity with the same key is already tracked by db, Attach throws, and the catch returns
        /// false, as it does for any database error.
        /// </summary>
        public bool Delete(Temeljnica item)
        {
            try
            {
                db.Temeljnica.Attach(item);
                db.Temeljnica.Remove(item);
                db.SaveChanges();
                return true;
            }
            catch
            {

                return false;
            }
        }

        /// <summary>
        /// The result is a deferred query, so this try only covers building it. Errors raised when
        /// the caller enumerates the query surface at the caller. With onlyActive false, inactive
        /// rows are included. Both branches eager-load NalogVrsta and put the newest ID first.
        /// </summary>
        public IQueryable<Temeljnica> GetAll(bool onlyActive = true)
        {
            IQueryable<Temeljnica> temeljnicas;

            try
            {
                if (onlyActive)
                    temeljnicas = db.Temeljnica.Where(x => x.Aktivan).Include(x => x.NalogVrsta).OrderByDescending(x => x.ID);
                else
                    temeljnicas = db.Temeljnica.Include(x => x.NalogVrsta).Include(x => x.NalogVrsta).OrderByDescending(x => x.ID);
            }
            catch (Exception e)
            {
                temeljnicas = null;
            }

            return temeljnicas;
        }

        /// <summary>
        /// Two flags select one of four filters. With bezArhivske true, only rows without an
        /// ArhivskaGodina_Id are kept. With it false, a row is kept if its Datum falls in the
        /// current year or its ArhivskaGodina_Id equals arhivskaid. When arhivskaid is null, the
        /// HasValue guard makes the archive part false, so only current-year rows remain.
        /// onlyActive adds the Aktivan condition on top.
        /// </summary>
        internal IQueryable<Temeljnica> GetAllBezArhivske(bool onlyActive, bool bezArhivske, int? arhivskaid)
        {
            if (onlyActive)
            {
                if (bezArhivske)
                {
                    return db.Temeljnica.Where(x => x.Aktivan && !x.ArhivskaGodina_Id.HasValue).Include(x => x.NalogVrsta).OrderByDescending(x => x.ID);
                }
                else
                {
                    return db.Temeljnica.Where(x => x.Aktivan &&  (x.Datum.Year == DateTime.Today.Year || (x.ArhivskaGodina_Id.HasValue && x.ArhivskaGodina_Id == arhivskaid))).Include(x => x.NalogVrsta).OrderByDescending(x => x.ID);
                }
            }
            else 
            { 
                if (bezArhivske)
                {
                    return db.Temeljnica.Where(x => !x.ArhivskaGodina_Id.HasValue).Include(x => x.NalogVrsta).OrderByDescending(x => x.ID);
                }
                else
                {
                    return db.Temeljnica.Where(x =>  (x.Datum.Year == DateTime.Today.Year || (x.ArhivskaGodina_Id.HasValue && x.ArhivskaGodina_Id == arhivskaid))).Include(x => x.NalogVrsta).OrderByDescending(x => x.ID);
                }
            }
                
        }

        public bool CheckBrojExistsByVrstaId(int broj, short vrstaTemeljniceID, DateTime date)
        {
            int count;
            bool val;
            try
            {
                // A row is a duplicate when it is active and matches number, NalogVrsta_Id and the
                // Godina column. Godina is compared with date.Year, not with the row's Datum. For
                // example, number 5, type 3 and a date in year Y match any active row with
                // TemeljnicaBroj 5, NalogVrsta_Id 3 and Godina Y.
                count = db.Temeljnica.Where(x => x.Aktivan && x.TemeljnicaBroj == broj && x.NalogVrsta_Id == vrstaTemeljniceID && x.Godina == date.Year).Count();

                if (count == 0)
                    val = false;
                else
                    val = true;
            }
            catch (Exception greska)
            {
                Console.WriteLine("Greška CheckBrojTemeljnice: " + greska.Message);
                // A failed query reports the number as taken, so a caller that blocks duplicates
                // also blocks the save when the database cannot be checked.
                val = true;
            }
            return val;
        }

        /// <summary>
        /// Same check as the overload above, but run on the caller's context. Here a failure
        /// returns null, so the caller can tell "could not check" apart from "exists".
        /// </summary>
        public bool? CheckBrojExistsByVrstaId(int broj, short vrstaTemeljniceID, DateTime date, EvvarenDataContext dbTemeljnica)
        {
            int count;
            bool? val;
            try
            {
                count = dbTemeljnica.Temeljnica.Where(x => x.Aktivan && x.TemeljnicaBroj == broj && x.NalogVrsta_Id == vrstaTemeljniceID && x.Godina == date.Year).Count();

                if (count == 0)
                    val = false;
                else
                    val = true;
            }
            catch (Exception greska)
            {
                Console.WriteLine("Greška CheckBrojTemeljnice: " + greska.Message);
                val = null;
            }
            return val;
        }

        public Temeljnica GetByID(int id)
        {
            Temeljnica temeljnica;
            try
            {
                // An inactive row is returned as null, the same as a missing ID.
                temeljnica = db.Temeljnica.Where(x => x.ID == id && x.Aktivan).FirstOrDefault();
            }
            catch (Exception e)
            {
                Console.WriteLine("GetByID error: " + e.Message);
                temeljnica = null;
            }

            return temeljnica;
        }

        public int GetLastBrojByVrstaID(int vrstaID, int godina)
        {
            int lastBroj;
            try
            {
                // TemeljnicaBroj is assigned to a plain int, so Max over an empty set fails when
                // it materialises. The catch turns that into 0, which makes 0 the "last" number of
                // a year and type that has no rows yet.
                lastBroj = db.Temeljnica.Where(x => x.Aktivan && x.Godina == godina && x.NalogVrsta_Id == vrstaID).Max(x => x.TemeljnicaBroj);
            }
            catch (Exception e)
            {
                lastBroj = 0;
            }

            return lastBroj;
        }

        /// <summary>
        /// Both maxima start at 0 and keep that value when their query fails, for example on an
        /// empty set. The larger of the two plus one is returned. Example: Temeljnica max 12 and
        /// flagged TemeljnicaRadna max 15 give 16; a Radna max of 10 gives 13; no rows anywhere
        /// gives 1.
        /// </summary>
        public int GetNextBrojByVrstaID(Int16 vrstaID, int godina, bool brojJednakTemeljnici = false)
        {
            //gelji iz temeljnice 
            Int32? lastBrojTemeljnica = 0;

            //dohvacamo iz radne
            Int32? lastBrojRadna = 0;

            int nextBroj;

            try
            {
                try
                {
                    lastBrojTemeljnica = db.Temeljnica.Where(x => x.Aktivan && x.Godina == godina && x.NalogVrsta_Id == vrstaID).Max(x => x.TemeljnicaBroj);
                }
                catch (Exception greska)
                {
                    Console.WriteLine("Greška:" + greska.Message);
                }

                try
                {
                    // Only TemeljnicaRadna rows with BrojJednakProknjizenoj set are counted. This
                    // is the flag the move methods set when a working copy keeps the posted row's
                    // number, so such reused numbers are not handed out again.
                    lastBrojRadna = db.TemeljnicaRadna.Where(x => x.Aktivan && x.Godina == godina && x.NalogVrsta_Id == vrstaID && x.BrojJednakProknjizenoj == true).Max(x => x.TemeljnicaBroj);
                }
                catch (Exception greska)
                {
                    Console.WriteLine("Greška:" + greska.Message);
                }

                // The lifted comparison is false when either side is null, so a null Radna maximum
                // falls through to the Temeljnica maximum.
                if (lastBrojRadna > lastBrojTemeljnica && lastBrojRadna != null)
                {
                    nextBroj = lastBrojRadna.Value + 1;
                }
                else if (lastBrojRadna == null)
                {
                    // If lastBrojTemeljnica were null here, .Value would throw and the outer catch
                    // would return 1.
                    nextBroj = lastBrojTemeljnica.Value + 1;
                }
                else
                {
                    nextBroj = lastBrojTemeljnica.Value + 1;
                }
            }
            catch (Exception e)
            {
                nextBroj = 1;
            }

            return nextBroj;
        }

        /// <summary>
        /// Same numbering rule as the overload above, read through the caller's context. The result
        /// is nullable only by type: every path shown assigns a number, and a failure again yields
        /// 1.
        /// </summary>
        public int? GetNextBrojByVrstaID(Int16 vrstaID, int godina,EvvarenDataContext dbTemeljnica, bool brojJednakTemeljnici = false)
        {
            //gelji iz temeljnice 
            Int32? lastBrojTemeljnica = 0;

            //dohvacamo iz radne
            Int32? lastBrojRadna = 0;

            int? nextBroj;

            try
            {
                try
                {
                    lastBrojTemeljnica = dbTemeljnica.Temeljnica.Where(x => x.Aktivan && x.Godina == godina && x.NalogVrsta_Id == vrstaID).Max(x => x.TemeljnicaBroj);
                }
                catch (Exception greska)
                {
                    Console.WriteLine("Greška:" + greska.Message);
                }

                try
                {
                    lastBrojRadna = dbTemeljnica.TemeljnicaRadna.Where(x => x.Aktivan && x.Godina == godina && x.NalogVrsta_Id == vrstaID && x.BrojJednakProknjizenoj == true).Max(x => x.TemeljnicaBroj);
                }
                catch (Exception greska)
                {
                    Console.WriteLine("Greška:" + greska.Message);
                }

                if (lastBrojRadna > lastBrojTemeljnica && lastBrojRadna != null)
                {
                    nextBroj = lastBrojRadna + 1;
                }
                else if (lastBrojRadna == null)
                {
                    nextBroj = lastBrojTemeljnica.Value + 1;
                }
                else
                {
                    nextBroj = lastBrojTemeljnica.Value + 1;
                }
            }
            catch (Exception e)
            {
                nextBroj = 1;
            }

            return nextBroj;
        }

        /// <summary>
        /// Single throws when no row has item.ID, and the catch reports that as false. Inactive
        /// rows can still be updated, because this lookup does not filter on Aktivan.
        /// </summary>
        public bool Update(Temeljnica item)
        {
            try
            {
                var update = db.Temeljnica.Where(x => x.ID == item.ID);

                Temeljnica oldItem = update.Single();

                if (oldItem == null)
                {
                    return false;
                }
                else
                {
                    // SetValues copies every scalar property of item onto the tracked row,
                    // including Aktivan and the Virtual columns. Navigation properties are not
                    // copied, so related entities do not change here.
                    db.Entry(oldItem).CurrentValues.SetValues(item);

                    db.SaveChanges();
                    return true;
                }
            }
            catch(Exception greska)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a fresh entity from selected fields instead of adding item itself, so the
        /// caller's object is never attached to db. ID is not copied and comes from the database on
        /// insert.
        /// </summary>
        public bool AddTemeljnica(Temeljnica item)
        {
            try
            {
                Temeljnica temeljnica = new Temeljnica();
                temeljnica.Aktivan = item.Aktivan;
                temeljnica.StvorioOperater_Id = item.StvorioOperater_Id;
                temeljnica.Datum = item.Datum;
                temeljnica.Godina = item.Godina;
                temeljnica.Mjesec = item.Mjesec;
                temeljnica.NalogVrsta_Id = item.NalogVrsta_Id;
                temeljnica.Opis = item.Opis;
                // Whatever the caller passed, a new row starts with no deactivation operator or
                // date and with Status true.
                temeljnica.PostavioNeaktivan_Operater_Id = null;
                temeljnica.PrviUnos = item.PrviUnos;
                temeljnica.TemeljnicaBroj = item.TemeljnicaBroj;
                temeljnica.DatumNeaktivan = null;
                temeljnica.Status = true;
                temeljnica.BrojRadneJednakBrojProknjizene = item.BrojRadneJednakBrojProknjizene;

                temeljnica.DatumVrijemeKnjizenja = item.DatumVrijemeKnjizenja;

                db.Temeljnica.Add(temeljnica);
                db.SaveChanges();
                return true;
            }
            catch (Exception greska)
            {
                Console.WriteLine("greska je : " + greska.Message);
                return false;
            }
        }

        /// <summary>
        /// Like AddTemeljnica, but it also copies Operater and the Virtual summary columns. It
        /// returns the database-generated ID, which SaveChanges writes back into temeljnica.ID. The
        /// value -1 signals failure.
        /// </summary>
        public int AddTemeljnicaAndReturnID(Temeljnica item)
        {
            try
            {
                Temeljnica temeljnica = new Temeljnica();
                temeljnica.Aktivan = item.Aktivan;
                temeljnica.StvorioOperater_Id = item.StvorioOperater_Id;
                temeljnica.Datum = item.Datum;
                temeljnica.Godina = item.Godina;
                temeljnica.Mjesec = item.Mjesec;
                temeljnica.NalogVrsta_Id = item.NalogVrsta_Id;
                temeljnica.Opis = item.Opis;
                temeljnica.PostavioNeaktivan_Operater_Id = null;
                temeljnica.PrviUnos = item.PrviUnos;
                temeljnica.TemeljnicaBroj = item.TemeljnicaBroj;
                temeljnica.DatumNeaktivan = null;
                temeljnica.Status = true;
                temeljnica.BrojRadneJednakBrojProknjizene = item.BrojRadneJednakBrojProknjizene;
                temeljnica.Operater = item.Operater;
                temeljnica.DatumVrijemeKnjizenja = item.DatumVrijemeKnjizenja;

                // The summary values come from item's ...Exp properties. If any of them fails, the
                // inner catch leaves the remaining Virtual fields at their defaults, and the
                // insert still goes ahead.
                try
                {
                    temeljnica.VirtualBrojStavkiTemeljnice = Convert.ToInt32(item.BrojStavkiTemeljniceExp);
                    temeljnica.VirtualTemeljnicaBroj = item.TemeljnicaBrojExp;
                    temeljnica.VirtualTemeljnicaDuguje = item.TemeljnicaDugujeDecimalExp;
                    temeljnica.VirtualTemeljnicaDugujeEUR = item.TemeljnicaDugujeEURDecimalExp;
                    temeljnica.VirtualTemeljnicaBroj = item.TemeljnicaBrojExp;
                    // Saldo is debit minus credit: Duguje 1000.00 and Potrazuje 250.00 give
                    // 750.00.
                    temeljnica.VirtualTemeljnicaSaldo = item.TemeljnicaDugujeDecimalExp - item.TemeljnicaPotrazujeDecimalExp;
                    temeljnica.VirtualTemeljnicaSaldoEUR = item.TemeljnicaDugujeEURDecimalExp - item.TemeljnicaPotrazujeEURDecimalExp;
                }
                catch (Exception greska)
                {

                }

                db.Temeljnica.Add(temeljnica);
                db.SaveChanges();
                return temeljnica.ID;
            }
            catch (Exception greska)
            {
                Console.WriteLine("greska je : " + greska.Message);
                return -1;
            }
        }

        /// <summary>
        /// Same copy as the overload above, but added and saved through the caller's context, so
        /// its SaveChanges also writes anything else pending there. Failure returns null instead of
        /// -1.
        /// </summary>
        public Int32? AddTemeljnicaAndReturnID(Temeljnica item,EvvarenDataContext dbTemeljnica)
        {
            try
            {
                Temeljnica temeljnica = new Temeljnica();
                temeljnica.Aktivan = item.Aktivan;
                temeljnica.StvorioOperater_Id = item.StvorioOperater_Id;
                temeljnica.Datum = item.Datum;
                temeljnica.Godina = item.Godina;
                temeljnica.Mjesec = item.Mjesec;
                temeljnica.NalogVrsta_Id = item.NalogVrsta_Id;
                temeljnica.Opis = item.Opis;
                temeljnica.PostavioNeaktivan_Operater_Id = null;
                temeljnica.PrviUnos = item.PrviUnos;
                temeljnica.TemeljnicaBroj = item.TemeljnicaBroj;
                temeljnica.DatumNeaktivan = null;
                temeljnica.Status = true;
                temeljnica.BrojRadneJednakBrojProknjizene = item.BrojRadneJednakBrojProknjizene;

                temeljnica.Operater = item.Operater;
                temeljnica.DatumVrijemeKnjizenja = item.DatumVrijemeKnjizenja;
                try
                {
                    temeljnica.VirtualBrojStavkiTemeljnice = Convert.ToInt32(item.BrojStavkiTemeljniceExp);
                    temeljnica.VirtualTemeljnicaBroj = item.TemeljnicaBrojExp;
                    temeljnica.VirtualTemeljnicaDuguje = item.TemeljnicaDugujeDecimalExp;
                    temeljnica.VirtualTemeljnicaDugujeEUR = item.TemeljnicaDugujeEURDecimalExp;
                    temeljnica.VirtualTemeljnicaBroj = item.TemeljnicaBrojExp;
                    temeljnica.VirtualTemeljnicaSaldo = item.TemeljnicaDugujeDecimalExp - item.TemeljnicaPotrazujeDecimalExp;
                    temeljnica.VirtualTemeljnicaSaldoEUR = item.TemeljnicaDugujeEURDecimalExp - item.TemeljnicaPotrazujeEURDecimalExp;
                }
                catch (Exception greska)
                {

                }
                dbTemeljnica.Temeljnica.Add(temeljnica);
                dbTemeljnica.SaveChanges();
                return temeljnica.ID;
            }
            catch (Exception greska)
            {
                Console.WriteLine("greska je : " + greska.Message);
                return null;
            }
        }

        /// <summary>
        /// Moves an active Temeljnica into a new TemeljnicaRadna, copying its header and journal
        /// rows. The steps run in order and each one writes on its own. A later failure therefore
        /// leaves earlier steps written and returns false.
        /// </summary>
        internal bool MoveTemeljnicaToRadnaWithAllData(int temeljnicaID)
        {
            try
            {
                // A missing or already inactive row ends the move with false before anything is
                // written.
                Temeljnica temeljnica = db.Temeljnica.Where(x => x.Aktivan && x.ID == temeljnicaID).FirstOrDefault();

                if (temeljnica == null)
                    return false;

                // This change is only tracked here. It reaches the database at the first
                // db.SaveChanges below, which is either inside the ProtokolIzvod loop or the save
                // near the end.
                temeljnica.Aktivan = false;


                // The working copy takes the header fields. BrojIzTemeljnice keeps the original
                // number, and PrviUnos is false.
                TemeljnicaRadna temeljnicaRadna = new TemeljnicaRadna();

                temeljnicaRadna.BrojIzTemeljnice = temeljnica.TemeljnicaBroj;
                temeljnicaRadna.NalogVrsta_Id = temeljnica.NalogVrsta_Id;
                temeljnicaRadna.Aktivan = true;
                temeljnicaRadna.StvorioOperater_Id = temeljnica.StvorioOperater_Id;
                temeljnicaRadna.Datum = temeljnica.Datum;
                temeljnicaRadna.Godina = temeljnica.Godina;
                temeljnicaRadna.Mjesec = temeljnica.Mjesec;
                temeljnicaRadna.Opis = temeljnica.Opis;
                temeljnicaRadna.PrviUnos = false;
                temeljnicaRadna.Operater = temeljnica.Operater;

                //ako je polje postavljeno na true, onda automatski dodajemo broj radne jednak proknjizenoj
                if (temeljnica.BrojRadneJednakBrojProknjizene == true)
                {
                    temeljnicaRadna.TemeljnicaBroj = temeljnica.TemeljnicaBroj;
                    temeljnicaRadna.BrojJednakProknjizenoj = true;
                }
                else
                {
                    temeljnicaRadna.TemeljnicaBroj = DSTemeljnicaRadna.GetNextBrojByVrstaID(temeljnicaRadna.NalogVrsta_Id, temeljnicaRadna.Godina);
                    temeljnicaRadna.BrojJednakProknjizenoj = false;
                }

                // The new TemeljnicaRadna is inserted through DSTemeljnicaRadna rather than
                // through db. A null result stops the move before any journal rows are touched.
                var temeljnicaRadnaID = DSTemeljnicaRadna.AddRadnaTemeljnicaWithReturnID(temeljnicaRadna);

                if (temeljnicaRadnaID == null)
                    return false;

                var stavkeTemeljnice = db.Dnevnik.Where(x => x.Aktivan && x.Temeljnica_Id == temeljnicaID).ToList();

                int trid = (int)temeljnicaRadnaID;

                try
                {
                    // The statements run over a separate SqlConnection built from
                    // ConnectionStringData.ConnStrEvvarenData, not over db's connection.
                    using (SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(ConnectionStringData.ConnStrEvvarenData))
                    using (SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand("", sqlConnection))
                    {
                        // Sends one batch of two statements. The INSERT ... SELECT copies every
                        // Dnevnik row of this Temeljnica, whatever its Aktivan value, into
                        // DnevnikRadna with Temeljnica_Id replaced by the new radna ID. The UPDATE
                        // then deactivates those Dnevnik rows, stamps DatumNeaktivan and clears
                        // VezniBrojDokmentaEvvarenOS. Both column lists must stay in the same
                        // order. Unlike the context overload, this one does not copy VrstaRacuna.
                        sqlCommand.CommandText = @"
	                    INSERT INTO 
	                    [DnevnikRadna]
                        ([Temeljnica_Id]
                        ,[KnjigaUra_Id]
                        ,[KnjigaIra_Id]
                        ,[Uplata_Id]
	                    ,[Konto_Id]
                        ,[Duguje]
                        ,[Potrazuje]
                        ,[DugujeDevizno]
                        ,[PotrazujeDevizno]
                        ,[Valuta_Id]
                        ,[TecajVrijednost]
                        ,[DatumDokumenta]
                        ,[MjestoTroska_Id]
                        ,[Opis]
                        ,[Aktivan]
                        ,[DevizniZapis]
                        ,[BrojDokumenta]
                        ,[DatumPDV]
                        ,[VezniBrojDokumenta]
                        ,[BlagajnaStavke_Id]
                        ,[BlagajnaUplIspl_Id]
                        ,[Partner_Id]
                        ,[UvozIzDatotekeNaziv]
                        ,[UvozIzDatotekeDatumVrijeme]
                        ,[Drzava_Id]
                        ,[KnjizenjeUplataPovrat]
                        ,[TecRazlikaStavkaId],
                        ProjektId,
                        DugujeEUR,
                        PotrazujeEUR,
                        ProtukontoGUID,
                        ProtukontoId,
                        ValutaEURId, TecajVrijednostEUR, VezniBrojDokmentaEvvarenOS)
  
                        SELECT " + trid.ToString() + @"
                      ,[KnjigaUra_Id]
                        ,[KnjigaIra_Id]
                        ,[Uplata_Id]
	                    ,[Konto_Id]
                        ,[Duguje]
                        ,[Potrazuje]
                        ,[DugujeDevizno]
                        ,[PotrazujeDevizno]
                        ,[Valuta_Id]
                        ,[TecajVrijednost]
                        ,[DatumDokumenta]
                        ,[MjestoTroska_Id]
                        ,[Opis]
                        ,[Aktivan]
                        ,[DevizniZapis]
                        ,[BrojDokumenta]
                        ,[DatumPDV]
                        ,[VezniBrojDokumenta]
                        ,[BlagajnaStavke_Id]
                        ,[BlagajnaUplIspl_Id]
                        ,[Partner_Id]
                        ,[UvozIzDatotekeNaziv]
                        ,[UvozIzDatotekeDatumVrijeme]
                        ,[Drzava_Id]
                        ,[KnjizenjeUplataPovrat]
                        ,[TecRazlikaStavkaId],
                        ProjektId,
                        DugujeEUR,
                        PotrazujeEUR,
                        ProtukontoGUID,
                        ProtukontoId,
                        ValutaEURId, TecajVrijednostEUR, VezniBrojDokmentaEvvarenOS
   
                       FROM Dnevnik where Temeljnica_Id = " + temeljnicaID.ToString() +
                        @"
                    UPDATE Dnevnik SET Aktivan = 0, DatumNeaktivan = GETDATE(), VezniBrojDokmentaEvvarenOS = NULL WHere Temeljnica_Id = " + temeljnicaID.ToString();

                        sqlCommand.Connection.Open();

                        sqlCommand.ExecuteNonQuery();
                    }
                } 
                catch (Exception greska)
                {
                    // When the copy fails, the new working copy is set inactive through
                    // DSTemeljnicaRadna. db.SaveChanges has not run yet, so the Temeljnica's
                    // deactivation is still only tracked.
                    temeljnicaRadna.Aktivan = false;
                    DSTemeljnicaRadna.Update(temeljnicaRadna);
                    return false;
                }

                try
                {
                    // Links every active ProtokolIzvod of the Temeljnica to the new working copy.
                    // The first SaveChanges in the loop also writes the Temeljnica's Aktivan =
                    // false. Errors here are only logged, and the move carries on.
                    List<ProtokolIzvod> listaPiTemeljnice = db.ProtokolIzvod.Where(x => x.Aktivan && x.TemeljnicaId != null && x.TemeljnicaId == temeljnica.ID).ToList();

                    foreach (var p in listaPiTemeljnice)
                    {
                        p.RadnaTemeljnicaId = temeljnicaRadnaID;
                        db.SaveChanges();
                    }
                }
                catch (Exception greska)
                {
                    Console.WriteLine(greska.Message);
                }

                try
                {
                    using (SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(ConnectionStringData.ConnStrEvvarenData))
                    using (SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand("", sqlConnection))
                    {
                        // Recomputes the cached summaries from active journal rows. The Temeljnica
                        // side now counts 0 and sums 0, because its Dnevnik rows were just
                        // deactivated. The Temeljnica UPDATE requires t.aktivan = 1 in the
                        // database.
                        sqlCommand.CommandText = @" UPDATE Temeljnica SET 
 
         VirtualBrojStavkiTemeljnice            = (SELECT COUNT(*) FROM Dnevnik where Temeljnica_Id = t.ID and aktivan = 1),
         VirtualTemeljnicaDuguje                = COALESCE((SELECT SUM(Duguje) FROM Dnevnik where Temeljnica_Id = t.ID and aktivan = 1),0),
         VirtualTemeljnicaDugujeEUR             = COALESCE((SELECT SUM(DugujeEUR) FROM Dnevnik where Temeljnica_Id = t.ID and aktivan = 1),0),
         VirtualTemeljnicaPotrazuje             = COALESCE((SELECT SUM(Potrazuje) FROM Dnevnik where Temeljnica_Id = t.ID and aktivan = 1),0),
         VirtualTemeljnicaPotrazujeEUR          = COALESCE((SELECT SUM(PotrazujeEUR) FROM Dnevnik where Temeljnica_Id = t.ID and aktivan = 1),0),
         
         VirtualTemeljnicaSaldoEUR                 = COALESCE((SELECT SUM(DugujeEUR - PotrazujeEUR) FROM Dnevnik where Temeljnica_Id = t.ID and aktivan = 1),0),
         VirtualTemeljnicaBroj                  = COALESCE(ltrim((SELECT Sifra from nalogvrsta where Id = t.NalogVrsta_Id))+'/'+REPLICATE('0',5-LEN(RTRIM(t.TemeljnicaBroj)))+RTRIM(t.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2),'')
 
         from Temeljnica t where t.aktivan      = 1 and t.Id = " 
                                +
                       temeljnicaID.ToString()
                       + @"


         UPDATE TemeljnicaRadna SET 
 
         VirtualBrojStavkiTemeljnice            = (SELECT COUNT(*) FROM DnevnikRadna where Temeljnica_Id = t.ID and aktivan = 1),
         VirtualTemeljnicaDuguje                = COALESCE((SELECT SUM(Duguje) FROM DnevnikRadna where Temeljnica_Id = t.ID and aktivan = 1),0),
         VirtualTemeljnicaDugujeEUR             = COALESCE((SELECT SUM(DugujeEUR) FROM DnevnikRadna where Temeljnica_Id = t.ID and aktivan = 1),0),
         VirtualTemeljnicaPotrazuje             = COALESCE((SELECT SUM(Potrazuje) FROM DnevnikRadna where Temeljnica_Id = t.ID and aktivan = 1),0),
         VirtualTemeljnicaPotrazujeEUR          = COALESCE((SELECT SUM(PotrazujeEUR) FROM DnevnikRadna where Temeljnica_Id = t.ID and aktivan = 1),0),
         VirtualTemeljnicaSaldo                 = COALESCE((SELECT SUM(Duguje - Potrazuje) FROM DnevnikRadna where Temeljnica_Id = t.ID and aktivan = 1),0),
         VirtualTemeljnicaSaldoEUR              = COALESCE((SELECT SUM(DugujeEUR - PotrazujeEUR) FROM DnevnikRadna where Temeljnica_Id = t.ID and aktivan = 1),0),
         VirtualTemeljnicaBroj                  = COALESCE(ltrim((SELECT Sifra from nalogvrsta where Id = t.NalogVrsta_Id))+'/'+REPLICATE('0',5-LEN(RTRIM(t.TemeljnicaBroj)))+RTRIM(t.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2),'')
 
         from TemeljnicaRadna t where t.aktivan = 1 and t.Id = " + trid.ToString();


                        sqlCommand.Connection.Open();

                        sqlCommand.ExecuteNonQuery();
                    }
                }
                catch (Exception greska)
                {

                }

                    // Writes the Temeljnica's Aktivan = false if the ProtokolIzvod loop did not
                    // already save it, together with any other change pending in db.
                    db.SaveChanges();

                    // ako je knjizenje tecajnih razlika...
                    if (temeljnica.NalogVrsta.TemTecajnihRazlika == true)
                    {
                        var tecajnaRazlikaZaglavlje = DSTecRazlike.GetTecRazlikeStavkeByTemeljnicaID(temeljnica.ID);

                        if (tecajnaRazlikaZaglavlje != null)
                        {
                            tecajnaRazlikaZaglavlje.Temeljnica_Id = null;
                            tecajnaRazlikaZaglavlje.RadnaTemeljnicaId = trid;

                            DSTecRazlike.UpdateTecRazlikaZaglavlje(tecajnaRazlikaZaglavlje);
                        }
                    }

                    return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Same move as the overload above, but every read, write and raw SQL statement goes
        /// through the caller's context. The order also differs: ProtokolIzvod rows are repointed
        /// before the journal copy, and a failure there returns false.
        /// </summary>
        internal bool MoveTemeljnicaToRadnaWithAllData(int temeljnicaID, EvvarenDataContext dbTemeljnica)
        {
            try
            {
                Temeljnica temeljnica = dbTemeljnica.Temeljnica.Where(x => x.Aktivan && x.ID == temeljnicaID).FirstOrDefault();

                if (temeljnica == null)
                    return false;

                // Tracked only in dbTemeljnica until one of its SaveChanges calls runs, which can
                // be the first save in the ProtokolIzvod loop.
                temeljnica.Aktivan = false;


                TemeljnicaRadna temeljnicaRadna = new TemeljnicaRadna();

                temeljnicaRadna.BrojIzTemeljnice = temeljnica.TemeljnicaBroj;
                temeljnicaRadna.NalogVrsta_Id = temeljnica.NalogVrsta_Id;
                temeljnicaRadna.Aktivan = true;
                temeljnicaRadna.StvorioOperater_Id = temeljnica.StvorioOperater_Id;
                temeljnicaRadna.Datum = temeljnica.Datum;
                temeljnicaRadna.Godina = temeljnica.Godina;
                temeljnicaRadna.Mjesec = temeljnica.Mjesec;
                temeljnicaRadna.Opis = temeljnica.Opis;
                temeljnicaRadna.PrviUnos = false;
                temeljnicaRadna.Operater = temeljnica.Operater;
                //ako je polje postavljeno na true, onda automatski dodajemo broj radne jednak proknjizenoj
                if (temeljnica.BrojRadneJednakBrojProknjizene == true)
                {
                    temeljnicaRadna.TemeljnicaBroj = temeljnica.TemeljnicaBroj;
                    temeljnicaRadna.BrojJednakProknjizenoj = true;
                }
                else
                {
                    // Asks DSTemeljnicaRadna for the next number through the same context, so rows
                    // that context has tracked but not saved are not part of a database query.
                    temeljnicaRadna.TemeljnicaBroj = DSTemeljnicaRadna.GetNextBrojByVrstaID(temeljnicaRadna.NalogVrsta_Id, temeljnicaRadna.Godina, dbTemeljnica);
                    temeljnicaRadna.BrojJednakProknjizenoj = false;
                }

                var temeljnicaRadnaID = DSTemeljnicaRadna.AddRadnaTemeljnicaWithReturnID(temeljnicaRadna, dbTemeljnica);

                if (temeljnicaRadnaID == null)
                    return false;

                try
                {
                    // Each SaveChanges in this loop commits everything pending in dbTemeljnica,
                    // including the Temeljnica's Aktivan = false, before any journal rows move.
                    var listaPiTemeljnice = dbTemeljnica.ProtokolIzvod.Where(x => x.Aktivan && x.TemeljnicaId != null && x.TemeljnicaId == temeljnica.ID).ToList();

                    foreach (var p in listaPiTemeljnice)
                    {
                        p.RadnaTemeljnicaId = (int)temeljnicaRadnaID;
                        dbTemeljnica.SaveChanges();
                    }
                }
                catch (Exception greska)
                {
                    return false;
                }

                if (temeljnicaRadnaID == null)
                    return false;

               

                var stavkeTemeljnice = dbTemeljnica.Dnevnik.Where(x => x.Aktivan && x.Temeljnica_Id == temeljnicaID).ToList();

               

                int trid = (int)temeljnicaRadnaID;


                try
                {
                    // ExecuteSqlCommand runs the copy-then-deactivate batch on the context's own
                    // database connection. The batch matches the one in the overload above, but
                    // the column lists also carry VrstaRacuna.
                    dbTemeljnica.Database.ExecuteSqlCommand(
                    @"
	                    INSERT INTO 
	                    [DnevnikRadna]
                        ([Temeljnica_Id]
                        ,[KnjigaUra_Id]
                        ,[KnjigaIra_Id]
                        ,[Uplata_Id]
	                    ,[Konto_Id]
                        ,[Duguje]
                        ,[Potrazuje]
                        ,[DugujeDevizno]
                        ,[PotrazujeDevizno]
                        ,[Valuta_Id]
                        ,[TecajVrijednost]
                        ,[DatumDokumenta]
                        ,[MjestoTroska_Id]
                        ,[Opis]
                        ,[Aktivan]
                        ,[DevizniZapis]
                        ,[BrojDokumenta]
                        ,[DatumPDV]
                        ,[VezniBrojDokumenta]
                        ,[BlagajnaStavke_Id]
                        ,[BlagajnaUplIspl_Id]
                        ,[Partner_Id]
                        ,[UvozIzDatotekeNaziv]
                        ,[UvozIzDatotekeDatumVrijeme]
                        ,[Drzava_Id]
                        ,[KnjizenjeUplataPovrat]
                        ,[TecRazlikaStavkaId],
                        ProjektId,
                        DugujeEUR,
                        PotrazujeEUR,
                        ProtukontoGUID,
                        ProtukontoId,
                        ValutaEURId, TecajVrijednostEUR, VezniBrojDokmentaEvvarenOS, VrstaRacuna)
  
                        SELECT " + trid.ToString() + @"
                      ,[KnjigaUra_Id]
                        ,[KnjigaIra_Id]
                        ,[Uplata_Id]
	                    ,[Konto_Id]
                        ,[Duguje]
                        ,[Potrazuje]
                        ,[DugujeDevizno]
                        ,[PotrazujeDevizno]
                        ,[Valuta_Id]
                        ,[TecajVrijednost]
                        ,[DatumDokumenta]
                        ,[MjestoTroska_Id]
                        ,[Opis]
                        ,[Aktivan]
                        ,[DevizniZapis]
                        ,[BrojDokumenta]
                        ,[DatumPDV]
                        ,[VezniBrojDokumenta]
                        ,[BlagajnaStavke_Id]
                        ,[BlagajnaUplIspl_Id]
                        ,[Partner_Id]
                        ,[UvozIzDatotekeNaziv]
                        ,[UvozIzDatotekeDatumVrijeme]
                        ,[Drzava_Id]
                        ,[KnjizenjeUplataPovrat]
                        ,[TecRazlikaStavkaId],
                        ProjektId,
                        DugujeEUR,
                        PotrazujeEUR,
                        ProtukontoGUID,
                        ProtukontoId,
                        ValutaEURId, TecajVrijednostEUR, VezniBrojDokmentaEvvarenOS, VrstaRacuna
   
                        FROM Dnevnik where Temeljnica_Id = " + temeljnicaID.ToString() +
                                       @" UPDATE Dnevnik SET Aktivan = 0, DatumNeaktivan = GETDATE(), VezniBrojDokmentaEvvarenOS = NULL WHere Temeljnica_Id = " + temeljnicaID.ToString());


                   

                }
                catch(Exception greska)
                {
                    // Marks the new working copy inactive through the caller's context and stops.
                    // Changes that the ProtokolIzvod loop already saved stay in place.
                    temeljnicaRadna.Aktivan = false;
                    DSTemeljnicaRadna.Update(temeljnicaRadna, dbTemeljnica);
                    return false;
                }

                try
                {
                    // Recomputes the cached Virtual columns of both rows from active journal rows,
                    // with the same formulas and number format as the overload above. Failures are
                    // swallowed, so stale summaries do not stop the move.
                    dbTemeljnica.Database.ExecuteSqlCommand(@" UPDATE Temeljnica SET 
 
                         VirtualBrojStavkiTemeljnice            = (SELECT COUNT(*) FROM Dnevnik where Temeljnica_Id = t.ID and aktivan = 1),
                         VirtualTemeljnicaDuguje                = COALESCE((SELECT SUM(Duguje) FROM Dnevnik where Temeljnica_Id = t.ID and aktivan = 1),0),
                         VirtualTemeljnicaDugujeEUR             = COALESCE((SELECT SUM(DugujeEUR) FROM Dnevnik where Temeljnica_Id = t.ID and aktivan = 1),0),
                         VirtualTemeljnicaPotrazuje             = COALESCE((SELECT SUM(Potrazuje) FROM Dnevnik where Temeljnica_Id = t.ID and aktivan = 1),0),
                         VirtualTemeljnicaPotrazujeEUR          = COALESCE((SELECT SUM(PotrazujeEUR) FROM Dnevnik where Temeljnica_Id = t.ID and aktivan = 1),0),
         
                         VirtualTemeljnicaSaldoEUR                 = COALESCE((SELECT SUM(DugujeEUR - PotrazujeEUR) FROM Dnevnik where Temeljnica_Id = t.ID and aktivan = 1),0),
                         VirtualTemeljnicaBroj                  = COALESCE(ltrim((SELECT Sifra from nalogvrsta where Id = t.NalogVrsta_Id))+'/'+REPLICATE('0',5-LEN(RTRIM(t.TemeljnicaBroj)))+RTRIM(t.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2),'')
 
                    from Temeljnica t where t.aktivan      = 1 and t.Id = "
            +
                       temeljnicaID.ToString()
            + @"

                    UPDATE TemeljnicaRadna SET 
 
                         VirtualBrojStavkiTemeljnice            = (SELECT COUNT(*) FROM DnevnikRadna where Temeljnica_Id = t.ID and aktivan = 1),
                         VirtualTemeljnicaDuguje                = COALESCE((SELECT SUM(Duguje) FROM DnevnikRadna where Temeljnica_Id = t.ID and aktivan = 1),0),
                         VirtualTemeljnicaDugujeEUR             = COALESCE((SELECT SUM(DugujeEUR) FROM DnevnikRadna where Temeljnica_Id = t.ID and aktivan = 1),0),
                         VirtualTemeljnicaPotrazuje             = COALESCE((SELECT SUM(Potrazuje) FROM DnevnikRadna where Temeljnica_Id = t.ID and aktivan = 1),0),
                         VirtualTemeljnicaPotrazujeEUR          = COALESCE((SELECT SUM(PotrazujeEUR) FROM DnevnikRadna where Temeljnica_Id = t.ID and aktivan = 1),0),
                         VirtualTemeljnicaSaldo                 = COALESCE((SELECT SUM(Duguje - Potrazuje) FROM DnevnikRadna where Temeljnica_Id = t.ID and aktivan = 1),0),
                         VirtualTemeljnicaSaldoEUR              = COALESCE((SELECT SUM(DugujeEUR - PotrazujeEUR) FROM DnevnikRadna where Temeljnica_Id = t.ID and aktivan = 1),0),
                         VirtualTemeljnicaBroj                  = COALESCE(ltrim((SELECT Sifra from nalogvrsta where Id = t.NalogVrsta_Id))+'/'+REPLICATE('0',5-LEN(RTRIM(t.TemeljnicaBroj)))+RTRIM(t.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2),'')
 
                    from TemeljnicaRadna t where t.aktivan = 1 and t.Id = " + trid.ToString());
                }
                catch(Exception greska)
                {

                }

                

                // Commits whatever is still pending in the caller's context, such as the
                // Temeljnica deactivation when no ProtokolIzvod row existed.
                dbTemeljnica.SaveChanges();

                // ako je knjizenje tecajnih razlika...
                if (temeljnica.NalogVrsta.TemTecajnihRazlika == true)
                {
                    // Looks up and updates the exchange-difference record through the caller's
                    // context, so the change is written by DSTecRazlike using that context.
                    var tecajnaRazlikaZaglavlje = DSTecRazlike.GetTecRazlikeStavkeByTemeljnicaID(temeljnica.ID, dbTemeljnica);

                    if (tecajnaRazlikaZaglavlje != null)
                    {
                        tecajnaRazlikaZaglavlje.Temeljnica_Id = null;
                        tecajnaRazlikaZaglavlje.RadnaTemeljnicaId = trid;

                        DSTecRazlike.UpdateTecRazlikaZaglavlje(tecajnaRazlikaZaglavlje, dbTemeljnica);
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Counts only rows with Aktivan set, whatever onlyActive holds. An error returns 0, which
        /// looks the same as an empty table.
        /// </summary>
        internal int GetCountTemeljnica(bool onlyActive)
        {
            try
            {
                return db.Temeljnica.Where(x => x.Aktivan).Count();
            }
            catch (Exception greska)
            {
                return 0;
            }
        }

        internal Temeljnica GetTemeljnicaByVrstaSifraAndDatum(string sifra, DateTime datum)
        {
            try
            {
                // Normalises the code by lower-casing it, stripping leading zeros and then
                // trimming spaces. "007A " becomes "7a". Because zeros are stripped before spaces,
                // " 07" becomes "07", not "7". A null sifra throws, and the catch returns null.
                string sifraTrim = sifra.ToLower().TrimStart(new Char[] { '0' }).Trim();
                // Datum must match exactly, time part included. After AsEnumerable, every active
                // row with that Datum is loaded together with its NalogVrsta, and the Sifra
                // comparison runs in memory. With no ordering, the first match in the database's
                // return order wins.
                return db.Temeljnica.Include(x => x.NalogVrsta).Where(x => x.Aktivan && x.Datum == datum).AsEnumerable().FirstOrDefault(x => x.NalogVrsta != null && x.NalogVrsta.Sifra != null && x.NalogVrsta.Sifra.ToLower().TrimStart(new Char[] { '0' }).Trim() == sifraTrim);
            }
            catch (Exception greska)
            {
                Console.WriteLine("Greška:" + greska.Message);
                return null;
            }
        }

        /// <summary>
        /// Only p.ID is read from the argument. The Virtual columns are recomputed from the tracked
        /// row's own ...Exp properties. A missing ID makes Single throw, and that failure, like any
        /// other, is swallowed without a result.
        /// </summary>
        internal void UpdateVirtual(Temeljnica p)
        {
            try
            {
                var update = db.Temeljnica.Where(x => x.ID == p.ID);
                Temeljnica item = update.Single();

                if (item == null)
                {
                    return;
                }

                try
                {
                    // If the count cannot be converted, the previous VirtualBrojStavkiTemeljnice
                    // is kept and the other fields are still updated.
                    item.VirtualBrojStavkiTemeljnice = Convert.ToInt32(item.BrojStavkiTemeljniceExp);
                }
                catch (Exception greska) { }
                // Only the non-EUR summaries are refreshed here. The EUR columns keep their
                // previous values.
                item.VirtualTemeljnicaBroj = item.TemeljnicaBrojExp;
                item.VirtualTemeljnicaDuguje = (Convert.ToDecimal(item.TemeljnicaDugujeExp));
                item.VirtualTemeljnicaPotrazuje = (Convert.ToDecimal(item.TemeljnicaPotrazujeExp));
                item.VirtualTemeljnicaSaldo = (Convert.ToDecimal(item.TemeljnicaSaldoExp));

                db.SaveChanges();

                return;
            }
            catch(Exception greska)
            {

            }
        }
    }
}
