/*
 * Creates, saves and sends an electronic invoice (eRačun) from this form, and handles the form's
 * supporting buttons and selectors. Bw_DoWork1 works off the UI thread. It reads the form's
 * controls through the Dispatcher and saves a document header and then its items. It builds a PDF,
 * either from a report or from a file the user picked, and wraps everything into eRačun XML. It
 * sends that XML and records the outcome as a sent or a failed document. The other handlers
 * prepare the shared state the send relies on: the stavkePreSave item list, ListaAttachment,
 * pathCustomRacun and the partner and article selections.
 */
using DataEvvarenMain;
using DataServiceMaticni;
using DataServiceRobno;
using eRacunAPI;
using NXControlLibrary.UserControls;
using LanraLin.OsnovniPodaci;
using BrinoRen;
using Evvaren.Views.MaticniPodaci;
using DataServiceERacun;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml;
using QuavaRo.ZalnotecMaticniEnums;
using VizitUserData;
using Application = System.Windows.Application;
using File = System.IO.File;
using ListBox = System.Windows.Controls.ListBox;
using MessageBox = NXControlLibrary.UserControls.NXMsgBox;
using TextBox = System.Windows.Controls.TextBox;

namespace LanraLin.VeleprodajniRacun
{
    /// <summary>
    /// Interaction logic for WRacuni.xaml
    /// </summary>
    public partial class WRacuni : System.Windows.Controls.UserControl
    {
        // txtPoslovneJedinice: polje daje WRacuni.xaml

