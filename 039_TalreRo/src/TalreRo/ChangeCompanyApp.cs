/*
 * Lets the user edit which applications each company may use. The constructor first seeds six
 * application rows if they are missing. It then loads all companies and all applications, and
 * builds tvrtkeAplikacija, which holds one in-memory application list per company. Selecting a
 * company binds the selected-applications box directly to that company's list, so the add and
 * remove buttons change it in place through the box's DataSource. Validacija inspects only those
 * in-memory lists and asks for confirmation when some company has no applications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataEvvarenMaster;

namespace TalreRo
{
    public partial class ChangeCompanyApp : UserControl, UCBasic
    {
        /// <summary>
        /// Pairs a company, keyed by its Tvrtka.Id stored in OIB, with the application list that
        /// the UI edits in place for that company.
        /// </summary>
        public class TvrtkaAplikacija
        {
            public string OIB { get; set; }
            public List<Aplikacija> Aplikacije { get; set; }
            public TvrtkaAplikacija() { }
        }

        /// <summary>
        /// Every application loaded in the constructor; the source for listBoxKorisnici and for
        /// btnDodajSve_Click.
        /// </summary>
        private List<Aplikacija> listaAplikacija = new List<Aplikacija>();
        /// <summary>
        /// The list bound to the selected-applications box until a company is selected; edits made
        /// before any selection land here rather than in a company's entry.
        /// </summary>
        public List<Aplikacija> listaAplikacijaTvrtke = new List<Aplikacija>();
        public List<Tvrtka> listTvrtki = new List<Tvrtka>();

        /// <summary>
        /// One entry per company in listTvrtki, in the same order; its Aplikacije lists are the
        /// live objects that the button handlers bind and change.
        /// </summary>
        public List<TvrtkaAplikacija> tvrtkeAplikacija = new List<TvrtkaAplikacija>();

        public ChangeCompanyApp()
        {
            InitializeComponent();

            // Runs before the lists are loaded, so any rows it inserts already appear in the
            // result of GetAllAplikacija.
            CheckAllAplikacije();

            listTvrtki = MasterDataService.GetAllTvrtke();
            listBoxSveTvrtke.DisplayMember = "Naziv";
            listBoxSveTvrtke.ValueMember = "Id";
            listBoxSveTvrtke.DataSource = listTvrtki;

            listaAplikacija = MasterDataService.GetAllAplikacija(true);
            listBoxKorisnici.DisplayMember = "Naziv";
            listBoxKorisnici.ValueMember = "Id";
            listBoxKorisnici.DataSource = listaAplikacija;

            listaAplikacijaTvrtke = new List<Aplikacija>();
            listBoxOdabraniKorisnici.DisplayMember = "Naziv";
            listBoxOdabraniKorisnici.ValueMember = "Id";
            listBoxOdabraniKorisnici.DataSource = listaAplikacijaTvrtke;

            // A null result from GetAplikacijeByTvrtkaID is replaced by an empty list, so entries
            // built here never hold null for later Count checks and bindings.
            foreach (Tvrtka item in listTvrtki)
            {
                TvrtkaAplikacija tvr = new TvrtkaAplikacija();
                tvr.OIB = item.Id;
                tvr.Aplikacije = new List<Aplikacija>();
                var apls = MasterDataService.GetAplikacijeByTvrtkaID(tvr.OIB);
                if (apls != null)
                {
                    tvr.Aplikacije = apls;
                }
                tvrtkeAplikacija.Add(tvr);
            }

            // da se ne okinu događaji na inicizalizaciji kontrole
            try
            {
                // If the selection event fired while DataSource was assigned above,
                // tvrtkeAplikacija was still empty and the handler returned early; clearing the
                // selection leaves the box showing the empty listaAplikacijaTvrtke.
                listBoxSveTvrtke.SelectedIndex = -1;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ensures six applications exist: for each code it looks for an active row and, if none is
        /// found, inserts one with a fixed Id, code and name and saves at once. Each code has its
        /// own try block, so a failure for one code does not stop the others; only the last block
        /// writes the message to the console, and the outer catch covers failure to create the
        /// context. Rows that exist but are inactive do not count as present.
        /// </summary>
        private void CheckAllAplikacije()
        {
            try
            {
                using (EvvarenMasterContext ctx = new EvvarenMasterContext(true))
                {
                    try
                    {
                        // Example: with an active FIN row present, A is non-null and nothing is
                        // written; with none, a row with Id 2 and Kod FIN is added and saved.
                        Aplikacija A = ctx.Aplikacija.Where(x => x.Aktivan && x.Kod == "FIN").FirstOrDefault();
                        if (A == null)
                        {
                            A = new Aplikacija();
                            A.Id = 2;
                            A.Kod = "FIN";
                            A.Aktivan = true;
                            A.Naziv = "Financijsko";
                            ctx.Aplikacija.Add(A);
                            ctx.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                     { 
                    }

                    try
                    {
                        Aplikacija A = ctx.Aplikacija.Where(x => x.Aktivan && x.Kod == "PRO").FirstOrDefault();
                        if (A == null)
                        {
                            A = new Aplikacija();
                            A.Id = 7;
                            A.Kod = "PRO";
                            A.Aktivan = true;
                            A.Naziv = "Protokol";
                            ctx.Aplikacija.Add(A);
                            ctx.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        Aplikacija A = ctx.Aplikacija.Where(x => x.Aktivan && x.Kod == "PNL").FirstOrDefault();
                        if (A == null)
                        {
                            A = new Aplikacija();
                            A.Id = 9;
                            A.Kod = "PNL";
                            A.Aktivan = true;
                            A.Naziv = "PutniNalozi";
                            ctx.Aplikacija.Add(A);
                            ctx.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        Aplikacija A = ctx.Aplikacija.Where(x => x.Aktivan && x.Kod == "ERA").FirstOrDefault();
                        if (A == null)
                        {
                            A = new Aplikacija();
                            A.Id = 10;
                            A.Kod = "ERA";
                            A.Aktivan = true;
                            A.Naziv = "ERacun";
                            ctx.Aplikacija.Add(A);
                            ctx.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        Aplikacija A = ctx.Aplikacija.Where(x => x.Aktivan && x.Kod == "HRE").FirstOrDefault();
                        if (A == null)
                        {
                            A = new Aplikacija();
                            A.Id = 11;
                            A.Kod = "HRE";
                            A.Aktivan = true;
                            A.Naziv = "HR";
                            ctx.Aplikacija.Add(A);
                            ctx.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                    }

                    try
                    {
                        Aplikacija A = ctx.Aplikacija.Where(x => x.Aktivan && x.Kod == "OSN").FirstOrDefault();
                        if (A == null)
                        {
                            A = new Aplikacija();
                            A.Id = 12;
                            A.Kod = "OSN";
                            A.Aktivan = true;
                            A.Naziv = "OsnovnaSredstva";
                            ctx.Aplikacija.Add(A);
                            ctx.SaveChanges();
                        }
                    }
                    
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }

                }
            }
            catch (Exception ex)
            {
            }
        }

        // osvježi listu odabranih aplikacija za rad
        private void RefreshOdabraneTvrtke()
        {
            // Rebinds the box to listaAplikacijaTvrtke, not to the selected company's list, so
            // after this call the buttons edit that list instead of any company entry.
            try
            {
                // Clearing DataSource first forces the ListBox to rebuild its items, since a
                // List<T> raises no change notifications.
                listBoxOdabraniKorisnici.DataSource = null;
                listBoxOdabraniKorisnici.DisplayMember = "Naziv";
                listBoxOdabraniKorisnici.ValueMember = "Id";
                listBoxOdabraniKorisnici.DataSource = listaAplikacijaTvrtke;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns true when the user may proceed. It counts companies whose list is null or empty;
        /// with three companies and one empty list the count is 1, and the user is asked Yes/No.
        /// Any answer but Yes returns false, and any exception also yields false.
        /// </summary>
        public bool Validacija()
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                int iSkippedTvrtke = 0;
                foreach (var item in tvrtkeAplikacija)
                {
                    if (item.Aplikacije == null || item.Aplikacije.Count == 0)
                    {
                        iSkippedTvrtke++;
                    }
                }

                if (iSkippedTvrtke > 0)
                {
                    if (MessageBox.Show("Postoje tvrtke bez pridruženih aplikacija za rad! Preporuka je svakoj tvrtci pridružiti najmanje 1 aplikaciju! Nastaviti?", "Aplikacija?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
                    if (sb.Length > 0)
                {
                    MessageBox.Show("Podaci nisu ispravni:\r\n " + sb.ToString(), "Podaci!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Turns Enter into Tab through SendKeys, so focus moves on to the next control.
        /// </summary>
        private void txtIme_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter) SendKeys.Send("{TAB}");
            }
            catch { }
        }

        /// <summary>
        /// Wired to the control's Load event but empty; all setup happens in the constructor.
        /// </summary>
        private void ServerAndUser_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Adds the application selected in listBoxKorisnici to whatever list the selected box is
        /// bound to, which is the chosen company's Aplikacije once a company is selected.
        /// </summary>
        private void btnDodajTvrtku_Click(object sender, EventArgs e)
        {
            try
            {
                if (listBoxKorisnici.SelectedItem == null) return;

                Aplikacija aplikacija = listBoxKorisnici.SelectedItem as Aplikacija;
                // If DataSource is not a List<Aplikacija>, lst is null, the lookup throws, and the
                // empty catch leaves everything unchanged.
                List<Aplikacija> lst = listBoxOdabraniKorisnici.DataSource as List<Aplikacija>;

                // Provjeri da aplikacija nije već odabrana
                Aplikacija april = lst.Where(x => x.Id == aplikacija.Id).FirstOrDefault();
                // Duplicates are matched by Id rather than by reference, so an entry loaded for
                // the company counts as the same application as one from listaAplikacija even when
                // they are separate objects.
                if (april != null)
                {
                    MessageBox.Show("Aplikacija je već odabrana!");
                    return;
                }

                // The instance from listaAplikacija itself is added, so one object can sit in
                // several companies' lists.
                lst.Add(aplikacija);
                // refresh DataSource da WinForms prepozna promjenu
                listBoxOdabraniKorisnici.DataSource = null;
                // DisplayMember and ValueMember are set again before the list is reattached, so
                // items keep showing Naziv.
                listBoxOdabraniKorisnici.DisplayMember = "Naziv";
                listBoxOdabraniKorisnici.ValueMember = "Id";
                listBoxOdabraniKorisnici.DataSource = lst;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Appends every application from listaAplikacija whose Id is not yet in the bound list,
        /// keeping the existing order. Example: the bound list holds Id 2 and listaAplikacija holds
        /// 2, 7 and 9, so 7 and 9 are appended and the box is rebound twice, once per addition.
        /// </summary>
        private void btnDodajSve_Click(object sender, EventArgs e)
        {
            try
            {
                List<Aplikacija> lst = listBoxOdabraniKorisnici.DataSource as List<Aplikacija>;

                foreach (var aplikacija in listaAplikacija)
                {
                    // provjeri duplikat prije dodavanja (bilo gdje u listi)
                    Aplikacija april = lst.Where(x => x.Id == aplikacija.Id).FirstOrDefault();
                    if (april == null)
                    {
                        lst.Add(aplikacija);
                        // refresh DataSource unutar petlje
                        listBoxOdabraniKorisnici.DataSource = null;
                        listBoxOdabraniKorisnici.DisplayMember = "Naziv";
                        listBoxOdabraniKorisnici.ValueMember = "Id";
                        listBoxOdabraniKorisnici.DataSource = lst;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Empties the bound list in place; when a company is selected this clears that company's
        /// Aplikacije, which Validacija will then count as a company without applications.
        /// </summary>
        private void btnUkloniSve_Click(object sender, EventArgs e)
        {
            try
            {
                List<Aplikacija> lst = listBoxOdabraniKorisnici.DataSource as List<Aplikacija>;
                lst.Clear();
                // refresh DataSource
                listBoxOdabraniKorisnici.DataSource = null;
                listBoxOdabraniKorisnici.DisplayMember = "Naziv";
                listBoxOdabraniKorisnici.ValueMember = "Id";
                listBoxOdabraniKorisnici.DataSource = lst;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Removes the selected entry from the bound list; errors here are shown in a message box
        /// rather than swallowed.
        /// </summary>
        private void btnUkloniTvrtku_Click(object sender, EventArgs e)
        {
            try
            {
                if (listBoxOdabraniKorisnici.SelectedItem == null) return;

                Aplikacija aplikacija = listBoxOdabraniKorisnici.SelectedItem as Aplikacija;
                List<Aplikacija> lst = listBoxOdabraniKorisnici.DataSource as List<Aplikacija>;
             
                // SelectedItem is an element of this same list, so Remove finds it without the Id
                // comparison used when adding.
                lst.Remove(aplikacija);
                // refresh DataSource
                listBoxOdabraniKorisnici.DataSource = null;
                listBoxOdabraniKorisnici.DisplayMember = "Naziv";
                listBoxOdabraniKorisnici.ValueMember = "Id";
                listBoxOdabraniKorisnici.DataSource = lst;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Switches the selected box to the chosen company's own Aplikacije list, so later add and
        /// remove clicks edit that company's entry in tvrtkeAplikacija. The company is matched by
        /// comparing its Id with OIB; a company with no entry leaves the box bound to whatever it
        /// showed before.
        /// </summary>
        private void listBoxSveTvrtke_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listBoxSveTvrtke.SelectedItem == null) return;
                Tvrtka t = listBoxSveTvrtke.SelectedItem as Tvrtka;

                TvrtkaAplikacija tvr = tvrtkeAplikacija.Where(x => x.OIB == t.Id).FirstOrDefault();
                if (tvr == null) return;

                listBoxOdabraniKorisnici.DataSource = null;
                // The list object itself is bound, not a copy, and this is what carries button
                // edits back into tvrtkeAplikacija.
                listBoxOdabraniKorisnici.DataSource = tvr.Aplikacije;

                listBoxOdabraniKorisnici.DisplayMember = "Naziv";
                listBoxOdabraniKorisnici.ValueMember = "Id";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
