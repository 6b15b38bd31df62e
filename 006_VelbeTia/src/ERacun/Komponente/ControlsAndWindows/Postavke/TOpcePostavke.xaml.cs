/*
 * Loads the user and e-invoice settings from ERacunStatic.evvarenPostavke into the form's
 * controls, and keeps some controls enabled or disabled according to the checkboxes. It never
 * saves anything itself: WPostavkeKorisnika reads the controls directly when the user accepts. The
 * constructor fills every field, hides the file-system storage controls for anyone who is not a
 * superadmin, and turns nullable flags into checkbox states, with null shown as unchecked. It then
 * runs the Fina handler once so the enabled states match the loaded values. The click handlers
 * only change control contents, such as zoom steps, chosen folders and file paths, or cleared
 * text.
 */
using DataEvvarenMain;
using DataServicePostavke;
using eRacunAPI;
using MojERacun;
using Microsoft.Win32;
using NXControlLibrary.UserControls;
using System;
using System.Windows;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.MessageBox;
using TextBox = System.Windows.Controls.TextBox;
using VizitUserData;

namespace LanraLin.Postavke
{
    public partial class TOpcePostavke : UserControl
    {
        /// <summary>
        /// References to the shared user and e-invoice settings objects. They are only read here to
        /// fill the form.
        /// </summary>
        private PostavkeKorisnik _post;
        private eRacun_Podesavanje _postERacun;

        /// <summary>
        /// Keeps the backing field and txtVrSkaliranja in step. The value that gets saved is read
        /// from txtVrSkaliranja, so zoom changes must go through this setter to reach it.
        /// </summary>
        private Decimal ZoomLevel
        {
            get
            {
                return _zoomLevel;
            }
            set
            {
                _zoomLevel = value;
                txtVrSkaliranja.ValueAsDcm = value;
            }
        }
        private Decimal _zoomLevel = Decimal.One;