        private void Bw_DoWork1(object sender, DoWorkEventArgs e)
        {

            // Every failure that is not handled inside this block ends in the X7855 error message.
            // This includes exceptions thrown inside the Dispatcher.Invoke lambdas, because Invoke
            // rethrows them to this thread.
            try
            {

                // Only the first business subject returned is used. If there is none, poslSub
                // stays null, the place of issue is left unset and null is passed on to the XML
                // builder.
                List<PoslovniSubjekt> poslovniSubjekts = DSPoslovniSubjekti.GetAll().ToList();

                PoslovniSubjekt poslSub = null;

                if (poslovniSubjekts.Count > 0)
                {
                    poslSub = poslovniSubjekts[0];
                }

                var iznosPredujma = 0.00m;

                eRacunDokumentZaglavlje dokZ = new eRacunDokumentZaglavlje();

                // Controls are read through Dispatcher.Invoke because WPF controls may only be
                // touched from the thread that owns them. A missing date makes SelectedDate.Value
                // throw, and an empty partner selection makes the (int) cast throw. Either one
                // aborts the whole send.
                this.Dispatcher.Invoke(() =>
                {
                    dokZ.Aktivan = true;
                    dokZ.BrojDokumenta = txtRacunBroj.Text;
                    dokZ.DatumDokument = txtDatumRacuna.SelectedDate.Value;
                    dokZ.DatumDospijeca = txtDatumDospijeca.SelectedDate.Value;
                    dokZ.DatumIsporuke = txtDatumisporuke.SelectedDate.Value;
                    if (poslSub != null)
                    {
                        dokZ.DokumentMjestoIzdavanja_Id = poslSub.Mjesto_Id;
                    }

                    dokZ.DatumIVrijemeIzdavanja = DateTime.Now;
                    dokZ.DokumentRobno_Id = dokRobno.Id;
                    dokZ.Fakturirao = ERacunStatic.evvarenUser.KorisnikImePrezime;
                    dokZ.GodinaDokument = txtDatumRacuna.SelectedDate.Value.Year;
                    dokZ.MjesecDokument = txtDatumRacuna.SelectedDate.Value.Month;
                    dokZ.Partner_Id = (int)txtPartnerNaziv.SelectedValue;
                    dokZ.BrojUgovora = txtBrojUgovora.Text;
                    // The two model fields differ when the model box is empty. ModelPlacanja
                    // becomes just "HR", while Model falls back to "HR99". With text "01", both
                    // become "HR01".
                    dokZ.ModelPlacanja = "HR" + txtModel.Text;
                    dokZ.Model = "HR" + (txtModel.Text == "" ? "99" : txtModel.Text);
                    dokZ.SifraPoslovneJedinice = txtSifraPoslovneJedinice.Text;
                    dokZ.IznosPredujma = txtPredujam.ValueAsDcm;
                    dokZ.RbrDokumenta = GetBrojDokumentaFiltriran();
                    dokZ.PozivNabroj = txtPozivNaBroj.Text;

                    dokZ.DokumentOznaka = "";
                    // An empty note is replaced by "-" so the header never carries an empty
                    // remark.
                    dokZ.Napomena = txtNapomena.Text == string.Empty ? "-" : txtNapomena.Text;
                    dokZ.OznakaNarudzbe = txtOznakaNarudzbe.Text;
                    dokZ.IBANPlacanja = txtPoslSubjektRacun.Text;

                    try
                    {
                        // The advance amount is copied into a local so it can be passed to the XML
                        // builder later, outside the UI thread.
                        iznosPredujma = txtPredujam.ValueAsDcm;
                    }
                    catch (Exception ex2)
                    {
                        Console.WriteLine("Greška:" + ex2.Message);
                    }
                });


                // A null id means the header was not saved. The method stops here before any item
                // is written.
                int? zaglavlje_id = DSRobnoData.AddZaglavljeDokumentaAndReturnID(dokZ);

                if (zaglavlje_id == null)
                {
                    Dispatcher.Invoke(() =>
                    {
                        MessageBox.Show("Zaglavlje računa nije uspješno generirano!");
                        NXLoad.Hide();
                    });
                    return;
                }

                // Each item gets the newly created header id before the items are saved, so they
                // attach to this header. This overwrites any header id the items had, for example
                // after copying.
                foreach (var item in stavkePreSave)
                {
                    item.DokumentZaglavlje_Id = zaglavlje_id.Value;
                }

                // If the items fail to save, the header saved just above is not removed here, and
                // the method stops with message X1589.
                bool dokUpisan = DSRobnoData.AddDokumentStavkeList(stavkePreSave);

                if (dokUpisan == false)
                {
                    Dispatcher.Invoke(() =>
                    {
                        MessageBox.Show("(X1589) Račun nije uspješno spremljen!","Račun!",MessageBoxButton.OK,MessageBoxImage.Error);
                        NXLoad.Hide();
                    });
                    return;
                }

                PoslovniSubjektRacun posSubRacun = null;

                this.Dispatcher.Invoke(() =>
                {
                    posSubRacun = txtPoslSubjektRacun.SelectedItem as PoslovniSubjektRacun;
                });


                // The partner is loaded from the database and attached to the header. The sent or
                // failed record below reads its Email, Naziv, Sifra and OIB.
                Partner partner = DataServiceMaticni.DSPartneri.GetById(dokZ.Partner_Id);
                dokZ.Partner = partner;

                decimal ukupno = 0.00m;

                // The total is summed per item, with the base and the VAT each rounded to two
                // decimals (Math.Round uses banker's rounding by default). For example, price
                // 10.00, quantity 3 and discount 2.00 give a base of 28.00. At a 25% rate the VAT
                // is 7.00, which adds 35.00. A storno item with quantity -3 adds a negative amount
                // instead.
                foreach (eRacunDokumentStavke item in stavkePreSave)
                {
                    decimal osnovica = Math.Round((item.CijenaKn.Value * item.Kolicina) - item.RabatIznos.Value, 2);
                    decimal pdv = Math.Round(osnovica * item.PoreznaStopa / 100, 2);

                    ukupno += (osnovica + pdv);

                    // Each item gets its full article object attached, which the XML builder
                    // receives with the items.
                    eRacunArtikal artikl = DSRobnoOsnovniPodaci.GetArtiklById(item.Artikal_Id);

                    item.eRacunArtikal = artikl;
                }

                // Operator label order: the eRačun settings value first, the user's full name if
                // that value is empty, and "nepoznat" if reading the settings throws.
                string oznaka_operatera = "nepoznat";
                try
                {
                    oznaka_operatera = ERacunStatic.evvarenPostavke.PostavkeERacun.OznakaOperatera;

                    if (oznaka_operatera == "")
                    {
                        oznaka_operatera = ERacunStatic.evvarenUser.KorisnikImePrezime;
                    }
                }
                catch
                {

                }

                string racunBase64 = "";

                // The checkbox decides where the invoice PDF comes from: a report rendered here,
                // or a file the user chose earlier with btnOdaberiRacun_Click.
                bool customRacun = false;
                this.Dispatcher.Invoke(() =>
                {
                    customRacun = txtImamPrivitakRacun.IsChecked.HasValue && txtImamPrivitakRacun.IsChecked.Value;
                });
                if (!customRacun)
                {
                    MemoryStream report = CallReport.GetReportStreamByCodes("ERA", "RAC", "001");

                    // The header's Id is passed as the report parameter. An empty Base64 result is
                    // treated as a failed render and stops the send with X8895.
                    racunBase64 = ReportsStatic.CreatePDFFromStream(DataManager.ConnectionStringData.ConnStrEvvarenData, report, dokZ.Id, oznaka_operatera, "parameter1");               
                    if (racunBase64 == string.Empty)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            MessageBox.Show("(X8895)Račun nije uspješno generiran! Nije moguće poslati eRačun!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                            NXLoad.Hide();
                        });

                        return;
                    }
                }
                else
                {
                    // The user-chosen PDF is read whole and Base64-encoded. If no file was chosen,
                    // the path is empty, File.ReadAllBytes throws and the general X7855 message is
                    // shown.
                    racunBase64 = Convert.ToBase64String(File.ReadAllBytes(pathCustomRacun));
                }

