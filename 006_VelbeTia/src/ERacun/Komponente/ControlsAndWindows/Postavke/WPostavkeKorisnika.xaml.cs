/*
 * Edits and saves user and e-invoice settings. The constructor takes both settings objects from
 * ERacunStatic.evvarenPostavke and puts one TOpcePostavke editor into dockOpcenito. The accept
 * handler copies the editor's fields into those objects and saves them through
 * DSPostavkeKorisnika. Only when the e-invoice save returns true does it write the objects back to
 * the shared settings, rebuild StaticsAndConstants.Args and reset the FINA service flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DataEvvarenMain;
using DataServicePostavke;
using eRacunAPI;
using MojERacun;
using NXControlLibrary.UserControls;
using VizitUserData;
using DataServiceMaticni;

namespace LanraLin.Postavke
{
    public partial class WPostavkeKorisnika : UserControl
    {
        /// <summary>
        /// Settings being edited, taken from the shared settings in the constructor and assigned
        /// back to them after a successful e-invoice save.
        /// </summary>
        public PostavkeKorisnik PostavkeKorisnika { get; set; }
        public eRacun_Podesavanje PostavkeERacun { get; set; }

        public WPostavkeKorisnika()
        {
            InitializeComponent();

            this.PostavkeKorisnika = ERacunStatic.evvarenPostavke.PostavkeKorisnika;
            this.PostavkeERacun = ERacunStatic.evvarenPostavke.PostavkeERacun;

            // The accept handler finds this editor as dockOpcenito.Children[0], so it must stay
            // the first child.
            TOpcePostavke opce = new TOpcePostavke();
            dockOpcenito.Children.Add(opce);
        }

        private void btnPrihvati_Click(Object sender, RoutedEventArgs e)
        {
            try
            {
                // If the first child is not a TOpcePostavke, opce is null, and the first field
                // read below throws into the catch block.
                TOpcePostavke opce = (dockOpcenito.Children[0] as TOpcePostavke);

                this.PostavkeKorisnika.ZoomLevel = opce.txtVrSkaliranja.ValueAsDcm;
                this.PostavkeERacun.eRacunId = opce.txteRacunID.Text;
                this.PostavkeERacun.Password = opce.txteRacunPass.Password;
                this.PostavkeERacun.Minute = opce.txtRefreshEvery.ValueAsI32;
                this.PostavkeERacun.RootLocation = opce.txtRootPath.Text;
                this.PostavkeERacun.OznakaOperatera = opce.txtOznakaOperatera.Text;

                this.PostavkeERacun.FinaCertificateLocation = opce.txtLokacijaCertifikata.Text;
                this.PostavkeERacun.FinaCertificatePassword = opce.txtCertPassword.Password;

                this.PostavkeERacun.BrojDokumentaPrefix = opce.txtBrojDokumentaPrefix.Text;
                this.PostavkeERacun.BrojDokumentaPostfix = opce.txtBrojDokumentaPostfix.Text;
                this.PostavkeERacun.BrojOdobrenjaPrefix = opce.txtBrojOdobrenjaPrefix.Text;
                this.PostavkeERacun.BrojOdobrenjaPostfix = opce.txtBrojOdobrenjaPostfix.Text;
                // A tri-state check box can report null; null is stored as false, the same as
                // unchecked.
                this.PostavkeERacun.BrisiNeuspjeleKojiSuDostavljeni =
                    (opce.txtBrisiNeuspjeleKojiSuDostavljeni.IsChecked.HasValue ? opce.txtBrisiNeuspjeleKojiSuDostavljeni.IsChecked.Value : false);
                this.PostavkeERacun.UcitajSamoPrimljeneRacune = 
                   (opce.txtAzurirajStatusFinaRacun.IsChecked.HasValue ? opce.txtAzurirajStatusFinaRacun.IsChecked.Value : false);
                this.PostavkeERacun.RacunFooterText = opce.txtPodnozjeRacuna.Text;
                // B2B and B2G are only read while the FINA box is ticked. Otherwise both are
                // cleared, so the check further down sets UseFINAService to false.
                if (opce.txtKoristiFina.IsChecked.HasValue && opce.txtKoristiFina.IsChecked.Value)
                {
                    this.PostavkeERacun.FinaB2B = (opce.txtB2B.IsChecked.HasValue ? opce.txtB2B.IsChecked.Value : false);
                    this.PostavkeERacun.FinaB2G = (opce.txtB2G.IsChecked.HasValue ? opce.txtB2G.IsChecked.Value : false);
                }
                else
                {
                    this.PostavkeERacun.FinaB2B = false;
                    this.PostavkeERacun.FinaB2G = false;
                }
                this.PostavkeERacun.EPoslovanjeAPI = (opce.txtKoristiEPoslovanje.IsChecked.HasValue ? opce.txtKoristiEPoslovanje.IsChecked.Value : false);

                // The file-system flag, and the XML location below, are written both into the
                // settings and into ERacunStatic. These statics change here even if the save
                // further down fails.
                if (opce.txtSpremiNaFileSystem.IsChecked.HasValue && opce.txtSpremiNaFileSystem.IsChecked.Value)
                {
                    this.PostavkeERacun.PohraniXMLRacuneNaFileSystem = true;
                    ERacunStatic.SpremajRacuneNaFileSystem = true;
                }
                else
                {
                    this.PostavkeERacun.PohraniXMLRacuneNaFileSystem = false;
                    ERacunStatic.SpremajRacuneNaFileSystem = false;
                }

                this.PostavkeERacun.LokacijaXMLEracun = opce.txLokacijaXMLFS.Text;
                ERacunStatic.eracunFileSystemLokacija = opce.txLokacijaXMLFS.Text;

                // The return value of this save is not used. Only the e-invoice save below decides
                // whether the rest of the handler runs.
                DSPostavkeKorisnika.UpdatePostavkeKorisnika(PostavkeKorisnika);

                // On failure the handler returns before the shared settings, Args and
                // UseFINAService are updated. Values already copied into the two objects stay
                // changed.
                if (DSPostavkeKorisnika.UpdatePostavkeERacun(PostavkeERacun))
                {
                    // EPoslovanjeAPI is nullable, and null is treated as off.
                    if (PostavkeERacun.EPoslovanjeAPI.HasValue && PostavkeERacun.EPoslovanjeAPI.Value)
                    {
                        MojERacun.APIRoutesAndStuff.KoristiApiEPoslovanje = true;
                    }
                    else
                    {
                        MojERacun.APIRoutesAndStuff.KoristiApiEPoslovanje = false;
                    }
                }
                else
                {
                    NXMsgBox.Show("Postavke nisu spremljene!",
                    "Postavke korisnika", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }


                ERacunStatic.evvarenPostavke.PostavkeERacun = this.PostavkeERacun;
                ERacunStatic.evvarenPostavke.PostavkeKorisnika = this.PostavkeKorisnika;

                // Args is rebuilt from the saved e-invoice settings. The demo id and demo password
                // are not edited here, so their stored values carry over.
                eRacunArgs eracunArgs = new eRacunArgs();
                eracunArgs.ERacunDemoIdNumber = ERacunStatic.evvarenPostavke.PostavkeERacun.eRacunDemoId;
                eracunArgs.ERacunDemoPass = ERacunStatic.evvarenPostavke.PostavkeERacun.DemoPassword;
                eracunArgs.ERacunIdNumber = ERacunStatic.evvarenPostavke.PostavkeERacun.eRacunId;
                eracunArgs.ERacunPass = ERacunStatic.evvarenPostavke.PostavkeERacun.Password;
                eracunArgs.RootPath = ERacunStatic.evvarenPostavke.PostavkeERacun.RootLocation;
                // Oib is set only when a business subject exists; otherwise it keeps the new
                // object's default.
                if(DSPoslovniSubjekti.GetPoslovniSubjekt() != null)
                {
                    eracunArgs.Oib = DSPoslovniSubjekti.GetPoslovniSubjekt().OIB; 
                }

                StaticsAndConstants.Args = eracunArgs;

                // True when either flag is true. For example, B2B true and B2G null gives true,
                // while both null or false gives false.
                if ((ERacunStatic.evvarenPostavke.PostavkeERacun.FinaB2B.HasValue && ERacunStatic.evvarenPostavke.PostavkeERacun.FinaB2B.Value) ||
                (ERacunStatic.evvarenPostavke.PostavkeERacun.FinaB2G.HasValue && ERacunStatic.evvarenPostavke.PostavkeERacun.FinaB2G.Value))
                {
                    ERacunStatic.UseFINAService = true;
                }
                else
                {
                    ERacunStatic.UseFINAService = false;
                }

                NXMsgBox.Show("Postavke su ažurirane!",
                "Postavke korisnika", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                // Any exception from the copying, saving or rebuilding steps lands here. Its
                // message is added to the error text, and steps done before the throw are not
                // undone.
                NXMsgBox.Show("Postavke nisu spremljene! " + ex.Message,
                "Postavke korisnika", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