        public TOpcePostavke()
        {
            InitializeComponent();
            DataContext = this;

            //Učitaj vrijednosti postavki
            this._post = ERacunStatic.evvarenPostavke.PostavkeKorisnika;
            this._postERacun = ERacunStatic.evvarenPostavke.PostavkeERacun;

            // The stored zoom must be present, because Value on an empty nullable throws
            // InvalidOperationException and ends construction at this point.
            this.ZoomLevel = _post.ZoomLevel.Value;

            this.txteRacunID.Text = _postERacun.eRacunId;
            this.txteRacunPass.Password = _postERacun.Password;
            this.txtRefreshEvery.ValueAsI32 = _postERacun.Minute;
            this.txtRootPath.Text = _postERacun.RootLocation;
            this.txtOznakaOperatera.Text = _postERacun.OznakaOperatera;

            bool FinaAktivan = false;

            // Hiding the controls for non-superadmins does not clear them. They are still filled
            // below, and their values are saved on accept, so the stored file-system setting is
            // kept either way.
            if (ERacunStatic.SUPERADMIN)
            {
                txLokacijaXMLFS.Visibility = Visibility.Visible;
                lblLokacijaXMLFileSystem.Visibility = Visibility.Visible;
                btnOdabirXMLLokacFS.Visibility = Visibility.Visible;
                txtSpremiNaFileSystem.Visibility = Visibility.Visible;
            }
            else //Ako nije superadmin sakrij postavke pohrane e-računa na file systemu
            {
                txLokacijaXMLFS.Visibility = Visibility.Collapsed;
                lblLokacijaXMLFileSystem.Visibility = Visibility.Collapsed;
                btnOdabirXMLLokacFS.Visibility = Visibility.Collapsed;
                txtSpremiNaFileSystem.Visibility = Visibility.Collapsed;
            }


            // A missing EPoslovanjeAPI value is shown as unchecked.
            if (_postERacun.EPoslovanjeAPI.HasValue)
            {
                this.txtKoristiEPoslovanje.IsChecked = _postERacun.EPoslovanjeAPI.Value;
            }
            else
            {
                this.txtKoristiEPoslovanje.IsChecked = false;
            }

            // There is no stored Fina flag. The Fina checkbox is derived: it is checked when B2B
            // or B2G is stored as true. For example, B2B = null and B2G = true gives a checked
            // box.
            if ((_postERacun.FinaB2B.HasValue && _postERacun.FinaB2B.Value) || (_postERacun.FinaB2G.HasValue && _postERacun.FinaB2G.Value))
            {
                FinaAktivan = true;
            }

            this.txtKoristiFina.IsChecked = FinaAktivan;

            // B2B and B2G are only ever set to checked here. When the stored value is false or
            // null, the box keeps its initial state from the markup.
            if (_postERacun.FinaB2B.HasValue)
            {
                if (_postERacun.FinaB2B.Value)
                {
                    this.txtB2B.IsChecked = true;
                }
            }


            if (_postERacun.FinaB2G.HasValue)
            {
                if (_postERacun.FinaB2G.Value)
                {
                    this.txtB2G.IsChecked = true;
                }
            }

            // The location text is loaded in all three branches, so a saved path is shown and kept
            // even while disabled. Only the enabled state of the text box and the browse button
            // follows the flag.
            if (_postERacun.PohraniXMLRacuneNaFileSystem.HasValue)
            {
                if (_postERacun.PohraniXMLRacuneNaFileSystem.Value)
                {
                    this.txtSpremiNaFileSystem.IsChecked = true;
                    txLokacijaXMLFS.Text = _postERacun.LokacijaXMLEracun;
                    txLokacijaXMLFS.IsEnabled = true;
                    btnOdabirXMLLokacFS.IsEnabled = true;
                }
                else
                {
                    this.txtSpremiNaFileSystem.IsChecked = false;
                    txLokacijaXMLFS.Text = _postERacun.LokacijaXMLEracun;
                    txLokacijaXMLFS.IsEnabled = false;
                    btnOdabirXMLLokacFS.IsEnabled = false;
                }
            }
            else
            {
                this.txtSpremiNaFileSystem.IsChecked = false;
                txLokacijaXMLFS.Text = _postERacun.LokacijaXMLEracun;
                txLokacijaXMLFS.IsEnabled = false;
                btnOdabirXMLLokacFS.IsEnabled = false;
            }


            // Null and false both give an unchecked box.
            if (_postERacun.BrisiNeuspjeleKojiSuDostavljeni.HasValue)
            {
                if (_postERacun.BrisiNeuspjeleKojiSuDostavljeni.Value)
                {
                    this.txtBrisiNeuspjeleKojiSuDostavljeni.IsChecked = true;
                }
                else
                {
                    this.txtBrisiNeuspjeleKojiSuDostavljeni.IsChecked = false;
                }
            }
            else
            {
                this.txtBrisiNeuspjeleKojiSuDostavljeni.IsChecked = false;
            }

            // UcitajSamoPrimljeneRacune is shown in txtAzurirajStatusFinaRacun, and on accept that
            // same checkbox is written back to UcitajSamoPrimljeneRacune.
            if (_postERacun.UcitajSamoPrimljeneRacune.HasValue)
            {
                if (_postERacun.UcitajSamoPrimljeneRacune.Value)
                {
                    this.txtAzurirajStatusFinaRacun.IsChecked = true;
                }
                else
                {
                    this.txtAzurirajStatusFinaRacun.IsChecked = false;
                }
            }
            else
            {
                this.txtAzurirajStatusFinaRacun.IsChecked = false;
            }

            // A failure while setting the footer is written to the console and skipped, so the
            // remaining fields still load.
            try
            {
                this.txtPodnozjeRacuna.Text = _postERacun.RacunFooterText;
            }
            catch(Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }

            this.txtCertPassword.Password = _postERacun.FinaCertificatePassword;
            this.txtLokacijaCertifikata.Text = _postERacun.FinaCertificateLocation;


            this.txtBrojDokumentaPrefix.Text = _postERacun.BrojDokumentaPrefix;
            this.txtBrojDokumentaPostfix.Text = _postERacun.BrojDokumentaPostfix;
            this.txtBrojOdobrenjaPrefix.Text = _postERacun.BrojOdobrenjaPrefix;
            this.txtBrojOdobrenjaPostfix.Text = _postERacun.BrojOdobrenjaPostfix;
            // Applies the Fina enable and disable rules once for the loaded state. The handler
            // ignores its sender and event arguments, so passing nulls works.
            txtKoristiFina_Checked(null, null);
        }