                AttachmentIn att = new AttachmentIn();
                att.Base64Value = racunBase64;
                this.Dispatcher.Invoke(() =>
                {
                    // The PDF attachment is named after the invoice number, for example
                    // "123-1-1.pdf".
                    att.Filename = txtRacunBroj.Text + ".pdf";
                });
                att.Type = ".pdf";

                // The list is copied so that inserting the invoice PDF at position 0 does not
                // change the user's ListaAttachment. The invoice PDF is always the first
                // attachment.
                List<AttachmentIn> listaZaSlanje = ListaAttachment != null ? new List<AttachmentIn>(ListaAttachment) : new List<AttachmentIn>();
                listaZaSlanje.Insert(0, att);

                // The author stays empty if the user object cannot be read.
                string autor = "";
                try
                {
                    autor = ERacunStatic.evvarenUser.KorisnikImePrezime;
                }
                catch
                {

                }

                // The XML carries the invoice PDF twice: once as its own Base64 argument and once
                // as the first entry of the attachment list.
                XmlDocument xmlEracun = eRacunCommunicator.CreateXmlERacunNG(dokZ, stavkePreSave, poslSub, posSubRacun, racunBase64, listaZaSlanje, oznaka_operatera, autor, iznosPredujma);
                bool ocekujeEposljednjiDefault = false;
                bool uspjeh = false;
                string detaljiGreske = "";
                string eracunId = "";

                // Both records are filled from the same data, but only one is stored, depending on
                // the result of SendERacun.
                var dokumentPoslani = new eRacun_Poslani();
                var dokumentNeuspjeh = new eRacun_Neuspjeh();

