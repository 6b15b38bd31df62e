using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using DataEvvarenMain;
using DataServiceERacun;
using DataServiceMaticni;
using DataServiceRobno;
using DataServiceKPr;
using DataServicePostavke;
using eRacunAPI;
using eRacunCenter;
using EracunCommunicator;
using GBarcode;
using HelpManager;
using NXControlLibrary.UserControls;
using DataEvvarenReports;
using QuavaRo;
using VizitUserData;
using Path = System.IO.Path;


namespace LanraLin.VeleprodajniRacun
{
    /// <summary>
    /// Interaction logic for WRacuni.xaml
    /// </summary>
    public partial class WRacuni : UserControl, System.Windows.Markup.IComponentConnector
    {
        private void btnSpremiVeleprodajniRacun_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtValuta.SelectedItem == null)
                {
                    NXControlLibrary.UserControls.NXMsgBox.ShowError("Potrebno je odabrati valutu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                var posSubjekti = DSPoslovniSubjekti.GetAll().ToList();
                PoslovniSubjekt poslSub = null;
                var oznakaValute = txtValuta.SelectedValue.ToString();


                if (posSubjekti.Count > 0)
                {
                    poslSub = posSubjekti[0];
                }

                decimal iznosPredujma = 0;
                //Fill header
                eRacunDokumentZaglavlje dokZ = new eRacunDokumentZaglavlje();
                Dispatcher.Invoke(() =>
                {
                    dokZ.Aktivan = true;
                    dokZ.BrojDokumenta = txtRacunBroj.Text;
                    dokZ.DatumDokument = txtDatumRacuna.SelectedDate.Value;
                    dokZ.DatumDospijeca = (DateTime?)(txtDatumDospijeca.SelectedDate.Value);
                    dokZ.DatumIsporuke = (DateTime?)(txtDatumisporuke.SelectedDate.Value);
                    if (poslSub != null)
                    {
                        dokZ.DokumentMjestoIzdavanja_Id = poslSub.Mjesto_Id;
                    }
                    dokZ.DatumIVrijemeIzdavanja = DateTime.Now;
                    dokZ.DokumentRobno_Id = dokRobno.Id;
                    dokZ.Fakturirao = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                    dokZ.GodinaDokument = txtDatumRacuna.SelectedDate.Value.Year;
                    dokZ.MjesecDokument = txtDatumRacuna.SelectedDate.Value.Month;
                    dokZ.Partner_Id = (int)txtPartnerNaziv.SelectedValue;
                    dokZ.BrojUgovora = txtBrojUgovora.Text;
                    dokZ.ModelPlacanja = ("HR" + (txtModel.Text == "" ? "00" : txtModel.Text));
                    dokZ.Model = ("HR" + (txtModel.Text == "" ? "00" : txtModel.Text));
                    dokZ.SifraPoslovneJedinice = txtSifraPoslovneJedinice.Text;
                    dokZ.RbrDokumenta = GetBrojDokumentaFiltriran();
                    dokZ.PozivNabroj = txtPozivNaBroj.Text == "" ? DateTime.Now.ToString("ddMMyyyy") : txtPozivNaBroj.Text;
                    dokZ.DokumentOznaka = "";
                    dokZ.Napomena = (txtNapomena.Text == string.Empty ? "-" : txtNapomena.Text);
                    dokZ.OznakaNarudzbe = txtOznakaNarudzbe.Text;
                    dokZ.IBANPlacanja = txtPoslSubjektRacun.Text;
                    dokZ.IznosPredujma = txtPredujam.ValueAsDcm;
                    decimal iznosAsDcm = 0;
                    foreach (eRacunDokumentStavke item in stavkePreSave)
                    {
                        decimal osnovica = Math.Round(item.CijenaKn.Value * item.Kolicina - (item.RabatIznos.HasValue ? item.RabatIznos.Value : 0), 2);
                        decimal iznosPoreza2 = Math.Round((osnovica * item.PoreznaStopa) / 100, 2);

                        iznosAsDcm = iznosAsDcm + osnovica + iznosPoreza2;

                        eRacunArtikal eRacunArt = DSRobnoOsnovniPodaci.GetArtiklById(item.Artikal_Id);
                        item.eRacunArtikal = eRacunArt;
                    }
                    try
                    {
                        Barcode barc = new Barcode();
                        barc.Iznos = iznosAsDcm.ToString("N2");
                        Partner partner = txtPartnerNaziv.SelectedItem as Partner;
                        barc.AdresaPlatitelja1 = partner.Adresa;
                        barc.AdresaPlatitelja2 = partner.Mjesto.ZIP + " " + partner.Mjesto.Naziv;
                        barc.AdresaPrimatelja1 = poslSub.Adresa + " " + poslSub.AdresaBroj;
                        barc.AdresaPrimatelja2 = poslSub.Mjesto.ZIP + " " + poslSub.Mjesto.Naziv;
                        barc.IBANPrimatelja = txtPoslSubjektRacun.Text;
                        barc.Model = dokZ.Model;
                        barc.NazivPlatitelja = partner.Naziv;
                        barc.OznakaValute = oznakaValute;
                        barc.PozivNaBroj = (txtPozivNaBroj.Text == "" ? DateTime.Now.ToString("ddMMyyyy") : txtPozivNaBroj.Text);
                        barc.SifraNamjene = "OTHR";
                        barc.NazivPrimatelja = poslSub.Naziv;
                        barc.OpisPlacanja = dokZ.BrojDokumenta;
                        var output = BarcodeGeneratorMain.Generate2DCode(barc);
                        if (!output.error.isErrorDetected)
                        {
                            dokZ.Barcode2D = output.barkod;
                        }
                        else
                        {
                            NXControlLibrary.UserControls.NXMsgBox.ShowError(output.error.errorMessage, "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                    }
                    catch
                    {


                    }
                    #region Dodavanje predujma
                    try
                    {
                        iznosPredujma = txtPredujam.ValueAsDcm;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Greška:" + ex.Message);
                    }

                    #endregion




                });

                int? dokZID = DSRobnoData.AddZaglavljeDokumentaAndReturnID(dokZ);


                if (!dokZID.HasValue)
                {
                    Dispatcher.Invoke(() =>
                    {
                        NXControlLibrary.UserControls.NXMsgBox.Show("Zaglavlje računa nije uspješno generirano!");
                        NXControlLibrary.UserControls.NXLoad.Hide();
                    });

                    return;
                }

                foreach (eRacunDokumentStavke item in stavkePreSave)
                {
                    item.DokumentZaglavlje_Id = dokZID.Value;
                }
                if (!DSRobnoData.AddDokumentStavkeList(stavkePreSave))
                {
                    Dispatcher.Invoke(() =>
                    {
                        NXControlLibrary.UserControls.NXMsgBox.Show("(X1589) Račun nije uspješno spremljen!", "Račun!", MessageBoxButton.OK, MessageBoxImage.Hand);
                        NXControlLibrary.UserControls.NXLoad.Hide();
                    });

                    return;
                }


                PoslovniSubjektRacun posSubRacun = null;

                Dispatcher.Invoke(() =>
                {
                    posSubRacun = txtPoslSubjektRacun.SelectedItem as PoslovniSubjektRacun;
                });

                Partner partner2 = DSPartneri.GetById(dokZ.Partner_Id);
                dokZ.Partner = partner2;
                decimal iznosAsDcm2 = 0;
                foreach (eRacunDokumentStavke item in stavkePreSave)
                {
                    decimal osnovica = Math.Round(item.CijenaKn.Value * item.Kolicina - (item.RabatIznos.HasValue ? item.RabatIznos.Value : 0), 2);
                    decimal iznosPoreza2 = Math.Round((osnovica * item.PoreznaStopa) / 100, 2);
                    iznosAsDcm2 = iznosAsDcm2 + osnovica + iznosPoreza2;

                    eRacunArtikal eRacunArt = DSRobnoOsnovniPodaci.GetArtiklById(item.Artikal_Id);
                    item.eRacunArtikal = eRacunArt;
                }

                try
                {
                    if (VizitUserData.ERacunStatic.evvarenPostavke.PostavkeERacun.OznakaOperatera == "")
                    {
                        string oppreator = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                    }
                }
                catch
                {

                }



                bool customRacun = false;

                Dispatcher.Invoke(() =>
                {
                    customRacun = txtImamPrivitakRacun.IsChecked.HasValue && txtImamPrivitakRacun.IsChecked.Value == true;
                });

                try
                {
                    string oppreatorPoslao = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                }
                catch
                {

                }

                eRacun_Dostavljen dost = new eRacun_Dostavljen();
                dost.Aktivan = true;
                dost.BrojDokumenta = dokZ.BrojDokumenta;
                dost.DatumSlanja = DateTime.Now;
                dost.Iznos = iznosAsDcm2;
                dost.Mail = dokZ.Partner.Email == null ? "" : dokZ.Partner.Email;
                dost.DatumDostave = dost.DatumSlanja;
                dost.NazivPartnera = dokZ.Partner.Naziv;
                dost.RacunId = dokZ.Id.ToString();
                dost.SifraPartnera = dokZ.Partner.Sifra;
                dost.DatumDokumenta = dokZ.DatumDokument;
                dost.IsRead = true;
                dost.OIBPartnera = dokZ.Partner.OIB;
                dost.Poslao = VizitUserData.ERacunStatic.evvarenUser.KorisnikImePrezime;
                dost.ObicanRacun = true;
                dost.OznakaValute = oznakaValute;
                dost.ContainsAttachmets = false;
                dost.Xml = "";
                if (DSeRacun.AddDostavljen(dost))
                {
                    NXControlLibrary.UserControls.NXMsgBox.ShowAutoHide("Račun uspješno spremljen!", "Račun!");
                    string error = "";
                    List<DataEvvarenReports.ReportParams> list = new List<DataEvvarenReports.ReportParams>();
                    list.Add(new DataEvvarenReports.ReportParams("parameter1", typeof(int), dokZ.Id, false));
                    NoviRacun();
                    NXControlLibrary.UserControls.NXLoad.Show("Otvaram pregled računa..Pričekajte molim..", false, true, false);
                    DataEvvarenReports.DevExpressReporting.OpenReportByCodes("ERA", "RAC", "001", out error, false, list);
                    NXControlLibrary.UserControls.NXLoad.Hide();
                }
                else
                {
                    NXControlLibrary.UserControls.NXMsgBox.ShowError("Račun nije uspješno spremljen!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                }

                NXControlLibrary.UserControls.NXLoad.Hide();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
                Dispatcher.Invoke(() =>
                {
                    NXControlLibrary.UserControls.NXLoad.Hide();
                    NXControlLibrary.UserControls.NXMsgBox.ShowError("Račun nije uspješno spremljen!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                });
            }
        }

        private void btnUredi_Click(object sender, RoutedEventArgs e)
        {

        }

        private void txtDatumRacuna_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {

            try
            {
                txtDatumDospijeca.SelectedDate = txtDatumRacuna.SelectedDate.Value.AddDays(15);
                txtDatumPDV.SelectedDate = txtDatumRacuna.SelectedDate;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }


        }

        private void txtValuta_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefreshTotal();

        }

        private void txtEracunPoslovniProces_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefreshTotal();
        }

#if XAML_PREVEDENO_ZADRZANO // izlaz XAML prevoditelja (InitializeComponent, Connect) koji sada daje obnovljeni WRacuni.xaml
        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/VelbeTia;component/veleprodajnira" +
                    "cun/wracuni.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.btnBrisiSve = ((System.Windows.Controls.Button)(target));

                    this.btnBrisiSve.Click += new System.Windows.RoutedEventHandler(this.btnBrisiSve_Click);

                    return;
                case 2:
                    this.btnOsvjezi = ((System.Windows.Controls.Button)(target));

                    this.btnOsvjezi.Click += new System.Windows.RoutedEventHandler(this.btnOsvjezi_Click);

                    return;
                case 3:
                    this.lblNaslov = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 4:
                    this.mainGridRacuni = ((System.Windows.Controls.Grid)(target));
                    return;
                case 5:
                    this.headerGrid = ((System.Windows.Controls.Border)(target));
                    return;
                case 6:
                    this.lblZaglRacuna = ((NXControlLibrary.UserControls.NXTextBlock)(target));
                    return;
                case 7:
                    this.txtPartnerSifra = ((NXControlLibrary.UserControls.NXTextBox)(target));

                    this.txtPartnerSifra.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.txtPartnerSifra_TextChanged);

                    return;
                case 8:
                    this.txtPartnerNaziv = ((NXControlLibrary.UserControls.NXComboBox)(target));

                    this.txtPartnerNaziv.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.txtPartner_SelectionChanged);

                    return;
                case 9:
                    this.btnSelectPartner = ((System.Windows.Controls.Button)(target));

                    this.btnSelectPartner.Click += new System.Windows.RoutedEventHandler(this.btnSelectPartner_Click);

                    return;
                case 10:
                    this.txtSifraPoslovneJedinice = ((NXControlLibrary.UserControls.NXTextBox)(target));

                    this.txtSifraPoslovneJedinice.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.txtSifraPoslovneJedinice_TextChanged);

                    return;
                case 11:
                    this.txtPoslovneJedinice = ((NXControlLibrary.UserControls.NXComboBox)(target));

                    this.txtPoslovneJedinice.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.txtPoslovneJedinice_SelectionChanged);

                    return;
                case 12:
                    this.lblBrojRacuna = ((NXControlLibrary.UserControls.NXTextBlock)(target));
                    return;
                case 13:
                    this.btnGenerirajSlijedeciBrojRacuna = ((System.Windows.Controls.Button)(target));

                    this.btnGenerirajSlijedeciBrojRacuna.Click += new System.Windows.RoutedEventHandler(this.btnGenerirajSlijedeciBrojRacuna_Click);

                    return;
                case 14:
                    this.txtRacunBroj = ((NXControlLibrary.UserControls.NXTextBox)(target));
                    return;
                case 15:
                    this.txtOznakaNarudzbe = ((NXControlLibrary.UserControls.NXTextBox)(target));
                    return;
                case 16:
                    this.txtBrojUgovora = ((NXControlLibrary.UserControls.NXTextBox)(target));
                    return;
                case 17:
                    this.txtDatumRacuna = ((NXControlLibrary.UserControls.NXDatePicker)(target));

                    this.txtDatumRacuna.SelectedDateChanged += new System.EventHandler<System.Windows.Controls.SelectionChangedEventArgs>(this.txtDatumRacuna_SelectedDateChanged);

                    return;
                case 18:
                    this.txtDatumDospijeca = ((NXControlLibrary.UserControls.NXDatePicker)(target));
                    return;
                case 19:
                    this.txtDatumisporuke = ((NXControlLibrary.UserControls.NXDatePicker)(target));
                    return;
                case 20:
                    this.txtDatumPDV = ((NXControlLibrary.UserControls.NXDatePicker)(target));
                    return;
                case 21:
                    this.txtValuta = ((NXControlLibrary.UserControls.NXComboBox)(target));

                    this.txtValuta.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.txtValuta_SelectionChanged);

                    return;
                case 22:
                    this.lblEracunPoslovniProces = ((NXControlLibrary.UserControls.NXTextBlock)(target));
                    return;
                case 23:
                    this.txtEracunPoslovniProces = ((NXControlLibrary.UserControls.NXComboBox)(target));

                    this.txtEracunPoslovniProces.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.txtEracunPoslovniProces_SelectionChanged);