        /// <summary>
        /// Each click steps the zoom by 0.1 through the setter, for example 1.0 to 1.1 and then
        /// 1.2. No upper or lower bound is applied here.
        /// </summary>
        private void btnIncreaseZoomLevel_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                ZoomLevel += 0.1M;
            }
            catch
            {

            }
        }

        private void btnDecreaseZoomLevel_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                ZoomLevel -= 0.1M;
            }
            catch
            {

            }
        }

        /// <summary>
        /// The cleared path is saved as an empty RootLocation on accept.
        /// </summary>
        private void btnResetRoot_Click(Object sender, RoutedEventArgs e)
        {
            this.txtRootPath.Text = String.Empty;
        }

        /// <summary>
        /// Uses the Windows Forms folder dialog. Cancelling leaves the current path unchanged,
        /// while an exception clears it.
        /// </summary>
        private void btnSelectRoot_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();

                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.txtRootPath.Text = fbd.SelectedPath;
                }
            }
            catch
            {
                this.txtRootPath.Text = String.Empty;
            }
        }


        /// <summary>
        /// The Microsoft.Win32 dialog returns a bool?, so the result is compared with true. Both
        /// cancel and null keep the existing path.
        /// </summary>
        private void bntOdaberiLokacijuCertifikata_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();

                if (ofd.ShowDialog() == true)
                {
                    this.txtLokacijaCertifikata.Text = ofd.FileName;
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }
        }

        private void btnResetLokacijaCertifikata_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                this.txtLokacijaCertifikata.Text = "";
            }
            catch(Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }
        }

        /// <summary>
        /// With Fina checked, the e-invoice ID and password are disabled, and the certificate
        /// fields and B2B/B2G become usable; unchecked reverses this. Disabling only blocks
        /// editing: the values stay, and all of them are still saved on accept.
        /// </summary>
        private void txtKoristiFina_Checked(Object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.txtKoristiFina.IsChecked.HasValue && this.txtKoristiFina.IsChecked.Value)
                {
                    this.txteRacunID.IsEnabled = false;
                    this.txteRacunPass.IsEnabled = false;
                    this.txtLokacijaCertifikata.IsEnabled = true;
                    this.txtCertPassword.IsEnabled = true;
                    this.txtB2B.IsEnabled = true;
                    this.txtB2G.IsEnabled = true;
                }
                else
                {
                    this.txteRacunID.IsEnabled = true;
                    this.txteRacunPass.IsEnabled = true;
                    this.txtLokacijaCertifikata.IsEnabled = false;
                    this.txtCertPassword.IsEnabled = false;
                    this.txtB2B.IsEnabled = false;
                    this.txtB2G.IsEnabled = false;
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }
        }

        /// <summary>
        /// Only the enabled state changes. The chosen location text stays in place and is saved
        /// whatever the checkbox state.
        /// </summary>
        private void txtSpremiNaFileSystem_Checked(Object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.txtSpremiNaFileSystem.IsChecked.HasValue && this.txtSpremiNaFileSystem.IsChecked == true)
                {
                    this.btnOdabirXMLLokacFS.IsEnabled = true;
                    this.txLokacijaXMLFS.IsEnabled = true;
                }
                else
                {
                    this.btnOdabirXMLLokacFS.IsEnabled = false;
                    this.txLokacijaXMLFS.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }
        }

        /// <summary>
        /// The chosen folder goes into txLokacijaXMLFS, which is saved as LokacijaXMLEracun and
        /// copied to ERacunStatic.eracunFileSystemLokacija on accept.
        /// </summary>
        private void btnOdabirXMLLokacFS_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();

                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.txLokacijaXMLFS.Text = fbd.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }
        }
    }
}
