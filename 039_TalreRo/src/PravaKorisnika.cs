/*
 * Lets an operator pick the rights group (razina) a user belongs to for one application, and edit
 * that group's per-object Pristup, Citanje and Pisanje flags. The constructor loads the group list
 * into cboRazina, looks up the user's current group through DSKorisnickaPrava, and binds that
 * group's object rights (listaPrava) to dgvPrava. All edits change the objects in listaPrava in
 * memory. A grid double-click flips one flag on one row, and each picture box cycles one flag
 * across every row: all true, all false, or back to the stored values. Groups with Sifra 1, 2 or 3
 * disable the grid and picture boxes. Nothing is stored until btnPrihvati_Click writes the
 * user-to-group link and the group's rights, then closes the dialog with DialogResult.OK.
 */
using DataManager;
using DataEvvarenMain;
using BelveRen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using DataServiceKPr;


using DataManager;
using DataServicePostavke;
using Newtonsoft.Json;
using DataServiceMaticni;
using DataServiceKPr;
using NXControlLibrary;

namespace TalreRo
{
    public class PravaKorisnika : System.Windows.Forms.Form
    {
        private int Razina;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnPrihvati;
        private System.Windows.Forms.Button btnOdustani;
        private System.Windows.Forms.DataGridView dgvPrava;
        private System.Windows.Forms.Label lblTvrtka;
        private System.Windows.Forms.Label lblnazivTvrtke;
        private System.Windows.Forms.Label lblKorisnik;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblAplikacija;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboRazina;
        private System.Windows.Forms.Button btnDodajRazinu;
        private System.Windows.Forms.Button btnUrediRazine;
        private System.Windows.Forms.GroupBox grpRazine;
        private System.Windows.Forms.GroupBox grpInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcNaziv;
        private System.Windows.Forms.DataGridViewImageColumn dgcPristup;
        private System.Windows.Forms.DataGridViewImageColumn dgcCitanje;
        private System.Windows.Forms.DataGridViewImageColumn dgcPisanje;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.PictureBox pictureBoxPristup;
        private System.Windows.Forms.PictureBox pictureBoxCitanje;
        private System.Windows.Forms.PictureBox pictureBoxPisanje;
        private System.Windows.Forms.Button btnPocetneVrijednosti;

        /// <summary>
        /// The setter also writes the value into lblKorisnik, so it must not run before
        /// InitializeComponent has created the label. Tvrtka and Aplikacija follow the same rule.
        /// </summary>
        public string Korisnik
        {
            get { return korisnik; }
            set
            {
                korisnik = value;
                lblKorisnik.Text = korisnik;
            }
        }
        public string Tvrtka
        {
            get { return tvrtka; }
            set
            {
                tvrtka = value;
                lblnazivTvrtke.Text = tvrtka;
            }
        }
        public string Aplikacija
        {
            get { return aplikacija; }
            set
            {
                aplikacija = value;
                lblAplikacija.Text = aplikacija;
            }
        }
        /// <summary>
        /// Key used to look up the user's group, and saved as Korisnik_id in btnPrihvati_Click.
        /// </summary>
        public string KorisnikID
        {
            get { return korisnikID; }
            set { korisnikID = value; }
        }

        /// <summary>
        /// Shown in the labels only until the constructor assigns the real values.
        /// </summary>
        private string korisnik = "Nepoznato";
        private string tvrtka = "Nepoznato";
        private string tvrtkaOIB = "";
        private string aplikacija = "Nepoznato";
        private string korisnikID = "";
        /// <summary>
        /// Numeric application id parsed once in the constructor. Handlers that pass the
        /// application to DSKorisnickaPrava use this field.
        /// </summary>
        private int aplikacId = -1;
        /// <summary>
        /// Id of the group whose rights are in listaPrava. It stays -1 when the user has no stored
        /// group, and rights are then requested for -1.
        /// </summary>
        private int _razina = -1;
        /// <summary>
        /// Working copy of the rights bound to dgvPrava. Grid toggles, ChangeStatus and
        /// button3_Click mutate these objects directly, and btnPrihvati_Click reads them back when
        /// saving.
        /// </summary>
        private List<Prava_Razina_Objekt> listaPrava = new List<Prava_Razina_Objekt>();
        private List<Prava_Razina> listaRazina = new List<Prava_Razina>();
        /// <summary>
        /// Column-wide tri-state per flag, with the same values as Status: 1 = None (stored
        /// values), 2 = all false, 3 = all true. Each starts at 1, matching the "none" image set in
        /// the designer.
        /// </summary>
        private int pristup = 1;
        private int citanje = 1;
        private int pisanje = 1;