                dokumentPoslani.Aktivan = true;
                dokumentPoslani.BrojDokumenta = dokZ.BrojDokumenta;
                dokumentPoslani.DatumSlanja = DateTime.Now;
                dokumentPoslani.Iznos = ukupno;
                dokumentPoslani.Mail = dokZ.Partner.Email;
                dokumentPoslani.NazivPartnera = dokZ.Partner.Naziv;
                dokumentPoslani.RacunId = "";
                dokumentPoslani.SifraPartnera = dokZ.Partner.Sifra;
                dokumentPoslani.DatumDokumenta = dokZ.DatumDokument;
                dokumentPoslani.IsRead = true;
                dokumentPoslani.OIBPartnera = dokZ.Partner.OIB;
                dokumentPoslani.Poslao = ERacunStatic.evvarenUser.KorisnikImePrezime;

                bool containsAttachments = false;
                // The invoice PDF is always in the list, so extra attachments exist only when the
                // count is above one.
                if (listaZaSlanje != null && listaZaSlanje.Count > 1)
                {
                    containsAttachments = true;
                }
                dokumentPoslani.ContainsAttachmets = containsAttachments;
                dokumentPoslani.Xml = xmlEracun.InnerXml;

                // The boolean return value alone decides between the sent and the failed path. The
                // id returned by the service is stored on either record, and on failure the error
                // details are appended to the message shown.
                if (eRacunCommunicator.SendERacun(xmlEracun, dokZ.BrojDokumenta, out eracunId, out ocekujeEposljednjiDefault, out uspjeh, out detaljiGreske))
                {
                    dokumentPoslani.RacunId = eracunId;
                    DSeRacun.AddPoslani(dokumentPoslani);
                    this.Dispatcher.Invoke(() =>
                    {
                        MessageBox.ShowAutoHide("eRačun uspješno poslan!", "eRacun!", 1);
                        // Setting this flag and calling ResetRacun runs only after a successful
                        // send, so a failed invoice stays on the form.
                        uspjesnoPoslanPrethodni = true;
                        ResetRacun();
                    });
                }
                else
                {
                    dokumentNeuspjeh.Aktivan = true;
                    dokumentNeuspjeh.BrojDokumenta = dokZ.BrojDokumenta;
                    dokumentNeuspjeh.DatumSlanja = DateTime.Now;
                    dokumentNeuspjeh.Iznos = ukupno;
                    dokumentNeuspjeh.Mail = dokZ.Partner.Email;
                    dokumentNeuspjeh.NazivPartnera = dokZ.Partner.Naziv;
                    dokumentNeuspjeh.RacunId = eracunId;
                    dokumentNeuspjeh.SifraPartnera = dokZ.Partner.Sifra;
                    dokumentNeuspjeh.DatumDokumenta = dokZ.DatumDokument;
                    dokumentNeuspjeh.IsRead = true;
                    dokumentNeuspjeh.OIBPartnera = dokZ.Partner.OIB;
                    dokumentNeuspjeh.Xml = xmlEracun.InnerXml;
                    dokumentNeuspjeh.DatumNeuspjeha = DateTime.Now;
                    dokumentNeuspjeh.ContainsAttachmets = containsAttachments;
                    dokumentNeuspjeh.Poslao = ERacunStatic.evvarenUser.KorisnikImePrezime;

                    DSeRacun.AddNeposlani(dokumentNeuspjeh);

                    this.Dispatcher.Invoke(() =>
                    {
                        MessageBox.Show("eRacun nije uspješno poslan!" + detaljiGreske, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }

                NXLoad.Hide();


            }
            catch (Exception ex)
            {
                this.Dispatcher.Invoke(() =>
                {
                    MessageBox.Show("(X7855)Greška! " + ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                    NXLoad.Hide();
                });
            }
        }

        private void PosaljiRacunAsync()
        {
        }

        /// <summary>
        /// Opens the attachments dialog with the current list and then takes back whatever list the
        /// dialog holds. BrojPrivitaka becomes 0 when that list is null. Exceptions are swallowed,
        /// so a failure leaves the previous list in place.
        /// </summary>
        private void btnPrivici_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                Privici prv = new Privici(true, ListaAttachment);
                prv.ShowDialog();
                ListaAttachment = prv.ListaPrivitaka;
                if (ListaAttachment == null)
                { 
                    BrojPrivitaka = 0;
                }
                else
                {
                    BrojPrivitaka = ListaAttachment.Count;
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Asks GetNewBrojDokumenta for the next invoice number and shows any exception text to the
        /// user.
        /// </summary>
        private void btnGenerirajSlijedeciBrojRacuna_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                GetNewBrojDokumenta();
            }
            catch (Exception ex)
            {
                NXControlLibrary.UserControls.NXMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A tax exemption and a tax category exclude each other. Checking enables the exemption
        /// statement and clears the category (SelectedIndex -1) and locks it. The else branch
        /// reverses this.
        /// </summary>
        private void txtOslobPoreza_Checked(object sender, RoutedEventArgs e)
        {
            if (txtOslobPoreza.IsChecked.Value)
            {
                txtIzjavaOslob.IsEnabled = true;
                txtkategorijaPoreza.SelectedIndex = -1;
                txtkategorijaPoreza.IsEnabled = false;
            }
            else
            {
                txtIzjavaOslob.IsEnabled = false;
                txtkategorijaPoreza.IsEnabled = true;
            }
        }

        /// <summary>
        /// Opens the partner master data as a modal selection window and, on OK, puts the chosen
        /// partner into the form.
        /// </summary>
        private void btnSelectPartner_Click(object sender, RoutedEventArgs e)
        {

            try
            {
               
                ZalnotecMaticniEnum.EvvarenMaticni evvarenMaticni = ZalnotecMaticniEnum.EvvarenMaticni.Partneri;
                bool modal = true;

                Evvaren.Views.MaticniPodaci.WMaticni mat = new Evvaren.Views.MaticniPodaci.WMaticni(evvarenMaticni, modal, null, null, null, false, false, "", true);

                NXWindow nx = new NXWindow(mat, false, "1", true);
                nx.Width = 1024;
                nx.Height = 768;

                nx.ShowDialog();

                if (nx.DialogResult != null && nx.DialogResult.Value)
                {
                    // The partner list is reloaded before selecting, so the combo box holds the
                    // record being selected.
                    LoadPartnere();

                    Partner partner = (nx.UserControl as Evvaren.Views.MaticniPodaci.WMaticni).SelectedRow as Partner;

                    if (partner != null)
                    {
                        txtPartnerNaziv.SelectedItem = partner;
                        txtPartnerNaziv.Text = partner.Naziv.ToString();
                        txtPartnerSifra.Text = partner.Sifra;

                        txtRacunBroj.Focus();
                    }
                }
                else
                {
                    // Cancelling or closing the window clears the partner name and code.
                    txtPartnerNaziv.Text = "";
                    txtPartnerSifra.Text = "";
                }

            }
            catch
            {

            }

        }

        /// <summary>
        /// ručni odabir pdf datoteke računa koji će se slati
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOdaberiRacun_Click(object sender, RoutedEventArgs e)
        {
            // Only sets the path of a PDF to be sent instead of the generated report. Bw_DoWork1
            // uses it only while the custom-invoice checkbox is checked.
            try
            {
                var fileDialog = new System.Windows.Forms.OpenFileDialog();
                fileDialog.Filter = "PDF files (*.pdf) | *.pdf";

                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    pathCustomRacun = fileDialog.FileName;
                    lblPathPrivitakRacun.Text = pathCustomRacun;
                }                
            }
            catch
            {

            }
        }


        /// <summary>
        /// Clearing the path here means a send with the checkbox still checked fails when it tries
        /// to read the file.
        /// </summary>
        private void btnResetOdabirRacun_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                pathCustomRacun = "";
                lblPathPrivitakRacun.Text = "";
            }
            catch
            {

            }
        }

