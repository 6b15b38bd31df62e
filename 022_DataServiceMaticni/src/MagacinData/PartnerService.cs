/*
 * Keeps partner records in the local data context in step with the AVEPAR table of an external
 * database, and offers lookups and edits over the same local Partner set. SyncDataWithRobno reads
 * the user's PostavkeKorisnik row, builds a connection to the external database from it, and makes
 * sure AVEPAR has a TimeStamp column and a trigger that fills it. It then asks the local database
 * for a list of differing partners and loads the full rows from both sides. For each difference it
 * creates a local Partner, inserts a new AVEPAR row, or copies the newer side over the older one,
 * comparing local ZadnjeAzuriranje with AVEPAR.TimeStamp. GetAllPartner runs the sync before every
 * read, and AddPartner and UpdatePartner stamp ZadnjeAzuriranje so the next sync can see which
 * side changed last.
 */
using DataOutside;
using DataEvvarenMain;
using DataManager;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DataServiceMaticni
{
    /// <summary>
    /// Every method works through the single context held in db, so entities loaded or added by one
    /// call stay tracked for later calls on the same instance.
    /// </summary>
    class PartnerService
    {
        /// <summary>
        /// Shared by the sync and by all lookup and edit methods. A SaveChanges call from any of
        /// them also saves whatever else is pending here, which is why the sync detaches failed
        /// inserts at the end of each row.
        /// </summary>
        EvvarenDataContext db;
        /// <summary>
        /// Each instance opens its own context. Two instances do not see each other's unsaved
        /// changes.
        /// </summary>
        public PartnerService()
        {
            db = new EvvarenDataContext(true);
        }
        /// <summary>
        /// Runs the whole two-way partner sync for one user and returns nothing. Every failure is
        /// caught, written to the console with the "Greška:" prefix, and ends either the current
        /// row or the whole run. The caller never sees an exception. Without settings, or with any
        /// connection field empty, it returns at once and changes nothing.
        /// </summary>
        internal void SyncDataWithRobno(string userId)
        {
            try
            {

                // Stays null if the query throws. The next check then ends the sync as if the user
                // had no settings.
                PostavkeKorisnik servPartn = null;
                try
                {
                    // Matches on ID exactly. If there are duplicate IDs, only the first row
                    // returned is used.
                    servPartn = db.PostavkeKorisnik.Where(x => x.ID == userId).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Greška:" + ex.Message);
                }
                // A user without a settings row has no external database, so there is nothing to
                // sync.
                if (servPartn == null)
                    return;
                // Only the empty string stops the sync here. A null field is not equal to "", so
                // it passes on to the connection string.
                if (servPartn.EvvarenRobnoDBName == "" || servPartn.EvvarenRobnoServer == "" || servPartn.EvvarenRobnoPass == "" || servPartn.EvvarenRobnoUserName == "")
                    return;
                // Server, database, user name and password come straight from the settings row.
                // MultipleActiveResultSets lets one connection keep more than one reader open at
                // once.
                string connectionString = "Data Source=" + servPartn.EvvarenRobnoServer + ";Initial Catalog="
                              + servPartn.EvvarenRobnoDBName + ";Persist Security Info=True;User ID=" + servPartn.EvvarenRobnoUserName + ";Password=" + servPartn.EvvarenRobnoPass + ";MultipleActiveResultSets=True";
                // One table adapter for the external AVEPAR table is shared by all rows of the
                // loop. It inserts new rows for local-only partners and reads and updates existing
                // rows when the local side is newer.
                DataOutside.EvvarenRobnoTableAdapters.AVEPARTableAdapter robnaTA = DSEvvarenRobno.GetAveparTA(connectionString);
                //dodaj kolonu za TimeStamp u tabelu AVEPAR i dodaj trigger
                try
                {
                    // Runs one schema script on the external database before any data moves. It
                    // adds a nullable datetime TimeStamp column to AVEPAR when the column is
                    // missing. It creates the trigger [dbo].[TimeStamp], which sets TimeStamp =
                    // GETDATE() for every PPKPAR in INSERTED after each insert or update. Both
                    // steps first check whether the object exists, so later runs only print the
                    // "Postoji" message.
                    using (SqlCommand cmd = new SqlCommand("", new SqlConnection((connectionString))))
                    {
                        //AVEPAR kolona TimeStamp
                        cmd.CommandText =
                                        @"IF NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.COLUMNS
                                            WHERE TABLE_NAME = 'AVEPAR' AND COLUMN_NAME = 'TimeStamp')
                                            BEGIN
                                            ALTER TABLE [dbo].[AVEPAR] ADD TimeStamp [datetime] NULL
                                            PRINT '48 - OK - Kreiran - Polje - AVEPAR.TimeStamp '
                                            END
                                            ELSE
                                            PRINT '48 - OK - Postoji - Polje - AVEPAR.TimeStamp '
                                            -- Triger za sinkronizaciju partnera Evvaren/Vizit
                                            /***** Object:  Trigger [TimeStamp]    Script Date: 07/02/2020 13:53:49 *****/
                                            IF  NOT EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[TimeStamp]'))
                                            BEGIN
                                            EXEC('
                                            CREATE TRIGGER [dbo].[TimeStamp] 
                                                ON  [dbo].[AVEPAR]  AFTER UPDATE, INSERT
                                            AS 


                                            DECLARE @PARTNER	VARCHAR(10)
		
                                            SELECT	@PARTNER = PPKPAR FROM INSERTED
	
                                            UPDATE AVEPAR SET TimeStamp = GETDATE() WHERE PPKPAR IN (SELECT PPKPAR FROM INSERTED)
                                            ');
                                            END	
                                            ";
                        // The timestamp comparison for changed partners further down reads the
                        // TimeStamp column this script creates. Rows inserted or updated through
                        // the adapter later in this run get their TimeStamp from the trigger.
                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    // A failed schema script is only logged. The sync goes on with whatever
                    // columns AVEPAR already has.
                    Console.WriteLine("Greška:" + ex.Message);
                }

                // Holds the difference list. Its columns are Id, Aktivan, Sifra, PPKPAR and
                // Status, where Status is 'N' for a partner found on one side only and 'A' for a
                // partner found on both sides with differing data.
                DataTable vp = new DataTable();

                //Preuzmi one interne partnere koji ne postoje kod eksternog
                try
                {
                    // The starting true is always overwritten. The settings flag for a linked
                    // server decides how the external table is named in the queries.
                    bool SameServer = true;
                    SameServer = !servPartn.EvvarenRobnoIsLinkaniServer;
                    // One adapter on the local data connection runs all three queries in turn;
                    // only CommandText changes between them. The second using disposes that
                    // connection when the block ends, including on the early return for an empty
                    // difference list.
                    using (SqlDataAdapter adapter = new SqlDataAdapter("", new SqlConnection(ConnectionStringData.ConnStrEvvarenData)))
                    using (adapter.SelectCommand.Connection)
                    {
                        // For a linked server the external tables are named with four parts,
                        // [server].[database].[dbo].[table].
                        if (!SameServer)
                        {
                            // The union has three parts. The first gives AVEPAR rows with no
                            // active local Partner of the same trimmed code, with a null Id and
                            // Status 'N'. The second gives active local partners with no AVEPAR
                            // row, with PPKPAR '' and Status 'N'. The third gives matched pairs
                            // whose name (POPPAR plus ' ' plus DODATAK_POPPAR), address (POPAD1)
                            // or PDV number differ, with Status 'A'. Croatian_CI_AS makes these
                            // comparisons ignore case but not accents. The outer k.Aktivan = 1
                            // keeps the rows of the first part because COALESCE turns their null
                            // Aktivan into 1.
                            adapter.SelectCommand.CommandText = " select * from (select p.Id, COALESCE(p.Aktivan,1) AS Aktivan, COALESCE(p.Sifra,'') as Sifra,a.PPKPAR,'N' as Status FROM [" + servPartn.EvvarenRobnoServer + "].[" + servPartn.EvvarenRobnoDBName + "].[dbo].[AVEPAR] a left outer join (select * from  Partner where Aktivan = 1) p on LTRIM(RTRIM(p.Sifra)) = LTRIM(RTRIM(a.PPKPAR)) COLLATE Croatian_CI_AS \r\n                                                                 where   COALESCE(LTRIM(RTRIM(p.Sifra)),'')  = ''  \r\n\r\n                                                                 union all \r\n\r\n                                                                  select p.Id,p.Aktivan, COALESCE(p.Sifra,'') as Sifra, COALESCE(a.PPKPAR,'') as PPKPAR ,'N' as Status FROM Partner p left outer join [" + servPartn.EvvarenRobnoServer + "].[" + servPartn.EvvarenRobnoDBName + "].[dbo].[AVEPAR]  a on LTRIM(RTRIM(p.Sifra)) = LTRIM(RTRIM(a.PPKPAR)) COLLATE Croatian_CI_AS\r\n                                                                 where p.aktivan = 1 and   COALESCE(LTRIM(RTRIM(a.PPKPAR)),'')  = '' \r\n\r\n\r\n                                                                 union all\r\n                                                                 select p.Id, COALESCE(p.Aktivan,1) AS Aktivan, COALESCE(p.Sifra,'') as Sifra,a.PPKPAR,'A' as Status FROM [" + servPartn.EvvarenRobnoServer + "].[" + servPartn.EvvarenRobnoDBName + "].[dbo].[AVEPAR] a  inner join (select * from  Partner where Aktivan = 1) p  on LTRIM(RTRIM(p.Sifra)) = LTRIM(RTRIM(a.PPKPAR)) COLLATE Croatian_CI_AS \r\n                                                                  where p.Aktivan = 1 and LTRIM(RTRIM(p.Naziv)) <> LTRIM(RTRIM(LTRIM(RTRIM(a.POPPAR))  + ' ' +LTRIM(RTRIM(COALESCE(a.DODATAK_POPPAR,''))))) COLLATE Croatian_CI_AS or LTRIM(RTRIM(p.Adresa)) <> LTRIM(RTRIM(a.POPAD1)) COLLATE Croatian_CI_AS  or  LTRIM(RTRIM(p.PDVBroj)) <> LTRIM(RTRIM(COALESCE(a.PDV_BROJ,''))) COLLATE Croatian_CI_AS ) k where k.Aktivan = 1\r\n                                                        ";
                        }
                        else
                        {
                            // Same difference query as the linked-server branch, but the external
                            // database is named as database..AVEPAR on the same server as the
                            // local data.
                            adapter.SelectCommand.CommandText = " select * from (select p.Id, COALESCE(p.Aktivan,1) AS Aktivan, COALESCE(p.Sifra,'') as Sifra,a.PPKPAR,'N' as Status FROM " + servPartn.EvvarenRobnoDBName + "..AVEPAR a left outer join (select * from  Partner where Aktivan = 1) p on LTRIM(RTRIM(p.Sifra)) = LTRIM(RTRIM(a.PPKPAR)) COLLATE Croatian_CI_AS \r\n                                                                 where   COALESCE(LTRIM(RTRIM(p.Sifra)),'')  = ''  \r\n\r\n                                                                 union all \r\n\r\n                                                                  select p.Id,p.Aktivan, COALESCE(p.Sifra,'') as Sifra, COALESCE(a.PPKPAR,'') as PPKPAR ,'N' as Status FROM Partner p left outer join " + servPartn.EvvarenRobnoDBName + "..AVEPAR  a on LTRIM(RTRIM(p.Sifra)) = LTRIM(RTRIM(a.PPKPAR)) COLLATE Croatian_CI_AS\r\n                                                                 where p.aktivan = 1 and   COALESCE(LTRIM(RTRIM(a.PPKPAR)),'')  = '' \r\n\r\n\r\n                                                                 union all\r\n                                                                 select p.Id, COALESCE(p.Aktivan,1) AS Aktivan, COALESCE(p.Sifra,'') as Sifra,a.PPKPAR,'A' as Status FROM " + servPartn.EvvarenRobnoDBName + "..AVEPAR a  inner join (select * from  Partner where Aktivan = 1) p  on LTRIM(RTRIM(p.Sifra)) = LTRIM(RTRIM(a.PPKPAR)) COLLATE Croatian_CI_AS \r\n                                                                  where p.Aktivan = 1 and LTRIM(RTRIM(p.Naziv)) <> LTRIM(RTRIM(LTRIM(RTRIM(a.POPPAR))  + ' ' +LTRIM(RTRIM(COALESCE(a.DODATAK_POPPAR,''))))) COLLATE Croatian_CI_AS or LTRIM(RTRIM(p.Adresa)) <> LTRIM(RTRIM(a.POPAD1)) COLLATE Croatian_CI_AS  or  LTRIM(RTRIM(p.PDVBroj)) <> LTRIM(RTRIM(COALESCE(a.PDV_BROJ,''))) COLLATE Croatian_CI_AS ) k where k.Aktivan = 1\r\n                                                        ";
                        }
                        // The connection is opened by hand. Fill then leaves it open, so the two
                        // later Fill calls reuse it without reconnecting.
                        adapter.SelectCommand.Connection.Open();
                        // Fills vp. A partner present on both sides with equal name, address and
                        // PDV number does not appear, so it is never touched by the loop.
                        adapter.Fill(vp);
                        // With no differences there is nothing to load or write, and the sync ends
                        // here.
                        if (vp.Rows.Count == 0)
                            return;
                        // Collects the keys needed to load full rows. Ids come from the second and
                        // third parts of the union, and PPKPAR codes come from the first and third
                        // parts. The second part's empty PPKPAR is skipped by the blank check.
                        List<int> idovi = new List<int>();
                        List<string> sifre = new List<string>();
                        foreach (DataRow r in vp.Rows)
                        {
                            if (!r.IsNull("Id"))
                            {
                                idovi.Add(Convert.ToInt32(r["Id"]));
                            }
                            if (r["PPKPAR"].ToString().Trim() != "")
                                sifre.Add(r["PPKPAR"].ToString());
                        }
                        // Builds IN lists by hand. For example, idovi [5, 12] gives " '5', '12'".
                        // The Ids are quoted, so SQL Server converts them back to numbers when it
                        // compares them with Partner.Id.
                        string ids = "";
                        string codes = "";
                        for (int i = 0; i < idovi.Count; i++)
                        {
                            if (i == 0)
                            {
                                ids += " '" + idovi[i] + "'";
                            }
                            else
                            {
                                ids += ", '" + idovi[i] + "'";
                            }

                        }
                        // Codes are quoted the same way, and each single quote inside a code is
                        // doubled. A code O'B becomes 'O''B', which keeps the IN list valid SQL.
                        for (int i = 0; i < sifre.Count; i++)
                        {
                            if (i == 0)
                            {
                                codes += " '" + sifre[i].Replace("'", "''") + "'";
                            }
                            else
                            {
                                codes += ", '" + sifre[i].Replace("'", "''") + "'";
                            }

                        }
                        // With no codes, "PPKPAR in (NULL)" is still valid SQL and matches no row,
                        // so the external load returns an empty table.
                        if (codes == "")
                            codes = "NULL";
                        //prvo ih pokusaj napuniti po tvojim id-evima
                        if (ids != "")
                            adapter.SelectCommand.CommandText = "SELECT * FROM Partner where Id in (" + ids + ") and Aktivan = 1";
                        else
                            adapter.SelectCommand.CommandText = "SELECT * FROM Partner where Aktivan = 1";
                        // Local partners for the listed Ids. When no Id was collected, every
                        // active partner is loaded instead, so the lookups by Sifra below still
                        // have rows to search.
                        DataTable sp = new DataTable();
                        adapter.Fill(sp);
                        // Local rows are searched later by trimmed Sifra. They are a snapshot, so
                        // edits made through db during the loop do not show up in this list.
                        List<DataRow> listaPartneraVIZIT = sp.AsEnumerable().ToList();
                        if (!SameServer)
                        {
                            // Loads the full external rows for the collected codes. Left joins add
                            // the place name from AVEZIP (nazivmjesta) and the country name,
                            // indikator and kod from DRZAVE. A missing place or country gives
                            // nulls, except kod, which COALESCE turns into ''.
                            adapter.SelectCommand.CommandText = @"SELECT  a.*,z.popzip as nazivmjesta, d.Naziv as nazivdrzave,d.Indikator as indikator,COALESCE(d.kod_drzave,'') as kod FROM [" + servPartn.EvvarenRobnoServer + "].[" + servPartn.EvvarenRobnoDBName + "].[dbo].[AVEPAR] a left outer join [" + servPartn.EvvarenRobnoServer + "].[" + servPartn.EvvarenRobnoDBName + "].[dbo].[AVEZIP] z on z.ppkzip= a.pskzip left outer join [" + servPartn.EvvarenRobnoServer + "].[" + servPartn.EvvarenRobnoDBName + "].[dbo].[DRZAVE] d on d.sifra= a.sifra_drzave    where PPKPAR in (" + codes + ")";
                        }
                        else
                        {
                            // Same load for an external database on the same server, named with
                            // database.. prefixes.
                            adapter.SelectCommand.CommandText = @"SELECT  a.*,z.popzip as nazivmjesta, d.Naziv as nazivdrzave,d.Indikator as indikator,COALESCE(d.kod_drzave,'') as kod FROM " + servPartn.EvvarenRobnoDBName + @"..AVEPAR a left outer join " + servPartn.EvvarenRobnoDBName + @"..avezip z on z.ppkzip= a.pskzip left outer join " + servPartn.EvvarenRobnoDBName + @"..drzave d on d.sifra= a.sifra_drzave    where PPKPAR in (" + codes + ")";
                        }
                        // The external rows are searched later by trimmed PPKPAR when a partner is
                        // created locally or compared.
                        DataTable rp = new DataTable();
                        adapter.Fill(rp);
                        List<DataRow> listaPartneraEVVAREN = rp.AsEnumerable().ToList();
                        // Each difference row gets its own try block, so an error in one partner
                        // is logged and the loop moves on to the next one.
                        foreach (DataRow r in vp.Rows)
                        {
                            try
                            {
                                // Status 'N' covers both one-sided cases. A null Id means the
                                // partner exists only in AVEPAR. A set Id means it exists only
                                // locally.
                                if (r["Status"].ToString() == "N")
                                {

                                    //skroz nov
                                    if (r[2].ToString().Trim() == "10164")
                                    {
                                        Console.WriteLine();
                                    }
                                    // The partner exists only in AVEPAR, so it is created as a new
                                    // local Partner from the full external row.
                                    if (r.IsNull("Id"))
                                    {
                                        // Matched on trimmed PPKPAR. If the external load did not
                                        // return the code, nothing is created for this row.
                                        var zaDodati = listaPartneraEVVAREN.Where(x => x["PPKPAR"].ToString().Trim() == r["PPKPAR"].ToString().Trim()).FirstOrDefault();
                                        if (zaDodati != null)
                                        {

                                            // A partner is imported only if it has an OIB or a
                                            // PDV_BROJ. With both empty or null the row is
                                            // skipped, and no Mjesto or Drzava is created for it.
                                            var sOIB = "";
                                            if (!zaDodati.IsNull("OIB"))
                                            {
                                                sOIB = zaDodati["OIB"].ToString().Trim();
                                            }
                                            var sPB = "";
                                            if (!zaDodati.IsNull("PDV_BROJ"))
                                            {
                                                sPB = zaDodati["PDV_BROJ"].ToString().Trim();
                                            }
                                            if (sOIB == "" && sPB == "")
                                                continue; ;


                                            // Sifra is the trimmed external code. Email, Fax and
                                            // Web start empty, and Aktivan is always true.
                                            Partner novPartner = new Partner();
                                            novPartner.Sifra = zaDodati["PPKPAR"].ToString().Trim().TrimEnd().TrimStart();
                                            novPartner.Adresa = zaDodati.IsNull("POPAD1") ? "" : zaDodati["POPAD1"].ToString().Trim();
                                            novPartner.Aktivan = true;
                                            novPartner.Email = "";
                                            novPartner.Fax = "";
                                            // Only the exact trimmed value "D" sets
                                            // KrajnjaPotrosnja. Null or any other value gives
                                            // false.
                                            novPartner.KrajnjaPotrosnja = zaDodati.IsNull("KRAJNJA_POTROSNJA") ? false : zaDodati["KRAJNJA_POTROSNJA"].ToString().Trim() == "D" ? true : false;
                                            string mj = zaDodati.IsNull("nazivmjesta") ? "" : zaDodati["nazivmjesta"].ToString();
                                            // Looks up the place by a case-insensitive substring
                                            // match on its name, so "Split" also matches a longer
                                            // name that contains it. With an empty mj,
                                            // Contains("") matches any non-null name, and the
                                            // first Mjesto is returned.
                                            Mjesto novoMjesto = db.Mjesto.Where(x => x.Naziv.ToLower().Trim().Contains(mj.ToLower().Trim())).FirstOrDefault();

                                            // When the external place name is missing, the lookup
                                            // is run again with the pskzip text. If pskzip is also
                                            // empty, this again takes the first Mjesto whose name
                                            // is not null.
                                            if (mj == "")
                                            {
                                                string zip1 = zaDodati.IsNull("pskzip") ? "" : zaDodati["pskzip"].ToString().Trim();
                                                novoMjesto = db.Mjesto.Where(x => x.Naziv.ToLower().Trim().Contains(zip1.ToLower().Trim())).FirstOrDefault();
                                            }
                                            // An existing place is reused by Id. Otherwise a new
                                            // Mjesto is built together with its Drzava.
                                            if (novoMjesto != null)
                                            {
                                                novPartner.Mjesto_Id = novoMjesto.Id;
                                            }
                                            else
                                            {
                                                //stvori novo mjesto
                                                Mjesto noviMje = new Mjesto();
                                                //stvori novu drzavu

                                                noviMje.Aktivan = true;

                                                string nazDrz = zaDodati["nazivdrzave"].ToString();
                                                // A blank country name skips the lookup. A non-blank
                                                // one is matched as a case-insensitive substring of
                                                // Drzava.Naziv.
                                                Drzava novaDr = nazDrz.Trim() == "" ? null : db.Drzava.Where(x => x.Naziv.ToLower().Contains(nazDrz.Trim().ToLower())).FirstOrDefault();

                                                if (novaDr != null)
                                                {
                                                    noviMje.Drzava_Id = novaDr.Id;
                                                }
                                                else
                                                {
                                                    // A new Drzava is built from the DRZAVE columns. Kod
                                                    // keeps at most 3 characters, so "HRV1" becomes
                                                    // "HRV", and an empty kod becomes "---". Indikator
                                                    // "2" sets EU and "3" sets OSTALO. Any other value
                                                    // leaves both false.
                                                    Drzava novaD = new Drzava();
                                                    novaD.Aktivan = true;
                                                    novaD.Naziv = nazDrz.Trim();
                                                    string oznaka = zaDodati["kod"].ToString().Trim();
                                                    if (oznaka.Length > 3)
                                                        novaD.Kod = oznaka.Substring(0, 3);
                                                    else
                                                        novaD.Kod = oznaka;

                                                    if (oznaka == "")
                                                        novaD.Kod = "---";
                                                    novaD.EU = false;
                                                    novaD.OSTALO = false;

                                                    if (zaDodati["indikator"].ToString() == "2")
                                                        novaD.EU = true;
                                                    if (zaDodati["indikator"].ToString() == "3")
                                                        novaD.OSTALO = true;



                                                    novaD.PozivniBroj = null;
                                                    novaD.ISOnumber = "";

                                                    // With no country name, the new Drzava built above
                                                    // is not saved. A second context searches for an
                                                    // active Drzava whose name contains "nepozna", and
                                                    // creates "Nepoznata" with Kod "nep" if none is
                                                    // found. Saving through dbp2 keeps pending changes
                                                    // in db out of that save.
                                                    if (nazDrz == "")
                                                    {
                                                        //zapisi unknown i dodaj to u novo mjesto
                                                        using (EvvarenDataContext dbp2 = new EvvarenDataContext(true))
                                                        {
                                                            Drzava novaUnknown = dbp2.Drzava.Where(x => x.Aktivan == true && x.Naziv.ToLower().Contains("nepozna")).FirstOrDefault();
                                                            if (novaUnknown != null)
                                                            {
                                                                noviMje.Drzava_Id = novaUnknown.Id;
                                                            }
                                                            else
                                                            {
                                                                Drzava novaUnknownDrzava = new Drzava();
                                                                novaUnknownDrzava.Aktivan = true;
                                                                novaUnknownDrzava.EU = true;
                                                                novaUnknownDrzava.ISOnumber = null;
                                                                novaUnknownDrzava.Kod = "nep";
                                                                novaUnknownDrzava.Naziv = "Nepoznata";
                                                                novaUnknownDrzava.OSTALO = false;
                                                                novaUnknownDrzava.PozivniBroj = null;
                                                                dbp2.Drzava.Add(novaUnknownDrzava);
                                                                // SaveChanges fills in the generated Id, so it must
                                                                // run before the Id is copied to the new place.
                                                                dbp2.SaveChanges();
                                                                noviMje.Drzava_Id = novaUnknownDrzava.Id;
                                                            }
                                                        }


                                                    }
                                                    else
                                                    {
                                                        // Saved at once so novaD.Id is known before the
                                                        // place is linked to it.
                                                        db.Drzava.Add(novaD);
                                                        db.SaveChanges();
                                                        noviMje.Drzava_Id = novaD.Id;
                                                    }

                                                }



                                                // The place name is nazivmjesta when it is present.
                                                // Otherwise it is pskzip, and when both are null it
                                                // is "nepoznato " with a trailing space.
                                                noviMje.Naziv = zaDodati.IsNull("nazivmjesta") ? !zaDodati.IsNull("pskzip") ? zaDodati["pskzip"].ToString().Trim() : "nepoznato " : zaDodati["nazivmjesta"].ToString().Trim();
                                                // ZIP keeps at most 5 characters. A pskzip of
                                                // "100000" gives "10000".
                                                string zip = zaDodati.IsNull("pskzip") ? "" : zaDodati["pskzip"].ToString().Trim();
                                                if (zip.Length > 5)
                                                    noviMje.ZIP = zip.Substring(0, 5);
                                                else
                                                    noviMje.ZIP = zip;
                                                noviMje.PozivniBroj = "";
                                                noviMje.Oznaka = "";
                                                // The place is saved before the partner so that
                                                // Mjesto_Id can take its generated Id.
                                                db.Mjesto.Add(noviMje);
                                                db.SaveChanges();
                                                novPartner.Mjesto_Id = noviMje.Id;
                                            }
                                            // DataRow lookups fall back to a case-insensitive
                                            // column match, so "poppar" reads POPPAR. A null name
                                            // becomes "nepoznato " followed by the code.
                                            string ppp = zaDodati.IsNull("poppar") ? "nepoznato " + zaDodati["PPKPAR"].ToString() : zaDodati["poppar"].ToString().Trim();
                                            string ddp = "";
                                            if (!zaDodati.IsNull("DODATAK_POPPAR"))
                                                ddp = zaDodati["DODATAK_POPPAR"].ToString().Trim();
                                            // DODATAK_POPPAR is appended after one space only when
                                            // it is not empty. For example, "ABC d.o.o." and
                                            // "Zagreb" give "ABC d.o.o. Zagreb".
                                            novPartner.Naziv = ddp == "" ? ppp : ppp + " " + ddp;
                                            novPartner.OdobrenoDugovanje = 0;
                                            // OIB keeps at most its first 11 characters.
                                            string o = zaDodati.IsNull("OIB") ? "" : zaDodati["OIB"].ToString().Trim();
                                            if (o.Length > 11)
                                                novPartner.OIB = o.Substring(0, 11);
                                            else
                                                novPartner.OIB = o;
                                            // New partners start with zero credit
                                            // (OdobrenoDugovanje) and zero payment terms on both
                                            // the supplier and the customer side.
                                            novPartner.RokDospijecaDobavljac = 0;
                                            novPartner.RokDospijecaKupac = 0;
                                            novPartner.Telefon = zaDodati.IsNull("poptek") ? "" : zaDodati["poptek"].ToString();
                                            novPartner.Web = "";
                                            try
                                            {
                                                // The PDV number keeps at most 20 characters, and
                                                // PorezniBroj gets the same value. If this throws,
                                                // both fields fall back to "" and the partner is
                                                // still saved.
                                                novPartner.PDVBroj = sPB.Trim().Length <= 20 ? sPB : sPB.Trim().Substring(0, 20);
                                                novPartner.PorezniBroj = novPartner.PDVBroj.Trim();
                                            }
                                            catch (Exception ex)
                                            {
                                                novPartner.PDVBroj = "";
                                                novPartner.PorezniBroj = "";
                                                Console.WriteLine("Greška:" + ex.Message);
                                            }
                                            // VrstaRacuna is "1" when PINVRP is null, empty or
                                            // "R1". Any other value, for example "R2", gives "2".
                                            if (zaDodati.IsNull("PINVRP"))
                                                novPartner.VrstaRacuna = "1";
                                            else if (zaDodati["PINVRP"].ToString().Trim() == "R1" || zaDodati["PINVRP"].ToString().Trim() == string.Empty)
                                                novPartner.VrstaRacuna = "1";
                                            else
                                                novPartner.VrstaRacuna = "2";
                                            // Each new partner is saved at once, so later rows in
                                            // the loop can find its place and country through db.
                                            db.Partner.Add(novPartner);
                                            db.SaveChanges();
                                        }
                                    }
                                    else
                                    {
                                        // The partner exists only locally, so a new AVEPAR row is
                                        // built from the full local row found by trimmed Sifra.
                                        var zaDodati = listaPartneraVIZIT.Where(x => x["Sifra"].ToString().Trim() == r["Sifra"].ToString().Trim()).FirstOrDefault();
                                        if (zaDodati == null)
                                            continue;
                                        if (zaDodati["Sifra"].ToString() == "10164")
                                        {
                                            Console.WriteLine();
                                        }
                                        //stari na VIZIT servern slati na EVVAREN server
                                        EvvarenRobno ds = new EvvarenRobno();

                                        // The row is created in a new typed dataset, so it starts
                                        // in the Added state. Only the code, OIB, PDV number,
                                        // address and name come from the local partner. Every
                                        // other column is set to "" or 0.
                                        EvvarenRobno.AVEPARRow novoPar = ds.AVEPAR.NewAVEPARRow();
                                        novoPar.PPKPAR = zaDodati["Sifra"].ToString();
                                        novoPar.BONUS = 0;
                                        novoPar.BROJ_POS_TERMINALA = "";
                                        novoPar.CARINARNICA = "";
                                        novoPar.CJ1 = "";
                                        novoPar.CJENIK = "";
                                        novoPar.DODATAK_POPPAR = "";
                                        novoPar.EKST_SIF = "";
                                        novoPar.GRUPA_PARTNERA = "";
                                        novoPar.IBAN = "";
                                        novoPar.KONTO = "";
                                        novoPar.KRAJNJA_POTROSNJA = "";
                                        novoPar.NAPOMENA = "";
                                        novoPar.NAZIV_DRZAVE = "";
                                        novoPar.OIB = zaDodati["Oib"].ToString();
                                        novoPar.OPIS = "";
                                        // The PDV number is trimmed and keeps at most 20
                                        // characters.
                                        novoPar.PDV_BROJ = zaDodati["PDVBroj"].ToString().Trim().Length <= 20 ? zaDodati["PDVBroj"].ToString().Trim() : zaDodati["PDVBroj"].ToString().Trim().Substring(0, 20);
                                        novoPar.PINDOI = "";
                                        novoPar.PINKUD = "";
                                        novoPar.PIZROK = 0;
                                        novoPar.POPAD3 = "";
                                        novoPar.POPOOK = "";
                                        novoPar.POPOOR = "";
                                        // Addresses up to 250 characters go whole into POPAD1. A
                                        // longer one is split after character 30: for 260
                                        // characters, POPAD1 gets the first 30 and the remaining
                                        // 230 move to POPAD2.
                                        string adresa = zaDodati["Adresa"].ToString();
                                        string adresa1 = "";
                                        if (adresa.Length > 250)
                                        {
                                            string myStringStart = adresa.Substring(0, 30);
                                            string myStringEnd = adresa.Substring(30, adresa.Length - 30);
                                            adresa = myStringStart;
                                            adresa1 = myStringEnd;
                                        }
                                        // An empty address is written as null rather than "".
                                        novoPar.POPAD1 = string.IsNullOrEmpty(adresa) ? null : adresa;
                                        // POPAD2 is null when the tail is blank. Otherwise it is
                                        // the trimmed tail cut to 20 characters, so the
                                        // 230-character tail from the 260-character example keeps
                                        // only its first 20.
                                        if (string.IsNullOrEmpty(adresa1.Trim()))
                                            novoPar.POPAD2 = null;
                                        else
                                            if (adresa1 != null && adresa1.Trim().Length > 20)
                                            novoPar.POPAD2 = adresa1.Trim().Substring(0, 20);
                                        else
                                            novoPar.POPAD2 = adresa1.Trim();


                                        // Names longer than 40 characters are split. For 55
                                        // characters, POPPAR gets the first 40 and DODATAK_POPPAR
                                        // the other 15. A tail over 40 is cut, so at most 80
                                        // characters of the name are kept.
                                        string naziv = zaDodati["Naziv"].ToString();
                                        string naziv1 = "";
                                        if (naziv.Length > 40)
                                        {
                                            string myStringStart = naziv.Substring(0, 40);
                                            string myStringEnd = naziv.Substring(40, naziv.Length - 40);
                                            naziv = myStringStart;
                                            naziv1 = myStringEnd;
                                        }
                                        novoPar.POPPAR = naziv;
                                        if (naziv1.Length > 40)
                                            naziv1 = naziv1.Substring(0, 40);
                                        novoPar.DODATAK_POPPAR = naziv1;
                                        novoPar.POPPBR = "";
                                        novoPar.POPTEF = "";
                                        novoPar.POPTEK = "";
                                        novoPar.POPTER = "";
                                        novoPar.POPZRN = "";
                                        novoPar.PPORAB = 0;
                                        novoPar.PSKZIP = "";
                                        novoPar.SIFRA_DRZAVE = "";
                                        novoPar.SIFRA_KARTICE = "";
                                        novoPar.STATUS = "";
                                        novoPar.SWIFT = "";
                                        novoPar.ZIRO_RACUN_2 = "";
                                        novoPar.ZIRO_RACUN_PLACANJE = "";
                                        // Update sends an INSERT because the row is in the Added
                                        // state. The AVEPAR trigger then sets its TimeStamp.
                                        ds.AVEPAR.AddAVEPARRow(novoPar);
                                        robnaTA.Update(novoPar);
                                    }
                                }
                                else
                                {
                                    // Status 'A' means both sides have the code. The full external
                                    // and local rows are looked up by the same trimmed code.
                                    var zaDodati = listaPartneraEVVAREN.Where(x => x["PPKPAR"].ToString().Trim() == r["PPKPAR"].ToString().Trim()).FirstOrDefault();
                                    var zaDodatiV = listaPartneraVIZIT.Where(x => x["Sifra"].ToString().Trim() == r["PPKPAR"].ToString().Trim()).FirstOrDefault();
                                    if (r[2].ToString().Trim() == "10164")
                                    {
                                        Console.WriteLine();
                                    }
                                    // The OIB is compared first when either side has one. Local
                                    // OIB "" against external "123" still counts as a mismatch,
                                    // and the row is skipped.
                                    var prOIB = zaDodati["OIB"].ToString().Trim();
                                    var viOIB = zaDodatiV["Oib"].ToString().Trim();

                                    var prPB = "";
                                    var viPB = "";


                                    bool useOIB = true;
                                    //uspoređujem prvo na OIB osnovu, i ako Oib nije prazan, ako ne koristi se PDV broj za uspoređivanje
                                    if (prOIB == "" && viOIB == "")
                                    {
                                        useOIB = false;
                                    }
                                    // Different OIBs mean the two records are not treated as the
                                    // same partner, so neither side is changed.
                                    if (useOIB)
                                    {
                                        if (zaDodati["OIB"].ToString().Trim() != zaDodatiV["Oib"].ToString().Trim())
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        // Without any OIB, the PDV numbers must be non-empty and
                                        // equal. Otherwise the row is left alone.
                                        prPB = zaDodati["PDV_BROJ"].ToString().Trim();
                                        viPB = zaDodatiV["PdvBroj"].ToString().Trim();
                                        if (prPB == "" && viPB == "")
                                            continue;
                                        if (prPB != viPB)
                                            continue;

                                    }

                                    //vidi koji je noviji zadnje ažuriranje ili timeStamp, ako je ZADNJE AZURIRANJE (VIZIT) je null uzmi Time Stamp Evvaren, a ako je Time Stamp null uzmi zadnje ažuriranje
                                    bool? provjera = null;
                                    // provjera true means the AVEPAR side wins, and false means
                                    // the local side wins. When only one side has a time, that
                                    // side wins.
                                    if (zaDodatiV.IsNull("ZadnjeAzuriranje") || zaDodatiV["ZadnjeAzuriranje"].ToString() == "")
                                    {
                                        if (!zaDodati.IsNull("TimeStamp") && zaDodati["TimeStamp"].ToString() != "")
                                            provjera = true;
                                    }
                                    // If both sides have a time, or neither has, provjera stays
                                    // null and the two times are compared below.
                                    if (!zaDodatiV.IsNull("ZadnjeAzuriranje") && zaDodatiV["ZadnjeAzuriranje"].ToString() != "")
                                    {
                                        if (zaDodati.IsNull("TimeStamp") || zaDodati["TimeStamp"].ToString() == "")
                                            provjera = false;
                                    }


                                    if (provjera == null)
                                    {
                                        var tZadje = zaDodatiV["ZadnjeAzuriranje"].ToString();
                                        var tStamp = zaDodati["TimeStamp"].ToString();
                                        // With no time on either side it cannot tell which side is
                                        // newer, so the row is skipped.
                                        if (tZadje == "" && tStamp == "")
                                            continue;
                                        // Both values are parsed with DateTime.Parse using the
                                        // current culture. The local side wins only if it is
                                        // strictly later. For example, 10:05 local against 10:00
                                        // external gives false. Equal times give true, so the
                                        // external side wins.
                                        DateTime vzAzur = DateTime.Parse(zaDodatiV["ZadnjeAzuriranje"].ToString());
                                        DateTime TimeStamp = DateTime.Parse(zaDodati["TimeStamp"].ToString());
                                        if (vzAzur > TimeStamp)
                                        {
                                            provjera = false;
                                        }
                                        else
                                        {
                                            provjera = true;
                                        }
                                    }
                                    //JEDNA JE VECI
                                    if (provjera != null)
                                    {
                                        // The external side is newer, so the local Partner with
                                        // the same Id is overwritten. Email is left untouched, and
                                        // ZadnjeAzuriranje is not changed here.
                                        if (provjera.Value)
                                        {
                                            //zapiši partner na VIZIT od dolje
                                            int id = Convert.ToInt32(zaDodatiV["Id"].ToString());
                                            Partner pService = db.Partner.Where(x => x.Id == id).FirstOrDefault();
                                            if (pService != null)
                                            {
                                                //partner
                                                pService.Sifra = zaDodati["PPKPAR"].ToString().Trim().TrimEnd().TrimStart();
                                                pService.Adresa = zaDodati.IsNull("POPAD1") ? "" : zaDodati["POPAD1"].ToString().Trim();
                                                pService.Aktivan = true;
                                                pService.Fax = "";
                                                pService.KrajnjaPotrosnja = zaDodati.IsNull("KRAJNJA_POTROSNJA") ? false : zaDodati["KRAJNJA_POTROSNJA"].ToString().Trim() == "D" ? true : false;
                                                string mj = zaDodati.IsNull("nazivmjesta") ? "" : zaDodati["nazivmjesta"].ToString();
                                                // Unlike the import of a new partner, there is no
                                                // second lookup by zip here. An empty place name
                                                // takes the first Mjesto whose name is not null.
                                                Mjesto novoMjesto = db.Mjesto.Where(x => x.Naziv.ToLower().Trim().Contains(mj.ToLower().Trim())).FirstOrDefault();
                                                if (novoMjesto != null)
                                                {
                                                    pService.Mjesto_Id = novoMjesto.Id;
                                                }
                                                else
                                                {
                                                    //stvori novo mjesto
                                                    Mjesto noviMje = new Mjesto();
                                                    //stvori novu drzavu

                                                    noviMje.Aktivan = true;

                                                    string nazDrz = zaDodati["nazivdrzave"].ToString();
                                                    Drzava novaDr = nazDrz.Trim() == "" ? null : db.Drzava.Where(x => x.Naziv.ToLower().Contains(nazDrz.Trim().ToLower())).FirstOrDefault();

                                                    if (novaDr != null)
                                                    {
                                                        noviMje.Drzava_Id = novaDr.Id;
                                                    }
                                                    else
                                                    {
                                                        // An error while building or saving the country is
                                                        // only logged, and the new place is then built
                                                        // without a Drzava_Id.
                                                        try
                                                        {
                                                            Drzava novaD = new Drzava();
                                                            novaD.Aktivan = true;
                                                            novaD.Naziv = nazDrz.Trim();
                                                            // A new Drzava is saved only when it has a name.
                                                            // Unlike the import of a new partner, an empty kod
                                                            // is kept as "" here, not "---".
                                                            if (novaD.Naziv != "")
                                                            {
                                                                string oznaka = zaDodati["kod"].ToString().Trim();
                                                                if (oznaka.Length > 3)
                                                                    novaD.Kod = oznaka.Substring(0, 3);
                                                                else
                                                                    novaD.Kod = oznaka;

                                                                novaD.EU = false;
                                                                novaD.OSTALO = false;

                                                                if (zaDodati["indikator"].ToString() == "2")
                                                                    novaD.EU = true;
                                                                if (zaDodati["indikator"].ToString() == "3")
                                                                    novaD.OSTALO = true;
                                                                novaD.PozivniBroj = null;
                                                                novaD.ISOnumber = "";
                                                                {
                                                                    db.Drzava.Add(novaD);
                                                                    db.SaveChanges();
                                                                    noviMje.Drzava_Id = novaD.Id;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                //trazi drzavu koja se zove unknown ako nemamo informacije
                                                                novaD = DSDrzava.GetDrzavaByNaziv("Nepoznato");
                                                                if (novaD != null)
                                                                {
                                                                    noviMje.Drzava_Id = novaD.Id;
                                                                }
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            Console.WriteLine(ex.Message);
                                                        }
                                                    }

                                                    try
                                                    {
                                                        // Here a null nazivmjesta gives "nepoznato" with no
                                                        // pskzip fallback. ZIP still keeps at most 5
                                                        // characters.
                                                        noviMje.Naziv = zaDodati.IsNull("nazivmjesta") ? "nepoznato" : zaDodati["nazivmjesta"].ToString().Trim();
                                                        string zip = zaDodati.IsNull("pskzip") ? "" : zaDodati["pskzip"].ToString().Trim();
                                                        if (zip.Length > 5)
                                                            noviMje.ZIP = zip.Substring(0, 5);
                                                        else
                                                            noviMje.ZIP = zip;
                                                        noviMje.PozivniBroj = "";
                                                        noviMje.Oznaka = "";
                                                        db.Mjesto.Add(noviMje);
                                                        db.SaveChanges();
                                                        pService.Mjesto_Id = noviMje.Id;
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // Removing the still-added Mjesto detaches it.
                                                        // Without this, the failed insert would be retried
                                                        // by the next SaveChanges on db.
                                                        if (db.Mjesto.Local.Contains(noviMje))
                                                            db.Mjesto.Remove(noviMje);
                                                        Console.WriteLine(ex.Message);
                                                    }
                                                }

                                                // Name, OIB and VrstaRacuna follow the same rules as
                                                // a newly imported partner. The PDV number here is
                                                // copied trimmed but not cut to 20 characters.
                                                string pp = zaDodati.IsNull("poppar") ? "nepoznato " + zaDodati["PPKPAR"].ToString() : zaDodati["poppar"].ToString().Trim();
                                                string dd = "";
                                                if (!zaDodati.IsNull("DODATAK_POPPAR"))
                                                    dd = zaDodati["DODATAK_POPPAR"].ToString().Trim();
                                                pService.Naziv = dd == "" ? pp : pp + " " + dd;
                                                pService.OdobrenoDugovanje = 0;
                                                string o = zaDodati.IsNull("OIB") ? "" : zaDodati["OIB"].ToString().Trim();
                                                if (o.Length > 11)
                                                    pService.OIB = o.Substring(0, 11);
                                                else
                                                    pService.OIB = o;
                                                pService.RokDospijecaDobavljac = 0;
                                                pService.RokDospijecaKupac = 0;
                                                pService.Telefon = zaDodati.IsNull("poptek") ? "" : zaDodati["poptek"].ToString();
                                                pService.Web = "";
                                                pService.PDVBroj = zaDodati.IsNull("PDV_BROJ") ? "" : zaDodati["PDV_BROJ"].ToString().Trim();
                                                pService.PorezniBroj = pService.PDVBroj.Trim();
                                                if (zaDodati.IsNull("PINVRP"))
                                                    pService.VrstaRacuna = "1";
                                                else if (zaDodati["PINVRP"].ToString().Trim() == "R1" || zaDodati["PINVRP"].ToString().Trim() == string.Empty)
                                                    pService.VrstaRacuna = "1";
                                                else
                                                    pService.VrstaRacuna = "2";

                                                // This one SaveChanges writes all field changes of
                                                // the existing partner.
                                                db.SaveChanges();
                                            }

                                        }
                                        else
                                        {
                                            //zapiši partner na EVVAREN od dolje
                                            EvvarenRobno robno_partner = new EvvarenRobno();
                                            // The existing AVEPAR row is loaded by the untrimmed
                                            // code, so Update later sends an UPDATE for it rather
                                            // than an INSERT.
                                            robnaTA.FillBySifra(robno_partner.AVEPAR, zaDodati["PPKPAR"].ToString());
                                            EvvarenRobno.AVEPARRow p_partner = null;
                                            if (robno_partner.AVEPAR.Count > 0)
                                                p_partner = robno_partner.AVEPAR[0];

                                            //stari na VIZIT servern slati na EVVAREN server
                                            EvvarenRobno ds = new EvvarenRobno();
                                            // The local partner is newer, so its code, OIB, PDV
                                            // number, address and name overwrite the external row.
                                            // Most other columns are reset to "" or 0. PSKZIP and
                                            // SIFRA_DRZAVE keep their stored values.
                                            p_partner.PPKPAR = zaDodatiV["Sifra"].ToString();
                                            p_partner.BONUS = 0;
                                            p_partner.BROJ_POS_TERMINALA = "";
                                            p_partner.CARINARNICA = "";
                                            p_partner.CJ1 = "";
                                            p_partner.CJENIK = "";
                                            p_partner.DODATAK_POPPAR = "";
                                            p_partner.EKST_SIF = "";
                                            p_partner.GRUPA_PARTNERA = "";
                                            p_partner.IBAN = "";
                                            p_partner.KONTO = "";
                                            p_partner.KRAJNJA_POTROSNJA = "";
                                            p_partner.NAPOMENA = "";
                                            p_partner.OIB = zaDodatiV["Oib"].ToString();
                                            p_partner.OPIS = "";

                                            try
                                            {
                                                // A failure while reading the local PDV number
                                                // leaves PDV_BROJ empty, and the rest of the update
                                                // goes on.
                                                p_partner.PDV_BROJ = zaDodatiV["PDVBroj"].ToString().Trim();
                                            }
                                            catch
                                            {
                                                p_partner.PDV_BROJ = "";
                                            }
                                            p_partner.PINDOI = "";
                                            p_partner.PINKUD = "";
                                            p_partner.PIZROK = 0;
                                            // The address is split as for a new row (over 250
                                            // characters, the first 30 go to POPAD1). Here POPAD2
                                            // gets the whole untrimmed tail, with no 20-character
                                            // limit and no null for empty.
                                            string adresa = zaDodatiV["Adresa"].ToString();
                                            string adresa1 = "";
                                            if (adresa.Length > 250)
                                            {
                                                string myStringStart = adresa.Substring(0, 30);
                                                string myStringEnd = adresa.Substring(30, adresa.Length - 30);
                                                adresa = myStringStart;
                                                adresa1 = myStringEnd;
                                            }
                                            p_partner.POPAD1 = adresa;
                                            p_partner.POPAD2 = adresa1;
                                            p_partner.POPAD3 = "";
                                            p_partner.POPOOK = "";
                                            p_partner.POPOOR = "";


                                            // The name is split at 40 characters as for a new row,
                                            // with the tail cut to 40.
                                            string naziv = zaDodatiV["Naziv"].ToString();
                                            string naziv1 = "";
                                            if (naziv.Length > 40)
                                            {
                                                string myStringStart = naziv.Substring(0, 40);
                                                string myStringEnd = naziv.Substring(40, naziv.Length - 40);
                                                naziv = myStringStart;
                                                naziv1 = myStringEnd;
                                            }
                                            p_partner.POPPAR = naziv;
                                            if (naziv1.Length > 40)
                                                naziv1 = naziv1.Substring(0, 40);
                                            p_partner.DODATAK_POPPAR = naziv1;
                                            p_partner.POPPBR = "";
                                            p_partner.POPTEF = "";
                                            p_partner.POPTEK = "";
                                            p_partner.POPTER = "";
                                            p_partner.POPZRN = "";
                                            p_partner.PPORAB = 0;
                                            p_partner.SIFRA_KARTICE = "";
                                            p_partner.STATUS = "";
                                            p_partner.SWIFT = "";
                                            p_partner.ZIRO_RACUN_2 = "";
                                            p_partner.ZIRO_RACUN_PLACANJE = "";

                                            // The UPDATE fires the AVEPAR trigger, which sets the
                                            // row's TimeStamp to the current time.
                                            robnaTA.Update(p_partner);

                                        }
                                    }


                                }
                            }
                            catch (Exception ex)
                            {
                                // After a failed row, every entity still in the Added state is
                                // detached. This stops the next row's SaveChanges from trying
                                // those inserts again. Modified entities are not reverted.
                                Console.WriteLine("Greška:" + ex.Message);
                                foreach (var upis in db.ChangeTracker.Entries().Where(x => x.State == System.Data.Entity.EntityState.Added).ToList())
                                    upis.State = System.Data.Entity.EntityState.Detached;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {


                    // Errors from the difference query or the data loads end the sync after
                    // logging.
                    Console.WriteLine("Greška:" + ex.Message);
                    return;
                }




            }
            catch (Exception ex)
            {
                // Catches errors from the settings check, the connection string and the adapter
                // setup. No exception reaches the caller.
                Console.WriteLine("Greška:" + ex.Message);
            }


        }

        /// <summary>
        /// A full sync runs before each read, so this call may write to both databases. With
        /// samoAktivni true it returns active partners ordered by Naziv. With false it returns
        /// every partner, active or not, in no set order.
        /// </summary>
        public List<Partner> GetAllPartner(string userId, bool samoAktivni = true)
        {
            SyncDataWithRobno(userId);
            if (samoAktivni)
            {
                return db.Partner.Where(x => x.Aktivan).OrderBy(x => x.Naziv).ToList();
            }
            else
            {
                return db.Partner.ToList();
            }
        }

        /// <summary>
        /// Sets ZadnjeAzuriranje to the current local time so that a later sync can compare the new
        /// partner against AVEPAR.TimeStamp. Any error returns false without logging.
        /// </summary>
        public bool AddPartner(Partner item)
        {
            try
            {
                item.ZadnjeAzuriranje = DateTime.Now;
                db.Partner.Add(item);
                db.SaveChanges();
                return true;

            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Looks up the tracked partner by Id and returns false when there is none. SetValues
        /// copies the scalar values of item onto it. ZadnjeAzuriranje is stamped after that copy,
        /// so the value passed in item cannot overwrite the new time.
        /// </summary>
        public bool UpdatePartner(Partner item)
        {
            try
            {
                Partner p = db.Partner.Where(x => x.Id == item.Id).FirstOrDefault();
                if (p == null)
                    return false;
                db.Entry(p).CurrentValues.SetValues(item);
                p.ZadnjeAzuriranje = DateTime.Now;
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
        /// Returns the partner whether it is active or not. Returns null when the Id is unknown or
        /// the query fails.
        /// </summary>
        public Partner GetPartnerById(int id)
        {
            try
            {
                return db.Partner.Where(x => x.Id == id).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Compares IBANs case-insensitively after trimming, and uses active accounts only. With no
        /// match, reading .Partner of null throws, and the catch returns null just as it does for a
        /// query error.
        /// </summary>
        internal Partner GetPartnerByIban(string iban)
        {
            try
            {
                return db.PartnerRacun.Where(x => x.IBAN.ToLower().Trim() == iban.ToLower().Trim() && x.Aktivan).FirstOrDefault().Partner;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Case-insensitive, trimmed match on Sifra among active partners. With several matches
        /// only the first is returned.
        /// </summary>
        internal Partner GetPartnerBySifra(string sifra)
        {
            try
            {
                return db.Partner.Where(x => x.Sifra.ToLower().Trim() == sifra.ToLower().Trim() && x.Aktivan).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Exact trimmed, case-insensitive match on the whole name, not a substring match. Returns
        /// null when no active partner matches.
        /// </summary>
        internal Partner GetPartnerByNaziv(string naziv)
        {
            try
            {
                return db.Partner.Where(x => x.Naziv.ToLower().Trim() == naziv.ToLower().Trim() && x.Aktivan).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the active locations of one partner, an empty list when it has none, and null
        /// only when the query fails.
        /// </summary>
        internal List<PartnerLokacija> GetAllPartnerLokacijeByPartnerId(int id)
        {
            try
            {
                return db.PartnerLokacija.Where(x => x.Aktivan && x.Partner_Id == id).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Projects only Id, Naziv and Sifra of active partners. The sort by Naziv runs in memory
        /// after the first ToList.
        /// </summary>
        internal List<PartnerCust> GetAllCustPartner(bool samoAktivni)
        {
            try
            {
                return db.Partner.Where(x => x.Aktivan).Select(x => new PartnerCust() { Id = x.Id, Naziv = x.Naziv, Sifra = x.Sifra }).ToList().OrderBy(x => x.Naziv).ToList();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// An empty or blank OIB returns null without a query, so blank OIBs never match each
        /// other. A null oib throws in Trim, and the catch returns null.
        /// </summary>
        internal Partner GetPartnerByOIB(string oib)
        {
            try
            {
                if (oib.Trim() == "")
                    return null;
                return db.Partner.Where(x => x.OIB.ToLower().Trim() == oib.ToLower().Trim() && x.Aktivan).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The number may match either PDVBroj or PorezniBroj. Both comparisons are trimmed and
        /// case-insensitive, and only active partners are searched.
        /// </summary>
        internal Partner GetPartnerByPorezniBroj(string broj)
        {
            try
            {
                return db.Partner.Where(x => (x.PDVBroj.ToLower().Trim() == broj.ToLower().Trim() || x.PorezniBroj.ToLower().Trim() == broj.ToLower().Trim()) && x.Aktivan).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                return null;
            }
        }
    }
}