        public PravaKorisnika(string _korisnik, string korisnikID, string _tvrtka, string oibTvrtke, string _aplikacija, string aplikacijaID)
        {
            // Must come first, because the property setters below write into labels created here.
            InitializeComponent();

            // Assigned before any DSKorisnickaPrava call below, so that shared static setting is
            // in place for all of them.
            ConnectionStringData.EvvarenData_2part = oibTvrtke;
            URightsControlClass r = new URightsControlClass(aplikacijaID);


            DSKorisnickaPrava.HandleSuperaAdminToAdmin();


            // The designer makes the grid and its image columns read-only. These assignments run
            // after StaticsHelp.DataGridViewInit, so they take effect whatever that helper sets.
            // Cell selection lets a double-click address a single flag.
            StaticsHelp.DataGridViewInit(dgvPrava);
            dgvPrava.ReadOnly = false;
            dgvPrava.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgcNaziv.ReadOnly = true;
            dgcCitanje.ReadOnly = false;
            dgcPisanje.ReadOnly = false;
            dgcPristup.ReadOnly = false;


            // Uses the properties rather than the fields, so the info labels show the passed
            // values.
            this.Tvrtka = _tvrtka;
            this.Aplikacija = _aplikacija;
            this.Korisnik = _korisnik;
            this.tvrtkaOIB = oibTvrtke;
            this.KorisnikID = korisnikID;
            this.AplikacijaID = aplikacijaID;

        try
        {
            // Any failure in this block is swallowed. The form then opens with whatever lists were
            // loaded and _razina still -1.
            listaRazina = DSKorisnickaPrava.GetListuRazina();

            try
            {
                // The group with Sifra "0" is taken out of the list so it cannot be chosen.
                // LoadRazine removes it the same way.
                var obrisiOsnovne = listaRazina.Where(x => x.Sifra == "0").FirstOrDefault();
                if (obrisiOsnovne != null)
                    listaRazina.Remove(obrisiOsnovne);

            }
            catch { }



            try
            {
                cboRazina.DataSource = listaRazina;
                cboRazina.DisplayMember = "Naziv";
                cboRazina.ValueMember = "Id";

                int aplID = -1;
                // On a failed parse TryParse sets aplID to 0, not -1. For example, "abc" gives
                // aplID = 0, and 0 is what aplikacId then holds.
                Int32.TryParse(aplikacijaID, out aplID);
                aplikacId = aplID;
                int? razID = DSKorisnickaPrava.GetRazinaIDByKorisnikID(korisnikID, aplID);

                // A null result means the user has no group for this application, and _razina
                // keeps -1.
                if (razID != null)
                {
                    _razina = razID.Value;
                }

            }
            catch { }
        }
        catch (Exception _ex)
        {

        }

            // cboRazina_SelectedIndexChanged ignores changes unless the combo is the active
            // control. Selecting a value here therefore does not load rights, so the next block
            // loads them explicitly.
            try
            {
                cboRazina.SelectedValue = _razina;
            }catch
            {
                cboRazina.SelectedIndex = -1;
            }

            //dohvat prava na temelju aktivne razine
            try
            {
                int ap = -1;
                Int32.TryParse(aplikacijaID, out ap);
                // Uses a freshly parsed id equal to aplikacId, because both come from the same
                // aplikacijaID string.
                listaPrava = DSKorisnickaPrava.GetListaPravaByRazinaID(_razina, ap);

                //za osnovne grupe (sifre 1, 2 i 3) prava se ne mogu mijenjati
                var osnovnaRazina = DSKorisnickaPrava.GetPravaRazinabyID(_razina);
                // Sifra is a string, hence the ToString comparisons. There is no else branch,
                // because the controls start enabled.
                if (osnovnaRazina != null &&
                    (osnovnaRazina.Sifra == 1.ToString() ||
                    osnovnaRazina.Sifra == 3.ToString() ||
                    osnovnaRazina.Sifra == 2.ToString()))
                {
                    dgvPrava.Enabled = false;
                    pictureBoxCitanje.Enabled = false;
                    pictureBoxPristup.Enabled = false;
                    pictureBoxPisanje.Enabled = false;
                }
            }
            catch (Exception _ex)
            {

            }

            // Bound only after the lock check, so a locked group's rights appear in an already
            // disabled grid.
            dgvPrava.DataSource = listaPrava;

            // The handler is attached to CellDoubleClick, so toggling a flag takes a double-click
            // despite the handler's name.
            dgvPrava.CellDoubleClick += DgvPrava_CellClick;

        }

