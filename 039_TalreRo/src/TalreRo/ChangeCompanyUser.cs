/*
 * Lets the user assign users to companies. The constructor loads all companies, all users and each
 * company's current users from MasterDataService, and keeps one entry per company in
 * tvrtkeKorisnici. Selecting a company binds the selected-users list box directly to that entry's
 * Korisnici list. All four add and remove buttons edit whatever list is that box's DataSource, so
 * they change the entry in place. Validacija then checks the entries and asks for confirmation
 * when a company has no users.
 */
using DataServiceMaticni;
using DataEvvarenMaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TalreRo
{
    public partial class ChangeCompanyUser : UserControl, UCBasic
    {
        /// <summary>
        /// All users from the service. It stays bound to listBoxKorisnici, and btnDodajSve_Click
        /// copies from it.
        /// </summary>
        List<Korisnik> listaKorisnika = new List<Korisnik>();
        /// <summary>
        /// Bound to the selected-users box until a company is selected, so edits made before any
        /// selection land here and in no company entry. RefreshOdabraneTvrtke rebinds the box to
        /// this list.
        /// </summary>
        public List<Korisnik> listaKorisnikaTvrtke = new List<Korisnik>();

        public List<Tvrtka> listTvrtki = new List<Tvrtka>();

        /// <summary>
        /// One entry per company, filled in the constructor in the same order as listTvrtki.
        /// Lookups match an entry by comparing OIB with the company Id.
        /// </summary>
        public List<TvrtkaKorisnik2> tvrtkeKorisnici = new List<TvrtkaKorisnik2>();
        /// <summary>
        /// Pairs a company's Id with the users assigned to it; the Korisnici list is the object the
        /// selected-users box edits.
        /// </summary>
        public class TvrtkaKorisnik2
        {
            public string OIB { get; set; }
            public List<Korisnik> Korisnici { get; set; }
        }
        public ChangeCompanyUser()
        {
            InitializeComponent();

            listTvrtki = DataEvvarenMaster.MasterDataService.GetAllTvrtke();
            listBoxSveTvrtke.DisplayMember = "Naziv";
            listBoxSveTvrtke.ValueMember = "Id";
            // Binding the data source may raise SelectedIndexChanged. At that point
            // tvrtkeKorisnici is still empty, so the handler finds no entry and returns without
            // rebinding.
            listBoxSveTvrtke.DataSource = listTvrtki;

            listaKorisnika = DataEvvarenMaster.MasterDataService.GetAllKorisnici();
            listBoxKorisnici.DisplayMember = "ImePrezime";
            listBoxKorisnici.ValueMember = "Id";
            listBoxKorisnici.DataSource = listaKorisnika;
            this.listaKorisnikaTvrtke = new List<Korisnik>();
            this.listBoxOdabraniKorisnici.DisplayMember = "ImePrezime";
            this.listBoxOdabraniKorisnici.ValueMember = "Id";
            this.listBoxOdabraniKorisnici.DataSource = this.listaKorisnikaTvrtke;

            // Every company gets an entry; when the service returns null, Korisnici stays an empty
            // list, so the buttons can Add to it.
            foreach (Tvrtka tvr in listTvrtki)
            {
                TvrtkaKorisnik2 tvrtkaKorisnik = new TvrtkaKorisnik2();
                tvrtkaKorisnik.OIB = tvr.Id;
                tvrtkaKorisnik.Korisnici = new List<Korisnik>();
                List<Korisnik> kor = DataEvvarenMaster.MasterDataService.GetKorisniciByTvrtkaID(tvrtkaKorisnik.OIB);
                if (kor != null)
                {
                    tvrtkaKorisnik.Korisnici = kor;
                }
                tvrtkeKorisnici.Add(tvrtkaKorisnik);
            }

            try
            {
                // Asks for no company to be selected, so the selected-users box keeps showing
                // listaKorisnikaTvrtke until the user picks one. Any exception here is ignored.
                listBoxSveTvrtke.SelectedIndex = -1;
            }
            catch { }
        }
        /// <summary>
        /// Rebinds the selected-users box to listaKorisnikaTvrtke, not to the current company's
        /// list. Clearing DataSource first forces the box to reread the list.
        /// </summary>
        private void RefreshOdabraneTvrtke()
        {
            try
            {
                this.listBoxOdabraniKorisnici.DataSource = null;
                this.listBoxOdabraniKorisnici.DisplayMember = "ImePrezime";
                this.listBoxOdabraniKorisnici.ValueMember = "Id";
                this.listBoxOdabraniKorisnici.DataSource = this.listaKorisnikaTvrtke;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        /// <summary>
        /// Returns true when every company has at least one user, or when the user answers Yes to
        /// the warning. For example, three companies with one empty list give n = 1, so the dialog
        /// shows and No returns false. Any exception also returns false.
        /// </summary>
        public bool Validacija()
        {
            try
            {
                System.Text.StringBuilder errorMessage = new System.Text.StringBuilder();

                int n = 0;
                foreach (TvrtkaKorisnik2 temp in tvrtkeKorisnici)
                {
                    if (temp.Korisnici == null || temp.Korisnici.Count == 0)
                    {
                        n += 1;
                    }
                }
                if (n > 0)
                {
                   
                    var forms = MessageBox.Show("Postoje tvrtke bez korisnika! Preporuka je svakoj tvrtci pridružiti najmanje 1 korisnika! Nastaviti?", "Korisnik?",
                          MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (forms != DialogResult.Yes)
                        return false;
                }

                if (errorMessage.Length > 0)
                {
                    MessageBox.Show("Podaci nisu ispravni:\r\n " + errorMessage.ToString(), "Podaci!",
                              MessageBoxButtons.OK, MessageBoxIcon.Error);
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
        /// Turns Enter into Tab so focus moves to the next control.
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
            catch
            { }
        }



        private void ServerAndUser_Load(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Appends the user selected on the right to the list bound on the left, which after a
        /// company is chosen is that company's Korisnici list. A user whose Id is already there is
        /// refused with a message.
        /// </summary>
        private void btnDodajTvrtku_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listBoxKorisnici.SelectedItem == null)
                    return;

                Korisnik temp = listBoxKorisnici.SelectedItem as Korisnik;
                List<Korisnik> lista = this.listBoxOdabraniKorisnici.DataSource as List<Korisnik>;
                Korisnik temp2 = lista.Where(x => x.Id == temp.Id).FirstOrDefault();
                if (temp2 != null)
                {
                    MessageBox.Show("Korisnik je već odabran!");
                    return;

                }
                lista.Add(temp);
                // List<T> raises no change events, so the box is unbound and then rebound to show
                // the new item. The display and value members are set again before rebinding.
                this.listBoxOdabraniKorisnici.DataSource = null;
                this.listBoxOdabraniKorisnici.DisplayMember = "ImePrezime";
                this.listBoxOdabraniKorisnici.ValueMember = "Id";
                this.listBoxOdabraniKorisnici.DataSource = lista;


            }
            catch
            {

            }
        }

        /// <summary>
        /// Appends every user whose Id is not yet in the bound list, keeping existing ones first.
        /// With users 1, 2 and 3 and user 2 already chosen, the result is 2, 1, 3. Any exception is
        /// swallowed.
        /// </summary>
        private void btnDodajSve_Click(object sender, EventArgs e)
        {
            try
            {

                List<Korisnik> lista = this.listBoxOdabraniKorisnici.DataSource as List<Korisnik>;
                foreach (Korisnik temp in listaKorisnika)
                {
                    Korisnik temp2 = lista.Where(x => x.Id == temp.Id).FirstOrDefault();
                    if (temp2 != null)
                    {
                        continue;

                    }
                    lista.Add(temp);
                    // The box is rebound after each added user, not once after the loop.
                    this.listBoxOdabraniKorisnici.DataSource = null;
                    this.listBoxOdabraniKorisnici.DisplayMember = "ImePrezime";
                    this.listBoxOdabraniKorisnici.ValueMember = "Id";
                    this.listBoxOdabraniKorisnici.DataSource = lista;


                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Empties the bound list in place, so with a company selected, its entry in
        /// tvrtkeKorisnici is left with no users.
        /// </summary>
        private void btnUkloniSve_Click(object sender, EventArgs e)
        {
            try
            {
                List<Korisnik> lista = this.listBoxOdabraniKorisnici.DataSource as List<Korisnik>;
                lista.Clear();
                this.listBoxOdabraniKorisnici.DataSource = null;
                this.listBoxOdabraniKorisnici.DisplayMember = "ImePrezime";
                this.listBoxOdabraniKorisnici.ValueMember = "Id";
                this.listBoxOdabraniKorisnici.DataSource = lista;
            }
            catch
            {

            }
        }

        private void btnUkloniTvrtku_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listBoxOdabraniKorisnici.SelectedItem == null)
                    return;

                Korisnik temp = listBoxOdabraniKorisnici.SelectedItem as Korisnik;
                List<Korisnik> lista = this.listBoxOdabraniKorisnici.DataSource as List<Korisnik>;
                // SelectedItem comes from this same list, so Remove finds that element even when
                // Korisnik equality is by reference.
                lista.Remove(temp);

                this.listBoxOdabraniKorisnici.DataSource = null;
                this.listBoxOdabraniKorisnici.DisplayMember = "ImePrezime";
                this.listBoxOdabraniKorisnici.ValueMember = "Id";
                this.listBoxOdabraniKorisnici.DataSource = lista;


            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Switches the left box to the chosen company's own list. A company without an entry
        /// leaves the box unchanged.
        /// </summary>
        private void listBoxSveTvrtke_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listBoxSveTvrtke.SelectedItem == null)
                    return;

                Tvrtka tvrtka = listBoxSveTvrtke.SelectedItem as Tvrtka;

                TvrtkaKorisnik2 tvrt = tvrtkeKorisnici.Where(x => x.OIB == tvrtka.Id).FirstOrDefault();
                if (tvrt == null)
                    return;
                listBoxOdabraniKorisnici.DataSource = null;
                listBoxOdabraniKorisnici.DisplayMember = "ImePrezime";
                listBoxOdabraniKorisnici.ValueMember = "Id";
                listBoxOdabraniKorisnici.DataSource = tvrt.Korisnici;



            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
    }
}
