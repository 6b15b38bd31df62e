/*
 * Reads and writes incoming invoice book entries (KnjigaUra) through an Entity Framework context
 * that each instance creates and keeps. Delete and Update work on a tracked row and carry the
 * change on to a linked reverse charge KnjigaIra, to the source Protokol, to active DnevnikRadna
 * rows and, when the entry ends inactive, to a row of the AVEZAG table in a per-user Robno
 * database reached by raw SQL. The overloads that take dbUra do the same work on the caller's
 * context and return false on inner failures instead of ignoring them. The two import methods turn
 * a Protokol into a new numbered KnjigaUra, save it with AddKnjigaURA, build RazradaPorezaUra tax
 * rows, split tax by the year's PDV coefficient and can create a mirror reverse charge KnjigaIra.
 * Most methods catch exceptions, write to the console and return false, null or 0. After saves,
 * the Virtual* columns are refreshed from the entity's saldo and temeljnica members.
 */
using DataEvvarenMain;
using DataServiceFinancijsko.Helpers;
using DataServiceMaticni;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// Service over KnjigaUra rows. The instance holds one context, so rows loaded by one method
    /// stay tracked and any later SaveChanges on the same instance also writes edits left pending
    /// by earlier calls.
    /// </summary>
    class KnjigaURAService
    {
        /// <summary>
        /// Shared context for the methods without a dbUra parameter. GetAllDirect opens its own
        /// SqlConnection instead, and one lookup in UvozProtokolaWithReturnKnjigaID uses a
        /// short-lived context of its own.
        /// </summary>
        EvvarenDataContext db;
        /// <summary>
        /// Each instance gets its own context, so two instances do not see each other's unsaved
        /// changes.
        /// </summary>
        public KnjigaURAService()
        {
            db = new EvvarenDataContext();
        }
        #region Interfejs

        /// <summary>
        /// Soft delete. Sets Aktivan false instead of removing the row, deactivates the linked
        /// reverse charge KnjigaIra, unlinks the source Protokol, saves, and then resets the
        /// matching AVEZAG row. Returns false only when no row has item.Id or when the lookup or
        /// the main save throws. Failures in the reverse charge and AVEZAG steps are ignored, and
        /// the result is still true. korisnikId picks the PostavkeKorisnik row that holds the Robno
        /// connection values.
        /// </summary>
        public bool Delete(KnjigaUra item,string korisnikId="")
        {
            try
            {
                // Only item.Id is used. The tracked row is loaded again, so any other edits on the
                // passed object are not saved by this method.
                KnjigaUra ura = db.KnjigaUra.Where(x => x.Id == item.Id).FirstOrDefault();
                if (ura == null)
                {
                    return false;
                }
                else
                {
                    // Deactivation, not removal. GetByID and GetAll with onlyActive then stop
                    // returning the entry, and the row stays for history and links.
                    ura.Aktivan = false;

                    // If no KnjigaIra has that id, FirstOrDefault gives null and setting Aktivan
                    // throws. This empty catch absorbs that, so the URA is still deactivated.
                    try
                    {
                        if (ura.ReverseChargeIraID != null)
                        {
                            // ReverseChargeIraID is the link that UvozProtokolaWithReturnKnjigaID
                            // stores when it creates the mirror KnjigaIra, so deleting the URA
                            // also deactivates that KnjigaIra.
                            KnjigaIra ira = db.KnjigaIra.Where(x => x.Id == ura.ReverseChargeIraID).FirstOrDefault();
                            ira.Aktivan = false;
                        }
                    }
                    catch (Exception)
                    { }


                    // Undoes what the import methods set on the Protokol: the transfer flag goes
                    // back to false and the back-link to this URA is cleared.
                    if (ura.Protokol_Id != null)
                    {
                        // The cast is safe because of the null check above. This overload goes
                        // through DSProtokol without passing db.
                        var protokol = DSProtokol.GetByID((int)ura.Protokol_Id);
                        if (protokol != null)
                        {
                            protokol.PrebacenURAIRA = false;
                            protokol.PrebacenoKnjigaUraId = null;
                            DSProtokol.Update(protokol);
                        }
                    }
                    // One save writes Aktivan=false on the URA and on the linked KnjigaIra
                    // together. The AVEZAG reset below runs only after this save succeeds.
                    db.SaveChanges();

                    //dodajem jer moram osloboditi FIN


                    #region AVEZAG

                    try
                    {
                        // ura.Aktivan was set to false above and is not changed afterwards, so
                        // this block always runs here. The same check in Update depends on the
                        // value the caller passed.
                        if (!ura.Aktivan)
                        {
                            // The user settings row holds the server, user name, password and
                            // database name of the Robno database that contains AVEZAG. With no
                            // matching row the reset is skipped.
                            var korisnik = db.PostavkeKorisnik.Where(x => x.ID == korisnikId).FirstOrDefault();
                            if (korisnik != null)
                            {
                                string prServer = korisnik.EvvarenRobnoServer;
                                string prUsername = korisnik.EvvarenRobnoUserName;
                                string prPass = korisnik.EvvarenRobnoPass;
                                string prDataBase = korisnik.EvvarenRobnoDBName;

                                // The active VizitEvvarenVeza row for this URA carries the three
                                // AVEZAG key values. Only the first such row is used, so if
                                // several link rows point at the same URA, only one AVEZAG row is
                                // reset.
                                var veze = db.VizitEvvarenVeza.Where(x => x.KnjigaUraId.HasValue && x.Aktivan.HasValue && x.Aktivan.Value == true && x.KnjigaUraId.Value == ura.Id).FirstOrDefault();
                                if (veze != null)
                                {

                                    // Built from the four user values with no empty check. Unlike
                                    // the dbUra overload, empty settings let Open throw, and the
                                    // catch below only logs that.
                                    string CONNECTIONSTRING = DataManager.ConnectionStringData.GenerateConnStringByAllData(prServer, prUsername, prPass, prDataBase);
                                    using (SqlCommand cmd = new SqlCommand("", new SqlConnection(CONNECTIONSTRING)))
                                    {
                                        cmd.Connection.Open();
                                        // Sets PoslanUEvvarenNGFin to 0 and blanks TEMELJNICA on
                                        // the AVEZAG row whose three key columns match the link
                                        // row.
                                        cmd.CommandText = "UPDATE AVEZAG SET PoslanUEvvarenNGFin = 0, TEMELJNICA ='' WHERE PPSSKL = @PPSSKL and PPSVRK = @PPSVRK and PPKBRD = @PPKBRD";
                                        // Casting to object picks the Convert.ToString(object)
                                        // overload, so the link values are sent as text parameters
                                        // whatever their property type is.
                                        cmd.Parameters.AddWithValue("@PPSSKL", Convert.ToString((object)veze.PPSSKL));
                                        // Column PPSVRK is matched against the link's PPKVRK
                                        // property. The names differ between the table and the
                                        // entity.
                                        cmd.Parameters.AddWithValue("@PPSVRK", Convert.ToString((object)veze.PPKVRK));
                                        cmd.Parameters.AddWithValue("@PPKBRD", Convert.ToString((object)veze.PPKBRD));
                                        cmd.ExecuteNonQuery();
                                        cmd.Connection.Close();
                                    }
                                }
                            }




                        }
                    }
                    catch (Exception ex)
                    {

                        // A failed AVEZAG reset is only logged. The deactivation stays saved and
                        // the method returns true.
                        Console.WriteLine("Greška:" + ex.Message);
                    }

                    #endregion AVEZAG




                    return true;
                }
            }
            catch (Exception ex)
            {
                // Reached when the lookup or the main SaveChanges throws. The Protokol change made
                // through DSProtokol before that save is not part of this context's save.
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Same delete on the caller's context dbUra, so the caller decides when its other pending
        /// work is saved. Unlike the other overload, it returns false when the reverse charge
        /// KnjigaIra is missing, when the Protokol update fails or when the AVEZAG update throws.
        /// It returns true early when any Robno setting is empty. A false from the AVEZAG step
        /// comes after the deactivation was already saved.
        /// </summary>
        public bool Delete(KnjigaUra item, EvvarenDataContext dbUra,string korisnikId="")
        {
            try
            {
                KnjigaUra ura = dbUra.KnjigaUra.Where(x => x.Id == item.Id).FirstOrDefault();
                if (ura == null)
                {
                    return false;
                }
                else
                {
                    ura.Aktivan = false;

                    // A missing KnjigaIra makes the assignment throw, and this overload then
                    // returns false before any save. Aktivan=false on ura stays pending in dbUra,
                    // and the caller's next SaveChanges would write it.
                    try
                    {
                        if (ura.ReverseChargeIraID != null)
                        {
                            KnjigaIra ira = dbUra.KnjigaIra.Where(x => x.Id == ura.ReverseChargeIraID).FirstOrDefault();
                            ira.Aktivan = false;
                        }
                    }
                    catch (Exception )
                    {

                        return false;
                    }


                    if (ura.Protokol_Id != null)
                    {
                        // The dbUra overloads keep the Protokol change in the same context, so it
                        // is saved by the SaveChanges below. A false from Update stops the delete
                        // before that save.
                        var protokol = DSProtokol.GetByID((int)ura.Protokol_Id, dbUra);
                        if (protokol != null)
                        {
                            protokol.PrebacenURAIRA = false;
                            protokol.PrebacenoKnjigaUraId = null;
                            var xq = DSProtokol.Update(protokol, dbUra);
                            if (!xq)
                            {
                                return false;
                            }
                        }
                    }
                    // Writes the URA, the KnjigaIra and the Protokol changes in one SaveChanges on
                    // dbUra.
                    dbUra.SaveChanges();

                    //dodajem jer moram osloboditi FIN


                    #region AVEZAG

                    try
                    {
                        if (!ura.Aktivan)
                        {
                            var korisnik = dbUra.PostavkeKorisnik.Where(x => x.ID == korisnikId).FirstOrDefault();
                            if (korisnik != null)
                            {
                                string prServer = korisnik.EvvarenRobnoServer;
                                string prUsername = korisnik.EvvarenRobnoUserName;
                                string prPass = korisnik.EvvarenRobnoPass;
                                string prDataBase = korisnik.EvvarenRobnoDBName;

                                // With any Robno value missing there is no database to connect to,
                                // so the delete counts as complete and no connection is tried.
                                if (string.IsNullOrEmpty(prServer) || string.IsNullOrEmpty(prUsername) || string.IsNullOrEmpty(prPass) || string.IsNullOrEmpty(prDataBase))
                                {
                                    return true;
                                }

                                // Same link lookup as in the other overload. Only the first active
                                // link row for this URA is used.
                                var veze = dbUra.VizitEvvarenVeza.Where(x => x.KnjigaUraId.HasValue && x.Aktivan.HasValue && x.Aktivan.Value == true && x.KnjigaUraId.Value == ura.Id).FirstOrDefault();
                                if (veze != null)
                                {

                                    string CONNECTIONSTRING = DataManager.ConnectionStringData.GenerateConnStringByAllData(prServer, prUsername, prPass, prDataBase);
                                    using (SqlCommand cmd = new SqlCommand("", new SqlConnection(CONNECTIONSTRING)))
                                    {
                                        cmd.Connection.Open();
                                        cmd.CommandText = "UPDATE AVEZAG SET PoslanUEvvarenNGFin = 0, TEMELJNICA ='' WHERE PPSSKL = @PPSSKL and PPSVRK = @PPSVRK and PPKBRD = @PPKBRD";
                                        cmd.Parameters.AddWithValue("@PPSSKL", Convert.ToString((object)veze.PPSSKL));
                                        cmd.Parameters.AddWithValue("@PPSVRK", Convert.ToString((object)veze.PPKVRK));
                                        cmd.Parameters.AddWithValue("@PPKBRD", Convert.ToString((object)veze.PPKBRD));
                                        cmd.ExecuteNonQuery();
                                        cmd.Connection.Close();
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Greška:" + ex.Message);
                        // The URA deactivation was already saved above, so a false here does not
                        // mean the entry is still active.
                        return false;
                    }

                    #endregion AVEZAG

                    return true;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;

            }
        }
        /// <summary>
        /// True when any SaldakontiVeze row names this id as KnjigaUra_Id or as StornoKnjigaURAId,
        /// meaning the entry takes part in a closing or storno link. An exception also gives true,
        /// the same answer as a found link.
        /// </summary>
        internal bool DaLiRacunZatvorenIliKoristen(int id)
        {
            try
            {
                // Only existence matters, so the first matching link is enough. The amounts on the
                // link are not read.
                var saldakoti = db.SaldakontiVeze.Where(x => x.KnjigaUra_Id == id || x.StornoKnjigaURAId == id).FirstOrDefault();
                if (saldakoti != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return true;
            }
        }
        /// <summary>
        /// Runs one raw SQL query on its own connection and maps the rows to KnjigaUraCustom
        /// through DSKnjigaURA.ToEnumerable. The SQL filters on Aktivan itself. brojZapisa 0
        /// returns every row, and any other value adds TOP. Returns null on any error.
        /// </summary>
        public List<DataEvvarenMain.DatabaseExpressions.KnjigaUraCustom> GetAllDirect(bool onlyActive = true, int brojZapisa = 0)
        {

            try
            { 
                DataTable dtbl = new DataTable();
                string top = "*";
                // Example: brojZapisa 50 builds "select TOP(50) * from (...) b". The outer query
                // has no ORDER BY, so which 50 rows come back is whatever the server returns
                // first.
                if (brojZapisa != 0)
                {
                    top = "TOP(" + brojZapisa.ToString() + ") *";
                }
                using (SqlConnection conn = new SqlConnection(DataManager.ConnectionStringData.ConnStrEvvarenData))
                using (SqlDataAdapter sda = new SqlDataAdapter("", conn))
                {
                    // The connection is new and closed, so this branch opens it. Both using blocks
                    // close and dispose it after Fill.
                    if ((sda.SelectCommand.Connection.State == ConnectionState.Open)) { }
                    else
                        sda.SelectCommand.Connection.Open();

                    // Four UNION ALL branches: positive amounts with journal rows, positive
                    // amounts with no Dnevnik row at all, negative amounts with journal rows, and
                    // negative amounts with none. Amounts of exactly 0 fall into no branch. The
                    // journal branches build BrojTemeljnice as trimmed NalogVrsta sifra + "/" +
                    // TemeljnicaBroj zero-padded to five characters + "-" + third and fourth
                    // characters of the year, so TemeljnicaBroj 42 gives a middle part of 00042.
                    // They need an active Temeljnica, Dnevnik and KontniPlan with analiticki 1 and
                    // no TemTecajnihRazlika. An entry posted on several journals gives one row per
                    // journal, and an entry whose Dnevnik rows all fail these filters appears
                    // nowhere. A TemeljnicaBroj longer than five characters makes REPLICATE's
                    // count negative, and SQL Server then returns NULL for the whole number. Every
                    // branch also needs an active Valuta and Partner.
                    sda.SelectCommand.CommandText = "select " + top + " from (select U.Id, ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2) as BrojTemeljnice,\r\n\t   U.KnjigaUrabroj,U.DokumentBroj,  U.IznosRacun, P.Naziv As Partner  \r\n\t  -- coalesce(sum(s.zatvoreniiznoskn)+sum(abs(s.zatvoreniiznosknstorno)),0) as ZatvoreniIznos,\r\n\t  --U.IznosRacun - Coalesce((sum(s.zatvoreniiznoskn)+sum(abs(s.zatvoreniiznosknstorno))),0) as Saldo\r\n\t\tfrom KnjigaUra U\r\n\t\tinner join  Valuta L on (L.Id=U.Valuta_Id)\r\n\t\tinner join Partner P on (P.Id=U.Partner_Id)\r\n\t\tinner join Dnevnik d on (d.KnjigaUra_Id=U.ID )\r\n\t\tinner join Temeljnica t on (t.ID=d.Temeljnica_Id)\r\n\t\tinner join NalogVrsta V on (v.id=t.NalogVrsta_Id)\r\n\t\tjoin KontniPlan k on (k.id=d.Konto_Id)\r\n\t    --left join SaldakontiVeze s on  (coalesce(s.Knjigaura_id,0)=U.id ) \r\n\t\twhere \r\n\t\tu.IznosRacun>0 and\r\n\t\tU.Aktivan=1  and  l.Aktivan=1 and p.Aktivan=1 and coalesce(TemTecajnihRazlika,0)=0 and coalesce(k.analiticki,0)=1\r\n\t\tand t.Aktivan=1 and d.aktivan=1 and k.aktivan=1\r\n\t\t--and U.id = 910\r\n\t\tgroup by U.id, U.Knjigaurabroj,IznosRacun,P.Naziv, DokumentBroj, V.sifra, t.TemeljnicaBroj, T.godina\r\n\t\t\r\n\t\tunion all\r\n\t\t\r\n\t\t\r\n\t\tselect U.id, Null as BrojTemeljnice,\r\n\t\tU.KnjigaUrabroj,U.DokumentBroj,  U.IznosRacun, P.Naziv As Partner\r\n\t\t--coalesce(sum(s.zatvoreniiznoskn)+sum(abs(s.zatvoreniiznosknstorno)),0) as ZatvoreniIznos,\r\n\t\t--U.IznosRacun - Coalesce((sum(s.zatvoreniiznoskn)+sum(abs(s.zatvoreniiznosknstorno))),0) as Saldo\r\n\t\tfrom KnjigaUra U\r\n\t\tinner join  Valuta L on (L.Id=U.Valuta_Id)\r\n\t\tinner join Partner P on (P.Id=U.Partner_Id)\r\n\t\t--left join SaldakontiVeze s on  (coalesce(s.Knjigaura_id,0)=U.id ) \r\n\t\tleft join Dnevnik d on (U.Id=d.knjigaura_id)\r\n\t\twhere \r\n\t\td.Knjigaura_Id is null and\r\n\t\tu.IznosRacun>0 and\r\n\t\tU.Aktivan=1  and  l.Aktivan=1 and p.Aktivan=1\r\n\t\t--and U.id =910\r\n\t\tgroup by U.id, U.Knjigaurabroj,IznosRacun,P.Naziv, DokumentBroj\r\n\t\t\r\n\t\tunion all\r\n\t\t\r\n\t\tselect U.id, ltrim(v.sifra)+'/'+REPLICATE('0',5-LEN(RTRIM(T.TemeljnicaBroj)))+RTRIM(T.TemeljnicaBroj) +'-'+substring(ltrim(str(T.Godina)),3,2) as BrojTemeljnice,\r\n\t\tU.KnjigaUrabroj,U.DokumentBroj,  U.IznosRacun, P.Naziv As Partner  \r\n\t\t--coalesce(sum(s.zatvoreniiznoskn)+sum((s.zatvoreniiznosknstorno)),0) as ZatvoreniIznos,\r\n\t\t--U.IznosRacun - Coalesce((sum(s.zatvoreniiznoskn)+sum((s.zatvoreniiznosknstorno))),0) as Saldo\r\n\t\tfrom KnjigaUra U\r\n\t\tinner join  Valuta L on (L.Id=U.Valuta_Id)\r\n\t\tinner join Partner P on (P.Id=U.Partner_Id)\r\n\t\tinner join Dnevnik d on (d.KnjigaUra_Id=U.ID)\r\n\t\tinner join Temeljnica t on (t.ID=d.Temeljnica_Id)\r\n\t\tinner join NalogVrsta V on (v.id=t.NalogVrsta_Id)\r\n\t\tjoin KontniPlan k on (k.id=d.Konto_Id)\r\n\t\t--left join SaldakontiVeze s on  ( coalesce(S.StornoKnjigaUraId,0) =U.Id  or coalesce(S.KnjigaUra_Id,0) =U.Id)\r\n\t\twhere \r\n\t\tu.IznosRacun<0 and\r\n\t\tU.Aktivan=1  and  l.Aktivan=1 and p.Aktivan=1 and coalesce(TemTecajnihRazlika,0)=0 and coalesce(k.analiticki,0)=1\r\n\t\tand t.Aktivan=1 and d.aktivan=1 and k.aktivan=1\r\n\t\t--and u.id=910\r\n\t\tgroup by U.id, U.Knjigaurabroj,IznosRacun,P.Naziv, DokumentBroj, V.sifra, t.TemeljnicaBroj, T.godina\r\n\t\t\r\n\t\tunion all\r\n\t\t\r\n\t\tselect U.id, Null as BrojTemeljnice,\r\n\t\tU.KnjigaUrabroj,U.DokumentBroj,  U.IznosRacun, P.Naziv As Partner  \r\n\t\t--coalesce(sum(s.zatvoreniiznoskn)+sum((s.zatvoreniiznosknstorno)),0) as ZatvoreniIznos,\r\n\t\t--U.IznosRacun - Coalesce((sum(s.zatvoreniiznoskn)+sum((s.zatvoreniiznosknstorno))),0) as Saldo\r\n\t\tfrom KnjigaUra U\r\n\t\tinner join  Valuta L on (L.Id=U.Valuta_Id)\r\n\t\tinner join Partner P on (P.Id=U.Partner_Id)\r\n\t\tleft join dnevnik d on (u.id=d.knjigaura_id)\r\n\t\t--left join SaldakontiVeze s on  ( coalesce(S.StornoKnjigaUraId,0) =U.Id  or coalesce(S.KnjigaUra_Id,0) =U.Id)\r\n\t\twhere \r\n\t\tu.IznosRacun<0 and\r\n\t\td.Knjigaura_Id is null and\r\n\t\tU.Aktivan=1  and  l.Aktivan=1 and p.Aktivan=1 \r\n\t\t--and u.id=910\r\n\r\n\t\tgroup by U.id, U.Knjigaurabroj,IznosRacun,P.Naziv, DokumentBroj) b\r\n                        ";
                    sda.Fill(dtbl);
                    // The DataTable columns are those of derived table b: Id, BrojTemeljnice,
                    // KnjigaUrabroj, DokumentBroj, IznosRacun and Partner.
                    return DSKnjigaURA.ToEnumerable<DataEvvarenMain.DatabaseExpressions.KnjigaUraCustom>(dtbl).ToList();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns a deferred query with seven navigations included. It runs against this
        /// instance's db only when the caller enumerates it, so query errors appear outside this
        /// try. Sorting by Id first means the Godina, Mjesec and KnjigaURABroj keys only order rows
        /// with equal Id.
        /// </summary>
        public IQueryable<KnjigaUra> GetAll(bool onlyActive = true)
        {
            try
            {
                if (onlyActive)
                    return db.KnjigaUra.Where(x => x.Aktivan)
                   .Include(x => x.Partner)
                             .Include(x => x.Valuta)
                   .Include(x => x.MjestoTroska)
                   .Include(x => x.OrganizacijskaJedinica)
                   .Include(x => x.Dokument)
                             .Include(x => x.KnjizenjePravilo)
                             .Include(x => x.Protokol)
                   .OrderByDescending(x => x.Id).ThenByDescending(x => x.Godina).ThenByDescending(x => x.Mjesec).ThenByDescending(x => x.KnjigaURABroj);
                else
                    return db.KnjigaUra
                   .Include(x => x.Partner)
                             .Include(x => x.Valuta)
                   .Include(x => x.MjestoTroska)
                   .Include(x => x.OrganizacijskaJedinica)
                   .Include(x => x.Dokument)
                             .Include(x => x.KnjizenjePravilo)
                             .Include(x => x.Protokol)
                   .OrderByDescending(x => x.Id).ThenByDescending(x => x.Godina).ThenByDescending(x => x.Mjesec).ThenByDescending(x => x.KnjigaURABroj);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Has no try, so query errors reach the caller when it enumerates. bezArhivske true keeps
        /// only entries without ArhivskaGodina_Id. False keeps entries whose DatumNastanka is in
        /// the current year plus entries of archive year arhivskaid. onlyActive adds the Aktivan
        /// filter. Results are ordered by Id, newest first.
        /// </summary>
        internal IQueryable<KnjigaUra> GetAllBezArhivske(bool onlyActive, bool bezArhivske, int? arhivskaid)
        {
            if (onlyActive)
            {
                if (bezArhivske)
                {

                    return db.KnjigaUra.Where(x => x.Aktivan && (!x.ArhivskaGodina_Id.HasValue))
                           .Include(x => x.Partner)
                            .Include(x => x.Valuta)
                            .Include(x => x.MjestoTroska)
                            .Include(x => x.OrganizacijskaJedinica)
                            .Include(x => x.Dokument)
                            .Include(x => x.KnjizenjePravilo)
                            .Include(x => x.Protokol)
                            .OrderByDescending(x => x.Id);
                }
                else
                {
                    // arhivskaid.Value is read when the query runs, so arhivskaid must have a
                    // value on this path. Example: an entry dated in the current year is returned
                    // whatever its archive id. One dated in an earlier year is returned only when
                    // its ArhivskaGodina_Id equals arhivskaid.
                    return db.KnjigaUra.Where(x => x.Aktivan && (x.DatumNastanka.Year == DateTime.Today.Year || (x.ArhivskaGodina_Id.HasValue && x.ArhivskaGodina_Id.Value == arhivskaid.Value)))
                           .Include(x => x.Partner)
                            .Include(x => x.Valuta)
                            .Include(x => x.MjestoTroska)
                            .Include(x => x.OrganizacijskaJedinica)
                            .Include(x => x.Dokument)
                            .Include(x => x.KnjizenjePravilo)
                            .Include(x => x.Protokol)
                            .OrderByDescending(x => x.Id);
                }
            }
            else
            {
                if (bezArhivske)
                {

                    return db.KnjigaUra.Where(x => (!x.ArhivskaGodina_Id.HasValue))
                           .Include(x => x.Partner)
                            .Include(x => x.Valuta)
                            .Include(x => x.MjestoTroska)
                            .Include(x => x.OrganizacijskaJedinica)
                            .Include(x => x.Dokument)
                            .Include(x => x.KnjizenjePravilo)
                            .Include(x => x.Protokol)
                            .OrderByDescending(x => x.Id);
                }
                else
                {
                    // Same year and archive rule as the active branch, but inactive entries are
                    // included.
                    return db.KnjigaUra.Where(x => (x.DatumNastanka.Year == DateTime.Today.Year || (x.ArhivskaGodina_Id.HasValue && x.ArhivskaGodina_Id.Value == arhivskaid.Value)))
                           .Include(x => x.Partner)
                            .Include(x => x.Valuta)
                            .Include(x => x.MjestoTroska)
                            .Include(x => x.OrganizacijskaJedinica)
                            .Include(x => x.Dokument)
                            .Include(x => x.KnjizenjePravilo)
                            .Include(x => x.Protokol)
                            .OrderByDescending(x => x.Id);
                }
            }
        }

        /// <summary>
        /// Runs at once (ToList) and sorts by KnjigaURABroj, highest first. Numbers restart per
        /// year and book kind (see GetMaxBrojKnjigaURAByDateAndVrstaKnjige), so entries of
        /// different years or kinds with close numbers interleave. Returns null on error.
        /// </summary>
        public List<KnjigaUra> GetAllListByPartnerID(int partnerID, bool onlyActive = true)
        {
            try
            {
                if (onlyActive)
                    return db.KnjigaUra.Where(x => x.Aktivan && x.Partner_Id == partnerID)
                   .Include(x => x.Partner)
                            .Include(x => x.Valuta)
                   .Include(x => x.MjestoTroska)
                   .Include(x => x.OrganizacijskaJedinica)
                   .Include(x => x.Dokument)
                            .Include(x => x.KnjizenjePravilo)
                            .Include(x => x.Protokol)
                   .OrderByDescending(x => x.KnjigaURABroj).ToList();
                else
                    return db.KnjigaUra.Where(x => x.Partner_Id == partnerID)
                   .Include(x => x.Partner)
                            .Include(x => x.Valuta)
                   .Include(x => x.MjestoTroska)
                   .Include(x => x.OrganizacijskaJedinica)
                   .Include(x => x.Dokument)
                            .Include(x => x.KnjizenjePravilo)
                            .Include(x => x.Protokol)
                   .OrderByDescending(x => x.KnjigaURABroj).ToList();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Active entries prepared for posting that are not yet assigned to a working journal.
        /// DodijeljenRadnojTemeljnici is set true by UvozProtokolaWithReturnKnjigaID and cleared by
        /// SetURANeProknjizenoRadna. The query is deferred, so it runs when the caller enumerates
        /// it.
        /// </summary>
        public IQueryable<KnjigaUra> GetAllNotKnjizeni(bool onlyActive = true, bool getForPovezivanje = false)
        {
            try
            {
                return db.KnjigaUra.Where(x => x.Aktivan && x.PripremljenZaKnjizenje && !x.DodijeljenRadnojTemeljnici)
                   .Include(x => x.Partner)
                            .Include(x => x.Valuta)
                   .Include(x => x.MjestoTroska)
                   .Include(x => x.OrganizacijskaJedinica)
                   .Include(x => x.Dokument)
                            .Include(x => x.KnjizenjePravilo)
                            .Include(x => x.Protokol)
                   .OrderByDescending(x => x.KnjigaURABroj);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Open invoices: active entries with no SaldakontiVeze, or whose IznosRacun is larger than
        /// the sum of ZatvoreniIznosKn over their links. Example: IznosRacun 100 with links closing
        /// 60 and 30 (sum 90) is returned. With links of 60 and 40 it is not, because 100 is not
        /// greater than 100.
        /// </summary>
        public IQueryable<KnjigaUra> GetAllNotZatvoreneUplate(bool onlyActive=true)
        {

            try
            {
                IQueryable<KnjigaUra> racuni;
                racuni = db.KnjigaUra.Where(x => x.Aktivan && (x.SaldakontiVeze.Count(y => x.Id == y.KnjigaUra_Id) == 0 || x.IznosRacun > x.SaldakontiVeze.Sum(z => z.ZatvoreniIznosKn)));
                return racuni;
            }
            catch (Exception)
            {

                return null;
            }
            

        }

        /// <summary>
        /// Returns the active entry with this Id, or null. A deactivated entry looks the same as a
        /// missing one. Protokol is not among the includes, unlike the list methods.
        /// </summary>
        public KnjigaUra GetByID(int ID)
        {
            try
            {
                return db.KnjigaUra.Where(x => x.Id == ID && x.Aktivan)
                .Include(x => x.Partner)
                          .Include(x => x.Valuta)
                          .Include(x => x.MjestoTroska)
                          .Include(x => x.KnjizenjePravilo)
                          .Include(x => x.OrganizacijskaJedinica)
                          .Include(x => x.Dokument)
                          .Include(x => x.OrganizacijskaJedinica).FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup on the caller's context, so the returned entity is tracked by dbUra and can
        /// be saved with the Update(item, dbUra) overload. RemoveURAVeze with dbUra skips entries
        /// for which this returns null.
        /// </summary>
        public KnjigaUra GetByID(int ID, EvvarenDataContext dbUra)
        {
            try
            {
                return dbUra.KnjigaUra.Where(x => x.Id == ID && x.Aktivan)
                .Include(x => x.Partner)
                          .Include(x => x.Valuta)
                          .Include(x => x.MjestoTroska)
                          .Include(x => x.KnjizenjePravilo)
                          .Include(x => x.OrganizacijskaJedinica)
                          .Include(x => x.Dokument)
                          .Include(x => x.OrganizacijskaJedinica).FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Copies item onto the tracked row and saves. It then refreshes the Virtual* fields,
        /// copies dates to the linked reverse charge KnjigaIra and to the active DnevnikRadna rows,
        /// and resets AVEZAG if the row ends inactive. Each follow-up step has its own empty catch,
        /// so once the first save succeeds the method returns true even if those steps fail.
        /// </summary>
        public bool Update(KnjigaUra item, string korisnikId = "",string vrstaRacuna="")
        {
            try
            {
                // Single throws when no row, or more than one, has this Id. A missing entry
                // therefore ends in the outer catch with false rather than in the null branch.
                KnjigaUra original = db.KnjigaUra.Single(x => x.Id == item.Id);
                if (original == null)
                {
                    return false;
                }
                // SetValues copies item's scalar properties by name onto the tracked row, Aktivan
                // included. Passing an item with Aktivan false therefore deactivates the entry and
                // triggers the AVEZAG reset further down.
                db.Entry(original).CurrentValues.SetValues(item);
                try
                {
                    // An empty vrstaRacuna keeps the VrstaPartnera that came from item through
                    // SetValues.
                    if (vrstaRacuna != "")
                    {
                        original.VrstaPartnera = vrstaRacuna;
                    }
                }
                catch (Exception) { }



                // This first save must succeed for true. Everything after it is best effort.
                db.SaveChanges();

                try
                {
         
                    // Copies the current Saldo, SaldoEUR, SaldoDEV, TemeljnicaExp and
                    // SaldoPripremeKnjizenja values into the Virtual* columns and saves again. A
                    // failure leaves the old Virtual* values and is ignored.
                    original.VirtualSaldo = original.Saldo;
                    original.VirtualSaldoEUR = original.SaldoEUR;
                    original.VirtualDevSaldo = original.SaldoDEV;
                    original.VirtualTemeljnica = original.TemeljnicaExp;
                    original.VirtualDMinP = original.SaldoPripremeKnjizenja;
                    original.VirtualDMinPEUR = original.SaldoPripremeKnjizenjaEUR;
                    db.SaveChanges();
                }
                catch (Exception)
                {


                }

                try
                {
                    // Keeps the mirror KnjigaIra in step with the URA: its DatumDokumenta follows
                    // DatumNastanka, and its VAT and due dates follow the URA's.
                    if (item.ReverseChargeIraID.HasValue)
                    {
                        var ira = db.KnjigaIra.Where(x => x.Id == item.ReverseChargeIraID.Value).FirstOrDefault();
                        if (ira != null)
                        {
                            ira.DatumDokumenta = item.DatumNastanka;
                            ira.DatumPDV = item.DatumPDV;
                            ira.DatumDospijece = item.DatumDospijece;
                            db.SaveChanges();
                        }

                    }
                }
                catch (Exception)
                {


                }


                try
                {
                    // Active working journal rows for this URA get the new document and VAT dates.
                    // Their other fields are not touched.
                    List<DnevnikRadna> dnevniciRadna = db.DnevnikRadna.Where(x => x.KnjigaUra_Id == item.Id && x.Aktivan).ToList();
                    foreach (var dnr in dnevniciRadna)
                    {
                        dnr.DatumDokumenta = item.DatumNastanka;
                        dnr.DatumPDV = item.DatumPDV;
                    }

                    db.SaveChanges();
                }
                catch
                {

                }

                #region AVEZAG

                try
                {
                    // Only an update that leaves Aktivan false resets AVEZAG. A normal edit of an
                    // active entry skips this whole block.
                    if (!original.Aktivan)
                    {
                        var korisnik = db.PostavkeKorisnik.Where(x => x.ID == korisnikId).FirstOrDefault();
                        if (korisnik != null)
                        {
                            string prServer = korisnik.EvvarenRobnoServer;
                            string prUsername = korisnik.EvvarenRobnoUserName;
                            string prPass = korisnik.EvvarenRobnoPass;
                            string prDataBase = korisnik.EvvarenRobnoDBName;

                            // Same link lookup as in Delete, keyed on the saved row's Id.
                            var veze = db.VizitEvvarenVeza.Where(x => x.KnjigaUraId.HasValue && x.Aktivan.HasValue && x.Aktivan.Value == true && x.KnjigaUraId.Value == original.Id).FirstOrDefault();
                            if (veze != null)
                            {

                                string CONNECTIONSTRING = DataManager.ConnectionStringData.GenerateConnStringByAllData(prServer, prUsername, prPass, prDataBase);
                                using (SqlCommand cmd = new SqlCommand("", new SqlConnection(CONNECTIONSTRING)))
                                {
                                    cmd.Connection.Open();
                                    cmd.CommandText = "UPDATE AVEZAG SET PoslanUEvvarenNGFin = 0, TEMELJNICA ='' WHERE PPSSKL = @PPSSKL and PPSVRK = @PPSVRK and PPKBRD = @PPKBRD";
                                    cmd.Parameters.AddWithValue("@PPSSKL", Convert.ToString((object)veze.PPSSKL));
                                    cmd.Parameters.AddWithValue("@PPSVRK", Convert.ToString((object)veze.PPKVRK));
                                    cmd.Parameters.AddWithValue("@PPKBRD", Convert.ToString((object)veze.PPKBRD));
                                    cmd.ExecuteNonQuery();
                                    cmd.Connection.Close();
                                }
                            }
                        }




                    }

                }
                catch (Exception ex)
                {

                    // A failed AVEZAG reset is only logged, and the method still returns true.
                    Console.WriteLine("Greška:" + ex.Message);
                }
                #endregion AVEZAG


                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same update on the caller's context. Each follow-up step returns false on failure
        /// instead of ignoring it, and the AVEZAG step returns true early when any Robno value is
        /// empty. The main values are saved by the first SaveChanges, so a later false does not
        /// undo them.
        /// </summary>
        public bool Update(KnjigaUra item, EvvarenDataContext dbUra, string korisnikId="",string vrstaRacuna="")
        {
            try
            {

                KnjigaUra original = dbUra.KnjigaUra.Single(x => x.Id == item.Id);
                if (original == null)
                {
                    return false;
                }
                // Copies scalar values, including Aktivan, onto the row tracked by dbUra.
                dbUra.Entry(original).CurrentValues.SetValues(item);
                try
                {
                    if (vrstaRacuna != "")
                    {
                        original.VrstaPartnera = vrstaRacuna;
                    }
                }
                catch (Exception) { }



                dbUra.SaveChanges();

                try
                {

                    original.VirtualSaldo = original.Saldo;
                    original.VirtualSaldoEUR = original.SaldoEUR;
                    original.VirtualDevSaldo = original.SaldoDEV;
                    original.VirtualTemeljnica = original.TemeljnicaExp;
                    original.VirtualDMinP = original.SaldoPripremeKnjizenja;
                    original.VirtualDMinPEUR = original.SaldoPripremeKnjizenjaEUR;
                    dbUra.SaveChanges();
                }
                catch (Exception) {
                    // Here a failed Virtual* refresh is reported as false, although the main
                    // values are already saved.
                    return false;
                }

                try
                {
                    if (item.ReverseChargeIraID.HasValue)
                    {
                        var ira = dbUra.KnjigaIra.Where(x => x.Id == item.ReverseChargeIraID.Value).FirstOrDefault();
                        if (ira != null)
                        {
                            ira.DatumDokumenta = item.DatumNastanka;
                            ira.DatumPDV = item.DatumPDV;
                            ira.DatumDospijece = item.DatumDospijece;
                            dbUra.SaveChanges();
                        }

                    }
                }
                catch (Exception) {
                    // A failed KnjigaIra date copy returns false after the URA itself has been
                    // saved.
                    return false;
                }


                try
                {
                    // Same date copy onto active DnevnikRadna rows, saved on dbUra.
                    var DnevniciRadna = dbUra.DnevnikRadna.Where(x => x.KnjigaUra_Id == item.Id && x.Aktivan).ToList();
                    if (DnevniciRadna != null)
                    {
                        foreach (var dnr in DnevniciRadna)
                        {
                            dnr.DatumDokumenta = item.DatumNastanka;
                            dnr.DatumPDV = item.DatumPDV;
                        }
                        dbUra.SaveChanges();
                    }
                }
                catch
                {
                    return false;
                }

                // Saves anything still pending in dbUra before the AVEZAG step, which works
                // outside the context.
                dbUra.SaveChanges();



                #region AVEZAG

                try
                {
                    if (!original.Aktivan)
                    {
                        var korisnik = dbUra.PostavkeKorisnik.Where(x => x.ID == korisnikId).FirstOrDefault();
                        if (korisnik != null)
                        {
                            string prServer = korisnik.EvvarenRobnoServer;
                            string prUsername = korisnik.EvvarenRobnoUserName;
                            string prPass = korisnik.EvvarenRobnoPass;
                            string prDataBase = korisnik.EvvarenRobnoDBName;

                            // Empty Robno settings end the update as successful, without any
                            // AVEZAG reset.
                            if (string.IsNullOrEmpty(prServer) || string.IsNullOrEmpty(prUsername) || string.IsNullOrEmpty(prPass) || string.IsNullOrEmpty(prDataBase))
                            {
                                return true;
                            }

                            var veze = dbUra.VizitEvvarenVeza.Where(x => x.KnjigaUraId.HasValue && x.Aktivan.HasValue && x.Aktivan.Value == true && x.KnjigaUraId.Value == original.Id).FirstOrDefault();
                            if (veze != null)
                            {
                                string CONNECTIONSTRING = DataManager.ConnectionStringData.GenerateConnStringByAllData(prServer, prUsername, prPass, prDataBase);
                                using (SqlCommand cmd = new SqlCommand("", new SqlConnection(CONNECTIONSTRING)))
                                {
                                    cmd.Connection.Open();
                                    cmd.CommandText = "UPDATE AVEZAG SET PoslanUEvvarenNGFin = 0, TEMELJNICA ='' WHERE PPSSKL = @PPSSKL and PPSVRK = @PPSVRK and PPKBRD = @PPKBRD";
                                    cmd.Parameters.AddWithValue("@PPSSKL", Convert.ToString((object)veze.PPSSKL));
                                    cmd.Parameters.AddWithValue("@PPSVRK", Convert.ToString((object)veze.PPKVRK));
                                    cmd.Parameters.AddWithValue("@PPKBRD", Convert.ToString((object)veze.PPKBRD));
                                    cmd.ExecuteNonQuery();
                                    cmd.Connection.Close();
                                }
                            }
                        }




                    }

                }
                catch (Exception ex)
                {

                    Console.WriteLine("Greška:" + ex.Message);
                    // The URA changes are already saved when this false is returned.
                    return false;
                }
                #endregion AVEZAG


                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs at once and returns only rows with Aktivan true. Rows switched off by
        /// PonistiRazraduZaUraID are not included. Returns null on error.
        /// </summary>
        public List<RazradaPorezaUra> GetRazradaPorezaListByKnjigaURAID(int id, bool samoAktivni = true)
        {
            try
            {
                return db.RazradaPorezaUra.Where(x => x.Aktivan && x.KnjigaUraId == id).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds and saves one row at a time. If row n fails, the rows before it stay saved and
        /// false is returned. The failed row stays tracked in db as Added, so a later SaveChanges
        /// on this instance tries to write it again.
        /// </summary>
        public bool SpremiRazraduPorezaURAListu(List<RazradaPorezaUra> items)
        {
            try
            {
                foreach (var item in items)
                {
                    db.RazradaPorezaUra.Add(item);
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                System.Console.WriteLine(ex.StackTrace);
                System.Console.WriteLine(ex.InnerException);
                System.Console.WriteLine(ex.TargetSite);
                System.Console.WriteLine();
                return false;
            }
        }

        /// <summary>
        /// Adds one breakdown row and saves it at once. The import method that builds reverse
        /// charge rows calls this through DSKnjigaURA and sets RazradjenPorez only when it returns
        /// true.
        /// </summary>
        public bool SpremiRazraduPorezaURAStavku(RazradaPorezaUra item)
        {

            try
            {
                db.RazradaPorezaUra.Add(item);
                db.SaveChanges();
                
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("SPREMI RAZRADU URA  : " + ex.Message);
                System.Console.WriteLine("SPREMI RAZRADU URA inner: " + ex.InnerException?.ToString());
                return false;
            }
        }

        /// <summary>
        /// Turns a Protokol into a new KnjigaUra: copies dates, amounts, currency and partner,
        /// derives Godina and Mjesec from the VAT date, picks a document, gives the next number,
        /// saves, and links the Protokol back. It then writes one RazradaPorezaUra per active
        /// ProtokolPorez row, splitting each tax by the year's PDV coefficient. DatumDospijece must
        /// have a value and item.Partner must be loaded, otherwise the cast or the read throws and
        /// the method returns false.
        /// </summary>
        public bool UvozProtokola(Protokol item, string korisnikUvodjenjeID)
        {
            try
            {
                KnjigaUra knjiga = new KnjigaUra();
                knjiga.DatumNastanka = item.DatumNastanka;
                knjiga.DatumDospijece = (DateTime)item.DatumDospijece;
                knjiga.DatumUvodjenje = DateTime.Now;
                knjiga.KorisnikUvodjenje_Id = korisnikUvodjenjeID;
                knjiga.MjestoTroska_Id = item.MjestoTroska_Id;
                knjiga.Dokument_Id = item.Dokument_Id;
                knjiga.DokumentBroj = item.DokumentBroj;
                knjiga.Protokol_Id = item.Id;
                knjiga.IznosRacun = item.Iznos;
                knjiga.IznosNePodlijeze = item.NeoporezivIznos;
                knjiga.IznosNePodlijezeEUR = item.NeoporezivIznosEUR.GetValueOrDefault();
                knjiga.IznosRacunEUR = item.IznosEUR.GetValueOrDefault();
                knjiga.IznosDevizni = item.IznosDevizni;
                knjiga.Valuta_Id = item.Valuta_Id;
                knjiga.ValutaEURId = item.ValutaEURId;
                knjiga.Napomena = item.Napomena;
                knjiga.Partner_Id = item.Partner_Id;
                // A missing rate is stored as 0.
                knjiga.TecajVrijednost = item.TecajVrijednost.HasValue ? item.TecajVrijednost.Value : 0;
                // DatumPDV falls back to DatumNastanka. It drives Godina and Mjesec below, and
                // therefore also the numbering year.
                if (item.DatumPdv != null)
                {
                    knjiga.DatumPDV = (DateTime)item.DatumPdv;
                }
                else
                {
                    knjiga.DatumPDV = item.DatumNastanka;
                }

                // Example: a DatumPDV in month 3 gives Mjesec 3 and Godina equal to that date's
                // year.
                knjiga.Godina = (short)knjiga.DatumPDV.Year;
                knjiga.Mjesec = (byte)knjiga.DatumPDV.Month;
                if (item.OrganizacijskaJedinica_Id.HasValue) knjiga.OrganizacijskaJedinica_ID = item.OrganizacijskaJedinica_Id.Value;
                knjiga.Aktivan = true;
                knjiga.UlaziUKnjige = true;
                knjiga.RazradjenPorez = false;
                knjiga.ProjektId = item.ProjektId;
                knjiga.VrstaPartnera = item.Partner.VrstaRacunaExp;
                knjiga.IznosRacunRobaEUR = item.IznosRobaEUR.GetValueOrDefault();
                knjiga.IznosRacunUslugaEUR = item.IznosUslugaEUR.GetValueOrDefault();

                #region Dokument
                // The cast throws when the Protokol has no Dokument_Id. The catch only logs that,
                // so doktest stays null and the fallback below picks a document.
                Dokument doktest = null;
                try
                {
                    doktest = DSDokumenti.GetById((int)knjiga.Dokument_Id);
                }
                catch (Exception ex)
                {

                    Console.WriteLine("Greška:" + ex.Message);
                }
                // Fallback order: the first active incoming document flagged Osnovni, otherwise
                // the first active incoming document. If there is none, doktest stays null and
                // reading its Id throws into the outer catch, so nothing is saved.
                if (doktest == null)
                {
                    // GetAll is turned into a list before filtering, so the filter runs in memory
                    // over every document.
                    var ulazniOsnovni = DSDokumenti.GetAll()
                .ToList()
                .Where(x => x.Ulazni && x.Aktivan && x.Osnovni.HasValue && x.Osnovni.Value)
                .FirstOrDefault();
                    if (ulazniOsnovni != null)
                    {
                        doktest = ulazniOsnovni;
                    }
                    else
                        doktest = DSDokumenti.GetAll()
                    .ToList()
                    .Where(x => x.Ulazni && x.Aktivan)
                        .FirstOrDefault();
                    knjiga.Dokument_Id = doktest.Id;

                }



                #endregion Dokument



                // The number is one more than the highest active number in the VAT-date year for
                // the document's KnjigaVrsta_Id. Example: a highest number of 57 makes this entry
                // 58. If no entry of that year and kind exists yet, the helper returns 0 and the
                // entry gets 1.
                int brojKnjige = GetMaxBrojKnjigaURAByDateAndVrstaKnjige(knjiga.DatumPDV, (short)doktest.KnjigaVrsta_Id);
                knjiga.KnjigaURABroj = Convert.ToInt32(brojKnjige + 1);
                // Set before the add, so DSProtokol.Update stores it in both branches below,
                // together with Aktivan false when the add fails.
                item.PrebacenURAIRA = true;
                if (AddKnjigaURA(knjiga))
                {

                    item.Dokument_Id = knjiga.Dokument_Id;
                    // knjiga.Id is available here because AddKnjigaURA saved knjiga through db,
                    // which filled in the generated key.
                    item.PrebacenoKnjigaUraId = knjiga.Id;


                    DSProtokol.Update(item); 

                }
                else
                {
                    // When the insert fails, the Protokol itself is deactivated and the import
                    // stops with false.
                    item.Aktivan = false;
                    DSProtokol.Update(item);
                    return false;
                }

                // Tax rows of the Protokol. Each one becomes a breakdown row, with no merging by
                // rate (unlike UvozProtokolaWithReturnKnjigaID).
                var porezi = db.ProtokolPorez.Where(x => x.Aktivan && x.ProtokolId == item.Id).ToList();
                if (porezi != null)
                {
                    foreach (var p in porezi)
                    {
                        RazradaPorezaUra rpu = new RazradaPorezaUra();
                        rpu.Aktivan = true;
                        rpu.IznosOsnovica = p.Osnovica.HasValue ? p.Osnovica.Value : 0;
                        rpu.IznosOsnovicaEUR = p.OsnovicaEUR.HasValue ? p.OsnovicaEUR.Value : 0;
                        rpu.IznosPorezMozeOdbiti = p.IznosPoreza.HasValue ? p.IznosPoreza.Value : 0;
                        rpu.IznosPorezMozeSeOdbitiEUR = p.IznosPorezaEUR.HasValue ? p.IznosPorezaEUR.Value : 0;
                        // All tax starts as deductible. The coefficient block below moves part of
                        // it into the non-deductible fields.
                        rpu.IznosPorezNeMozeOdbiti = 0;
                        rpu.IznosPorezNeMozeSeOdbitiEUR = 0;
                        rpu.KnjigaUraId = knjiga.Id;
                        rpu.NazivPorezneStope = p.StopaNaziv;
                        rpu.VrijednostPorezneStope = p.StopaPoreza.HasValue ? p.StopaPoreza.Value : 0;
                        rpu.UlaziKnjigaIra = false;


                        // The tax rate is matched by its value, so p.StopaPoreza must have a value
                        // when the query runs. If no active rate matches, the category and rate
                        // ids stay unset.
                        var katporeza = db.PoreznaStopa.Where(x => x.Aktivan && x.Iznos == p.StopaPoreza.Value).FirstOrDefault();
                        if (katporeza != null)
                        {
                            rpu.KategorijaPoreza_Id = katporeza.KategorijaPorezaId;
                            rpu.PoreznaStopaId = katporeza.Id;
                        }
                        #region Pozicija PDV
                        try
                        {
                            var dok = db.Dokument.Where(x => x.Id == knjiga.Dokument_Id.Value).FirstOrDefault();
                            // The PDV position comes from the document's posting rule row for this
                            // tax category. If the document, the rule or katporeza is missing, the
                            // access throws and the empty catch leaves the position unset.
                            var pozPDV = db.PravilaKnjizenja_PostavkeKontiranja.Where(x => x.Aktivan && x.PraviloKnjizenjaId == (int)dok.KnjizenjePravilo_Id && x.KategorijaPorezaId == katporeza.KategorijaPorezaId).FirstOrDefault();
                            if (pozPDV != null)
                            {
                                rpu.PozicijaPdvId = pozPDV.PozicijaPDVId;
                            }

                        }
                        catch (Exception)
                        { }
                        #endregion Pozicija PDV

                        try
                        {
                            // Second source for the position: the rate's own PozicijaPDVId_Ulazni,
                            // used only when the posting rule gave none.
                            if (rpu.PozicijaPdvId == null)
                            {
                                if (katporeza != null)
                                {
                                    if (katporeza.PozicijaPDVId_Ulazni.HasValue)
                                    {
                                        rpu.PozicijaPdvId = katporeza.PozicijaPDVId_Ulazni.Value;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Greška:" + ex.Message);
                        }

                        // The deductible base is the whole base. The coefficient block changes
                        // only the tax amounts, not this base.
                        rpu.OsnovicaMozeSeOdbiti = p.Osnovica.HasValue ? p.Osnovica.Value : 0;
                        rpu.OsnovicaMozeSeOdbitiEUR = p.OsnovicaEUR.HasValue ? p.OsnovicaEUR.Value : 0;
                        rpu.ReverseCharge = false;
                        rpu.UlaziKnjigaIra = false;


                        #region PDV KOEF
                        try
                        {
                            // With a coefficient for the VAT year, tax is split into deductible
                            // and non-deductible parts, without rounding. Example: if
                            // koeficijent/100 is 0.8, a tax of 25.00 becomes 20.00 deductible and
                            // 5.00 non-deductible. With no coefficient, all tax stays deductible.
                            var koeficijent = DSFinPDVKoeficijent.GetPDVKoeficijentForGodina(knjiga.DatumPDV.Year);
                            if (koeficijent != null)
                            {
                                var izracunatoMozeOdbitiKn = rpu.IznosPorezMozeOdbiti * (koeficijent.Value / 100);
                                var izracunatoMozeOdbitiEUR = rpu.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault() * (koeficijent.Value / 100);

                                var izracunatoNemozeOdbitiKn = rpu.IznosPorezMozeOdbiti - izracunatoMozeOdbitiKn;
                                var izracunatoNemozeOdbitiEUR = rpu.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault() - izracunatoMozeOdbitiEUR;


                                rpu.IznosPorezMozeOdbiti = izracunatoMozeOdbitiKn;
                                rpu.IznosPorezMozeSeOdbitiEUR = izracunatoMozeOdbitiEUR;

                                rpu.IznosPorezNeMozeOdbiti = izracunatoNemozeOdbitiKn;
                                rpu.IznosPorezNeMozeSeOdbitiEUR = izracunatoNemozeOdbitiEUR;
                            }
                        }
                        catch (Exception)
                        { }

                        #endregion PDV KOEF



                        db.RazradaPorezaUra.Add(rpu);

                        // Each row is saved on its own. RazradjenPorez on knjiga is only set in
                        // memory here and is saved by the Update call after the loop.
                        db.SaveChanges();
                        knjiga.RazradjenPorez = true;

                    }


                    // knjiga is still tracked by db after AddKnjigaURA, so Update loads the same
                    // instance and saves RazradjenPorez. With no tax rows it still runs, and
                    // RazradjenPorez stays false.
                    Update(knjiga);
                }
                else
                {

                }
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("PROTOKOL !!!! U U RA: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Classes a document as PrijenosPorezneObveze when its posting rule has any active
        /// PostavkeKontiranja row with ReverseCharge true. Otherwise, including when it has no
        /// rule, it is Redovni. Returns null when the document is missing or on error.
        /// UvozProtokolaWithReturnKnjigaID uses this to decide whether to create the mirror
        /// KnjigaIra.
        /// </summary>
        public PostavkeKnjizenjaVrsteDokumenta GetPostavkeKnjizenjaForVrstuDcoumentFromMasterFin(int dokumentId)
        {
            try
            {
                var dok = db.Dokument.Where(x => x.Id == dokumentId).FirstOrDefault();
                if (dok == null)
                    return null;
                short? praviloId = dok.KnjizenjePravilo_Id;
                bool reverseCharge = praviloId.HasValue && db.PravilaKnjizenja_PostavkeKontiranja
                    .Any(x => x.Aktivan && x.PraviloKnjizenjaId == praviloId.Value && x.ReverseCharge == true);
                return new PostavkeKnjizenjaVrsteDokumenta
                {
                    DokumentId = dok.Id,
                    GospodarskiDogadjajId = reverseCharge ? PostavkeKnjizenjaVrsteDokumenta.PrijenosPorezneObveze : PostavkeKnjizenjaVrsteDokumenta.Redovni
                };
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Provjera razrade poreza nakon uvoza: zbroj osnovica i poreza aktivnih stavaka razrade uz neoporezivi iznos
        /// mora odgovarati iznosu računa (kn i EUR, do 0,01). Kod prijenosa porezne obveze porez nije dio iznosa računa.
        /// </summary>
        public bool VelikiPorezi(int knjigaUraId)
        {
            try
            {
                var ura = db.KnjigaUra.Where(x => x.Id == knjigaUraId).FirstOrDefault();
                if (ura == null)
                    return false;
                var razrada = db.RazradaPorezaUra.Where(x => x.Aktivan && x.KnjigaUraId == knjigaUraId).ToList();
                // Example: IznosNePodlijeze 10 plus one row with base 100, deductible tax 20 and
                // non-deductible tax 5 sums to 135. A reverse charge row with base 100 and tax 25
                // adds only 100. A null non-taxable amount counts as 0.
                decimal iznos = ura.IznosNePodlijeze.GetValueOrDefault() + razrada.Sum(x => x.IznosOsnovica + (x.ReverseCharge ? 0 : x.IznosPorezMozeOdbiti + x.IznosPorezNeMozeOdbiti));
                decimal iznosEUR = ura.IznosNePodlijezeEUR.GetValueOrDefault() + razrada.Sum(x => x.IznosOsnovicaEUR.GetValueOrDefault() + (x.ReverseCharge ? 0 : x.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault() + x.IznosPorezNeMozeSeOdbitiEUR.GetValueOrDefault()));
                // Both currencies must be within 0.01, and a missing IznosRacunEUR counts as 0.
                // Example: a sum of 135.01 against IznosRacun 135.00 passes, while 135.02 fails.
                bool uredu = Math.Abs(iznos - ura.IznosRacun) <= 0.01m && Math.Abs(iznosEUR - ura.IznosRacunEUR.GetValueOrDefault()) <= 0.01m;
                // A mismatch is only written to the console. The data is not changed.
                if (!uredu)
                    Console.WriteLine("Razrada poreza URA " + ura.KnjigaURABroj + " ne odgovara iznosu računa: " + iznos + " / " + ura.IznosRacun);
                return uredu;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Maps a PDV position to the one used on the reverse charge KnjigaIra: group III becomes
        /// II, II becomes I, and the PozicijaPdv1 number stays the same. Example: group III
        /// position 5 maps to group II position 5. Any other group passes an empty group name to
        /// DSPozicijePDV. A null pozicija, a null PozicijaPdv1 or any other error returns null.
        /// </summary>
        public PozicijaPdv GetReverseChargePozicijaPDV(int? pozicija)
        {
            try
            {
                var item = db.PozicijaPdv.Where(x => x.Id == pozicija.Value).FirstOrDefault();
                if (item != null)
                {
                    string grupaZaReverseCharge = item.GrupaPdv;
                    int? poperiod = item.PozicijaPdv1;
                    string newGrupa = "";
                    if (grupaZaReverseCharge == "III")
                    {
                        newGrupa = "II";
                    }
                    if (grupaZaReverseCharge == "II")
                    {
                        newGrupa = "I";
                    }
                    var returnItem = DSPozicijePDV.GetByGrupaAndPozicija(newGrupa, (int)poperiod);
                    return returnItem;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same import as UvozProtokola, but it also copies the goods and service split amounts and
        /// the EUR rate, marks the entry as assigned to a working journal, reloads it through
        /// DSKnjigaURA and sets an entry-level PDV position. It builds the tax breakdown either
        /// from the ProtokolPorez rows summed per rate or, when there are none, as one row derived
        /// from the invoice total under the document's posting rule. That second path can also
        /// create a linked reverse charge KnjigaIra. Returns the new Id, or null when the insert or
        /// an unhandled step fails.
        /// </summary>
        public int? UvozProtokolaWithReturnKnjigaID(Protokol item, string korisnikUvodjenjeID)
        {
            try
            {
                KnjigaUra knjiga = new KnjigaUra();
                knjiga.DatumNastanka = item.DatumNastanka;
                knjiga.DatumDospijece = (DateTime)item.DatumDospijece;
                knjiga.DatumUvodjenje = DateTime.Now;
                knjiga.KorisnikUvodjenje_Id = korisnikUvodjenjeID;
                knjiga.MjestoTroska_Id = item.MjestoTroska_Id;
                knjiga.Dokument_Id = item.Dokument_Id;
                knjiga.DokumentBroj = item.DokumentBroj;
                knjiga.Protokol_Id = item.Id;
                knjiga.IznosRacun = item.Iznos;
                knjiga.IznosRacunEUR = item.IznosEUR.GetValueOrDefault();
                knjiga.IznosDevizni = item.IznosDevizni;
                knjiga.Valuta_Id = item.Valuta_Id;
                knjiga.ValutaEURId = item.ValutaEURId;
                knjiga.Partner_Id = item.Partner_Id;
                // Same VAT-date fallback as UvozProtokola. Godina and Mjesec below come from it.
                knjiga.DatumPDV = item.DatumPdv != null ? (DateTime)item.DatumPdv : item.DatumNastanka;
                knjiga.Godina = (short)knjiga.DatumPDV.Year;
                knjiga.Mjesec = (byte)knjiga.DatumPDV.Month;
                knjiga.Napomena = item.Napomena;
                knjiga.IznosNePodlijeze = item.NeoporezivIznos;
                knjiga.IznosNePodlijezeEUR = item.NeoporezivIznosEUR.GetValueOrDefault();
                knjiga.IznosRacunRobaKn = item.IznosRoba.GetValueOrDefault();
                knjiga.IznosRacunUslugaKn = item.IznosUsluga.GetValueOrDefault();
                knjiga.IznosRacunRobaEUR = item.IznosRobaEUR.GetValueOrDefault();
                knjiga.IznosRacunUslugaEUR = item.IznosUslugaEUR.GetValueOrDefault();
                knjiga.IznosRacunUslugaDev = item.IznosUsluigaDev.GetValueOrDefault();
                knjiga.IznosRacunRobaDev = item.IznosRobaDev.GetValueOrDefault();
                // Set on creation, so entries imported here are left out of GetAllNotKnjizeni
                // until SetURANeProknjizenoRadna clears the flag.
                knjiga.DodijeljenRadnojTemeljnici = true;
                knjiga.ProjektId = item.ProjektId;
                knjiga.VrstaPartnera = item.Partner.VrstaRacunaExp;


                // When the whole amount is non-taxable, no breakdown is needed and the entry
                // starts as RazradjenPorez. Example: IznosRacun 100 and NeoporezivIznos 100 give
                // true. A null NeoporezivIznos never compares equal.
                if (knjiga.IznosNePodlijeze == knjiga.IznosRacun)
                {
                    knjiga.RazradjenPorez = true;
                }

                if (item.TecajVrijednost != null)
                {
                    knjiga.TecajVrijednost = (decimal)item.TecajVrijednost;
                }
                // A missing EUR rate is stored as 0. The mirror KnjigaIra later copies this value.
                knjiga.TecajVrijednostEUR = item.TecajVrijednostEUR.HasValue ? item.TecajVrijednostEUR.Value : 0;
                if (item.OrganizacijskaJedinica_Id.HasValue) knjiga.OrganizacijskaJedinica_ID = item.OrganizacijskaJedinica_Id.Value;
                knjiga.Aktivan = true;
                knjiga.UlaziUKnjige = true;

                #region Dokument
                Dokument doktest = null;
                try
                {
                    doktest = DSDokumenti.GetById((int)knjiga.Dokument_Id);
                }
                catch (Exception ex)
                {

                    Console.WriteLine("Greška:" + ex.Message);
                }
                if (doktest == null)
                {
                    var ulazniOsnovni = DSDokumenti.GetAll()
                .ToList()
                .Where(x => x.Ulazni && x.Aktivan && x.Osnovni.HasValue && x.Osnovni.Value)
                .FirstOrDefault();
                    if (ulazniOsnovni != null)
                    {
                        doktest = ulazniOsnovni;
                    }
                    else
                        doktest = DSDokumenti.GetAll()
                    .ToList()
                    .Where(x => x.Ulazni && x.Aktivan)
                        .FirstOrDefault();
                    // If no incoming document exists at all, doktest is null and this throws, so
                    // the method returns null before anything is saved.
                    knjiga.Dokument_Id = doktest.Id;
                }

                

                #endregion Dokument
                // Numbered as in UvozProtokola, from the VAT-date year and the document's book
                // kind.
                int brojKnjige = GetMaxBrojKnjigaURAByDateAndVrstaKnjige(knjiga.DatumPDV, (short)doktest.KnjigaVrsta_Id);
                knjiga.KnjigaURABroj = Convert.ToInt32(brojKnjige + 1);
                if (AddKnjigaURA(knjiga))
                {
                    // From here on knjiga is the object returned by DSKnjigaURA.GetByID, not the
                    // one db tracked during the insert. The DSKnjigaURA.Update calls save it, and
                    // this instance's Update(knjiga) copies its values onto the row tracked by db.
                    knjiga = DSKnjigaURA.GetByID(knjiga.Id);
                    item.PrebacenURAIRA = true;
                    item.Dokument_Id = knjiga.Dokument_Id;
                    item.PrebacenoKnjigaUraId = knjiga.Id;
                    DSProtokol.Update(item);

                }
                else
                {
                    // When the insert fails, the Protokol is deactivated (with PrebacenURAIRA
                    // still false) and null is returned.
                    item.Aktivan = false;
                    DSProtokol.Update(item);
                    return null;
                }

                var porezi = db.ProtokolPorez.Where(x => x.Aktivan && x.ProtokolId == item.Id).ToList();
                // Falls back to the default document when the reloaded entry has none. Dokument is
                // also set, because the posting-rule branch below reads
                // knjiga.Dokument.KnjizenjePravilo_Id.
                if (knjiga.Dokument_Id == null)
                {
                    var doksd = DSDokumenti.GetDefault(true);
                    if (doksd != null)
                        knjiga.Dokument_Id = doksd.Id;
                    knjiga.Dokument = doksd;

                }


                DSKnjigaURA.Update(knjiga);
                #region Pozicija PDV
                try
                {
                    var dok = db.Dokument.Where(x => x.Id == knjiga.Dokument_Id.Value).FirstOrDefault();
                    // The entry-level PDV position comes from the document's posting rule row for
                    // one fixed tax category id. If no active row matches, or the document has no
                    // rule, the position stays as it was.
                    var pozPDV = db.PravilaKnjizenja_PostavkeKontiranja.Where(x => x.Aktivan && x.PraviloKnjizenjaId == (int)dok.KnjizenjePravilo_Id && x.KategorijaPorezaId == 587).FirstOrDefault();
                    if (pozPDV != null)
                    {
                        knjiga.PozicijaPDVId = (short)pozPDV.PozicijaPDVId;
                        DSKnjigaURA.Update(knjiga);
                    }

                }
                catch (Exception)
                { }
                #endregion Pozicija PDV

                // Saves the entry whether or not a position was found above.
                DSKnjigaURA.Update(knjiga);

                #region PreRazradaPorezaPremaStavkama
                Console.WriteLine("Prije ");

                // A Protokol already flagged RazradjenPorez skips both breakdown branches. The
                // entry then keeps only what the steps above set.
                bool vecRazradjeno = (item.RazradjenPorez ?? false) == true;

                if (!vecRazradjeno && porezi != null && porezi.Count > 0)
                {
                    // Merges the ProtokolPorez rows by StopaPoreza so that each rate gives one
                    // breakdown row. Example: two rows at rate 25 with bases 100 and 40 and taxes
                    // 25 and 10 become one row with base 140 and tax 35. Sums use nullable
                    // addition, so a null on any merged row makes that total null.
                    List<ProtokolPorez> sumaPoreza = new List<ProtokolPorez>();

                    foreach (var p in porezi)
                    {
                        var already = sumaPoreza.Where(x => x.StopaPoreza == p.StopaPoreza).FirstOrDefault();
                        if (already == null)
                        {
                            already = new ProtokolPorez();
                            already.IznosPoreza = p.IznosPoreza;
                            already.NeoporezivIznos = p.NeoporezivIznos;
                            already.NeoporezivIznosEUR = p.NeoporezivIznosEUR;
                            already.Osnovica = p.Osnovica;
                            already.OsnovicaEUR = p.OsnovicaEUR;
                            already.ProtokolId = p.ProtokolId;
                            already.StopaNaziv = p.StopaNaziv;
                            already.StopaPoreza = p.StopaPoreza;
                            sumaPoreza.Add(already);
                        }
                        else
                        {
                            already.IznosPoreza = already.IznosPoreza + p.IznosPoreza;
                            already.IznosPorezaEUR = already.IznosPorezaEUR + p.IznosPorezaEUR;
                            already.NeoporezivIznos = already.NeoporezivIznos + p.NeoporezivIznos;
                            already.NeoporezivIznosEUR = already.NeoporezivIznosEUR + p.NeoporezivIznosEUR;
                            already.Osnovica = already.Osnovica + p.Osnovica;
                            already.OsnovicaEUR = already.OsnovicaEUR + p.OsnovicaEUR;
                        }

                    }

                    foreach (var p in sumaPoreza)
                    {
                        // Rate 0 creates no breakdown row. Its base goes into IznosNePodlijeze
                        // instead. When 0 is the only rate, the whole invoice amount becomes
                        // non-taxable (IznosRacun 100 gives IznosNePodlijeze 100). With other
                        // rates present, the 0-rate base is added to the existing non-taxable
                        // amount, which is first set to 0 if null.
                        if (p.StopaPoreza == 0)
                        {
                            if (knjiga.IznosNePodlijeze == null)
                            {
                                knjiga.IznosNePodlijeze = 0;
                                if (sumaPoreza.Count == 1)
                                {
                                    knjiga.IznosNePodlijeze = knjiga.IznosRacun;
                                    knjiga.IznosNePodlijezeEUR = knjiga.IznosRacunEUR;
                                }
                                else {
                                    knjiga.IznosNePodlijeze = knjiga.IznosNePodlijeze + p.Osnovica;
                                    knjiga.IznosNePodlijezeEUR = knjiga.IznosNePodlijezeEUR + p.OsnovicaEUR;
                                }
                            }
                            else
                            {
                                if (sumaPoreza.Count == 1)
                                {
                                    knjiga.IznosNePodlijeze = knjiga.IznosRacun;
                                    knjiga.IznosNePodlijezeEUR = knjiga.IznosRacunEUR;
                                }
                                else {
                                    knjiga.IznosNePodlijeze = knjiga.IznosNePodlijeze + p.Osnovica;
                                    knjiga.IznosNePodlijezeEUR = knjiga.IznosNePodlijezeEUR + p.OsnovicaEUR;
                                }
                            }
                            // Saves the non-taxable amounts through this instance's Update, once
                            // per 0-rate group.
                            Update(knjiga);
                        }
                        else
                        {
                            // Tax is recomputed from base and rate and rounded to cents, with
                            // halves rounded away from zero. Example: base 80.50 at rate 25 gives
                            // 80.50 × 1.25 − 80.50 = 20.125, rounded to 20.13. If the base or rate
                            // is null, the cast throws, the error is logged and iznos stays 0.
                            decimal iznos = 0;
                            decimal eur = 0;
                            try
                            {
                                iznos =
                                System.Math.Round(((decimal)p.Osnovica * ((decimal)(1) + ((decimal)p.StopaPoreza / (decimal)100))) - (decimal)p.Osnovica, 2, MidpointRounding.AwayFromZero);
                                eur =
                                System.Math.Round(((decimal)p.OsnovicaEUR * ((decimal)(1) + ((decimal)p.StopaPoreza / (decimal)100))) - (decimal)p.OsnovicaEUR, 2, MidpointRounding.AwayFromZero);
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Greška:" + ex.Message);
                            }
                            
                            RazradaPorezaUra rpu = new RazradaPorezaUra();
                            rpu.Aktivan = true;
                            rpu.IznosOsnovica = p.Osnovica.HasValue ? p.Osnovica.Value : 0;
                            rpu.IznosOsnovicaEUR = p.OsnovicaEUR.HasValue ? p.OsnovicaEUR.Value : 0;
                            // A computed tax of 0 falls back to the tax stored on the Protokol.
                            // Otherwise the computed kn and EUR values replace it.
                            if (iznos == 0)
                            {
                                rpu.IznosPorezMozeOdbiti = p.IznosPoreza.HasValue ? p.IznosPoreza.Value : 0;
                                rpu.IznosPorezMozeSeOdbitiEUR = p.IznosPorezaEUR.HasValue ? p.IznosPorezaEUR.Value : 0;
                            }
                            else
                            {
                                rpu.IznosPorezMozeOdbiti = iznos;
                                rpu.IznosPorezMozeSeOdbitiEUR = eur;
                            }

                            rpu.IznosPorezNeMozeOdbiti = 0;
                            rpu.IznosPorezNeMozeSeOdbitiEUR = 0;
                            rpu.KnjigaUraId = knjiga.Id;
                            rpu.VrijednostPorezneStope = p.StopaPoreza.HasValue ? p.StopaPoreza.Value : 0;
                            try
                            {
                                // Coefficient split as in UvozProtokola, followed by
                                // back-calculating the deductible base from the deductible tax.
                                // Example: deductible tax 20.00 at rate 25 gives a base of 20.00 ×
                                // 100 / 25 = 80.00. A rate of 0 here (from a null StopaPoreza)
                                // divides by zero, and the empty catch absorbs that.
                                var koeficijent = DSFinPDVKoeficijent.GetPDVKoeficijentForGodina(knjiga.DatumPDV.Year);
                                if (koeficijent != null)
                                {
                                    var izracunatoMozeOdbitiKn = rpu.IznosPorezMozeOdbiti * (koeficijent.Value / 100);
                                    var izracunatoMozeOdbitiEUR = rpu.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault() * (koeficijent.Value / 100);

                                    var izracunatoNemozeOdbitiKn = rpu.IznosPorezMozeOdbiti - izracunatoMozeOdbitiKn;
                                    var izracunatoNemozeOdbitiEUR = rpu.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault() - izracunatoMozeOdbitiEUR;


                                    rpu.IznosPorezMozeOdbiti = izracunatoMozeOdbitiKn;
                                    rpu.IznosPorezMozeSeOdbitiEUR = izracunatoMozeOdbitiEUR;

                                    rpu.IznosPorezNeMozeOdbiti = izracunatoNemozeOdbitiKn;
                                    rpu.IznosPorezNeMozeSeOdbitiEUR = izracunatoNemozeOdbitiEUR;

                                    rpu.OsnovicaMozeSeOdbiti = System.Math.Round(rpu.IznosPorezMozeOdbiti * 100 / rpu.VrijednostPorezneStope, 2, MidpointRounding.AwayFromZero);
                                    rpu.OsnovicaMozeSeOdbitiEUR = System.Math.Round(rpu.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault() * 100 / rpu.VrijednostPorezneStope, 2, MidpointRounding.AwayFromZero);
                                }
                            }
                            catch (Exception)
                            { }

                            rpu.NazivPorezneStope = p.StopaNaziv;
                            rpu.VrijednostPorezneStope = p.StopaPoreza.HasValue ? p.StopaPoreza.Value : 0;
                            rpu.UlaziKnjigaIra = false;


                            // Rates without an active PoreznaStopa of that value create no row:
                            // continue skips the save. Those amounts are then missing from the
                            // breakdown, and VelikiPorezi at the end reports the mismatch.
                            var katporeza = db.PoreznaStopa.Where(x => x.Aktivan && x.Iznos == p.StopaPoreza.Value).FirstOrDefault();

                            if (katporeza != null)
                            {
                                rpu.KategorijaPoreza_Id = katporeza.KategorijaPorezaId;
                                rpu.PoreznaStopaId = katporeza.Id;
                            }
                            else {
                                continue;
                            }
                            #region Pozicija PDV
                            try
                            {
                                var dok = db.Dokument.Where(x => x.Id == knjiga.Dokument_Id.Value).FirstOrDefault();
                                // Position from the posting rule for the rate's tax category.
                                // Failures leave it unset for the fallback below.
                                var pozPDV = db.PravilaKnjizenja_PostavkeKontiranja.Where(x => x.Aktivan && x.PraviloKnjizenjaId == (int)dok.KnjizenjePravilo_Id && x.KategorijaPorezaId == katporeza.KategorijaPorezaId).FirstOrDefault();
                                if (pozPDV != null)
                                {
                                    rpu.PozicijaPdvId = pozPDV.PozicijaPDVId;
                                }

                            }
                            catch (Exception)
                            { }
                            #endregion Pozicija PDV

                            try
                            {
                                if (rpu.PozicijaPdvId == null)
                                {
                                    if (katporeza != null)
                                    {
                                        if (katporeza.PozicijaPDVId_Ulazni.HasValue)
                                        {
                                            rpu.PozicijaPdvId = katporeza.PozicijaPDVId_Ulazni.Value;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine("Greška:" + ex.Message);
                            }

                            try
                            {

                                // With no coefficient the deductible base is still 0, so it takes
                                // the whole base.
                                if (rpu.OsnovicaMozeSeOdbiti == 0)
                                {
                                    rpu.OsnovicaMozeSeOdbiti = p.Osnovica.HasValue ? p.Osnovica.Value : 0;
                                    rpu.OsnovicaMozeSeOdbitiEUR = p.OsnovicaEUR.HasValue ? p.OsnovicaEUR.Value : 0;
                                }
                            }
                            catch (Exception)
                            {

                                throw;
                            }
                            rpu.ReverseCharge = false;
                            rpu.UlaziKnjigaIra = false;

                            db.RazradaPorezaUra.Add(rpu);
                            db.SaveChanges();
                            knjiga.RazradjenPorez = true;
                            // Each saved row also saves RazradjenPorez on the entry through this
                            // instance's Update.
                            Update(knjiga);
                        }
                    }


                }
                else if (!vecRazradjeno)
                {
                    // With no ProtokolPorez rows, one breakdown row is derived from the document's
                    // posting rule, and only when that rule gives exactly one tax setup. With none
                    // or several, nothing is created.
                    if (knjiga.Dokument_Id != null && knjiga.Dokument.KnjizenjePravilo_Id.HasValue)
                    {
                        var pretpPorezi = DSPravilaKnjizenjaPravilaKontiranja.GetByKnjizenjePraviloForRazraduPoreza(knjiga.Dokument.KnjizenjePravilo_Id.Value);
                        if (pretpPorezi.Count == 1)
                        {
                            foreach (var pretpPorez in pretpPorezi)
                            {


                                // Rate of the rule's tax category as of the invoice date. If none
                                // is found, reading its value throws and the whole import returns
                                // null.
                                var porstopa = DataServiceMaticni.DSkategorijaPoreza.GetPoreznaStopaByKategorijaIDAndDatum(knjiga.DatumNastanka.Date, pretpPorez.KategorijaPorezaId.Value, false, true);

                                RazradaPorezaUra rpu = new RazradaPorezaUra();
                                rpu.KnjigaUraId = knjiga.Id;
                                rpu.Aktivan = true;

                            rpu.VrijednostPorezneStope = porstopa.VrijednostPorezneStope;

                                PoreznaStopa katporeza = null;

                            #region Reverse charge
                            // Reverse charge: the whole invoice amount is the base and tax is
                            // added on top. Example: IznosRacun 1000 at rate 25 gives base 1000
                            // and tax 250.00. The entry's own ReverseCharge flag is also set.
                            if (pretpPorez.ReverseCharge.HasValue && pretpPorez.ReverseCharge.Value)
                                {
                                    rpu.PozicijaPdvId = pretpPorez.PozicijaPDVId;
                                    rpu.IznosOsnovica = knjiga.IznosRacun;
                                    rpu.IznosOsnovicaEUR = knjiga.IznosRacunEUR.GetValueOrDefault();
                                    rpu.IznosPorezMozeOdbiti = System.Math.Round(rpu.IznosOsnovica * (rpu.VrijednostPorezneStope / 100), 2, MidpointRounding.AwayFromZero);
                                    rpu.IznosPorezMozeSeOdbitiEUR = System.Math.Round(rpu.IznosOsnovicaEUR.GetValueOrDefault() * (rpu.VrijednostPorezneStope / 100), 2, MidpointRounding.AwayFromZero);
                                    rpu.IznosPorezNeMozeOdbiti = 0;
                                    rpu.IznosPorezNeMozeSeOdbitiEUR = 0;
                                    rpu.ReverseCharge = true;
                                    knjiga.ReverseCharge = true;
                                }
                                else
                                {
                                    rpu.PozicijaPdvId = pretpPorez.PozicijaPDVId;
                                    // Regular invoice: the amount includes tax, so tax = amount ×
                                    // rate / (100 + rate) and the base is the rest. Example:
                                    // 125.00 at rate 25 gives tax 25.00 and base 100.00.
                                    rpu.IznosPorezMozeOdbiti = System.Math.Round(knjiga.IznosRacun * (rpu.VrijednostPorezneStope / (100 + rpu.VrijednostPorezneStope)), 2, MidpointRounding.AwayFromZero);
                                    rpu.IznosPorezMozeSeOdbitiEUR = System.Math.Round(knjiga.IznosRacunEUR.GetValueOrDefault() * (rpu.VrijednostPorezneStope / (100 + rpu.VrijednostPorezneStope)), 2, MidpointRounding.AwayFromZero);
                                rpu.IznosOsnovica = knjiga.IznosRacun - rpu.IznosPorezMozeOdbiti;
                                    rpu.IznosOsnovicaEUR = knjiga.IznosRacunEUR.GetValueOrDefault() - rpu.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault();
                                    rpu.IznosPorezNeMozeOdbiti = 0;
                                    rpu.IznosPorezNeMozeSeOdbitiEUR = 0;
                                    rpu.ReverseCharge = false;
                                }
                                #endregion Reverse charge




                                rpu.UlaziKnjigaIra = false;





                                // Looks up the rate of the category that has no DatumKraj in a
                                // short-lived context. Inside this block the local db hides the
                                // field.
                                using (var db = new EvvarenDataContext())
                                {
                                katporeza = db.PoreznaStopa.Where(x => x.KategorijaPorezaId == pretpPorez.KategorijaPorezaId && x.Aktivan && !x.DatumKraj.HasValue).FirstOrDefault();
                             }


                                
                            // Without an open rate the row is neither named nor saved, so this
                            // path creates no breakdown and RazradjenPorez is not set.
                            if (katporeza == null)
                                {
                                }
                                else
                                {
                                rpu.NazivPorezneStope = pretpPorez.KategorijaPoreza.Opis + " " + katporeza.Naziv;
                                rpu.PoreznaStopaId = katporeza.Id;
                                rpu.KategorijaPoreza_Id = katporeza.KategorijaPorezaId;


                                try
                                {
                                    // For reverse charge the deductible base is the full base.
                                    // Otherwise it is back-calculated from the tax, as in the
                                    // ProtokolPorez branch.
                                    if (rpu.ReverseCharge)
                                    {
                                        rpu.OsnovicaMozeSeOdbiti = rpu.IznosOsnovica;
                                        rpu.OsnovicaMozeSeOdbitiEUR = rpu.IznosOsnovicaEUR;

                                    }
                                    else
                                    {
                                        rpu.OsnovicaMozeSeOdbiti = System.Math.Round(rpu.IznosPorezMozeOdbiti * 100 / rpu.VrijednostPorezneStope, 2, MidpointRounding.AwayFromZero);
                                        rpu.OsnovicaMozeSeOdbitiEUR = System.Math.Round(rpu.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault() * 100 / rpu.VrijednostPorezneStope, 2, MidpointRounding.AwayFromZero);
                                    }

                                }
                                catch { }


                                #region Reverse charge IRA
                                // Reverse charge: the non-taxable amounts are zeroed and the base
                                // is sorted into two kn amounts by PDV position. If the document
                                // is classed PrijenosPorezneObveze, a mirror KnjigaIra with its
                                // own breakdown row is created and linked through
                                // ReverseChargeIraID.
                                if (rpu.ReverseCharge)
                                {


                                    knjiga.IznosNePodlijeze = 0;
                                    knjiga.IznosNePodlijezeEUR = 0;
                                    try
                                    {
                                        decimal pozIIpov = 0;
                                        decimal pozIIIpov = 0;
                                        // A position that is not found leaves pozicija null, and
                                        // the check below throws into the outer catch of this
                                        // block. That skips the KnjigaIra and the two amount
                                        // assignments.
                                        var pozicija = DSPozicijaPDV.GetAllList().Where(x => x.Id == rpu.PozicijaPdvId).FirstOrDefault();
                                        // Group III positions 5 to 7 add the base to pozIIpov, and
                                        // positions 8 to 10 add it to pozIIIpov. Any other
                                        // position leaves both at 0, which still overwrites the
                                        // two kn amounts below.
                                        if ((pozicija.GrupaPdv == "III" && (pozicija.PozicijaPdv1 == 5 || pozicija.PozicijaPdv1 == 6 || pozicija.PozicijaPdv1 == 7)))
                                        {
                                            pozIIpov = pozIIpov + rpu.IznosOsnovica;

                                        }
                                        else
                                        { if ((pozicija.GrupaPdv == "III" && (pozicija.PozicijaPdv1 == 8 || pozicija.PozicijaPdv1 == 9 || pozicija.PozicijaPdv1 == 10)))
                                            {
                                                pozIIIpov = pozIIIpov + rpu.IznosOsnovica;
                                        }
                                        }

                                        var ptkoz = DSKnjigaURA.GetPostavkeKnjizenjaForVrstuDcoumentFromMasterFin(knjiga.Dokument_Id.Value);
                                        if (ptkoz != null)
                                        {
                                            if (ptkoz.GospodarskiDogadjajId == PostavkeKnjizenjaVrsteDokumenta.PrijenosPorezneObveze)
                                            {
                                                // The mirror KnjigaIra copies the URA's dates (its
                                                // due date is the document date), partner, document
                                                // number, rates, currency and split amounts, with
                                                // IznosRacun = base + tax. Example: base 1000 and
                                                // tax 250 give 1250. It uses a fixed document id and
                                                // is marked prepared for posting and already broken
                                                // down.
                                                KnjigaIra iraCopy = new KnjigaIra();
                                                iraCopy.DatumDokumenta = knjiga.DatumNastanka;
                                                iraCopy.DatumDospijece = knjiga.DatumNastanka;
                                                iraCopy.DatumUvodjenje = knjiga.DatumUvodjenje;
                                                iraCopy.KorisnikUvodjenje_Id = "";
                                                iraCopy.Mjesec = knjiga.Mjesec;
                                                iraCopy.Godina = knjiga.Godina;
                                                iraCopy.Aktivan = true;
                                                iraCopy.RazradjenPorez = true;
                                                iraCopy.PripremljenZaKnjizenje = true;
                                                iraCopy.IznosRacun = rpu.IznosOsnovica + rpu.IznosPorezMozeOdbiti;
                                                iraCopy.IznosRacunEUR = rpu.IznosOsnovicaEUR + rpu.IznosPorezMozeSeOdbitiEUR;
                                                iraCopy.IznosDevizni = 0;
                                                iraCopy.Partner_Id = knjiga.Partner_Id;
                                                iraCopy.DokumentBroj = knjiga.DokumentBroj;
                                                iraCopy.TecajVrijednost = knjiga.TecajVrijednost;
                                                iraCopy.TecajVrijednostEUR = knjiga.TecajVrijednostEUR.GetValueOrDefault();
                                                iraCopy.DatumPDV = knjiga.DatumPDV;
                                                iraCopy.Dokument_Id = (short)1701;
                                                iraCopy.Napomena = "REVERSE CHARGE  - URA: " + knjiga.DokumentBroj;
                                                iraCopy.IznosRacunRobaKn = knjiga.IznosRacunRobaKn;
                                                iraCopy.IznosRacunRobaEUR = knjiga.IznosRacunRobaEUR.GetValueOrDefault();
                                                iraCopy.IznosRacunRobaDev = knjiga.IznosRacunRobaDev;
                                                iraCopy.IznosRacunUslugaKn = knjiga.IznosRacunUslugaKn;
                                                iraCopy.IznosRacunUslugaEUR = knjiga.IznosRacunUslugaEUR.GetValueOrDefault();
                                                iraCopy.IznosRacunUslugaDev = knjiga.IznosRacunUslugaDev;
                                                iraCopy.MjestoTroska_Id = knjiga.MjestoTroska_Id;
                                                iraCopy.Valuta_Id = knjiga.Valuta_Id;
                                                iraCopy.ValutaEURId = knjiga.ValutaEURId;
                                                iraCopy.ReverseCharge = true;
                                                iraCopy.ReverseChargeUraID = knjiga.Id;
                                                iraCopy.UlaziUKnjige = true;
                                                short? idDokument = null;
                                                try
                                                {
                                                    var dokument = DSDokumenti.GetById(iraCopy.Dokument_Id.Value);
                                                    if (dokument != null)
                                                    {
                                                        idDokument = dokument.KnjigaVrsta_Id;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    Console.WriteLine("Greška:" + ex.Message);
                                                }

                                                // Numbered after the highest KnjigaIra number for
                                                // the document date and the fixed document's book
                                                // kind. If that document is not found, idDokument
                                                // stays null, .Value throws and the catch stops
                                                // here, so no KnjigaIra is created.
                                                iraCopy.KnjigaIraBroj = DSKnjigaIRA.GetMaxBrojKnjigaIRAByDateAndVrstaKnjige(iraCopy.DatumDokumenta, idDokument.Value) + 1;
                                                int noviProtokol = (int)DSKnjigaIRA.AddKnjigaIRAWithReturnID(iraCopy);

                                                // Kept on knjiga in memory. It is saved only by the
                                                // Update that follows a successful breakdown save
                                                // further down, and Delete and Update then use it.
                                                knjiga.ReverseChargeIraID = noviProtokol;

                                                RazradaPorezaIRA noviPortezIRAStavka = new RazradaPorezaIRA();
                                                noviPortezIRAStavka.KnjigaIraId = noviProtokol;
                                                noviPortezIRAStavka.ReverseCharge = true;
                                                noviPortezIRAStavka.Aktivan = true;
                                                noviPortezIRAStavka.IznosOsnovica = rpu.IznosOsnovica;
                                                noviPortezIRAStavka.IznosOsnovicaEUR = rpu.IznosOsnovicaEUR;
                                                noviPortezIRAStavka.PoreznaStopaId = rpu.PoreznaStopaId;
                                                noviPortezIRAStavka.IznosPorezMozeOdbiti = rpu.IznosPorezMozeOdbiti;
                                                noviPortezIRAStavka.IznosPorezMozeSeOdbitiEUR = rpu.IznosPorezMozeSeOdbitiEUR;
                                                noviPortezIRAStavka.IznosPorezNeMozeOdbiti = 0;
                                                noviPortezIRAStavka.IznosPorezNeMozeSeOdbitiEUR = 0;

                                                // If no mapped position exists, pozIRA is null and
                                                // this throws. The KnjigaIra is already saved by
                                                // then, but its breakdown row and the link on the
                                                // URA are not.
                                                var pozIRA = GetReverseChargePozicijaPDV(rpu.PozicijaPdvId);
                                                noviPortezIRAStavka.PozicijaPdvId = pozIRA.Id;

                                                noviPortezIRAStavka.NazivPorezneStope = porstopa.Naziv;
                                                noviPortezIRAStavka.VrijednostPorezneStope = porstopa.VrijednostPorezneStope;

                                                try
                                                {
                                                    noviPortezIRAStavka.OsnovicaMozeSeOdbiti = noviPortezIRAStavka.IznosOsnovica;
                                                    noviPortezIRAStavka.OsnovicaMozeSeOdbitiEUR = noviPortezIRAStavka.IznosOsnovicaEUR;

                                                    // The KnjigaIra row is built from the full tax,
                                                    // before the coefficient split below. Only the URA
                                                    // row is split.
                                                    DSKnjigaIRA.SpremiRazraduPorezaIRAStavku(noviPortezIRAStavka);
                                                }
                                                catch(Exception ex)
                                                {
                                                    Console.WriteLine("Greška:" + ex.Message);
                                                }
                                            }
                                        }

                                        // These replace the kn goods and service amounts copied
                                        // from the Protokol with the position-based totals
                                        // computed above.
                                        knjiga.IznosRacunUslugaKn = pozIIpov;
                                        knjiga.IznosRacunRobaKn = pozIIIpov;

                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine("Greška:" + ex.Message);
                                    }

                                }
                                #endregion Reverse charge IRA

                            #region PDV KOEFICIJENT

                            try
                            {
                                // Same coefficient split and base back-calculation as in the
                                // ProtokolPorez branch. For a reverse charge row it replaces the
                                // full-base deductible base set above.
                                var koeficijent = DSFinPDVKoeficijent.GetPDVKoeficijentForGodina(knjiga.DatumPDV.Year);
                                if (koeficijent != null)
                                {
                                    var izracunatoMozeOdbitiKn = rpu.IznosPorezMozeOdbiti * (koeficijent.Value / 100);
                                    var izracunatoMozeOdbitiEUR = rpu.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault() * (koeficijent.Value / 100);

                                    var izracunatoNemozeOdbitiKn = rpu.IznosPorezMozeOdbiti - izracunatoMozeOdbitiKn;
                                    var izracunatoNemozeOdbitiEUR = rpu.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault() - izracunatoMozeOdbitiEUR;

                                    rpu.IznosPorezMozeOdbiti = izracunatoMozeOdbitiKn;
                                    rpu.IznosPorezMozeSeOdbitiEUR = izracunatoMozeOdbitiEUR;

                                    rpu.IznosPorezNeMozeOdbiti = izracunatoNemozeOdbitiKn;
                                    rpu.IznosPorezNeMozeSeOdbitiEUR = izracunatoNemozeOdbitiEUR;

                                    rpu.OsnovicaMozeSeOdbiti = System.Math.Round(rpu.IznosPorezMozeOdbiti * 100 / rpu.VrijednostPorezneStope, 2, MidpointRounding.AwayFromZero);
                                    rpu.OsnovicaMozeSeOdbitiEUR = System.Math.Round(rpu.IznosPorezMozeSeOdbitiEUR.GetValueOrDefault() * 100 / rpu.VrijednostPorezneStope, 2, MidpointRounding.AwayFromZero);
                                }
                            }
                            catch (Exception)
                            {}

                            #endregion PDV KOEFICIJENT

                            // Saved through DSKnjigaURA. Only on success are RazradjenPorez and
                            // any ReverseChargeIraID saved on the entry.
                            if (DSKnjigaURA.SpremiRazraduPorezaURAStavku(rpu))
                                        {
                                            knjiga.RazradjenPorez = true;
                                            Update(knjiga);
                                        }
                            }
                            }
                        }

                    }
                }

                #endregion PreRazradaPorezaPremaStavkama

                #region VelikiPorezi
                // The result is not used. A total that does not match is only logged by
                // VelikiPorezi, and the import still returns the Id.
                DSKnjigaURA.VelikiPorezi(knjiga.Id);

                #endregion VelikiPorezi

                return knjiga.Id;

            }
            catch (Exception ex)
            {
                System.Console.WriteLine("PROTOKOL !!!! U U RA: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Undoes a tax breakdown. Every active row is switched off, RazradjenPorez is cleared and
        /// ura's values are pushed through Update. Because the rows are tracked in the same db,
        /// Update's save also writes their deactivation. All other values on the passed ura are
        /// saved too, since Update copies every scalar.
        /// </summary>
        public bool PonistiRazraduZaUraID(KnjigaUra ura)
        {
            try
            {
                var razrade = db.RazradaPorezaUra.Where(x => x.KnjigaUraId == ura.Id && x.Aktivan);
                foreach (var r in razrade)
                {
                    r.Aktivan = false;
                }
                ura.RazradjenPorez = false;
                Update(ura);
                db.SaveChanges();
                return true;

            }
            catch (Exception ex)
            {
                System.Console.WriteLine(System.DateTime.Now.ToString() + " - " + ex.Message);
                return false;
            }
        }
        
        /// <summary>
        /// Inserts item into db. VrstaPartnera comes from vrstaRacuna when given, otherwise from
        /// the loaded Partner, otherwise from the partner looked up by Partner_Id. A failure there
        /// is ignored and the insert still runs. After the insert, item.Id holds the generated key
        /// and item stays tracked, so UvozProtokola can use knjiga.Id and Update(knjiga)
        /// afterwards.
        /// </summary>
        public bool AddKnjigaURA(KnjigaUra item, string vrstaRacuna="")
        {
            try
            {
                //ako je definisna vrsta racuna onda koristi nju samu       
                try
                {
                    if (vrstaRacuna != "")
                    {
                        item.VrstaPartnera = vrstaRacuna;
                    }
                    else
                    {
                        if (item.Partner != null)
                        {
                            item.VrstaPartnera = item.Partner.VrstaRacunaExp;
                        }
                        else
                        {
                            var partn = db.Partner.Where(x => x.Id == item.Partner_Id).FirstOrDefault();
                            item.VrstaPartnera = partn.VrstaRacunaExp;
                        }
                    }
                }
                catch (Exception) { }
                db.KnjigaUra.Add(item);
                db.SaveChanges();

                try
                {
                    // Second save with the Virtual* snapshot taken from the new row's members. A
                    // failure here leaves the row inserted and still returns true.
                    item.VirtualSaldo = item.Saldo;
                    item.VirtualSaldoEUR = item.SaldoEUR;
                    item.VirtualDevSaldo = item.SaldoDEV;
                    item.VirtualTemeljnica = item.TemeljnicaExp;
                    item.VirtualDMinP = item.SaldoPripremeKnjizenja;
                    item.VirtualDMinPEUR = item.SaldoPripremeKnjizenjaEUR;
                    db.SaveChanges();
                }
                catch (Exception)
                {


                }
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(System.DateTime.Now.ToString() + " - " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Highest active KnjigaURABroj among entries of date's year whose Dokument has
        /// KnjigaVrsta_Id vrstaKnjige. An empty table gives 0. If rows exist but none match, Max
        /// over an empty set of ints throws and the catch returns 0 as well. So the first entry of
        /// a new year and kind gets number 1, and so does any entry whose lookup failed.
        /// </summary>
        public int GetMaxBrojKnjigaURAByDateAndVrstaKnjige(DateTime date, short vrstaKnjige)
        {
            try
            {
                if (db.KnjigaUra.Count() == 0)
                {
                    return 0;
                }
                else
                {
                    int godina = date.Year;


                    int temVratiti = db.KnjigaUra.Include(x => x.Dokument).Where(x => x.Aktivan && x.Godina == godina && x.Dokument.KnjigaVrsta_Id == (int)vrstaKnjige).Max(x => x.KnjigaURABroj);

                    System.Console.WriteLine();
                    return temVratiti;
                }

            }
            catch (Exception ex)
            {
                System.Console.WriteLine("GREŠKA BROJ KNJIGE URAA!! : " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Max + 1 over all Protokol rows, active or not. At least one row must exist, because Max
        /// over an empty set throws and there is no catch here.
        /// </summary>
        public int GenerateNextBrojProtokola()
        {
            return db.Protokol.Max(x => x.ProtokolBroj) + 1;
        }

        /// <summary>
        /// Same insert as AddKnjigaURA, returning the new Id or null. After the Virtual* save the
        /// entity is detached from db, so later changes to item are not tracked, and Update loads
        /// the row again. If the Virtual* save fails, item stays attached and the Id is still
        /// returned.
        /// </summary>
        internal int? AddKnjigaURAWithReturnID(KnjigaUra item, string vrstaRacuna = "")
        {
            try
            {
                try
                {
                    if (vrstaRacuna != "")
                    {
                        item.VrstaPartnera = vrstaRacuna;
                    }
                    else
                    {
                        if (item.Partner != null)
                        {
                            item.VrstaPartnera = item.Partner.VrstaRacunaExp;
                        }
                        else
                        {
                            try
                            {
                                var partn = db.Partner.Where(x => x.Id == item.Partner_Id).FirstOrDefault();
                                item.VrstaPartnera = partn.VrstaRacunaExp;

                            }
                            catch (Exception) { }
                        }
                    }
                }
                catch (Exception) { }
                db.KnjigaUra.Add(item);
                db.SaveChanges();

                try
                {
                    item.VirtualDevSaldo = item.SaldoDEV;
                    item.VirtualSaldo = item.Saldo;
                    item.VirtualSaldoEUR = item.SaldoEUR;
                    item.VirtualTemeljnica = item.TemeljnicaExp;
                    item.VirtualDMinP = item.SaldoPripremeKnjizenja;
                    item.VirtualDMinPEUR = item.SaldoPripremeKnjizenjaEUR;
                    db.SaveChanges();
                    try
                    {
                        db.Entry(item).State = EntityState.Detached;
                    }
                    catch (Exception)
                    {


                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                return item.Id;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("KNJIGA URA ADD WITH RETURN ID : " + ex.Message);
                System.Console.WriteLine("KNJIGA URA ADD WITH RETURN ID INNER : " + ex.InnerException?.ToString());
                return null;
            }
        }

        internal bool RacunExistsByBrojDokAndPartnerID(string brojDokumenta, int partnerID)
        {
            try
            {
                // Duplicate check on trimmed document number and partner, in any year. A null
                // brojDokumenta makes Trim throw, which the catch turns into false, the same as
                // "not found".
                var racun = db.KnjigaUra.Where(x => x.Aktivan && x.DokumentBroj.Trim() == brojDokumenta.Trim() && x.Partner_Id == partnerID).FirstOrDefault();
                if (racun != null)
                {
                    return true;
                }
                return false;

            }
            catch
            {
                return false;
            }


        }

        /// <summary>
        /// Clears DodijeljenRadnojTemeljnici so that the entry, if also prepared for posting,
        /// appears in GetAllNotKnjizeni again. Returns true in every case, including an unknown or
        /// inactive id and errors.
        /// </summary>
        internal bool SetURANeProknjizenoRadna(int ura)
        {
            try
            {
                var racun = db.KnjigaUra.Where(x => x.Aktivan && x.Id == ura).FirstOrDefault();
                if (racun != null)
                {
                    racun.DodijeljenRadnojTemeljnici = false;
                    db.SaveChanges();
                }
                return true;

            }
            catch
            {
                return true;
            }


        }

        /// <summary>
        /// Active entries of a partner whose tax breakdown is done. The query is deferred, so it
        /// runs when the caller enumerates it.
        /// </summary>
        internal IQueryable<KnjigaUra> GetAllForPovezivanjeUplate(int partnerID, bool onlyActive)
        {
            try
            {

                return db.KnjigaUra.Where(x => x.Aktivan && x.Partner_Id == partnerID && x.RazradjenPorez == true);



            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlinks the first active Protokol that points at this URA by clearing the back-link and
        /// the transfer flag. Returns false when none is linked or on error.
        /// </summary>
        internal bool RemoveProtokolKnjigaUraInfo(int id)
        {
            try
            {

                var protokol = db.Protokol.Where(x => x.Aktivan && x.PrebacenoKnjigaUraId == id).FirstOrDefault();
                if (protokol != null)
                {

                    protokol.PrebacenoKnjigaUraId = null;
                    protokol.PrebacenURAIRA = false;
                    db.SaveChanges();
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Same unlink on dbUra, but it also returns true when no Protokol is linked, so callers
        /// see "nothing to unlink" as success.
        /// </summary>
        internal bool RemoveProtokolKnjigaUraInfo(int id, EvvarenDataContext dbUra)
        {
            try
            {

                var protokol = dbUra.Protokol.Where(x => x.Aktivan && x.PrebacenoKnjigaUraId == id).FirstOrDefault();
                if (protokol != null)
                {

                    protokol.PrebacenoKnjigaUraId = null;
                    protokol.PrebacenURAIRA = false;
                    dbUra.SaveChanges();
                    return true;
                }
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Permanently deletes the entry's breakdown rows, its RazradaPorezaURANaplacenaReal rows
        /// (as invoice or as storno), and every SaldakontiVeze row where it is the invoice or the
        /// storno invoice. It records which payments and storno invoices those links touched and
        /// refreshes their Virtual* values, then the entry's own. Errors are only logged.
        /// </summary>
        internal void RemoveURAVeze(int value)
        {
            try
            {
                var iraK = db.KnjigaUra.Where(x => x.Id == value).FirstOrDefault();
                if (iraK != null)
                {
                    try
                    {
                        var razreduraa = db.RazradaPorezaUra.Where(x => x.KnjigaUraId == iraK.Id).ToList();
                        db.RazradaPorezaUra.RemoveRange(razreduraa);
                        db.SaveChanges();

                        var razreduraa2 = db.RazradaPorezaURANaplacenaReal.Where(x => x.KnjigaUraId == iraK.Id || (x.KnjigaUraStornoID.HasValue && x.KnjigaUraStornoID.Value == iraK.Id)).ToList();
                        db.RazradaPorezaURANaplacenaReal.RemoveRange(razreduraa2);
                        db.SaveChanges();

                        var uplate = new List<int>();
                        var racuni = new List<int>();


                        var vezatuple = db.SaldakontiVeze.Where(x => (x.KnjigaUra_Id.HasValue && x.KnjigaUra_Id.Value == iraK.Id) || (x.StornoKnjigaURAId.HasValue && x.StornoKnjigaURAId.Value == iraK.Id)).ToList();

                        // Uplata_Id and StornoUplataId both go into uplate, and Contains drops
                        // duplicates, so each payment is refreshed once. StornoKnjigaURAId values
                        // go into racuni, which can include this entry itself.
                        foreach (var veza in vezatuple)
                        {
                            if (veza.Uplata_Id.HasValue)
                            {
                                if (!uplate.Contains(veza.Uplata_Id.Value))
                                {
                                    uplate.Add(veza.Uplata_Id.Value);
                                }
                            }
                            if (veza.StornoUplataId.HasValue)
                            {
                                if (!uplate.Contains(veza.StornoUplataId.Value))
                                {
                                    uplate.Add(veza.StornoUplataId.Value);
                                }
                            }
                            if (veza.StornoKnjigaURAId.HasValue)
                            {
                                if (!racuni.Contains(veza.StornoKnjigaURAId.Value))
                                {
                                    racuni.Add(veza.StornoKnjigaURAId.Value);
                                }
                            }
                        }

                        // The links are deleted before the refresh, so the recomputed payment and
                        // invoice saldos no longer count them.
                        db.SaldakontiVeze.RemoveRange(vezatuple);
                        db.SaveChanges();

                        try
                        {
                            foreach (var uplataid in uplate)
                            {
                                // A missing payment makes the next line throw, and the empty catch
                                // then skips the remaining payments.
                                var uplata = DSUplata.GetuplataByUplataID(uplataid, true);
                                uplata.VirtualSaldo = uplata.IznosZaPovezivanje;
                                uplata.VirtualSaldoEUR = uplata.IznosZaPovezivanjeEUR;
                                uplata.VirtualDevSaldo = uplata.IznosZaPovezivanjeDEV;
                                uplata.VirtualPovezana = uplata.PovezanaExp;
                                uplata.VirtualTemeljnica = uplata.TemeljnicaExp;
                                var asa = DSUplata.Update(uplata);
                            }
                        }
                        catch (Exception)
                        {

                        }
                        try
                        {
                            foreach (var racunid in racuni)
                            {
                                // GetByID returns null for inactive entries, so such an entry
                                // throws on the next line and ends the loop in the empty catch.
                                var ra = DSKnjigaURA.GetByID(racunid);
                                ra.VirtualSaldo = ra.Saldo;
                                ra.VirtualSaldoEUR = ra.SaldoEUR;
                                ra.VirtualDevSaldo = ra.SaldoDEV;
                                ra.VirtualTemeljnica = ra.TemeljnicaExp;
                                ra.VirtualDMinP = ra.SaldoPripremeKnjizenja;
                                ra.VirtualDMinPEUR = ra.SaldoPripremeKnjizenjaEUR;
                                var asa = DSKnjigaURA.Update(ra);
                            }
                        }
                        catch (Exception)
                        {

                        }


                    }
                    catch (Exception ex)
                    {

                        Console.WriteLine("Greška:" + ex.Message);
                    }
                }

                // Runs outside the null check. For an unknown value iraK is null, so this throws
                // and is only logged.
                try
                {
                    iraK.VirtualDevSaldo = iraK.SaldoDEV;
                    iraK.VirtualSaldo = iraK.Saldo;
                    iraK.VirtualSaldoEUR = iraK.SaldoEUR;
                    iraK.VirtualTemeljnica = iraK.TemeljnicaExp;
                    iraK.VirtualDMinP = iraK.SaldoPripremeKnjizenja;
                    iraK.VirtualDMinPEUR = iraK.SaldoPripremeKnjizenjaEUR;
                    db.SaveChanges();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }


            }
            catch (Exception ex)
            {

                Console.WriteLine("Greška:" + ex.Message);

            }

        }
        /// <summary>
        /// Same cleanup on dbUra, stopping with false at the first failure. Here the Virtual*
        /// values are computed by VirtualSaldoCalcV2 against dbUra rather than read from entity
        /// members, and storno entries that GetByID does not return are skipped. Deletes saved
        /// before a failure stay saved. An unknown value ends with false from the final refresh.
        /// </summary>
        internal bool RemoveURAVeze(int value, EvvarenDataContext dbUra)
        {
            try
            {
                var iraK = dbUra.KnjigaUra.Where(x => x.Id == value).FirstOrDefault();
                VirtualSaldoCalcV2 virtualni = new VirtualSaldoCalcV2();
                if (iraK != null)
                {
                    try
                    {
                        var razreduraa = dbUra.RazradaPorezaUra.Where(x => x.KnjigaUraId == iraK.Id).ToList();
                        if (razreduraa != null)
                        {
                            dbUra.RazradaPorezaUra.RemoveRange(razreduraa);
                            dbUra.SaveChanges();
                        }

                        var razreduraa2 = dbUra.RazradaPorezaURANaplacenaReal.Where(x => x.KnjigaUraId == iraK.Id || (x.KnjigaUraStornoID.HasValue && x.KnjigaUraStornoID.Value == iraK.Id)).ToList();
                        if (razreduraa2 != null) dbUra.RazradaPorezaURANaplacenaReal.RemoveRange(razreduraa2);
                        dbUra.SaveChanges();

                        var uplate = new List<int>();
                        var racuni = new List<int>();


                        var vezatuple = dbUra.SaldakontiVeze.Where(x => (x.KnjigaUra_Id.HasValue && x.KnjigaUra_Id.Value == iraK.Id) || (x.StornoKnjigaURAId.HasValue && x.StornoKnjigaURAId.Value == iraK.Id)).ToList();
                        if (vezatuple != null)
                        {

                            foreach (var veza in vezatuple)
                            {
                                if (veza.Uplata_Id.HasValue)
                                {
                                    if (!uplate.Contains(veza.Uplata_Id.Value))
                                    {
                                        uplate.Add(veza.Uplata_Id.Value);
                                    }
                                }
                                if (veza.StornoUplataId.HasValue)
                                {
                                    if (!uplate.Contains(veza.StornoUplataId.Value))
                                    {
                                        uplate.Add(veza.StornoUplataId.Value);
                                    }
                                }
                                if (veza.StornoKnjigaURAId.HasValue)
                                {
                                    if (!racuni.Contains(veza.StornoKnjigaURAId.Value))
                                    {
                                        racuni.Add(veza.StornoKnjigaURAId.Value);
                                    }
                                }
                            }

                            dbUra.SaldakontiVeze.RemoveRange(vezatuple);
                            dbUra.SaveChanges();
                        }

                        try
                        {
                            foreach (var uplataid in uplate)
                            {
                                var uplata = DSUplata.GetuplataByUplataID(uplataid, dbUra, true);
                                // Each payment's Virtual* values are recomputed against dbUra, so
                                // they take into account the links deleted above in the same
                                // context.
                                uplata.VirtualSaldo = virtualni.UPLATA_IznosZaPovezivanje(uplata, dbUra);
                                uplata.VirtualSaldoEUR = virtualni.UPLATA_IznosZaPovezivanjeEUR(uplata, dbUra);
                                uplata.VirtualDevSaldo = virtualni.UPLATA_IznosZaPovezivanjeDEV(uplata, dbUra);
                                uplata.VirtualPovezana = virtualni.UPLATA_PovezanaExp(uplata, dbUra);
                                uplata.VirtualTemeljnica = virtualni.UPLATA_TemeljnicaExp(uplata, dbUra);
                                var asa = DSUplata.Update(uplata, dbUra);
                                if (asa == null || asa == false)
                                {
                                    return false;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            return false;

                        }
                        try
                        {
                            foreach (var racunid in racuni)
                            {
                                var ra = DSKnjigaURA.GetByID(racunid, dbUra);
                                if (ra != null)
                                {
                                    // Recomputes the storno invoice's saldo values after its links
                                    // were removed and saves them through the dbUra Update
                                    // overload. A false from Update stops the cleanup.
                                    ra.VirtualSaldo = virtualni.URA_Saldo(ra, dbUra);
                                    ra.VirtualSaldoEUR = virtualni.URA_SaldoEUR(ra, dbUra);
                                    ra.VirtualDevSaldo = virtualni.URA_SaldoDEV(ra, dbUra);
                                    ra.VirtualTemeljnica = virtualni.URA_TemeljnicaExp(ra, dbUra);
                                    ra.VirtualDMinP = virtualni.URA_SaldoPripremeKnjizenja(ra, dbUra);
                                    ra.VirtualDMinPEUR = virtualni.URA_SaldoPripremeKnjizenjaEUR(ra, dbUra);
                                    var asa = DSKnjigaURA.Update(ra, dbUra);
                                    if (!asa)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {

                            return false;
                        }


                    }
                    catch (Exception ex)
                    {

                        Console.WriteLine("Greška:" + ex.Message);
                        return false;
                    }
                }

                try
                {
                    // The entry's own Virtual* values are recomputed last, after all its links and
                    // breakdown rows are gone.
                    iraK.VirtualDevSaldo = virtualni.URA_SaldoDEV(iraK, dbUra);
                    iraK.VirtualSaldo = virtualni.URA_Saldo(iraK, dbUra);
                    iraK.VirtualSaldoEUR = virtualni.URA_SaldoEUR(iraK, dbUra);
                    iraK.VirtualTemeljnica = virtualni.URA_TemeljnicaExp(iraK, dbUra);
                    iraK.VirtualDMinP = virtualni.URA_SaldoPripremeKnjizenja(iraK, dbUra);
                    iraK.VirtualDMinPEUR = virtualni.URA_SaldoPripremeKnjizenjaEUR(iraK, dbUra);
                    dbUra.SaveChanges();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    return false;

                }
                return true;

            }
            catch (Exception ex)
            {

                Console.WriteLine("Greška:" + ex.Message);
                return false;

            }
        }

        internal bool CheckPostoji(string broj, int year, int partnerId)
        {
            try
            {
                // Duplicate check on document number, ignoring case and surrounding spaces, plus
                // partner id and Godina. The import methods set Godina from the VAT-date year, so
                // year is compared against that year. Errors give false.
                var racun = db.KnjigaUra.Where(x => x.Aktivan && x.DokumentBroj.ToLower().Trim() == broj.ToLower().Trim() && x.Partner_Id == partnerId && x.Godina == year).FirstOrDefault();
                if (racun != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;

            }

        }

        internal bool CheckPostojiBySifraPartnera(string brojDokumenta, int godinaDokumenta, string partnerSifra)
        {
            try
            {
                // Same check, but the partner is matched by its Sifra through the Partner
                // navigation, so no partner id is needed.
                var racun = db.KnjigaUra.Where(x => x.Aktivan && x.DokumentBroj.ToLower().Trim() == brojDokumenta.ToLower().Trim() && x.Partner.Sifra == partnerSifra && x.Godina == godinaDokumenta).FirstOrDefault();
                if (racun != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;

            }

        }
        #endregion Interfejs

        #region KnjigaUraSorter
        /// <summary>
        /// IComparer that sorts KnjigaUra by KnjigaURABroj, highest first. int.CompareTo gives -1,
        /// 0 or 1. -1 is turned into 1 and the others are negated, so a smaller number sorts after
        /// a larger one. Both arguments must be KnjigaUra, otherwise the as-cast gives null and the
        /// comparison throws.
        /// </summary>
        public class KnjigaUraSorter : IComparer
        {
            public int Compare(object x, object y)
            {
                KnjigaUra dnevnik1 = x as KnjigaUra;
                KnjigaUra dnevnik2 = y as KnjigaUra;

                int rezultat = dnevnik1.KnjigaURABroj.CompareTo(dnevnik2.KnjigaURABroj);

                if (rezultat == -1)
                    return 1;
                else
                    return -rezultat;
            }
        }
        #endregion KnjigaUraSorter

    }

}
