/*
 * Lets the user assign applications to companies for the first-run wizard. The constructor loads
 * all companies, all applications and each company's stored applications, and keeps them in the
 * tvrtkeAplikacija list. Picking a company binds the lower list box directly to that company's own
 * application list, so the add and remove buttons edit tvrtkeAplikacija in place. Validacija then
 * checks that list and passes only when every company has at least one application.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DataEvvarenMaster;

namespace NXFirstRunWizard
{
    public partial class ChangeCompanyApp : UserControl, UCBasic
    {
        /// <summary>
        /// Pairs a company, keyed by the Tvrtka.Id copied into OIB, with the application list that
        /// the add and remove buttons edit.
        /// </summary>
        public class TvrtkaAplikacija
        {
            public string OIB { get; set; }
            public List<Aplikacija> Aplikacije { get; set; }

            public TvrtkaAplikacija()
            { }
        }
        
        /// <summary>
        /// All applications, bound to listBoxKorisnici and used as the source for "add all".
        /// </summary>
        List<Aplikacija> listaAplikacija = new List<Aplikacija>();
        /// <summary>
        /// An empty list the lower box is bound to until a company is selected. Edits made before
        /// that land here, not in tvrtkeAplikacija.
        /// </summary>
        public List<Aplikacija> listaAplikacijaTvrtke = new List<Aplikacija>();
        public List<Tvrtka> listTvrtki = new List<Tvrtka>();
        /// <summary>
        /// One entry per loaded company. Entries are looked up by OIB when a company is selected,
        /// and checked by Validacija.
        /// </summary>
        public List<TvrtkaAplikacija> tvrtkeAplikacija = new List<TvrtkaAplikacija>();

        public ChangeCompanyApp()
        {
            InitializeComponent();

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
            
            foreach(Tvrtka item in listTvrtki)
            {
                TvrtkaAplikacija ta = new TvrtkaAplikacija();
                ta.OIB = item.Id;
                ta.Aplikacije = new List<Aplikacija>();
                // If this returns null, the company keeps the empty list created above, so
                // Validacija will count it as having no applications.
                List<DataEvvarenMaster.Aplikacija> p = MasterDataService.GetAplikacijeByTvrtkaID(ta.OIB);
                if (p != null)
                {
                    ta.Aplikacije = p;
                }
                tvrtkeAplikacija.Add(ta);
            }

            // Clears the first-item selection that data binding makes, so no company's
            // applications are shown until the user picks one.
            try { listBoxSveTvrtke.SelectedIndex = -1; } catch { }
        }
        
        /// <summary>
        /// Rebinds the lower box to listaAplikacijaTvrtke. Setting DataSource to null first makes
        /// the ListBox reread the list, because a plain List&lt;T&gt; raises no change
        /// notifications.
        /// </summary>
        private void RefreshOdabraneTvrtke()
        {
            try
            {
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
        /// Counts companies whose application list is null or empty. A single message is shown
        /// whatever the count, for example 1 empty company out of 3 gives one message and false.
        /// Any exception also yields false.
        /// </summary>
        public bool Validacija()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                
                int brKorisnika = 0;
                foreach (TvrtkaAplikacija item in tvrtkeAplikacija)
                {
                    if(item.Aplikacije == null || item.Aplikacije.Count == 0)
                    {
                        brKorisnika++;
                    }
                }
                if (brKorisnika > 0) { sb.AppendLine("Postoje tvrtke bez aplikacija! Potrebno je svakoj tvrtci pridružiti najmanje 1 aplikaciju!"); } 

                if (sb.Length > 0)
                {
                    MessageBox.Show("Podaci nisu ispravni:\r\n " + sb.ToString(), "Podaci!", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            { return false; }
        }

        /// <summary>
        /// Turns Enter into a Tab keystroke so focus moves to the next control.
        /// </summary>
        private void txtIme_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch { }
        }

        private void ServerAndUser_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds the selected application to whatever list the lower box is bound to, which is the
        /// selected company's list once a company has been picked.
        /// </summary>
        private void btnDodajTvrtku_Click(object sender, EventArgs e)
        {
            try
            {
                if (listBoxKorisnici.SelectedItem == null) return;

                Aplikacija k = listBoxKorisnici.SelectedItem as Aplikacija;
                List<Aplikacija> lista = listBoxOdabraniKorisnici.DataSource as List<Aplikacija>;


                // Duplicates are detected by Id, not by reference.
                if (lista.Where(x => x.Id == k.Id).FirstOrDefault() != null)
                {
                    MessageBox.Show("Korisnik je već odabran!");
                    return;
                }
                else
                {
                    lista.Add(k);
                    // The null-then-rebind sequence forces the ListBox to show the changed
                    // List<T>.
                    listBoxOdabraniKorisnici.DataSource = null;
                    listBoxOdabraniKorisnici.DisplayMember = "Naziv";
                    listBoxOdabraniKorisnici.ValueMember = "Id";
                    listBoxOdabraniKorisnici.DataSource = lista;
                }
            }
            catch { }
        }

        /// <summary>
        /// Copies every application from listaAplikacija not yet present by Id into the bound list.
        /// Any exception is swallowed without a message.
        /// </summary>
        private void btnDodajSve_Click(object sender, EventArgs e)
        {
            try
            {
                List<Aplikacija> lista = listBoxOdabraniKorisnici.DataSource as List<Aplikacija>;

                foreach (Aplikacija k in listaAplikacija)
                {
                    if (lista.Where(x => x.Id == k.Id).FirstOrDefault() == null)
                    {
                        lista.Add(k);
                        listBoxOdabraniKorisnici.DataSource = null;
                        listBoxOdabraniKorisnici.DisplayMember = "Naziv";
                        listBoxOdabraniKorisnici.ValueMember = "Id";
                        listBoxOdabraniKorisnici.DataSource = lista;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Empties the bound list itself, so after a company is selected this clears that company's
        /// stored applications.
        /// </summary>
        private void btnUkloniSve_Click(object sender, EventArgs e)
        {
            try
            {
                List<Aplikacija> lista = listBoxOdabraniKorisnici.DataSource as List<Aplikacija>;
                lista.Clear();
                
                listBoxOdabraniKorisnici.DataSource = null;
                listBoxOdabraniKorisnici.DisplayMember = "Naziv";
                listBoxOdabraniKorisnici.ValueMember = "Id";
                listBoxOdabraniKorisnici.DataSource = lista;
            }
            catch { }
        }

        /// <summary>
        /// List.Remove removes the first element equal to the selected object. Errors are shown in
        /// a message box, unlike in the add handlers.
        /// </summary>
        private void btnUkloniTvrtku_Click(object sender, EventArgs e)
        {
            try
            {
                if (listBoxOdabraniKorisnici.SelectedItem == null) return;

                Aplikacija k = listBoxOdabraniKorisnici.SelectedItem as Aplikacija;
                List<Aplikacija> lista = listBoxOdabraniKorisnici.DataSource as List<Aplikacija>;
                
                lista.Remove(k);
                listBoxOdabraniKorisnici.DataSource = null;
                listBoxOdabraniKorisnici.DisplayMember = "Naziv";
                listBoxOdabraniKorisnici.ValueMember = "Id";
                listBoxOdabraniKorisnici.DataSource = lista;
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }

        private void listBoxSveTvrtke_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listBoxSveTvrtke.SelectedItem == null) 
                    return;

                Tvrtka tvrtka = listBoxSveTvrtke.SelectedItem as Tvrtka;

                // Matches the company's Id against OIB. With no match the lower box keeps its
                // previous binding.
                TvrtkaAplikacija ta = tvrtkeAplikacija.Where(x => x.OIB == tvrtka.Id).FirstOrDefault();
                if(ta == null)
                {
                    return;
                }
                                
                listBoxOdabraniKorisnici.DataSource = null;
                listBoxOdabraniKorisnici.DisplayMember = "Naziv";
                listBoxOdabraniKorisnici.ValueMember = "Id";
                // Binds the company's own list rather than a copy, which is why later add and
                // remove clicks change tvrtkeAplikacija.
                listBoxOdabraniKorisnici.DataSource = ta.Aplikacije;
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }
    }
}