        /// <summary>
        /// The choice is written to the registry value CustomERacun as "1". Any previously chosen
        /// path is cleared, so a new file must be picked each time the option is turned on.
        /// </summary>
        private void txtImamPrivitakRacun_Checked(object sender, RoutedEventArgs e)
        {
            BriviTra.RegistryMethods.SetKey("CustomERacun", "1", Microsoft.Win32.RegistryValueKind.String);
            btnOdaberiRacun.Visibility = Visibility.Visible;
            btnResetOdabirRacun.Visibility = Visibility.Visible;
            lblPathPrivitakRacun.Visibility = Visibility.Visible;
            lblPathPrivitakRacun.Text = "-";
            pathCustomRacun = "";
        }

        /// <summary>
        /// Stores "0", hides the file-picking controls and drops the chosen path, so sending falls
        /// back to the generated report.
        /// </summary>
        private void txtImamPrivitakRacun_Unchecked(object sender, RoutedEventArgs e)
        {
            BriviTra.RegistryMethods.SetKey("CustomERacun", "0", Microsoft.Win32.RegistryValueKind.String);
            btnOdaberiRacun.Visibility = Visibility.Collapsed;
            btnResetOdabirRacun.Visibility = Visibility.Collapsed;
            lblPathPrivitakRacun.Visibility = Visibility.Collapsed;
            lblPathPrivitakRacun.Text = "-";
            pathCustomRacun = "";
        }

