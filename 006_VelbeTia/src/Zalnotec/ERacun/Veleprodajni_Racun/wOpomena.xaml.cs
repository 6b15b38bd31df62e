/*
 * Builds and sends an electronic payment reminder (opomena) to a chosen partner from a WPF form.
 * On construction it loads the partner list into the name combo box, proposes the next reminder
 * number and clears the input fields. The partner code box and the name combo box keep each other
 * in step, and a picker dialog can fill both. Sending validates the form, stores the reminder
 * record, renders a PDF report for it, wraps that with any user attachments into a document,
 * transmits it and writes the returned electronic id back to the stored record.
 */
using DataManager;
using DataEvvarenMain;
using DataServiceKPr;
using DataServiceMaticni;
using DataServiceRobno;
using HelpManager;
using MojERacun;
using NXControlLibrary.UserControls;
using LanroRix;
using BelveRen;
using BrinoRen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;
using VizitUserData;
using eRacunAPI;
using QuavaRo.ZalnotecMaticniEnums;

namespace LanraLin.VeleprodajniRacun
{
    /// <summary>
    /// Interaction logic for wOpomena.xaml
    /// </summary>
    public partial class WOpomena : UserControl
    {
        private ObservableCollection<object> oc = new ObservableCollection<object>();
        private BackgroundWorker bw = new BackgroundWorker();
        
        private ListCollectionView cv;
        private string sistemciMsg = "\r\n\r\n ZA SISTEMCE: NXLoader is under construction. EvvarenNG momentally uses NXMessageBox instead! Be patient! God bless you!";

        private List<Partner> listaPartnera = new List<Partner>();
        private List<eRacunArtikal> listaArtikala = new List<eRacunArtikal>();
        private List<eRacunJedinicaMjere> listaJedMjere = new List<eRacunJedinicaMjere>();
        private eRacunJedinicaMjere osnovna = new eRacunJedinicaMjere();

        private List<eRacunDokumentStavke> stavkePreSave = new List<eRacunDokumentStavke>();
        private List<PoreznaStopa> listPorezneStope = new List<PoreznaStopa>();
        private List<PoslovniSubjektRacun> listaPoslSubjBankRacuna = new List<PoslovniSubjektRacun>();
        private int _brojPrivitaka = 0;

        /// <summary>
        /// Attachments the user picked through the Privici dialog; the dialog's result replaces
        /// this list, and the generated PDF is only added to it for the duration of one send.
        /// </summary>
        List<eRacunAPI.AttachmentIn> ListaAttachment = new List<eRacunAPI.AttachmentIn>();

        /// <summary>
        /// Setter also rewrites the attachment button caption, so assigning a count is enough to
        /// keep the label current, e.g. 3 gives "Privitak/ci [ 3 ]".
        /// </summary>
        public int BrojPrivitaka
        {
            get
            {
                return _brojPrivitaka;
            }
            set
            {
                _brojPrivitaka = value;
                btnPrivici.Content = "Privitak/ci [ " + _brojPrivitaka.ToString() + " ]";
            }
        }


        public HelpEnums.DatabaseActions DbActions
        {
            get;
            set;
        }

        public string NameOfUserControl
        {
            get;
            set;
        }

        /// <summary>
        /// Partners must be loaded before NoviRacun runs, because the code lookup in
        /// txtPartnerSifra_TextChanged reads its candidates from the combo box ItemsSource.
        /// </summary>
        public WOpomena()
        {
            this.InitializeComponent();
            bw.DoWork += new DoWorkEventHandler(Bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bw_RunWorkerCompleted);

            DbActions = HelpEnums.DatabaseActions.SAVE;
            LoadPartnere();
            LoadPoslSubjBankRacuni();

            BrojPrivitaka = 0;

            LoadData();
            NoviRacun();
        }