                    return;
                case 24:
                    this.txtPoslSubjektRacun = ((NXControlLibrary.UserControls.NXComboBox)(target));
                    return;
                case 25:
                    this.txtPredujam = ((NXControlLibrary.UserControls.NXNumTxt)(target));
                    return;
                case 26:
                    this.txtModel = ((NXControlLibrary.UserControls.NXTextBox)(target));
                    return;
                case 27:
                    this.txtPozivNaBroj = ((NXControlLibrary.UserControls.NXTextBox)(target));
                    return;
                case 28:
                    this.lblIznosRacuna = ((NXControlLibrary.UserControls.NXTextBlock)(target));
                    return;
                case 29:
                    this.lblOsnovica = ((NXControlLibrary.UserControls.NXTextBlock)(target));
                    return;
                case 30:
                    this.lblIznosRabat = ((NXControlLibrary.UserControls.NXTextBlock)(target));
                    return;
                case 31:
                    this.lblIznosPrijeOporezivanja = ((NXControlLibrary.UserControls.NXTextBlock)(target));
                    return;
                case 32:
                    this.lblIznosPoreza = ((NXControlLibrary.UserControls.NXTextBlock)(target));
                    return;
                case 33:
                    this.btnKopirajPoslani = ((System.Windows.Controls.Button)(target));