        /// <summary>
        /// Reloads the group list and the user's rights after another dialog may have added or
        /// changed groups. It repeats the constructor's loading steps but does not re-evaluate the
        /// Sifra 1/2/3 lock.
        /// </summary>
        private void LoadRazine()
        {
            try
            {
                int aplId = -1;
                Int32.TryParse(this.AplikacijaID, out aplId);
                listaRazina = new List<Prava_Razina>();
                listaRazina = DSKorisnickaPrava.GetListuRazina();
                var x = listaRazina.Where(xx => xx.Sifra == "0").FirstOrDefault();
                if (x != null)
                    listaRazina.Remove(x);

                // Clearing DataSource first makes the combo rebind to the new list instance
                // instead of keeping the old binding.
                cboRazina.DataSource = null;
                cboRazina.DataSource = listaRazina;
                cboRazina.DisplayMember = "Naziv";
                cboRazina.ValueMember = "Id";

                int? razID = DSKorisnickaPrava.GetRazinaIDByKorisnikID(korisnikID, aplId);

                // If the user still has no stored group, the previous _razina is kept and
                // reselected.
                if (razID != null)
                {
                    _razina = razID.Value;
                }
                cboRazina.SelectedValue = _razina;
                try
                {
                    // A failure while loading rights is swallowed here and leaves the grid on its
                    // previous binding. Failures in the earlier steps reach the outer message box.
                    listaPrava = DSKorisnickaPrava.GetListaPravaByRazinaID(_razina, aplId);
                    dgvPrava.DataSource = null;
                    dgvPrava.DataSource = listaPrava;
                }
                catch (Exception ms)
                {

                }



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Compares the clicked column's index with each image column's position, then flips the
        /// matching bool on the row's bound Prava_Razina_Objekt. The grid shows these flags through
        /// the PristupExp, CitanjeExp and PisanjeExp properties named in the designer.
        /// Double-clicks on any other column change nothing.
        /// </summary>
        private void DgvPrava_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == dgvPrava.Columns.IndexOf(dgcPisanje))
                {
                    var prava = ((Prava_Razina_Objekt)dgvPrava.Rows[e.RowIndex].DataBoundItem);
                    prava.Pisanje = !prava.Pisanje;
                }

                if (e.ColumnIndex == dgvPrava.Columns.IndexOf(dgcCitanje))
                {
                    var prava = ((Prava_Razina_Objekt)dgvPrava.Rows[e.RowIndex].DataBoundItem);
                    prava.Citanje = !prava.Citanje;
                }

                if (e.ColumnIndex == dgvPrava.Columns.IndexOf(dgcPristup))
                {
                    var prava = ((Prava_Razina_Objekt)dgvPrava.Rows[e.RowIndex].DataBoundItem);
                    prava.Pristup = !prava.Pristup;
                }
                // Repaints so the image columns reread the changed flags from the bound objects.
                dgvPrava.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void cboRazina_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                // Skips changes made in code, such as DataSource or SelectedValue assignments in
                // the constructor and LoadRazine, and reacts only to the user's own selection.
                if (this.ActiveControl != cboRazina)
                    return;



                // The unboxing cast requires the combo's ValueMember, Id, to hold an int.
                _razina = (int)cboRazina.SelectedValue;

                // A fresh list replaces listaPrava, so unsaved edits for the previously shown
                // group are discarded.
                listaPrava = DSKorisnickaPrava.GetListaPravaByRazinaID(_razina, aplikacId);
                dgvPrava.DataSource = listaPrava;



                //za osnovne grupe (sifre 1, 2 i 3) prava se ne mogu mijenjati
                var razina = DSKorisnickaPrava.GetPravaRazinabyID(_razina);

                // With no group record, the controls keep whatever enabled state they already had.
                if (razina == null)
                    return;

                // Groups 1, 2 and 3 lock editing. Every other group re-enables it, undoing a lock
                // left by an earlier selection.
                if (razina.Sifra == 1.ToString() ||
                    razina.Sifra == 3.ToString() ||
                    razina.Sifra == 2.ToString())
                {
                    dgvPrava.Enabled = false;
                    pictureBoxCitanje.Enabled = false;
                    pictureBoxPristup.Enabled = false;
                    pictureBoxPisanje.Enabled = false;
                }
                else
                {
                    dgvPrava.Enabled = true;

                    pictureBoxCitanje.Enabled = true;
                    pictureBoxPristup.Enabled = true;
                    pictureBoxPisanje.Enabled = true;

                }

                dgvPrava.Focus();


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // On failure the grid is unbound, so no rights from a half-loaded group stay
                // visible.
                dgvPrava.DataSource = null;
                dgvPrava.Focus();
            }
        }