        /// <summary>
        /// Formats the next sequence number as four digits, e.g. 7 becomes "OP-0007-" followed by
        /// the current year; any failure leaves the box unchanged.
        /// </summary>
        private void GetNewBrojDokumenta()
        {
            try
            {
                int zadnji = DSRobnoData.GetNextBrojOpomene();
                txtOpomenaBroj.Text = "OP-" + zadnji.ToString("D4") + "-" + DateTime.Now.Year.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts a blank reminder: fresh number, empty item list, cleared partner fields with
        /// today's date, and focus on the partner code box.
        /// </summary>
        private void NoviRacun()
        {
            try
            {
                GetNewBrojDokumenta();
                stavkePreSave = new List<eRacunDokumentStavke>();
                ResetDataTxt();
                txtPartnerSifra.Focus();
            }
            catch (Exception)
            {
            }
        }

        
        /// <summary>
        /// Clears both partner fields and sets the date to today; the reminder number is left as it
        /// is.
        /// </summary>
        private void ResetDataTxt()
        {
            try
            {
                txtPartnerNaziv.SelectedItem = null;
                txtPartnerNaziv.Text = "";
                txtPartnerSifra.Text = "";
                txtDatumRacuna.SelectedDate = DateTime.Today;
            }
            catch (Exception)
            {
            }
        }

        private void LoadPoslSubjBankRacuni()
        {
        }

        /// <summary>
        /// Binds the full partner list to the name combo box, showing Naziv and using Id as the
        /// selected value, and starts with nothing selected; errors are swallowed, leaving the box
        /// empty.
        /// </summary>
        private void LoadPartnere()
        {

            try
            {
                listaPartnera = DSPartneri.GetAllList(true);


                txtPartnerNaziv.ItemsSource = listaPartnera;
                txtPartnerNaziv.DisplayMemberPath = "Naziv";
                txtPartnerNaziv.SelectedValuePath = "Id";
                txtPartnerNaziv.SelectedItem = null;
                txtPartnerNaziv.Text = string.Empty;
                txtPartnerSifra.Text = string.Empty;
            }
            catch (Exception)
            {
            }
        }
        private void CreateRacun(int zaglavljeID)
        {
        }

        /// <summary>
        /// Re-reads the list from ItemsSource, so it works on whatever the combo box is currently
        /// bound to and does nothing if that is not a List of Partner.
        /// </summary>
        private void txtPartnerSifra_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                listaPartnera = txtPartnerNaziv.ItemsSource as List<Partner>;
                if (listaPartnera == null) return;

                // Only typing by the user triggers a lookup; text written into this box by
                // txtPartner_SelectionChanged or the picker while the box is not focused does not
                // clear the chosen partner.
                if (txtPartnerSifra.IsFocused)
                {
                    // Case-insensitive exact match on the code: a match selects that partner and
                    // stops, while each non-matching item clears the selection, so with no match
                    // the name box ends up empty. A partner with a null Sifra throws and the
                    // exception is ignored.
                    foreach (var item in listaPartnera)
                    {
                        if (item.Sifra.ToLower() == txtPartnerSifra.Text.ToLower())
                        {
                            txtPartnerNaziv.SelectedItem = item;
                            txtPartnerNaziv.Text = item.Naziv;
                            break;
                        }
                        txtPartnerNaziv.SelectedItem = null;
                        txtPartnerNaziv.Text = string.Empty;
                    }
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Copies the selected partner's code into the code box; clearing the selection leaves the
        /// code box untouched.
        /// </summary>
        private void txtPartner_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (txtPartnerNaziv.SelectedItem != null)
                {
                    txtPartnerSifra.Text = (txtPartnerNaziv.SelectedItem as Partner).Sifra;
                }
            }
            catch { }
        }


        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void MainDG_CustomGridSelectionChanged(object sender, EventArgs e)
        {
        }

        private void FocusHandling()
        {
        }
        private void Osvjezi()
        {
            LoadData();
        }
        private void LoadData()
        {
            
        }
        private void OfflineRefreshData(IQueryable a = null)
        {
            

        }

        private void btnFilter_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnBrisiSve_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnOsvjezi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadData();
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Gathers every problem into one message instead of stopping at the first, shows them
        /// together and returns false; an exception also returns false, with no message.
        /// </summary>
        private bool ValidacijaOpomene()
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder();

                if (txtDatumRacuna.SelectedDate == null)
                {
                    stringBuilder.AppendLine("Potrebno je odabrati datum računa!");
                }

                if (txtOpomenaBroj.Text == string.Empty)
                {
                    stringBuilder.AppendLine("Potrebno je upisati broj računa!");
                }

                // The pattern is a negated character class, so it matches when the number, with
                // spaces removed, contains any character outside the listed letters, digits,
                // hyphen, underscore, plus and caret. "OP-0007-" plus a year passes, while a slash
                // would fail.
                if (Regex.IsMatch(txtOpomenaBroj.Text.Replace(" ", ""), @"[^a^+^b^+^c^+^ć^+^č^+^d^+^đ^+^e^+^f^+^g^+^h^+^i^+^j^+^k^+^l^+^m^+^n^+^o^+^p^+^r^+^s^+^š^+^t^+^u^+^v^+^z^+^ž^+^x^+^y^+^q^+^w^+^A^+^B^+^C^+^Ć^" +
                                                                    @"+^Č^+^D^+^Đ^+^E^+^F^+^G^+^H^+^I^+^J^+^K^+^L^+^M^+^N^+^O^+^P^+^R^+^S^+^Š^+^T^+^U^+^V^+^Z^+^X^+^Y^+^Q^+^W^+^0-9^+^\-^+^_^+^+^\ ^]"))  
                {
                    stringBuilder.AppendLine("Broj računa nije ispravan!");
                }

                // Both checks are needed: typed text that matched no partner leaves SelectedItem
                // null even when the combo box shows text.
                if (txtPartnerNaziv.SelectedIndex == -1 || txtPartnerNaziv.SelectedItem == null)
                {
                    stringBuilder.AppendLine("Potrebno je odabrati partnera!");
                }

                if (stringBuilder.ToString().Length > 0)
                {
                    NXMsgBox.Show("Neki od podataka nedostaju ili nisu ispravni! " + stringBuilder.ToString(),
                        "Podaci!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                else
                    return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Clears the whole form including the number and attachments, and reports any error in a
        /// message box rather than ignoring it.
        /// </summary>
        private void ResetRacun()
        {
            try
            {
                stavkePreSave = new List<eRacunDokumentStavke>();
                txtDatumRacuna.SelectedDate = DateTime.Today;
                txtOpomenaBroj.Text = "";
                ListaAttachment = new List<eRacunAPI.AttachmentIn>();
                btnPrivici.Content = "Privitak / ci [0]";
                ResetDataTxt();
                txtPartnerSifra.Focus();
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message);
            }
        }

        private void btnPosalji_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!ValidacijaOpomene())
                    return;

                NXLoad.Show("Šaljem opomenu " + txtOpomenaBroj.Text + " ...Pričekajte molim..", false, true, false);

                // The first business subject returned is used as the sender; with none stored,
                // null is passed on to CreateOpomena.
                var ElectronicPoslovanjeVm1 = DSPoslovniSubjekti.GetAll().ToList();
                PoslovniSubjekt ElectronicPoslovanjeVM = null;
                if (ElectronicPoslovanjeVm1.Count > 0)
                {
                    ElectronicPoslovanjeVM = ElectronicPoslovanjeVm1[0];
                }

                Partner partner = txtPartnerNaziv.SelectedItem as Partner;

                eRacun_Opomene opom = new eRacun_Opomene();
                opom.Aktivan = true;
                opom.BrojOpomene = txtOpomenaBroj.Text;
                // BrOp comes from a fresh call to the sequence, independent of the number shown in
                // txtOpomenaBroj, which the user may have edited.
                opom.BrOp = DSRobnoData.GetNextBrojOpomene();
                opom.ContainsAttachments = false;
                opom.DatumOpomene = txtDatumRacuna.SelectedDate.Value;
                opom.IsRead = true;
                opom.IznosOpomene = txtIznos.ValueAsDcm;
                opom.IznosPoreza = txtPDV.ValueAsDcm;
                opom.OpomenaID = "";
                opom.OpomenaText = txtOpisOpomene.Text;
                opom.Partner_Id = partner.Id;
                opom.PartnerNaziv = "";
                opom.PartnerOIB = partner.OIB;
                opom.Primio = "";
                opom.XML = "";
                opom.OpomenaID = "";

                // The record is stored before the report is built, because the report is generated
                // from its Id; if sending later fails the stored record keeps an empty OpomenaID.
                DSRobnoData.AddOpomena(opom);

                string operater = "";
                // Operator name prefers the configured eRacun operator mark and falls back to the
                // user's full name when that is empty; if reading settings throws, an empty name
                // is used.
                try
                {
                    operater = ERacunStatic.evvarenPostavke.PostavkeERacun.OznakaOperatera;
                    if (operater == "")
                    {
                        operater = ERacunStatic.evvarenUser.KorisnikImePrezime;
                    }
                }
                catch{ }

                string reportb64 = "";
                System.IO.MemoryStream ms = CallReport.GetReportStreamByCodes("ERA", "OPO", "001");
                reportb64 = ReportsStatic.CreatePDFFromStream(ConnectionStringData.ConnStrEvvarenData, ms, opom.Id, operater, "parameter1");

                // An empty report result stops the send; the return inside the dispatcher lambda
                // only leaves the lambda, so the outer return is what ends the method.
                if (reportb64 == string.Empty)
                {
                    this.Dispatcher.Invoke(() =>
                        {
                            NXMsgBox.Show("(X8895)Opomena nije uspješno generirana! Nije moguće poslati eOpomenu!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                            NXLoad.Hide();
                            return;
                        });
                    return;
                }

                eRacunAPI.AttachmentIn s1 = new eRacunAPI.AttachmentIn();
                s1.Base64Value = reportb64;
                s1.Filename = txtOpomenaBroj.Text + ".pdf";
                s1.Type = ".pdf";
                // The PDF goes in at index 0 so it precedes the user attachments in the document,
                // and it is removed right after so a later send does not carry a stale copy.
                ListaAttachment.Insert(0, s1);

                XmlDocument hnwd = eRacunAPI.eRacunCommunicator.CreateOpomena(partner.Naziv, partner.OIB, txtOpomenaBroj.Text, opom, partner.Email, ElectronicPoslovanjeVM, ListaAttachment);
                ListaAttachment.Remove(s1);

                // The same serialized XML is both kept on the record and sent as the payload;
                // credentials and company id come from the static startup arguments.
                opom.XML = hnwd.InnerXml.ToString();
                QuerySend querySend = new QuerySend();
                querySend.File = hnwd.InnerXml.ToString();
                querySend.Username = StaticsAndConstants.Args.ERacunIdNumber;
                querySend.Password = StaticsAndConstants.Args.ERacunPass;
                querySend.SoftwareId = StaticsAndConstants.SOFTWAREID;
                querySend.CompanyId = StaticsAndConstants.Args.Oib;

                ResponseMojERacun data = null;
                ResponseError error = null;

                // On success the service's ElectronicId is saved onto the stored reminder through
                // UpdateOpomena.
                if (APICommunicator.Send(querySend, out data, out error))
                {
                    opom.OpomenaID = data.ElectronicId;

                    DSRobnoData.UpdateOpomena(opom);

                    NXMsgBox.ShowAutoHide("eOpomena uspješno poslana!", "eOpomena!", 1);
                }
                else
                {
                    // The service error text is split on line feeds and rebuilt line by line
                    // before being shown.
                    StringBuilder eerroR = new StringBuilder();
                    foreach (string item in error.Message.Split('\n'))
                    {
                        eerroR.AppendLine(item);
                    }

                    NXMsgBox.ShowError(eerroR.ToString(), "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                }

                NXLoad.Hide();
            }
            catch (Exception ex)
            {
                // Any exception in the send path, including a failed store or report call, ends
                // here and hides the loader.
                NXMsgBox.Show("Greška! " + ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                NXLoad.Hide();
            }
        }

        /// <summary>
        /// The dialog receives the current list and its result replaces it; a null result is
        /// counted as zero attachments.
        /// </summary>
        private void btnPrivici_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Privici s1 = new Privici(true, ListaAttachment);
                s1.ShowDialog();
                ListaAttachment = s1.ListaPrivitaka;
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

        private void btnGenerirajSlijedeciBrojRacuna_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                GetNewBrojDokumenta();
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// On a confirmed pick with a partner row, both fields are filled; cancelling clears both
        /// fields, while confirming without a partner row leaves them unchanged.
        /// </summary>
        private void btnSelectPartner_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                    NXWindow wpicker = new NXWindow(new Evvaren.Views.MaticniPodaci.WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.Partneri, true));
                    wpicker.ShowDialog();
                    if (wpicker.DialogResult != null && (bool)wpicker.DialogResult == true)
                    {
                        Partner result = ((wpicker.UserControl as Evvaren.Views.MaticniPodaci.WMaticni).SelectedRow as Partner);
                        if (result != null)
                        {
                            txtPartnerNaziv.SelectedItem = result;
                            txtPartnerNaziv.Text = result.Naziv.ToString();
                            txtPartnerSifra.Text = result.Sifra;
                        }
                    }
                    else
                    {
                        txtPartnerNaziv.Text = "";
                        txtPartnerSifra.Text = "";
                    }
            }
            catch
            {

            }
        }
    }
}