        /// <summary>
        /// Opens the article list in a window and, on OK, selects the chosen article by its Id
        /// after reloading the article list. Focus then moves to the quantity box.
        /// </summary>
        private void btnSelectArtikl_Click(object sender, RoutedEventArgs e)
        {

            try
            {

                EvvarenEnums.EvvarenEnum.EvvarenOsnovni evvarenMaticni = EvvarenEnums.EvvarenEnum.EvvarenOsnovni.Artikl;
                bool modal = false;

                NXWindow nx = new NXWindow(new LanraLin.OsnovniPodaci.WOsnovni(evvarenMaticni, modal, null, null, null, false, false, ""), false, "1", true);
                nx.Width = 1024;
                nx.Height = 768;

                nx.ShowDialog();

                if (nx.DialogResult != null && nx.DialogResult.Value)
                {
                    LoadArtikle();

                    eRacunArtikal artikl = (nx.UserControl as LanraLin.OsnovniPodaci.WOsnovni).SelectedRow as eRacunArtikal;

                    if (artikl != null)
                    {
                        txtArtikl.SelectedValue = artikl.Id;
                        txtSifraArtikla.Text = artikl.Sifra;

                        txtKolicina.Focus();
                    }
                }
                else
                {
                    // Cancel sets the article selection and the article code text to empty values.
                    txtArtikl.SelectedItem = "";
                    txtSifraArtikla.Text = "";
                }

            }
            catch
            {

            }
        }
        /// <summary>
        /// Copies the code of the selected partner location into the business unit code box, which
        /// Bw_DoWork1 writes to the header. If the selected item is not a PartnerLokacija, the cast
        /// yields null. The resulting exception is only written to the console.
        /// </summary>
        private void txtPoslovneJedinice_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (txtPoslovneJedinice.SelectedItem != null)
                {
                    PartnerLokacija odabranaPoslovnaJed = txtPoslovneJedinice.SelectedItem as PartnerLokacija;
                    txtSifraPoslovneJedinice.Text = odabranaPoslovnaJed.Sifra;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }
        }

        private void txtSifraPoslovneJedinice_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Fills a new invoice from an existing document picked in the OdabirPostojecih window. The
        /// header fields and all items are taken over.
        /// </summary>
        private void btnKopirajPoslani_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                VelbeTia.OdabirPostojecih owindow = new VelbeTia.OdabirPostojecih();

                owindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                owindow.Width = 1024;
                owindow.Height = 768;
                var prihvacen = owindow.ShowDialog();