        private void btnDodajRazinu_Click(object sender, EventArgs e)
        {
            try
            {
                // The add-group dialog gets the numeric application id as a string. Groups are
                // reloaded only when it returns OK.
                DodajRazinu dr = new DodajRazinu(aplikacId.ToString());
                if (dr.ShowDialog() == DialogResult.OK)
                {
                    LoadRazine();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Values equal the ints kept in pristup, citanje and pisanje, and MoveNext cycles them 1 →
        /// 2 → 3 → 1.
        /// </summary>
        enum Status
        {
            None = 1,
            False = 2,
            True = 3
        }
        /// <summary>
        /// Selects which of the three flags ChangeStatus rewrites.
        /// </summary>
        enum Vrsta
        {
            Pristup = 1,
            Citanje = 2,
            Pisanje = 3
        }

        /// <summary>
        /// Setting the value immediately rewrites the Pristup flag on every row of listaPrava
        /// through ChangeStatus, then swaps the picture box image. Values outside 1..3 are stored,
        /// but nothing else happens. Citanje and Pisanje below behave the same for their own flag
        /// and picture box.
        /// </summary>
        public int Pristup
        {
            get
            {
                return pristup;
            }

            set
            {
                pristup = value;

                if (pristup == 3)
                {
                    ChangeStatus(Status.True, Vrsta.Pristup);
                    pictureBoxPristup.BackgroundImage = Properties.Resources.yes;
                    pictureBoxPristup.BackgroundImageLayout = ImageLayout.Stretch;
                }

                else if (pristup == 2)
                {
                    ChangeStatus(Status.False, Vrsta.Pristup);
                    pictureBoxPristup.BackgroundImage = Properties.Resources.no;
                    pictureBoxPristup.BackgroundImageLayout = ImageLayout.Stretch;
                }

                else if (pristup == 1)
                {
                    ChangeStatus(Status.None, Vrsta.Pristup);
                    pictureBoxPristup.BackgroundImage = Properties.Resources.none;
                    pictureBoxPristup.BackgroundImageLayout = ImageLayout.Center;
                }

            }
        }
        public int Citanje
        {
            get
            {
                return citanje;
            }

            set
            {
                citanje = value;

                if (citanje == 3)
                {
                    ChangeStatus(Status.True, Vrsta.Citanje);
                    pictureBoxCitanje.BackgroundImage = Properties.Resources.yes;
                    pictureBoxCitanje.BackgroundImageLayout = ImageLayout.Stretch;
                }
                   
                else if (citanje == 2)
                {
                    ChangeStatus(Status.False, Vrsta.Citanje);
                    pictureBoxCitanje.BackgroundImage = Properties.Resources.no;
                    pictureBoxCitanje.BackgroundImageLayout = ImageLayout.Stretch;
                }
                    
                else if(citanje == 1)
                {
                    ChangeStatus(Status.None, Vrsta.Citanje);
                    pictureBoxCitanje.BackgroundImage = Properties.Resources.none;
                    pictureBoxCitanje.BackgroundImageLayout = ImageLayout.Center;
                }

            }
        }
        public int Pisanje
        {
            get
            {
                return pisanje;
            }

            set
            {
                pisanje = value;

                if (pisanje == 3)
                {
                    ChangeStatus(Status.True, Vrsta.Pisanje);
                    pictureBoxPisanje.BackgroundImage = Properties.Resources.yes;
                    pictureBoxPisanje.BackgroundImageLayout = ImageLayout.Stretch;
                }

                else if (pisanje == 2)
                {
                    ChangeStatus(Status.False, Vrsta.Pisanje);
                    pictureBoxPisanje.BackgroundImage = Properties.Resources.no;
                    pictureBoxPisanje.BackgroundImageLayout = ImageLayout.Stretch;
                }

                else if (pisanje == 1)
                {
                    ChangeStatus(Status.None, Vrsta.Pisanje);
                    pictureBoxPisanje.BackgroundImage = Properties.Resources.none;
                    pictureBoxPisanje.BackgroundImageLayout = ImageLayout.Center;
                }
                    

            }
        }

        /// <summary>
        /// Raw id string from the constructor. It is parsed again wherever a numeric id is needed.
        /// </summary>
        public string AplikacijaID { get; private set; }

        private void pictureBoxPristup_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Pristup = MoveNext(Pristup);
        }
        /// <summary>
        /// Next tri-state value. For example, 1 → 2, 2 → 3, and 3 (or anything above) → 1.
        /// </summary>
        private int MoveNext(int curr)
        {
            if (curr + 1 <= 3)
                return curr += 1;
            else
                return 1;
        }
        /// <summary>
        /// Rewrites one flag on every row of listaPrava. True and False set it on all rows. None
        /// restores each row from the stored rights of the currently selected group, matched by
        /// Objekt_id, and sets false where no stored row matches. The stored list is fetched on
        /// every call, even when True or False do not use it. If nothing is selected in cboRazina,
        /// the cast throws and the message box shows the error.
        /// </summary>
        private void ChangeStatus(Status status, Vrsta vrsta)
        {
            try
            {
                List<DataEvvarenMain.Prava_Razina_Objekt> listaPraviaInDB = DataServiceKPr.DSKorisnickaPrava.GetListaPravaByRazinaID((int)cboRazina.SelectedValue, aplikacId);

                switch (vrsta)
                {
                    case Vrsta.Pristup:

                        switch (status)
                        {
                            case Status.True:
                                foreach (DataEvvarenMain.Prava_Razina_Objekt xx in listaPrava)
                                {
                                    xx.Pristup = true;
                                }
                                break;

                            case Status.False:
                                foreach (DataEvvarenMain.Prava_Razina_Objekt xx in listaPrava)
                                {
                                    xx.Pristup = false;
                                }
                                break;

                            case Status.None:
                                foreach (Prava_Razina_Objekt pr in listaPrava)
                                {
                                    // The first stored row with the same Objekt_id wins. For
                                    // example, a row whose Objekt_id has no stored match gets
                                    // Pristup = false.
                                    var objekt = listaPraviaInDB.Where(x => x.Objekt_id == pr.Objekt_id).FirstOrDefault();
                                    if (objekt == null)
                                    {
                                        pr.Pristup = false;
                                        continue;
                                    }
                                    pr.Pristup = objekt.Pristup;
                                }
                                break;
                        }

                        break;
                    case Vrsta.Citanje:

                        switch (status)
                        {
                            case Status.True:
                                foreach (DataEvvarenMain.Prava_Razina_Objekt xx in listaPrava)
                                {
                                    xx.Citanje = true;
                                }
                                break;

                            case Status.False:
                                foreach (DataEvvarenMain.Prava_Razina_Objekt xx in listaPrava)
                                {
                                    xx.Citanje = false;
                                }
                                break;

                            case Status.None:
                                foreach (Prava_Razina_Objekt pr in listaPrava)
                                {
                                    var objekt = listaPraviaInDB.Where(x => x.Objekt_id == pr.Objekt_id).FirstOrDefault();
                                    if (objekt == null)
                                    {
                                        pr.Citanje = false;
                                        continue;
                                    }
                                    pr.Citanje = objekt.Citanje;
                                }
                                break;
                        }
                        break;

                    case Vrsta.Pisanje:

                        switch (status)
                        {
                            case Status.True:
                                foreach (DataEvvarenMain.Prava_Razina_Objekt xx in listaPrava)
                                {
                                    xx.Pisanje = true;
                                }
                                break;

                            case Status.False:
                                foreach (DataEvvarenMain.Prava_Razina_Objekt xx in listaPrava)
                                {
                                    xx.Pisanje = false;
                                }
                                break;

                            case Status.None:
                                foreach (Prava_Razina_Objekt pr in listaPrava)
                                {
                                    var objekt = listaPraviaInDB.Where(x => x.Objekt_id == pr.Objekt_id).FirstOrDefault();
                                    if (objekt == null)
                                    {
                                        pr.Pisanje = false;
                                        continue;
                                    }
                                    pr.Pisanje = objekt.Pisanje;
                                }
                                break;
                        }
                        break;
                }

                // The list has no change notification, so the grid must be repainted to show the
                // new flags.
                dgvPrava.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Cycles the Citanje column state. The Citanje setter then applies it to all rows.
        /// </summary>
        private void pictureBoxCitanje_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Citanje = MoveNext(Citanje);

        }

        /// <summary>
        /// Cycles the Pisanje column state in the same way.
        /// </summary>
        private void pictureBoxPisanje_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Pisanje = MoveNext(Pisanje);

        }

        /// <summary>
        /// Click handler of btnPocetneVrijednosti. It resets all three flags on every row to the
        /// stored values of the selected group. Rows with no stored counterpart get all three set
        /// to false. The three picture-box states are left as they are.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            try
            {

                List<DataEvvarenMain.Prava_Razina_Objekt> listaPraviaInDB = DataServiceKPr.DSKorisnickaPrava.GetListaPravaByRazinaID((int)cboRazina.SelectedValue, aplikacId);

                foreach (Prava_Razina_Objekt pr in listaPrava)
                {
                    var objekt = listaPraviaInDB.Where(x => x.Objekt_id == pr.Objekt_id).FirstOrDefault();
                    if (objekt == null)
                    {
                        pr.Citanje = false;
                        pr.Pristup = false;
                        pr.Pisanje = false;
                        continue;
                    }
                    pr.Pristup = objekt.Pristup;
                    pr.Citanje = objekt.Citanje;
                    pr.Pisanje = objekt.Pisanje;
                }


                dgvPrava.Refresh();

                dgvPrava.Focus();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                dgvPrava.Focus();
            }
        }

        private void cboRazina_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves in this order: check that the chosen group exists, create or update the user's
        /// link to it, then store the rights shown in the grid. A failure at any step shows the
        /// error and keeps the dialog open. Steps already done stay done.
        /// </summary>
        private void btnPrihvati_Click(object sender, EventArgs e)
        {

            try
            {
                // The group saved is the one currently selected in the combo, and its rights are
                // the ones in listaPrava.
                int razID = (int)cboRazina.SelectedValue;
                var razina = DSKorisnickaPrava.GetPravaRazinabyID(razID);
                int aplID = -1;
                // As in the constructor, a failed parse leaves 0, not -1.
                Int32.TryParse(this.AplikacijaID, out aplID);
                if (razina == null)
                {
                    MessageBox.Show("Razina ne postoji!", "Razina!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                //provjera da li postoji zapis
                var razinaKorisnik = DSKorisnickaPrava.GetRazinaItemByKorisnikID(korisnikID, aplID);

                // With no link yet, a new one is inserted. Otherwise the update receives both the
                // existing record and a new one with the chosen group.
                if (razinaKorisnik == null)
                {
                    razinaKorisnik = new Prava_Razina_Korisnik();
                    razinaKorisnik.Korisnik_id = KorisnikID;
                    razinaKorisnik.Razina_Id = razID;
                    razinaKorisnik.Aplikacija_Id = aplID;

                    DSKorisnickaPrava.ADDPrava_Razina_Korisnik(razinaKorisnik);
                }
                else
                {
                    Prava_Razina_Korisnik razinaNovo = new Prava_Razina_Korisnik();
                    razinaNovo.Razina_Id = razID;
                    razinaNovo.Korisnik_id = KorisnikID;
                    razinaNovo.Aplikacija_Id = aplID;

                    DSKorisnickaPrava.UpdatePrava_Razina_Korisnik(razinaKorisnik, razinaNovo);
                }

                List<DataEvvarenMain.Prava_Razina_Objekt> listaPraviaInDB = DataServiceKPr.DSKorisnickaPrava.GetListaPravaByRazinaID(razID, aplikacId);
                // A group with no stored rights gets one new row per grid item.
                if (listaPraviaInDB == null || listaPraviaInDB.Count == 0)
                {
                    foreach (Prava_Razina_Objekt pr in listaPrava)
                    {
                        DSKorisnickaPrava.AddPravaRazinaObjekt(new Prava_Razina_Objekt() { Razina_id = razID, Citanje = pr.Citanje
                            , Pisanje = pr.Pisanje,Pristup=pr.Pristup, Objekt_id = pr.Objekt_id });
                    }

                }

                else
                {

                    // A group that already has rights is updated only where a stored row has a
                    // grid item with the same Objekt_id. Grid items without a stored row are not
                    // inserted in this branch.
                    foreach (Prava_Razina_Objekt prrINbaza in listaPraviaInDB)
                    {
                        var pr = listaPrava.Where(x => x.Objekt_id == prrINbaza.Objekt_id).FirstOrDefault();
                        if (pr != null)
                        {
                            prrINbaza.Pisanje = pr.Pisanje;
                            prrINbaza.Pristup = pr.Pristup;
                            prrINbaza.Citanje = pr.Citanje;
                            DSKorisnickaPrava.UpdatePrava_Razina_Objekt(prrINbaza);
                        }
                    }
                }

                MessageBox.Show("Prava uspješno izmijenjena!", "Uspjeh!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting DialogResult on a modal form closes it, and the caller sees OK only
                // after every step above succeeded.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void btnOdustani_Click(object sender, EventArgs e)
        {
            // Closes without saving. Edits made in listaPrava exist only in memory and are
            // dropped.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnUrediRazine_Click(object sender, EventArgs e)
        {
            // The group editor is modal. LoadRazine runs after it closes, whatever result it
            // returns, so renamed or removed groups are reflected in the combo.
            EditRazine er = new BelveRen.EditRazine();
            er.ShowDialog();
                LoadRazine();

        }

        #region Designer



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only when called from Dispose(), not
            // from the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPrihvati = new System.Windows.Forms.Button();
            this.btnOdustani = new System.Windows.Forms.Button();
            this.dgvPrava = new System.Windows.Forms.DataGridView();
            this.lblTvrtka = new System.Windows.Forms.Label();
            this.lblnazivTvrtke = new System.Windows.Forms.Label();
            this.lblKorisnik = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblAplikacija = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboRazina = new System.Windows.Forms.ComboBox();
            this.btnDodajRazinu = new System.Windows.Forms.Button();
            this.btnUrediRazine = new System.Windows.Forms.Button();
            this.grpRazine = new System.Windows.Forms.GroupBox();
            this.grpInfo = new System.Windows.Forms.GroupBox();
            this.dgcNaziv = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgcPristup = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgcCitanje = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgcPisanje = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pictureBoxPisanje = new System.Windows.Forms.PictureBox();
            this.pictureBoxCitanje = new System.Windows.Forms.PictureBox();
            this.pictureBoxPristup = new System.Windows.Forms.PictureBox();
            this.btnPocetneVrijednosti = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrava)).BeginInit();
            this.grpRazine.SuspendLayout();
            this.grpInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPisanje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCitanje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPristup)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPrihvati
            // 
            this.btnPrihvati.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrihvati.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnPrihvati.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrihvati.ForeColor = System.Drawing.Color.White;
            this.btnPrihvati.Location = new System.Drawing.Point(652, 488);
            this.btnPrihvati.Name = "btnPrihvati";
            this.btnPrihvati.Size = new System.Drawing.Size(151, 33);
            this.btnPrihvati.TabIndex = 5;
            this.btnPrihvati.Text = "Prihvati";
            this.btnPrihvati.UseVisualStyleBackColor = false;
            this.btnPrihvati.Click += new System.EventHandler(this.btnPrihvati_Click);
            // 
            // btnOdustani
            // 
            this.btnOdustani.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOdustani.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnOdustani.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOdustani.ForeColor = System.Drawing.Color.White;
            this.btnOdustani.Location = new System.Drawing.Point(498, 488);
            this.btnOdustani.Name = "btnOdustani";
            this.btnOdustani.Size = new System.Drawing.Size(151, 33);
            this.btnOdustani.TabIndex = 6;
            this.btnOdustani.Text = "Odustani";
            this.btnOdustani.UseVisualStyleBackColor = false;
            this.btnOdustani.Click += new System.EventHandler(this.btnOdustani_Click);
            // 
            // dgvPrava
            // 
            this.dgvPrava.AllowUserToAddRows = false;
            this.dgvPrava.AllowUserToDeleteRows = false;
            this.dgvPrava.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.dgvPrava.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrava.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgcNaziv,
            this.dgcPristup,
            this.dgcCitanje,
            this.dgcPisanje,
            this.Column1});
            this.dgvPrava.Location = new System.Drawing.Point(12, 189);
            this.dgvPrava.Name = "dgvPrava";
            this.dgvPrava.ReadOnly = true;
            this.dgvPrava.RowHeadersVisible = false;
            this.dgvPrava.Size = new System.Drawing.Size(791, 293);
            this.dgvPrava.TabIndex = 7;
            // 
            // lblTvrtka
            // 
            this.lblTvrtka.AutoSize = true;
            this.lblTvrtka.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTvrtka.Location = new System.Drawing.Point(6, 46);
            this.lblTvrtka.Name = "lblTvrtka";
            this.lblTvrtka.Size = new System.Drawing.Size(49, 16);
            this.lblTvrtka.TabIndex = 8;
            this.lblTvrtka.Text = "Tvrtka:";
            // 
            // lblnazivTvrtke
            // 
            this.lblnazivTvrtke.AutoSize = true;
            this.lblnazivTvrtke.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblnazivTvrtke.Location = new System.Drawing.Point(79, 46);
            this.lblnazivTvrtke.Name = "lblnazivTvrtke";
            this.lblnazivTvrtke.Size = new System.Drawing.Size(102, 16);
            this.lblnazivTvrtke.TabIndex = 9;
            this.lblnazivTvrtke.Text = "Primjer Tvrtka";
            // 
            // lblKorisnik
            // 
            this.lblKorisnik.AutoSize = true;
            this.lblKorisnik.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblKorisnik.Location = new System.Drawing.Point(79, 72);
            this.lblKorisnik.Name = "lblKorisnik";
            this.lblKorisnik.Size = new System.Drawing.Size(106, 16);
            this.lblKorisnik.TabIndex = 11;
            this.lblKorisnik.Text = "Ivan Primjer";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(6, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 16);
            this.label2.TabIndex = 10;
            this.label2.Text = "Korisnik:";
            // 
            // lblAplikacija
            // 
            this.lblAplikacija.AutoSize = true;
            this.lblAplikacija.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblAplikacija.Location = new System.Drawing.Point(79, 21);
            this.lblAplikacija.Name = "lblAplikacija";
            this.lblAplikacija.Size = new System.Drawing.Size(104, 16);
            this.lblAplikacija.TabIndex = 13;
            this.lblAplikacija.Text = "Vizit-Financijsko";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(6, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 16);
            this.label4.TabIndex = 12;
            this.label4.Text = "Aplikacija:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 115);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(114, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Grupa prava korisnika:";
            // 
            // cboRazina
            // 
            this.cboRazina.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRazina.FormattingEnabled = true;
            this.cboRazina.Location = new System.Drawing.Point(136, 112);
            this.cboRazina.Name = "cboRazina";
            this.cboRazina.Size = new System.Drawing.Size(331, 21);
            this.cboRazina.TabIndex = 15;
            this.cboRazina.SelectedIndexChanged += new System.EventHandler(this.cboRazina_SelectedIndexChanged);
            this.cboRazina.Leave += new System.EventHandler(this.cboRazina_Leave);
            // 
            // btnDodajRazinu
            // 
            this.btnDodajRazinu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDodajRazinu.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnDodajRazinu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDodajRazinu.ForeColor = System.Drawing.Color.White;
            this.btnDodajRazinu.Location = new System.Drawing.Point(27, 30);
            this.btnDodajRazinu.Name = "btnDodajRazinu";
            this.btnDodajRazinu.Size = new System.Drawing.Size(151, 24);
            this.btnDodajRazinu.TabIndex = 16;
            this.btnDodajRazinu.Text = "Dodaj novu grupu";
            this.btnDodajRazinu.UseVisualStyleBackColor = false;
            this.btnDodajRazinu.Click += new System.EventHandler(this.btnDodajRazinu_Click);
            // 
            // btnUrediRazine
            // 
            this.btnUrediRazine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUrediRazine.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnUrediRazine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUrediRazine.ForeColor = System.Drawing.Color.White;
            this.btnUrediRazine.Location = new System.Drawing.Point(27, 55);
            this.btnUrediRazine.Name = "btnUrediRazine";
            this.btnUrediRazine.Size = new System.Drawing.Size(151, 24);
            this.btnUrediRazine.TabIndex = 17;
            this.btnUrediRazine.Text = "Uređivanje grupa";
            this.btnUrediRazine.UseVisualStyleBackColor = false;
            this.btnUrediRazine.Click += new System.EventHandler(this.btnUrediRazine_Click);
            // 
            // grpRazine
            // 
            this.grpRazine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.grpRazine.Controls.Add(this.btnDodajRazinu);
            this.grpRazine.Controls.Add(this.btnUrediRazine);
            this.grpRazine.Location = new System.Drawing.Point(603, 4);
            this.grpRazine.Name = "grpRazine";
            this.grpRazine.Size = new System.Drawing.Size(200, 100);
            this.grpRazine.TabIndex = 19;
            this.grpRazine.TabStop = false;
            this.grpRazine.Text = "Grupe prava";
            // 
            // grpInfo
            // 
            this.grpInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpInfo.Controls.Add(this.lblAplikacija);
            this.grpInfo.Controls.Add(this.lblTvrtka);
            this.grpInfo.Controls.Add(this.lblnazivTvrtke);
            this.grpInfo.Controls.Add(this.label2);
            this.grpInfo.Controls.Add(this.lblKorisnik);
            this.grpInfo.Controls.Add(this.label4);
            this.grpInfo.Location = new System.Drawing.Point(15, 4);
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.Size = new System.Drawing.Size(582, 100);
            this.grpInfo.TabIndex = 20;
            this.grpInfo.TabStop = false;
            this.grpInfo.Text = "Info";
            // 
            // dgcNaziv
            // 
            this.dgcNaziv.DataPropertyName = "NameExp";
            this.dgcNaziv.HeaderText = "Naziv";
            this.dgcNaziv.Name = "dgcNaziv";
            this.dgcNaziv.ReadOnly = true;
            this.dgcNaziv.Width = 250;
            // 
            // dgcPristup
            // 
            this.dgcPristup.DataPropertyName = "PristupExp";
            this.dgcPristup.HeaderText = "Pristup";
            this.dgcPristup.Name = "dgcPristup";
            this.dgcPristup.ReadOnly = true;
            this.dgcPristup.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgcPristup.Width = 60;
            // 
            // dgcCitanje
            // 
            this.dgcCitanje.DataPropertyName = "CitanjeExp";
            this.dgcCitanje.HeaderText = "Citanje";
            this.dgcCitanje.Name = "dgcCitanje";
            this.dgcCitanje.ReadOnly = true;
            this.dgcCitanje.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgcCitanje.Width = 60;
            // 
            // dgcPisanje
            // 
            this.dgcPisanje.DataPropertyName = "PisanjeExp";
            this.dgcPisanje.HeaderText = "Pisanje";
            this.dgcPisanje.Name = "dgcPisanje";
            this.dgcPisanje.ReadOnly = true;
            this.dgcPisanje.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgcPisanje.Width = 60;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // pictureBoxPisanje
            // 
            this.pictureBoxPisanje.BackgroundImage = global::TalreRo.Properties.Resources.none;
            this.pictureBoxPisanje.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxPisanje.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxPisanje.Location = new System.Drawing.Point(398, 162);
            this.pictureBoxPisanje.Name = "pictureBoxPisanje";
            this.pictureBoxPisanje.Size = new System.Drawing.Size(25, 21);
            this.pictureBoxPisanje.TabIndex = 23;
            this.pictureBoxPisanje.TabStop = false;
            this.pictureBoxPisanje.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPisanje_MouseDoubleClick);
            // 
            // pictureBoxCitanje
            // 
            this.pictureBoxCitanje.BackgroundImage = global::TalreRo.Properties.Resources.none;
            this.pictureBoxCitanje.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxCitanje.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxCitanje.Location = new System.Drawing.Point(338, 162);
            this.pictureBoxCitanje.Name = "pictureBoxCitanje";
            this.pictureBoxCitanje.Size = new System.Drawing.Size(26, 21);
            this.pictureBoxCitanje.TabIndex = 22;
            this.pictureBoxCitanje.TabStop = false;
            this.pictureBoxCitanje.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxCitanje_MouseDoubleClick);
            // 
            // pictureBoxPristup
            // 
            this.pictureBoxPristup.BackgroundImage = global::TalreRo.Properties.Resources.none;
            this.pictureBoxPristup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxPristup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxPristup.Location = new System.Drawing.Point(279, 162);
            this.pictureBoxPristup.Name = "pictureBoxPristup";
            this.pictureBoxPristup.Size = new System.Drawing.Size(24, 21);
            this.pictureBoxPristup.TabIndex = 21;
            this.pictureBoxPristup.TabStop = false;
            this.pictureBoxPristup.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxPristup_MouseDoubleClick);
            // 
            // btnPocetneVrijednosti
            // 
            this.btnPocetneVrijednosti.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnPocetneVrijednosti.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPocetneVrijednosti.ForeColor = System.Drawing.Color.White;
            this.btnPocetneVrijednosti.Location = new System.Drawing.Point(15, 159);
            this.btnPocetneVrijednosti.Name = "btnPocetneVrijednosti";
            this.btnPocetneVrijednosti.Size = new System.Drawing.Size(151, 24);
            this.btnPocetneVrijednosti.TabIndex = 19;
            this.btnPocetneVrijednosti.Text = "Poništi promjene";
            this.btnPocetneVrijednosti.UseVisualStyleBackColor = false;
            this.btnPocetneVrijednosti.Click += new System.EventHandler(this.button3_Click);
            // 
            // PravaKorisnika
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(815, 533);
            this.Controls.Add(this.btnPocetneVrijednosti);
            this.Controls.Add(this.pictureBoxPisanje);
            this.Controls.Add(this.pictureBoxCitanje);
            this.Controls.Add(this.pictureBoxPristup);
            this.Controls.Add(this.grpInfo);
            this.Controls.Add(this.grpRazine);
            this.Controls.Add(this.cboRazina);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvPrava);
            this.Controls.Add(this.btnOdustani);
            this.Controls.Add(this.btnPrihvati);
            this.Name = "PravaKorisnika";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Grupe prava korisnika";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrava)).EndInit();
            this.grpRazine.ResumeLayout(false);
            this.grpInfo.ResumeLayout(false);
            this.grpInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPisanje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCitanje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPristup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion







        #endregion

    }
}
