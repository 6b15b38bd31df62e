/*
 * Copies the Xml text of active rows from five tables (eRacun_Ulazni, eRacun_Poslani,
 * eRacun_Dostavljen, eRacun_Neuspjeh, eRacun_Otkazani) into files under one folder, and records
 * each copy as a new eRacunXMLs row linked back by UlazniId, PoslaniId, DostavljenId, NeuspjehId
 * or OpomenaId. Each table has its own button, BackgroundWorker, progress bar, status label and
 * failure counter. A button starts its worker. The worker's DoWork loops over source ids on a
 * background thread and posts progress to the UI through Invoke, and its RunWorkerCompleted
 * appends the failure count to the label. For each id that has no active eRacunXMLs link, the row
 * is inserted and saved first and the bytes are then written by
 * SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun; a false result or a later exception marks
 * that row inactive through DSeRacunXMLs.UpdateeRacunXMLs.
 */
using DataManager;
using DataEvvarenMain;
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Data.Entity;

using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace DataServiceAttached
{
    public partial class PrebacivanjePodataka : Form
    {
        /// <summary>
        /// Root folder passed to SaveDocumentOnFileSystemERacun by all five workers; it is set once
        /// in the constructor and also shown in txtLokacija.
        /// </summary>
        private string lokacijaFileSystem = "";
        /// <summary>
        /// One worker per source table: bw for eRacun_Ulazni, bwPosl for eRacun_Poslani, bwDost for
        /// eRacun_Dostavljen, bwNeusp for eRacun_Neuspjeh and bwOtkaz for eRacun_Otkazani. Separate
        /// workers let the transfers run side by side, and each creates its own EvvarenDataContext
        /// inside DoWork.
        /// </summary>
        BackgroundWorker bw = new BackgroundWorker();
        BackgroundWorker bwPosl = new BackgroundWorker();
        BackgroundWorker bwDost = new BackgroundWorker();
        BackgroundWorker bwNeusp = new BackgroundWorker();
        BackgroundWorker bwOtkaz = new BackgroundWorker();

        /// <summary>
        /// Stores the target folder and wires each worker to its DoWork and RunWorkerCompleted
        /// handlers, so the handlers are attached before any button can call RunWorkerAsync.
        /// </summary>
        public PrebacivanjePodataka(string lokacijaFileSystem)
        {
            // txtLokacija is written two lines below, so the designer-generated controls have to
            // exist first.
            InitializeComponent();
            this.lokacijaFileSystem = lokacijaFileSystem;
            txtLokacija.Text = lokacijaFileSystem;
            bw.DoWork += Bw_DoWork;
            bw.RunWorkerCompleted += Bw_RunWorkerCompleted;

            bwPosl.DoWork += BwPosl_DoWork;
            bwPosl.RunWorkerCompleted += BwPosl_RunWorkerCompleted;

            bwDost.DoWork += BwDost_DoWork;
            bwDost.RunWorkerCompleted += BwDost_RunWorkerCompleted;

            bwNeusp.DoWork += BwNeusp_DoWork;
            bwNeusp.RunWorkerCompleted += BwNeusp_RunWorkerCompleted;

            bwOtkaz.DoWork += BwOtkaz_DoWork;
            bwOtkaz.RunWorkerCompleted += BwOtkaz_RunWorkerCompleted;
        }

        /// <summary>
        /// Per-table failure counters. Each is reset at the start of its DoWork, incremented on the
        /// worker thread for every id whose processing threw, and read on the UI thread by the
        /// matching RunWorkerCompleted. The pairs are neuspUlazni/bw, neuspPosla/bwPosl,
        /// neuspDostav/bwDost, neuspNeusp/bwNeusp and neuspOtkaz/bwOtkaz.
        /// </summary>
        int neuspUlazni = 0;
        int neuspDostav = 0;
        int neuspPosla = 0;
        int neuspNeusp = 0;
        int neuspOtkaz = 0;

        /// <summary>
        /// Runs on the UI thread once BwOtkaz_DoWork returns. It appends to whatever the loop last
        /// wrote, so the label ends as e.g. "40/40 - Proces završen, otkazani: 3". DoWork catches
        /// its own exceptions, so this also runs after a setup failure, with the label still
        /// holding its earlier text.
        /// </summary>
        private void BwOtkaz_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lblOtkazaniStatus.Text = lblOtkazaniStatus.Text + " - Proces završen, " +
                "otkazani: " +
                neuspOtkaz.ToString();
        }
        /// <summary>
        /// Transfers eRacun_Otkazani rows, linking each new eRacunXMLs row through OpomenaId and
        /// saving with VrstaRacuna.Otkazani. The other four DoWork handlers take the same steps,
        /// each with its own table, link column, progress controls, counter and VrstaRacuna value.
        /// </summary>
        private void BwOtkaz_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Reset inside DoWork rather than in the click handler, so each run of this worker
                // reports only its own failures.
                neuspOtkaz = 0;
                try
                {
                    // A single context serves the whole run. The Detached calls in the loop take
                    // each loaded and inserted entity out of its change tracker again.
                    using (EvvarenDataContext context = new EvvarenDataContext(true))
                    {
                        // Slots reused across passes for the current source row, its bytes and its
                        // new eRacunXMLs row. They are cleared at the top of each pass, and the
                        // catch block checks n10 to decide whether a saved row must be
                        // deactivated.
                        eRacun_Otkazani na = null;
                        byte[] buffer = null;
                        eRacunXMLs n10 = null;

                        // Taken once before the loop, so every eRacunXMLs row inserted in one run
                        // has the same DateSaved.
                        DateTime datumSnimanjaVrijeme =
                            DateTime.Now;

                        // Only the ids are loaded up front. Each full row, including its Xml, is
                        // fetched one at a time inside the loop.
                        var neuspjeli = context.eRacun_Otkazani
                            .Where(x => x.Aktivan)
                            .Select(x => x.Id).ToList();
                        // Ids of this table that already have an active eRacunXMLs link. They are
                        // skipped, so a rerun picks up only ids never transferred or ids whose
                        // earlier row was set inactive. The list holds int? values, and
                        // Contains(id) compares them with the int id.
                        var sviNeuspjeliERacuni = context.eRacunXMLs
                            .Where(x => x.Aktivan && x.OpomenaId.HasValue)
                            .Select(x => x.OpomenaId).ToList();


                        // DoWork runs off the UI thread, so control updates go through Invoke.
                        // With no active rows the bar gets Maximum 0, the label reads "0/0" and
                        // the loop body never runs.
                        this.Invoke(new Action(() =>
                        {
                            progressBar1.Minimum = 0;
                            progressBar1.Maximum = neuspjeli.Count;

                            lblOtkazaniStatus.Text = "0/" + neuspjeli.Count.ToString();
                            lblOtkazaniStatus.Refresh();
                        }));

                        // index counts processed ids, skipped ones included, and feeds the
                        // "index/total" label.
                        int index = 0;
                        int id = 0;

                        for (int i = 0; i < neuspjeli.Count; i++)
                        {
                            id = neuspjeli[i];
                            // Detaches the row left over from the previous pass. It has an effect
                            // only when that pass threw after na was loaded. Otherwise na is null
                            // here, Entry throws, and the empty catch swallows it.
                            try
                            {
                                context.Entry(na).State = EntityState.Detached;
                            }
                            catch (Exception c)
                            {
                            }

                            // Clearing the slots keeps the catch block below from seeing the
                            // previous id's n10 and deactivating the wrong row.
                            na = null;
                            buffer = null;
                            n10 = null;

                            Guid guidNovi = System.Guid.Empty;

                            // Calls this form's own Dispose, declared further down, which forces a
                            // full garbage collection. It runs twice on every pass and once more
                            // for each id that reaches the file write.
                            this.Dispose();

                            try
                            {
                                // Incremented before the skip check, so skipped ids still move the
                                // bar.
                                index = index + 1;
                                this.Dispose();

                                // Invoke blocks until the UI thread has run the lambda, so the
                                // label shows index as it is at this point and not a later value.
                                this.Invoke(new Action(() =>
                                {
                                    progressBar1.Increment(1);
                                    lblOtkazaniStatus.Text = index.ToString() + "/" + neuspjeli.Count.ToString();
                                    lblOtkazaniStatus.Refresh();
                                }));

                                // Ids already linked to an active eRacunXMLs row are skipped
                                // without another database query.
                                if (!sviNeuspjeliERacuni.Contains(id))
                                {
                                    // If the row has vanished since the id list was read, na is
                                    // null and reading DatumDokumenta below throws. The catch
                                    // counts that as a failure, and because n10 was never added
                                    // its entry reads as Detached, so nothing is deactivated.
                                    na = context.eRacun_Otkazani
                                        .Where(x => x.Id == id)
                                        .FirstOrDefault();


                                    // The link row is built and saved before any file exists. The
                                    // same new GUID string is used for both GUID and FileNam, and
                                    // n10 itself is passed to the file-saving call below.
                                    n10 = new eRacunXMLs();
                                    n10.OpomenaId = id;
                                    n10.Aktivan = true;
                                    n10.Extension = "xml";
                                    guidNovi = Guid.NewGuid();
                                    n10.GUID = guidNovi.ToString();
                                    n10.SevenZip = true;
                                    n10.FileNam = guidNovi.ToString();
                                    n10.DocumentDateTime = na.DatumDokumenta;
                                    n10.DateSaved = datumSnimanjaVrijeme;
                                    // Saving here moves n10 to the Unchanged state. The catch
                                    // block tests for that state to tell that a database row
                                    // exists and must be deactivated if a later step throws.
                                    var dodaniN10 = context.eRacunXMLs.Add(n10);
                                    context.SaveChanges();

                                    // DbSet.Add returns the entity it was given, so this branch is
                                    // taken after a normal Add.
                                    if (dodaniN10 != null)
                                    {
                                        // A null Xml makes GetBytes throw. The catch then counts a
                                        // failure and deactivates the row just saved.
                                        buffer = System.Text.Encoding.Default.GetBytes(na.Xml);

                                        if (buffer != null)
                                        {
                                            // A true result leaves n10 active. A false result is
                                            // handled in the else branch and is not an exception,
                                            // so neuspOtkaz does not count it.
                                            if (SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(
                                            n10,
                                            SaveAndFetchDocuments.VrstaRacuna.Otkazani,
                                            lokacijaFileSystem,
                                            buffer))
                                            {
                                                try
                                                {
                                                    context.Entry(na).State = EntityState.Detached;
                                                }
                                                catch (Exception c)
                                                {
                                                }

                                                na = null;
                                            }
                                            else
                                            {
                                                // The row is made inactive rather than removed, so
                                                // it drops out of the already-linked list and this
                                                // id is tried again on the next run. The update goes
                                                // through DSeRacunXMLs.UpdateeRacunXMLs, not this
                                                // context's SaveChanges.
                                                n10.Aktivan = false;
                                                DSeRacunXMLs.UpdateeRacunXMLs(n10);

                                                try
                                                {
                                                    context.Entry(na).State = EntityState.Detached;
                                                }
                                                catch (Exception c)
                                                {
                                                }

                                                na = null;
                                            }
                                        }

                                        buffer = null;

                                        try
                                        {
                                            // Detaching n10 after either outcome means the next
                                            // SaveChanges in this run has only the next new row to
                                            // write.
                                            context.Entry(n10).State = EntityState.Detached;
                                        }
                                        catch (Exception c)
                                        {
                                        }

                                        n10 = null;


                                        this.Dispose();
                                    }
                                }
                            }
                            catch (Exception ew)
                            {
                                // Deactivates n10 only if it reached the database. After
                                // SaveChanges it is Unchanged; a row never added reads as
                                // Detached, and one whose save threw is still Added. Any error in
                                // this cleanup is swallowed so the loop goes on.
                                try
                                {
                                    if (n10 != null && context.Entry(n10).State == EntityState.Unchanged)
                                    {
                                        n10.Aktivan = false;
                                        DSeRacunXMLs.UpdateeRacunXMLs(n10);
                                    }
                                }
                                catch (Exception c)
                                {
                                }

                                // Counts this id as failed and carries on with the next one, so
                                // one bad row does not stop the run.
                                neuspOtkaz++;
                                Console.WriteLine("Greška:" + ew.Message);
                            }



                        }
                    }
                }
                catch (Exception ew)
                {
                    // Reached when creating the context, one of the two id queries or the first
                    // progress Invoke throws. The loop then never starts, and the completed
                    // handler still reports the current counter.
                    Console.WriteLine("Greška:" + ew.Message);
                }
            }
            catch (Exception ew)
            {
                // Reached only if resetting the counter or the inner catch itself throws.
                Console.WriteLine("Greška:" + ew.Message);
            }
        }

        /// <summary>
        /// Appends the number of eRacun_Neuspjeh ids that threw. Ids whose file write only returned
        /// false are not in this count.
        /// </summary>
        private void BwNeusp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lblNeuspjeliStatus.Text = lblNeuspjeliStatus.Text + " - Proces završen, " +
                "neuspjeli: " + 
                neuspNeusp.ToString();
        }
        /// <summary>
        /// Transfers eRacun_Neuspjeh rows with NeuspjehId as the link column and
        /// VrstaRacuna.Neuspjeli as the kind passed to the file save. Progress goes to
        /// progressBarNeuspjeli and lblNeuspjeliStatus, and button3 starts it.
        /// </summary>
        private void BwNeusp_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                neuspNeusp = 0;
                try
                {
                    using (EvvarenDataContext context = new EvvarenDataContext(true))
                    {
                        eRacun_Neuspjeh na = null;
                        byte[] buffer = null;
                        eRacunXMLs n10 = null;

                        DateTime datumSnimanjaVrijeme =
                            DateTime.Now;

                        // All active eRacun_Neuspjeh ids, not only those still to be transferred.
                        // Its Count is the progress total.
                        var neuspjeli = context.eRacun_Neuspjeh
                            .Where(x => x.Aktivan)
                            .Select(x => x.Id).ToList();
                        // Holds NeuspjehId values only, so only links to this table decide what is
                        // skipped. An eRacunXMLs row pointing at another table with the same
                        // number does not count.
                        var sviNeuspjeliERacuni = context.eRacunXMLs
                            .Where(x => x.Aktivan && x.NeuspjehId.HasValue)
                            .Select(x => x.NeuspjehId).ToList();


                        // The loop calls Increment once per id, skipped or not, so with 25 active
                        // rows the bar reaches 25 and the label reads 25/25 at the end.
                        this.Invoke(new Action(() =>
                        {
                            progressBarNeuspjeli.Minimum = 0;
                            progressBarNeuspjeli.Maximum = neuspjeli.Count;

                            lblNeuspjeliStatus.Text = "0/" + neuspjeli.Count.ToString();
                            lblNeuspjeliStatus.Refresh();
                        }));

                        int index = 0;
                        int id = 0;

                        for (int i = 0; i < neuspjeli.Count; i++)
                        {
                            id = neuspjeli[i];
                            try
                            {
                                // As in the other loops, this detaches something only when the
                                // previous id threw after its row was loaded.
                                context.Entry(na).State = EntityState.Detached;
                            }
                            catch (Exception c)
                            {
                            }

                            na = null;
                            buffer = null;
                            n10 = null;

                            Guid guidNovi = System.Guid.Empty;

                            this.Dispose();

                            try
                            {
                                // Counted before the fetch, so an id that later fails still
                                // appears in the progress total.
                                index = index + 1;
                                this.Dispose();

                                this.Invoke(new Action(() =>
                                {
                                    progressBarNeuspjeli.Increment(1);
                                    lblNeuspjeliStatus.Text = index.ToString() + "/" + neuspjeli.Count.ToString();
                                    lblNeuspjeliStatus.Refresh();
                                }));

                                if (!sviNeuspjeliERacuni.Contains(id))
                                {
                                    // The fetch filters by Id only, so a row that turned inactive
                                    // after the id list was read is still transferred.
                                    na = context.eRacun_Neuspjeh
                                        .Where(x => x.Id == id)
                                        .FirstOrDefault();


                                    n10 = new eRacunXMLs();
                                    n10.NeuspjehId = id;
                                    n10.Aktivan = true;
                                    n10.Extension = "xml";
                                    guidNovi = Guid.NewGuid();
                                    n10.GUID = guidNovi.ToString();
                                    n10.SevenZip = true;
                                    n10.FileNam = guidNovi.ToString();
                                    n10.DocumentDateTime = na.DatumDokumenta;
                                    n10.DateSaved = datumSnimanjaVrijeme;
                                    var dodaniN10 = context.eRacunXMLs.Add(n10);
                                    // This insert has to succeed before the file write is
                                    // attempted. If it throws, no file is written for this id.
                                    context.SaveChanges();

                                    if (dodaniN10 != null)
                                    {
                                        buffer = System.Text.Encoding.Default.GetBytes(na.Xml);

                                        if (buffer != null)
                                        {
                                            // The same n10, with its GUID and FileNam, goes to the
                                            // save along with the folder from the constructor.
                                            if (SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(
                                            n10,
                                            SaveAndFetchDocuments.VrstaRacuna.Neuspjeli,
                                            lokacijaFileSystem,
                                            buffer))
                                            {
                                                try
                                                {
                                                    context.Entry(na).State = EntityState.Detached;
                                                }
                                                catch (Exception c)
                                                {
                                                }

                                                na = null;
                                            }
                                            else
                                            {
                                                // The failed attempt stays in eRacunXMLs as an
                                                // inactive row, and the id becomes eligible again on
                                                // the next run.
                                                n10.Aktivan = false;
                                                DSeRacunXMLs.UpdateeRacunXMLs(n10);

                                                try
                                                {
                                                    context.Entry(na).State = EntityState.Detached;
                                                }
                                                catch (Exception c)
                                                {
                                                }

                                                na = null;
                                            }
                                        }

                                        buffer = null;

                                        try
                                        {
                                            // Leaves the context tracking nothing from this id
                                            // once the pass ends normally.
                                            context.Entry(n10).State = EntityState.Detached;
                                        }
                                        catch (Exception c)
                                        {
                                        }

                                        n10 = null;


                                        this.Dispose();
                                    }
                                }
                            }
                            catch (Exception ew)
                            {
                                try
                                {
                                    // Same cleanup rule as the other loops: only an n10 in the
                                    // Unchanged state, one already saved, is deactivated.
                                    if (n10 != null && context.Entry(n10).State == EntityState.Unchanged)
                                    {
                                        n10.Aktivan = false;
                                        DSeRacunXMLs.UpdateeRacunXMLs(n10);
                                    }
                                }
                                catch (Exception c)
                                {
                                }

                                // The failure count is kept in a field, not a local, because
                                // BwNeusp_RunWorkerCompleted reads it later on the UI thread.
                                neuspNeusp++;
                                Console.WriteLine("Greška:" + ew.Message);
                            }
                        }
                    }
                }
                catch (Exception ew)
                {
                    // Setup failures end the run here and appear only in the console output.
                    Console.WriteLine("Greška:" + ew.Message);
                }
            }
            catch (Exception ew)
            {
                // Reached only if resetting neuspNeusp or the inner catch throws.
                Console.WriteLine("Greška:" + ew.Message);
            }
        }

        /// <summary>
        /// Appends neuspDostav to lblDotavljeniStatus once BwDost_DoWork returns.
        /// </summary>
        private void BwDost_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lblDotavljeniStatus.Text = lblDotavljeniStatus.Text + " - Proces završen, " +
                "neuspjeli: " + neuspDostav.ToString();
        }
        /// <summary>
        /// Transfers eRacun_Dostavljen rows, linked by DostavljenId and saved as
        /// VrstaRacuna.Dostavljeni. Progress goes to progressBarDostavljeni and
        /// lblDotavljeniStatus, and button2 starts it.
        /// </summary>
        private void BwDost_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                neuspDostav = 0;
                try
                {
                    using (EvvarenDataContext context = new EvvarenDataContext(true))
                    {
                        eRacun_Dostavljen na = null;
                        byte[] buffer = null;
                        eRacunXMLs n10 = null;



                        DateTime datumSnimanjaVrijeme =
                            DateTime.Now;

                        // Active eRacun_Dostavljen ids, whatever their transfer state. The skip
                        // check in the loop narrows them down.
                        var neuspjeli = context.eRacun_Dostavljen
                            .Where(x => x.Aktivan)
                            .Select(x => x.Id).ToList();
                        // DostavljenId values of active links; an id in this list gets no second
                        // copy.
                        var sviNeuspjeliERacuni = context.eRacunXMLs
                            .Where(x => x.Aktivan && x.DostavljenId.HasValue)
                            .Select(x => x.DostavljenId).ToList();


                        // Run on the UI thread before the loop, so the bar's range is set before
                        // the first Increment.
                        this.Invoke(new Action(() =>
                        {
                            progressBarDostavljeni.Minimum = 0;
                            progressBarDostavljeni.Maximum = neuspjeli.Count;

                            lblDotavljeniStatus.Text = "0/" + neuspjeli.Count.ToString();
                            lblDotavljeniStatus.Refresh();
                        }));

                        int index = 0;
                        int id = 0;

                        for (int i = 0; i < neuspjeli.Count; i++)
                        {
                            id = neuspjeli[i];
                            try
                            {
                                // Throws into the empty catch whenever na is null, which is the
                                // normal case at this point.
                                context.Entry(na).State = EntityState.Detached;
                            }
                            catch (Exception c)
                            {
                            }

                            na = null;
                            buffer = null;
                            n10 = null;

                            Guid guidNovi = System.Guid.Empty;

                            // The form-level Dispose called here and below only forces a
                            // collection. The form and its controls stay usable, which the Invoke
                            // calls after it depend on.
                            this.Dispose();

                            try
                            {
                                index = index + 1;
                                this.Dispose();

                                this.Invoke(new Action(() =>
                                {
                                    progressBarDostavljeni.Increment(1);
                                    lblDotavljeniStatus.Text = index.ToString() + "/" + neuspjeli.Count.ToString();
                                    lblDotavljeniStatus.Refresh();
                                }));

                                // The check is a linear scan of the preloaded list, so skipped ids
                                // cost no database query.
                                if (!sviNeuspjeliERacuni.Contains(id))
                                {
                                    na = context.eRacun_Dostavljen
                                        .Where(x => x.Id == id)
                                        .FirstOrDefault();


                                    n10 = new eRacunXMLs();
                                    n10.DostavljenId = id;
                                    n10.Aktivan = true;
                                    n10.Extension = "xml";
                                    guidNovi = Guid.NewGuid();
                                    n10.GUID = guidNovi.ToString();
                                    n10.SevenZip = true;
                                    n10.FileNam = guidNovi.ToString();
                                    // DocumentDateTime copies the source's DatumDokumenta, while
                                    // DateSaved is the run-wide timestamp taken before the loop.
                                    n10.DocumentDateTime = na.DatumDokumenta;
                                    n10.DateSaved = datumSnimanjaVrijeme;
                                    var dodaniN10 = context.eRacunXMLs.Add(n10);
                                    context.SaveChanges();

                                    if (dodaniN10 != null)
                                    {
                                        // The Xml text is turned into bytes here with the
                                        // process's default encoding, and those bytes are what is
                                        // written to the file.
                                        buffer = System.Text.Encoding.Default.GetBytes(na.Xml);

                                        if (buffer != null)
                                        {
                                            if (SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(
                                            n10,
                                            SaveAndFetchDocuments.VrstaRacuna.Dostavljeni,
                                            lokacijaFileSystem,
                                            buffer))
                                            {
                                                try
                                                {
                                                    context.Entry(na).State = EntityState.Detached;
                                                }
                                                catch (Exception c)
                                                {
                                                }

                                                na = null;
                                            }
                                            else
                                            {
                                                n10.Aktivan = false;
                                                // The inactive flag is written through DSeRacunXMLs,
                                                // while n10 is still attached to this context in the
                                                // Unchanged state.
                                                DSeRacunXMLs.UpdateeRacunXMLs(n10);

                                                try
                                                {
                                                    context.Entry(na).State = EntityState.Detached;
                                                }
                                                catch (Exception c)
                                                {
                                                }

                                                na = null;
                                            }
                                        }

                                        buffer = null;

                                        try
                                        {
                                            // Runs after both the true and false outcomes of the
                                            // file save.
                                            context.Entry(n10).State = EntityState.Detached;
                                        }
                                        catch (Exception c)
                                        {
                                        }

                                        n10 = null;


                                        this.Dispose();
                                    }
                                }
                            }
                            catch (Exception ew)
                            {
                                try
                                {
                                    // A SaveChanges that threw leaves n10 in the Added state, so
                                    // that case is counted but not deactivated.
                                    if (n10 != null && context.Entry(n10).State == EntityState.Unchanged)
                                    {
                                        n10.Aktivan = false;
                                        DSeRacunXMLs.UpdateeRacunXMLs(n10);
                                    }
                                }
                                catch (Exception c)
                                {
                                }

                                // Failed ids are only counted; which ids failed is visible only
                                // through the console messages.
                                neuspDostav++;
                                Console.WriteLine("Greška:" + ew.Message);
                            }



                        }
                    }
                }
                catch (Exception ew)
                {
                    // Covers failures outside the per-item try, such as the id queries or the
                    // first progress Invoke.
                    Console.WriteLine("Greška:" + ew.Message);
                }
            }
            catch (Exception ew)
            {
                Console.WriteLine("Greška:" + ew.Message);
            }
        }

        /// <summary>
        /// Appends neuspPosla to lblPoslaniStatus when BwPosl_DoWork returns.
        /// </summary>
        private void BwPosl_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lblPoslaniStatus.Text = lblPoslaniStatus.Text + " - Proces završen, " +
                "neuspjeli: " + neuspPosla.ToString();
        }
        /// <summary>
        /// Transfers eRacun_Poslani rows linked by PoslaniId and saved as VrstaRacuna.Poslani, with
        /// progress on progressBarPoslani and lblPoslaniStatus. btnPrijenosPoslani starts it.
        /// </summary>
        private void BwPosl_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                neuspPosla = 0;
                try
                {
                    using (EvvarenDataContext context = new EvvarenDataContext(true))
                    {
                        eRacun_Poslani na = null;
                        byte[] buffer = null;
                        eRacunXMLs n10 = null;



                        // One timestamp for the whole run, taken before any id is processed.
                        DateTime datumSnimanjaVrijeme =
                            DateTime.Now;

                        var neuspjeli = context.eRacun_Poslani
                            .Where(x => x.Aktivan)
                            .Select(x => x.Id).ToList();
                        // PoslaniId values of active links. A link set inactive after a failed
                        // write is not in this list, so that id is retried.
                        var sviNeuspjeliERacuni = context.eRacunXMLs
                            .Where(x => x.Aktivan && x.PoslaniId.HasValue)
                            .Select(x => x.PoslaniId).ToList();


                        // Sets Minimum 0 and Maximum to the number of active ids before the loop
                        // begins.
                        this.Invoke(new Action(() =>
                        {
                            progressBarPoslani.Minimum = 0;
                            progressBarPoslani.Maximum = neuspjeli.Count;

                            lblPoslaniStatus.Text = "0/" + neuspjeli.Count.ToString();
                            lblPoslaniStatus.Refresh();
                        }));

                        int index = 0;
                        int id = 0;

                        for (int i = 0; i < neuspjeli.Count; i++)
                        {
                            id = neuspjeli[i];
                            try
                            {
                                context.Entry(na).State = EntityState.Detached;
                            }
                            catch (Exception c)
                            {
                            }

                            na = null;
                            buffer = null;
                            n10 = null;

                            Guid guidNovi = System.Guid.Empty;

                            this.Dispose();

                            try
                            {
                                // index also counts skipped ids, so "index/total" measures ids
                                // visited, not files written.
                                index = index + 1;
                                this.Dispose();

                                this.Invoke(new Action(() =>
                                {
                                    progressBarPoslani.Increment(1);
                                    lblPoslaniStatus.Text = index.ToString() + "/" + neuspjeli.Count.ToString();
                                    lblPoslaniStatus.Refresh();
                                }));

                                // Only ids without an active link reach the insert and file write
                                // below.
                                if (!sviNeuspjeliERacuni.Contains(id))
                                {
                                    na = context.eRacun_Poslani
                                        .Where(x => x.Id == id)
                                        .FirstOrDefault();


                                    n10 = new eRacunXMLs();
                                    n10.PoslaniId = id;
                                    n10.Aktivan = true;
                                    n10.Extension = "xml";
                                    guidNovi = Guid.NewGuid();
                                    n10.GUID = guidNovi.ToString();
                                    n10.SevenZip = true;
                                    n10.FileNam = guidNovi.ToString();
                                    n10.DocumentDateTime = na.DatumDokumenta;
                                    n10.DateSaved = datumSnimanjaVrijeme;
                                    var dodaniN10 = context.eRacunXMLs.Add(n10);
                                    // From this point a database row exists for the id, and any
                                    // later exception leads to its deactivation in the catch.
                                    context.SaveChanges();

                                    if (dodaniN10 != null)
                                    {
                                        // GetBytes receives na.Xml, so a null Xml throws here and
                                        // the saved row is then deactivated in the catch.
                                        buffer = System.Text.Encoding.Default.GetBytes(na.Xml);

                                        if (buffer != null)
                                        {
                                            if (SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(
                                            n10,
                                            SaveAndFetchDocuments.VrstaRacuna.Poslani,
                                            lokacijaFileSystem,
                                            buffer))
                                            {
                                                try
                                                {
                                                    context.Entry(na).State = EntityState.Detached;
                                                }
                                                catch (Exception c)
                                                {
                                                }

                                                na = null;
                                            }
                                            else
                                            {
                                                n10.Aktivan = false;
                                                // The row stays, marked inactive, and the id returns
                                                // on the next run.
                                                DSeRacunXMLs.UpdateeRacunXMLs(n10);

                                                try
                                                {
                                                    context.Entry(na).State = EntityState.Detached;
                                                }
                                                catch (Exception c)
                                                {
                                                }

                                                na = null;
                                            }
                                        }

                                        buffer = null;

                                        try
                                        {
                                            // Detaching here keeps the change tracker from growing
                                            // with every inserted row across the run.
                                            context.Entry(n10).State = EntityState.Detached;
                                        }
                                        catch (Exception c)
                                        {
                                        }

                                        n10 = null;


                                        this.Dispose();
                                    }
                                }
                            }
                            catch (Exception ew)
                            {
                                try
                                {
                                    // Only a row that reached the database is marked inactive. An
                                    // n10 that was never added or whose save threw is left alone.
                                    if (n10 != null && context.Entry(n10).State == EntityState.Unchanged)
                                    {
                                        n10.Aktivan = false;
                                        DSeRacunXMLs.UpdateeRacunXMLs(n10);
                                    }
                                }
                                catch (Exception c)
                                {
                                }

                                // Only exceptions are counted; a false result from the file save
                                // is not.
                                neuspPosla++;
                                Console.WriteLine("Greška:" + ew.Message);
                            }



                        }
                    }
                }
                catch (Exception ew)
                {
                    // Logged to the console only; the label keeps its last progress text, and the
                    // completed handler appends the counter.
                    Console.WriteLine("Greška:" + ew.Message);
                }
            }
            catch (Exception ew)
            {
                Console.WriteLine("Greška:" + ew.Message);
            }
        }

        /// <summary>
        /// Appends neuspUlazni to lblUlazniStatus once Bw_DoWork returns.
        /// </summary>
        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lblUlazniStatus.Text = lblUlazniStatus.Text + " - Proces završen, " +
                "neuspjeli: " + neuspUlazni.ToString();
        }



        /// <summary>
        /// Declared with the same signature as the inherited Component.Dispose(), so it hides that
        /// method, and the this.Dispose() calls in the loops bind here. It forces a full garbage
        /// collection and suppresses finalization of the form without disposing its controls. Code
        /// holding the form as a Form or Component still reaches the inherited Dispose.
        /// </summary>
        public void Dispose()
        {
            GC.Collect();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Transfers eRacun_Ulazni rows through UlazniId and VrstaRacuna.Ulazni, driven by bw and
        /// started by btnPokreniPrijenosUlazni. Progress goes to progressBarUlazni and
        /// lblUlazniStatus.
        /// </summary>
        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                neuspUlazni = 0;
                try
                {
                    using (EvvarenDataContext context = new EvvarenDataContext(true))
                    {
                        eRacun_Ulazni na = null;
                        byte[] buffer = null;
                        eRacunXMLs n10 = null;



                        DateTime datumSnimanjaVrijeme =
                            DateTime.Now;

                        // Active eRacun_Ulazni ids. Only ids are pulled here, so Xml bodies are
                        // loaded one row at a time inside the loop.
                        var neuspjeli = context.eRacun_Ulazni
                            .Where(x => x.Aktivan)
                            .Select(x => x.Id).ToList();
                        // UlazniId values that already have an active link. Those ids are passed
                        // over, which makes a second run resume where the first one stopped.
                        var sviNeuspjeliERacuni = context.eRacunXMLs
                            .Where(x => x.Aktivan && x.UlazniId.HasValue)
                            .Select(x => x.UlazniId).ToList();


                        // Marshalled to the UI thread because Bw_DoWork runs on a thread-pool
                        // thread.
                        this.Invoke(new Action(() =>
                        {
                            progressBarUlazni.Minimum = 0;
                            progressBarUlazni.Maximum = neuspjeli.Count;

                            lblUlazniStatus.Text = "0/" + neuspjeli.Count.ToString();
                            lblUlazniStatus.Refresh();
                        }));

                        int index = 0;
                        int id = 0;

                        for (int i = 0; i < neuspjeli.Count; i++)
                        {
                            id = neuspjeli[i];
                            try
                            {
                                // When the previous pass threw after loading its row, this is
                                // where that row leaves the context.
                                context.Entry(na).State = EntityState.Detached;
                            }
                            catch (Exception c)
                            {
                            }

                            na = null;
                            buffer = null;
                            n10 = null;

                            Guid guidNovi = System.Guid.Empty;

                            this.Dispose();

                            try
                            {
                                index = index + 1;
                                this.Dispose();

                                this.Invoke(new Action(() =>
                                {
                                    progressBarUlazni.Increment(1);
                                    lblUlazniStatus.Text = index.ToString() + "/" + neuspjeli.Count.ToString();
                                    lblUlazniStatus.Refresh();
                                }));

                                // With, say, ids 1, 2 and 3 active and only 2 linked, ids 1 and 3
                                // are transferred and the label still steps through 1/3, 2/3 and
                                // 3/3.
                                if (!sviNeuspjeliERacuni.Contains(id))
                                {
                                    na = context.eRacun_Ulazni
                                        .Where(x => x.Id == id)
                                        .FirstOrDefault();


                                    n10 = new eRacunXMLs();
                                    n10.UlazniId = id;
                                    n10.Aktivan = true;
                                    n10.Extension = "xml";
                                    guidNovi = Guid.NewGuid();
                                    n10.GUID = guidNovi.ToString();
                                    n10.SevenZip = true;
                                    n10.FileNam = guidNovi.ToString();
                                    n10.DocumentDateTime = na.DatumDokumenta;
                                    n10.DateSaved = datumSnimanjaVrijeme;
                                    var dodaniN10 = context.eRacunXMLs.Add(n10);
                                    // Inserting before writing the file puts the database row in
                                    // place first. If the file step then fails, the row is marked
                                    // inactive instead of being removed.
                                    context.SaveChanges();

                                    if (dodaniN10 != null)
                                    {
                                        buffer = System.Text.Encoding.Default.GetBytes(na.Xml);

                                        if (buffer != null)
                                        {
                                            // VrstaRacuna.Ulazni is the only argument that differs
                                            // from the calls in the other four loops.
                                            if (SaveAndFetchDocuments.SaveDocumentOnFileSystemERacun(
                                            n10,
                                            SaveAndFetchDocuments.VrstaRacuna.Ulazni,
                                            lokacijaFileSystem,
                                            buffer))
                                            {
                                                try
                                                {
                                                    context.Entry(na).State = EntityState.Detached;
                                                }
                                                catch (Exception c)
                                                {
                                                }

                                                na = null;
                                            }
                                            else
                                            {
                                                // The false result is handled here without touching
                                                // neuspUlazni.
                                                n10.Aktivan = false;
                                                DSeRacunXMLs.UpdateeRacunXMLs(n10);

                                                try
                                                {
                                                    context.Entry(na).State = EntityState.Detached;
                                                }
                                                catch (Exception c)
                                                {
                                                }

                                                na = null;
                                            }
                                        }

                                        buffer = null;

                                        try
                                        {
                                            // Runs after both file outcomes, so the context tracks
                                            // no entity from this id once the pass ends.
                                            context.Entry(n10).State = EntityState.Detached;
                                        }
                                        catch (Exception c)
                                        {
                                        }

                                        n10 = null;


                                        this.Dispose();
                                    }
                                }
                            }
                            catch(Exception ew)
                            {
                                try
                                {
                                    // Checks Unchanged so that only rows already saved to the
                                    // database are deactivated.
                                    if (n10 != null && context.Entry(n10).State == EntityState.Unchanged)
                                    {
                                        n10.Aktivan = false;
                                        DSeRacunXMLs.UpdateeRacunXMLs(n10);
                                    }
                                }
                                catch (Exception c)
                                {
                                }

                                // The count appears on the label once the run completes.
                                neuspUlazni++;
                                Console.WriteLine("Greška:" + ew.Message);
                            }

                            

                        }
                    }
                }
                catch (Exception ew)
                {
                    // Catches failures in creating the context, the two id lists or the first
                    // progress update.
                    Console.WriteLine("Greška:" + ew.Message);
                }
            }
            catch (Exception ew)
            {
                Console.WriteLine("Greška:" + ew.Message);
            }
        }

        /// <summary>
        /// Setting DialogResult closes the form when it was shown with ShowDialog. It does not
        /// cancel a worker that is still running.
        /// </summary>
        private void btnIzlaz_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while bw is still busy, so clicking
        /// again during a run raises that exception on the UI thread.
        /// </summary>
        private void btnPokreniPrijenosUlazni_Click(object sender, EventArgs e)
        {
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Starts the eRacun_Poslani transfer. The same busy rule applies to bwPosl.
        /// </summary>
        private void btnPrijenosPoslani_Click(object sender, EventArgs e)
        {
            bwPosl.RunWorkerAsync();
        }

        /// <summary>
        /// Starts the eRacun_Dostavljen transfer on bwDost.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            bwDost.RunWorkerAsync();
        }

        /// <summary>
        /// Starts the eRacun_Neuspjeh transfer on bwNeusp.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            bwNeusp.RunWorkerAsync();
        }

        /// <summary>
        /// Starts the eRacun_Otkazani transfer on bwOtkaz. It can run alongside the other four
        /// because each worker opens its own context.
        /// </summary>
        private void btnPrijenosOtkazanih_Click(object sender, EventArgs e)
        {
            bwOtkaz.RunWorkerAsync();
        }
    }
}