                if (prihvacen.HasValue && prihvacen.Value)
                {
                    // NoviRacun runs before copying and the attachment count is set to 0, so
                    // attachments from an earlier invoice are not carried over.
                    NoviRacun();
                    BrojPrivitaka = 0;

                    eRacunDokumentZaglavlje zaglavlje = owindow.selZaglavlje;
                    List<eRacunDokumentStavke> stavke = owindow.listaStavki;

                    if (zaglavlje != null)
                    {
                        txtBrojUgovora.Text = zaglavlje.BrojUgovora;
                        txtOznakaNarudzbe.Text = zaglavlje.OznakaNarudzbe;

                        // Only a document picked from the failed list ("NEUSPJELI") brings its own
                        // number and dates. Other sources keep whatever NoviRacun left in those
                        // fields.
                        if (owindow.Odabrano == "NEUSPJELI")
                        {
                            txtRacunBroj.Text = zaglavlje.BrojDokumenta;
                            txtDatumRacuna.SelectedDate = zaglavlje.DatumDokument;
                            txtDatumPDV.SelectedDate = zaglavlje.DatumPDV;
                            txtDatumDospijeca.SelectedDate = zaglavlje.DatumDospijeca;
                        }

                        txtPartnerNaziv.SelectedValue = zaglavlje.Partner_Id;
                        txtSifraPoslovneJedinice.Text = zaglavlje.SifraPoslovneJedinice;
                        txtPoslSubjektRacun.Text = zaglavlje.IBANPlacanja;
                        txtNapomena.Text = zaglavlje.Napomena;
                        txtPozivNaBroj.Text = zaglavlje.PozivNabroj;
                        // The payment model is copied only when the reference number is not empty.
                        if (zaglavlje.PozivNabroj != "")
                        {
                            txtModel.Text = zaglavlje.Model;
                        }
                    }

                    if (stavke != null)
                    {
                        // Items are rebuilt as new objects with only the listed fields. Their Id
                        // and header id are not copied, so the originals are not modified, and
                        // Bw_DoWork1 links the copies to the new header on save.
                        var array1 = new List<eRacunDokumentStavke>();

                        foreach (eRacunDokumentStavke item in stavke)
                        {
                            eRacunDokumentStavke stavka1 = new eRacunDokumentStavke();
                            stavka1.Aktivan = true;
                            stavka1.Artikal_Id = item.Artikal_Id;
                            stavka1.CijenaDev = item.CijenaDev;
                            stavka1.CijenaKn = item.CijenaKn;
                            stavka1.IzjavaOslobodjenjaPDV_Id = item.IzjavaOslobodjenjaPDV_Id;
                            stavka1.JedinicaMjere_Id = item.JedinicaMjere_Id;
                            stavka1.Kolicina = item.Kolicina;
                            stavka1.TecajIznos = item.TecajIznos;
                            stavka1.Valuta_Id = item.Valuta_Id;
                            stavka1.RabatIznos = item.RabatIznos; 
                            stavka1.PoreznaStopa = item.PoreznaStopa;
                            stavka1.eRacunArtikal = item.eRacunArtikal;
                            stavka1.eRacunJedinicaMjere = item.eRacunJedinicaMjere;

                            array1.Add(stavka1);
                        }

                        // The copied items replace stavkePreSave, the list Bw_DoWork1 saves and
                        // sends. The items view and total are refreshed from it.
                        stavkePreSave = array1;
                        RefreshStavke();
                        RefreshTotal();
                    }
                }
            }
            catch (Exception ex)
            {
                NXControlLibrary.UserControls.NXMsgBox.ShowError(ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                Console.WriteLine("Greška:" + ex.Message);
            }
        }

        /// <summary>
        /// Turns the current items into a cancellation (storno) by negating each quantity in place.
        /// For example, 3 becomes -3 and the line totals turn negative. Pressing the button again
        /// restores the original signs.
        /// </summary>
        private void btnPretvoriStavkeUStorno_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                foreach (var  item in stavkePreSave)
                {
                    item.Kolicina = item.Kolicina * -1;
                }
                RefreshStavke();
                RefreshTotal();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Greška:" + ex.Message);
            }
        }
    }
}
