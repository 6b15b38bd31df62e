/*
 * Shows every user from MasterDataService in a grid bound to a list, and each button or grid click
 * acts on the Korisnik bound to the chosen row. Clicking a row fills its two combo cells with that
 * user's companies and the application list; the rights button then opens a rights dialog for the
 * chosen pair, and the master-admin cell toggles that flag after confirmation. Add and edit
 * re-read the whole list afterwards, and delete only sets Aktivan to false and saves. Password
 * reset salts and hashes the new password and writes it straight to the user row through
 * EvvarenMasterContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataManager;
using DataEvvarenMaster;
using NXControlLibrary.UserControls;
using NXFirstRunWizard;

namespace TalreRo
{
    public partial class Korisnici : Form
    {
        /// <summary>
        /// Current grid data source; it is replaced wholesale on each reload, and rows are read
        /// back through DataBoundItem rather than by index into this field.
        /// </summary>
        List<Korisnik> listaKorisnika = new List<Korisnik>();

        public Korisnici()
        {
            InitializeComponent();
            try
            {
                StaticsHelp.DataGridViewInit(dgvKorisnici);
                dgvKorisnici.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // Undoes the grid-wide read-only set in the designer so the per-row combo cells
                // can take a selection.
                dgvKorisnici.ReadOnly = false;
                prava.DefaultCellStyle.BackColor = System.Drawing.Color.DimGray;
                prava.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                // Colours are set on both the column default style and the cell template, so the
                // button cells show white text on dim gray.
                prava.CellTemplate.Style.BackColor = Color.DimGray;
                prava.CellTemplate.Style.ForeColor = Color.White;
                // Data is bound before CellClick is hooked up, so no click handling runs during
                // the first bind.
                LoadData();
                dgvKorisnici.CellClick += dgvKorisnici_CellClick;
                // The designer hides the master-admin column; only super admins see it, and a
                // hidden column cannot be clicked.
                if (StaticVariables.SUPERADMIN)
                    colMasterAdmin.Visible = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }  
        }

        private void LoadData()
        {
            try
            {                
                listaKorisnika = MasterDataService.GetAllKorisnici().ToList();
                // Clearing DataSource first makes the grid rebind to the new list instead of
                // keeping its old binding; if the fetch throws, the grid keeps its previous rows.
                dgvKorisnici.DataSource = null;
                dgvKorisnici.DataSource = listaKorisnika;
            }
            catch (Exception )
            {
            }
        }

        #region DGV
        /// <summary>
        /// Header clicks give RowIndex -1, so the cell indexer throws and the empty catch ends the
        /// handler.
        /// </summary>
        private void dgvKorisnici_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == dgvKorisnici.Columns.IndexOf(dgvKorisnici.Columns["cbo"]))
                {
                    DataGridViewComboBoxCell cell = dgvKorisnici["cbo", e.RowIndex] as DataGridViewComboBoxCell;
                    Korisnik k = (Korisnik)dgvKorisnici.Rows[e.RowIndex].DataBoundItem;
                    // Builds the company choices: the user's own companies plus an entry with Id
                    // "0" meaning all companies, sorted by name. For companies "Alfa" and "Zeta"
                    // the list is Alfa, Za sve..., Zeta.
                    List<Korisnik.TvrtkeK> lstTvrtki = new List<Korisnik.TvrtkeK>();
                    Korisnik.TvrtkeK t = new Korisnik.TvrtkeK();
                    t.Id ="0";
                    t.Naziv = "Za sve...";
                    lstTvrtki.Add(t);
                    lstTvrtki.AddRange(k.TvrtkeKorisnika);
                    cell.DataSource = lstTvrtki.OrderBy(x=>x.Naziv).ToList();
                    cell.DisplayMember = "Naziv";
                    cell.ValueMember = "Id";
                }
                // The application cell is rebound on a click in any column, so its list is in
                // place by the time the rights button reads it.
                DataGridViewComboBoxCell cellApp = dgvKorisnici["aplikacija", e.RowIndex] as DataGridViewComboBoxCell; 
                cellApp.DataSource = ErpStatics.GetListaAplikacija(true);
                cellApp.DisplayMember = "Naziv";
                cellApp.ValueMember = "Id";

                // The combo data sources are bound above before this check, so the rights dialog
                // reads values from cells that already have their lists.
                if (e.ColumnIndex == dgvKorisnici.Columns.IndexOf(dgvKorisnici.Columns["prava"]))
                {
                    OtvoriPravaZaKorisnika(e.RowIndex);
                }
                if (e.ColumnIndex == dgvKorisnici.Columns.IndexOf(dgvKorisnici.Columns["colMasterAdmin"]))
                {
                    PromjenaMasterAdmina(e.RowIndex);
                }
            }
            catch 
            { }
        }

        /// <summary>
        /// Reads MasterAdmin and writes MasterAdminExp to flip it; answering No returns before
        /// anything is saved.
        /// </summary>
        private void PromjenaMasterAdmina(int rowIndex)
        {
            try
            {
                Korisnik k = (Korisnik)dgvKorisnici.Rows[rowIndex].DataBoundItem;
                if (k.MasterAdmin)
                {
                    if (MessageBox.Show("Želite isključiti korisniku administratorsko pravo master baze?","Master admin!", MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        k.MasterAdminExp = false;
                    }
                    else return;
                }
                else
                {
                    if (MessageBox.Show("Želite postaviti korisniku administratorsko pravo master baze?", "Master admin!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        k.MasterAdminExp = true;                        
                    }
                    else return;
                }
                // A false result from UpdateKorisnik is turned into an exception, so the catch
                // shows its text followed by the failure box.
                if (!MasterDataService.UpdateKorisnik(k))
                    throw new Exception("Korisnik nije spremljen!");
                MessageBox.Show("Uspjeh!", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                MessageBox.Show("Neuspjeh!", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OtvoriPravaZaKorisnika(int rowIndex)
        {
            try
            {
                DataGridViewComboBoxCell cbo = dgvKorisnici["cbo", rowIndex] as DataGridViewComboBoxCell;
                DataGridViewComboBoxCell cboAplikacija = dgvKorisnici["aplikacija", rowIndex] as DataGridViewComboBoxCell;
                // A combo cell's Value stays null until the user picks an entry, so both a company
                // and an application are required.
                if(cbo.Value == null)
                {
                    MessageBox.Show("Odaberite tvrtku!");
                    return;
                }
                if(cboAplikacija.Value == null)
                {
                    MessageBox.Show("Odaberite aplikaciju!");
                    return;
                }
                // Either value "0" (for example the "Za sve..." company entry) opens the
                // all-companies dialog with raw ids; otherwise the per-company dialog also gets
                // the display names.
                if(cbo.Value.ToString() == "0"||cboAplikacija.Value.ToString()=="0")
                {
                    PravaZaSveTvrtkeIAplikacije p = new PravaZaSveTvrtkeIAplikacije(((Korisnik)dgvKorisnici.Rows[rowIndex].DataBoundItem).Id, cboAplikacija.Value.ToString(), cbo.Value.ToString(),null);
                    p.ShowDialog();
                }
                else
                {
                    Korisnik k = (Korisnik)dgvKorisnici.Rows[rowIndex].DataBoundItem;
                    string ime = k.ImePrezime;
                    string idk = k.Id;
                    string naziv = cbo.FormattedValue.ToString();
                    string idTvrtke = cbo.Value.ToString();
                    string godina = "";
                    string idApp = cboAplikacija.Value.ToString();
                    // The wait cursor is set before the dialog is built and reset both after it
                    // closes and in the catch, so an exception does not leave it showing.
                    this.Cursor = Cursors.WaitCursor;
                    PravaKorisnika p = new PravaKorisnika(ime, idk, naziv, idTvrtke, cboAplikacija.FormattedValue.ToString(), idApp);
                    p.ShowDialog();
                    this.Cursor = Cursors.Default;
                }                
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                this.Cursor = Cursors.Default;
            }
        }

        void CreateCustomComboBoxDataSouce(int row)
        {
            
        }
        #endregion

        #region Buttons
        private void btnDodaj_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the first-run wizard in new-user mode; any result other than OK, including
                // cancel, is reported as a failure.
                Main main = new Main(WizardType.NewUser, false);
                if(main.ShowDialog() == DialogResult.OK)
                {
                    LoadData();
                    MessageBox.Show("Korisnik uspješno dodan!", "Korisnik!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("Korisnik nije uspješno dodan!", "Korisnik!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }                
            }
            catch (Exception)
            {
            }
        }

        private void btnBrisi_Click(object sender, EventArgs e)
        {
            try
            {
                // Acts on the row of the current cell; with no current cell the access throws and
                // the empty catch ignores the click.
                Korisnik k = (Korisnik)dgvKorisnici.Rows[dgvKorisnici.CurrentCell.RowIndex].DataBoundItem;
                if (k!=null)
                {
                    if(MessageBox.Show("Jeste li sigurni da želite brisati korisnika: "+ k.ImePrezime +" ?", "Korisnik!", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==DialogResult.Yes)
                    {
                        // Deletion only marks the user inactive and saves through UpdateKorisnik;
                        // after success the list is fetched again and rebound.
                        k.Aktivan = false;
                        if (MasterDataService.UpdateKorisnik(k))
                        {
                            MessageBox.Show("Korisnik  uspješno izbrisan!", "Korisnik!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            listaKorisnika = MasterDataService.GetAllKorisnici().ToList();
                            dgvKorisnici.DataSource = listaKorisnika;
                        }
                        else
                        {
                            MessageBox.Show("Korisnik nije uspješno izbrisan!", "Korisnik!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }                        
                    }                    
                }                
            }
            catch (Exception)
            {
            }
        }

        private void btnUredi_Click(object sender, EventArgs e)
        {
            try
            {                
                // The edit dialog gets the bound Korisnik object itself, not a copy made here.
                KorisnikEdit ke = new KorisnikEdit((Korisnik)dgvKorisnici.Rows[dgvKorisnici.CurrentCell.RowIndex].DataBoundItem);
                if(ke.ShowDialog() == DialogResult.OK)
                {
                    // Remembers the row index and selects the same index after the rebind. If the
                    // refreshed list has fewer rows, the selection throws and the error is only
                    // written to the console.
                    int brojac = dgvKorisnici.CurrentCell.RowIndex;
                    dgvKorisnici.DataSource = null;
                    listaKorisnika = new List<Korisnik>();
                    listaKorisnika = MasterDataService.GetAllKorisnici().ToList();
                    dgvKorisnici.DataSource = listaKorisnika;
                    dgvKorisnici.Rows[brojac].Selected = true;
                }
            }
            catch (Exception ex)
            { Console.WriteLine("Greška:" + ex.Message); }
        }

        private void PostaviNovuLozinku_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the current cell's row; the null check returns before the password dialog
                // is shown.
                Korisnik k = (Korisnik)dgvKorisnici.Rows[dgvKorisnici.CurrentCell.RowIndex].DataBoundItem;
                if (k == null) return;

                NXChangePass formPass = new NXChangePass(true);
                // The password dialog returns a nullable bool, so only an explicit true continues.
                bool? result = formPass.ShowDialog();
                if (result.HasValue && result.Value)
                {
                    SaltedHash sh = new SaltedHash();
                    string salt = string.Empty;
                    string hash = string.Empty;

                    // SaltedHash fills the hash and salt as out strings; both must be non-empty
                    // before anything is written.
                    sh.GetHashAndSaltString(formPass.NewPassword, out hash, out salt);

                    if (hash != string.Empty && salt != string.Empty)
                    {
                        try
                        {
                            // Writes directly through a new context, matching the stored user by
                            // Id, and does not go through MasterDataService.
                            using (var ctx = new EvvarenMasterContext(true))
                            {
                                DataEvvarenMaster.Korisnik userX = ctx.Korisnik.Where(x => x.Id == k.Id).FirstOrDefault();
                                if (userX != null)
                                {
                                    userX.PasswordSalt = salt;
                                    userX.PasswordHash = hash;
                                    ctx.SaveChanges();
                                    // Setting this form's DialogResult closes it when it was
                                    // opened with ShowDialog.
                                    DialogResult = DialogResult.OK;
                                    NXMsgBox.Show("Lozinka je uspješno promijenjena!", "Vizit", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors from the database write are logged and shown; errors before
                            // that point reach the outer catch and are only logged.
                            Console.WriteLine("Greška:" + ex.Message);
                            NXMsgBox.Show(ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }
        }
        #endregion
    }
}