                    this.btnKopirajPoslani.Click += new System.Windows.RoutedEventHandler(this.btnKopirajPoslani_Click);

                    return;
                case 34:
                    this.lblStavkeNaziv = ((NXControlLibrary.UserControls.NXTextBlock)(target));
                    return;
                case 35:
                    this.txtSifraArtikla = ((NXControlLibrary.UserControls.NXTextBox)(target));

                    this.txtSifraArtikla.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.txtSifraArtikla_TextChanged);

                    return;
                case 36:
                    this.btnSelectArtikl = ((System.Windows.Controls.Button)(target));

                    this.btnSelectArtikl.Click += new System.Windows.RoutedEventHandler(this.btnSelectArtikl_Click);

                    return;
                case 37:
                    this.txtArtikl = ((NXControlLibrary.UserControls.NXComboBox)(target));

                    this.txtArtikl.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.txtArtikl_SelectionChanged);

                    return;
                case 38:
                    this.txtKolicina = ((NXControlLibrary.UserControls.NXNumTxt)(target));
                    return;
                case 39:
                    this.txtCijena = ((NXControlLibrary.UserControls.NXNumTxt)(target));
                    return;
                case 40:
                    this.txtJedMjere = ((NXControlLibrary.UserControls.NXComboBox)(target));
                    return;
                case 41:
                    this.txtOslobPoreza = ((NXControlLibrary.UserControls.NXCheckBox)(target));

                    this.txtOslobPoreza.Unchecked += new System.Windows.RoutedEventHandler(this.txtOslobPoreza_Checked);

                    this.txtOslobPoreza.Checked += new System.Windows.RoutedEventHandler(this.txtOslobPoreza_Checked);

                    return;
                case 42:
                    this.txtkategorijaPoreza = ((NXControlLibrary.UserControls.NXComboBox)(target));
                    return;
                case 43:
                    this.txtIzjavaOslob = ((NXControlLibrary.UserControls.NXComboBox)(target));
                    return;
                case 44:
                    this.txtPopustPostotak = ((NXControlLibrary.UserControls.NXNumTxt)(target));

                    this.txtPopustPostotak.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.txtPopustPostotak_TextChanged);

                    return;
                case 45:
                    this.txtPopustVrijednost = ((NXControlLibrary.UserControls.NXNumTxt)(target));

                    this.txtPopustVrijednost.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.txtPopustVrijednost_TextChanged);

                    return;
                case 46:
                    this.btnDodajStavku = ((System.Windows.Controls.Button)(target));

                    this.btnDodajStavku.Click += new System.Windows.RoutedEventHandler(this.btnDodajStavku_Click);

                    return;
                case 47:
                    this.btnUredi = ((System.Windows.Controls.Button)(target));

                    this.btnUredi.Click += new System.Windows.RoutedEventHandler(this.btnUredi_Click);

                    return;
                case 48:
                    this.btnIzbrisi = ((System.Windows.Controls.Button)(target));

                    this.btnIzbrisi.Click += new System.Windows.RoutedEventHandler(this.btnIzbrisi_Click);

                    return;
                case 49:
                    this.btnPretvoriStavkeUStorno = ((System.Windows.Controls.Button)(target));

                    this.btnPretvoriStavkeUStorno.Click += new System.Windows.RoutedEventHandler(this.btnPretvoriStavkeUStorno_Click);

                    return;
                case 50:
                    this.dgStavke = ((NXControlLibrary.UserControls.NXCustomDataGrid)(target));
                    return;
                case 51:
                    this.txtNapomena = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 52:
                    this.txtImamPrivitakRacun = ((NXControlLibrary.UserControls.NXCheckBox)(target));

                    this.txtImamPrivitakRacun.Checked += new System.Windows.RoutedEventHandler(this.txtImamPrivitakRacun_Checked);

                    this.txtImamPrivitakRacun.Unchecked += new System.Windows.RoutedEventHandler(this.txtImamPrivitakRacun_Unchecked);

                    return;
                case 53:
                    this.btnOdaberiRacun = ((System.Windows.Controls.Button)(target));

                    this.btnOdaberiRacun.Click += new System.Windows.RoutedEventHandler(this.btnOdaberiRacun_Click);

                    return;
                case 54:
                    this.btnResetOdabirRacun = ((System.Windows.Controls.Button)(target));

                    this.btnResetOdabirRacun.Click += new System.Windows.RoutedEventHandler(this.btnResetOdabirRacun_Click);

                    return;
                case 55:
                    this.lblPathPrivitakRacun = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 56:
                    this.btnPrivici = ((System.Windows.Controls.Button)(target));

                    this.btnPrivici.Click += new System.Windows.RoutedEventHandler(this.btnPrivici_Click);

                    return;
                case 57:
                    this.btnPosalji = ((System.Windows.Controls.Button)(target));
                    this.btnPosalji.Click += new System.Windows.RoutedEventHandler(this.btnPosalji_Click);
                    return;
                case 58:
                    this.btnSpremiRacun = ((System.Windows.Controls.Button)(target));

                    this.btnSpremiRacun.Click += new System.Windows.RoutedEventHandler(this.btnSpremiRacun_Click);

                    return;
                case 59:
                    this.btnSpremiVeleprodajniRacun = ((System.Windows.Controls.Button)(target));

                    this.btnSpremiVeleprodajniRacun.Click += new System.Windows.RoutedEventHandler(this.btnSpremiVeleprodajniRacun_Click);
                    return;
            }
            this._contentLoaded = true;
        }
#endif
    }
}
