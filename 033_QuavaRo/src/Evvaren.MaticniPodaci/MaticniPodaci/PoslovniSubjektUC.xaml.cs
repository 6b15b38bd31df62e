/*
 * Lets the user edit the single stored business subject: its general data, logo, business-area
 * classification and bank accounts, plus a table of year and month ranges for collected revenue.
 * The constructor fills the business-area list, creates the revenue grid, then calls LoadData.
 * LoadData copies the subject and its lookup lists from the data services into the controls. Each
 * tab's buttons follow a mode-then-save pattern: an add or edit button enables the inputs and sets
 * a mode field, and the matching save button reads that mode to insert or update. Saving the main
 * form writes the in-memory subject back and raises PoslovniSubjektPostSave.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using DataEvvarenMain;
using HelpManager;
using NXControlLibrary.UserControls;
using DataServiceMaticni;
using Evvaren.Views.MaticniPodaci.DataGrids;

namespace Evvaren.Views.MaticniPodaci
{
    /// <summary>
    /// Interaction logic for PoslovniSubjektUC.xaml
    /// </summary>
    public partial class PoslovniSubjektUC : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Mode for the revenue-range tab. btnDodaj_Click sets it to ADD, and btnSpremi_Click
        /// inserts only in that mode; any other value makes save update the selected row.
        /// </summary>
        private HelpEnums.DatabaseActions dbActions = new HelpEnums.DatabaseActions();
        public event EventHandler PoslovniSubjektPostSave;

        /// <summary>
        /// Raises the event with a null sender. Any exception thrown by a subscriber is swallowed
        /// here so it cannot abort the save that triggered it.
        /// </summary>
        void RaisePoslovniSubjektPostSave()
        {
            try
            {
                PoslovniSubjektPostSave?.Invoke(null, EventArgs.Empty);
            }
            catch { }
        }

        /// <summary>
        /// Loaded by LoadData and stays null if loading fails; the save, logo-pick and logo-reset
        /// handlers then fail on it and land in their catch blocks.
        /// </summary>
        public PoslovniSubjekt poslSubjekt;


        #region RačuniStranke

        /// <summary>
        /// Enables or disables the account inputs and their save button together, so accounts can
        /// only be saved after the add or edit button has been pressed.
        /// </summary>
        private void TextBoxEnablingRacuni(bool value)
        {
            txtBanke.IsEnabled = value;
            txtIBAN.IsEnabled = value;
            txtOsnovni.IsEnabled = value;
            btnSpremiRacun.IsEnabled = value;
        }


        /// <summary>
        /// Clearing ItemsSource before assigning makes the grid rebuild its rows from the newly
        /// queried list.
        /// </summary>
        private void LoadRacuni()
        {
            try
            {
                listRacuni = DSPoslovniSubjektRacuni.GetAll().ToList();
                dgIBANS.ItemsSource = null;
                dgIBANS.ItemsSource = listRacuni;
            }

            catch { }
        }

        /// <summary>
        /// Mode for the account tab: ADD or EDIT is set by the IBAN add/edit buttons, and
        /// btnSpremiRacun_Click does nothing while it is NONE.
        /// </summary>
        HelpEnums.DatabaseActions DBposlracun = HelpEnums.DatabaseActions.NONE;
        #endregion

        #region Mjesta

        public List<Mjesto> listaMjesta = new List<Mjesto>();

        #endregion

        #region Porezna Ispostava

        public List<PoreznoMjesto> listaPoreznihIspostava = new List<PoreznoMjesto>();

        #endregion

        #region Podrucja djelatnosti

        private List<PodrucjaDjelatnosti> listaPodrucja = new List<PodrucjaDjelatnosti>();

        #endregion

        #region Godina naplaćenog realiziranog

        public List<PoslSubjektGodinaNaplacReal> listaNaplRGodine = new List<PoslSubjektGodinaNaplacReal>();

        #endregion

        #region Poslovni subjekt račun

        public List<PoslovniSubjektRacun> listRacuni = new List<PoslovniSubjektRacun>();

        #endregion

        /// <summary>
        /// Starts as an empty instance and is then replaced by whatever the revenue grid has
        /// selected, which is null when nothing is selected.
        /// </summary>
        private PoslSubjektGodinaNaplacReal _selected = new PoslSubjektGodinaNaplacReal();
        private List<Banka> listaBanke = new List<Banka>();
        private List<PoslovniSubjektRacun> listaRacuna = new List<PoslovniSubjektRacun>();



        /// <summary>
        /// Business areas are filled before LoadData because LoadData selects the stored area by
        /// value, which needs the combo's items and SelectedValuePath already set. The grid and its
        /// selection handler are also set up before LoadData assigns its ItemsSource. With the
        /// default showNaplacena = false, the revenue-range tab is collapsed.
        /// </summary>
        public PoslovniSubjektUC(bool showNaplacena = false)
        {
            InitializeComponent();

            LoadPodrucjaDjelatnosti();
            dgNaplacenaReal.CustDataGrid = new DGNaplacenaReal();

            dgNaplacenaReal.CustDataGrid.SelectionChanged += CustDataGrid_SelectionChanged;

            LoadData();


            TextBoxEnablingRacuni(false);

            if (showNaplacena)
            {
                tabItemRadPoNaplacenoj.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                tabItemRadPoNaplacenoj.Visibility = System.Windows.Visibility.Collapsed;
            }
            TextBoxEnabling(false);
        }

        /// <summary>
        /// Adds the 21 fixed areas A to U. The letter code is the combo's selected value and is
        /// what gets stored on the subject, while NazivExp is what the user sees.
        /// </summary>
        private void LoadPodrucjaDjelatnosti()
        {
            listaPodrucja.Add(new PodrucjaDjelatnosti("A", "POLJOPRIVREDA, ŠUMARSTVO I RIBARSTVO"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("B", "RUDARSTVO I VAĐENJE"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("C", "PRERAĐIVAČKA INDUSTRIJA"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("D", "OPSKRBA ELEKTRIČNOM ENERGIJOM, PLINOM, PAROM I KLIMATIZACIJA"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("E", "OPSKRBA VODOM; UKLANJANJE OTPADNIH VODA, GOSPODARENJE OTPADOM"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("F", "GRAĐEVINARSTVO"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("G", "TRGOVINA NA VELIKO I NA MALO; POPRAVAK MOTORNIH VOZILA I MOTOCIKALA"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("H", "PRIJEVOZ I SKLADIŠTENJE"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("I", "DJELATNOSTI PRUŽANJA SMJEŠTAJA TE PRIPREME I USLUŽIVANJA HRANE "));
            listaPodrucja.Add(new PodrucjaDjelatnosti("J", "INFORMACIJE I KOMUNIKACIJE"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("K", "FINANCIJSKE DJELATNOSTI I DJELATNOSTI OSIGURANJA"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("L", "POSLOVANJE NEKRETNINAMA"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("M", "STRUČNE, ZNANSTVENE I TEHNIČKE DJELATNOSTI"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("N", "ADMINISTRATIVNE I POMOĆNE USLUŽNE DJELATNOSTI"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("O", "JAVNA UPRAVA I OBRANA; OBVEZNO SOCIJALNO OSIGURANJE"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("P", "OBRAZOVANJE"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("Q", "DJELATNOSTI ZDRAVSTVENE ZAŠTITE I SOCIJALNE SKRBI"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("R", "UMJETNOST, ZABAVA I REKREACIJA"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("S", "OSTALE USLUŽNE DJELATNOSTI"));
            listaPodrucja.Add(new PodrucjaDjelatnosti("T", "DJELATNOSTI KUĆANSTAVA KAO POSLODAVACA; DJELATNOSTI KUĆANSTAVA..."));
            listaPodrucja.Add(new PodrucjaDjelatnosti("U", "DJELATNOSTI IZVANTERITORIJALNIH ORGANIZACIJA I TIJELA"));

            txtPodrucjeDjelatnosti.ItemsSource = listaPodrucja;
            txtPodrucjeDjelatnosti.DisplayMemberPath = "NazivExp";
            txtPodrucjeDjelatnosti.SelectedValuePath = "Oznaka";
            // Starts with nothing selected until LoadData applies the stored code.
            txtPodrucjeDjelatnosti.SelectedIndex = -1;
        }

        /// <summary>
        /// Copies the newly selected range into the text boxes. When the selection is cleared,
        /// _selected becomes null and FillDataInTxt leaves the boxes unchanged.
        /// </summary>
        private void CustDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                _selected = GetSelectedGodinaNaplReal();
                FillDataInTxt();
            }
            catch { }
        }

        /// <summary>
        /// Turns a System.Drawing.Bitmap into a WPF BitmapImage by encoding it as BMP into a memory
        /// stream. If value is not a Bitmap, the as-cast yields null and Save throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            MemoryStream ms = new MemoryStream();

            (value as System.Drawing.Bitmap).Save(ms, ImageFormat.Bmp);

            BitmapImage img = new BitmapImage();

            img.BeginInit();

            // Save leaves the stream position at the end, so it is rewound before the bitmap reads
            // from it.
            ms.Seek(0, System.IO.SeekOrigin.Begin);
            img.StreamSource = ms;
            img.EndInit();

            return img;
        }

        /// <summary>
        /// Reloads every field from the data services, overwriting any unsaved edits in the
        /// controls and replacing poslSubjekt, including a logo that was picked but not yet saved.
        /// Any exception is shown as a message and stops the remaining steps.
        /// </summary>
        private void LoadData()
        {
            try
            {
                listaMjesta = DSMjesta.GetAll().ToList();

                txtMjesto.ItemsSource = listaMjesta;

                txtMjesto.DisplayMemberPath = "Naziv";
                txtMjesto.SelectedValuePath = "Id";

                listaPoreznihIspostava = DSPorezneIspostave.GetAll(true);

                txtPoreznaIspostava.ItemsSource = listaPoreznihIspostava;

                txtPoreznaIspostava.DisplayMemberPath = "Naziv";
                txtPoreznaIspostava.SelectedValuePath = "Id";

                poslSubjekt = DSPoslovniSubjekti.GetPoslovniSubjekt();

                // Without a subject nothing else is filled, and the lookup lists stay bound.
                if (poslSubjekt == null)
                {
                    NXMsgBox.Show("Podaci poslovnog subjekta nisu uspješno učitani, molimo pokušajte ponovo ili kontaktirajte proizvođača!", "Poslovni subjekt nije učitan!", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                // Failing to match the stored area code is ignored so the rest of the form still
                // loads.
                try
                {
                    if (poslSubjekt.PodrucjeDjelatnosti != null)
                    {
                        txtPodrucjeDjelatnosti.SelectedValue = poslSubjekt.PodrucjeDjelatnosti;
                    }
                }
                catch { }

                txtNaziv.Text = poslSubjekt.Naziv;
                txtAdresa.Text = poslSubjekt.Adresa;
                txtEmail.Text = poslSubjekt.Email;
                txtFax.Text = poslSubjekt.Fax;
                txtAdresaBroj.Text = poslSubjekt.AdresaBroj;
                txtKontaktOsoba.Text = poslSubjekt.KontaktOsoba;
                // A null JeObrt is shown as unchecked.
                txtJeObrt.IsChecked = poslSubjekt.JeObrt.HasValue ? poslSubjekt.JeObrt.Value : false;
                // The place is fetched by id from the service instead of being looked up in
                // listaMjesta. Both SelectedItem and Text are set from the result.
                var mj = DSMjesta.GetById((int)poslSubjekt.Mjesto_Id);
                if (mj != null)
                {
                    txtMjesto.SelectedItem = mj;
                    txtMjesto.Text = mj.Naziv;
                }

                txtOIB.Text = poslSubjekt.OIB;

                txtOznakaDjelatnosti.Text = poslSubjekt.DjelatnostOznaka;

                // Without a stored tax office, the combo keeps no selection.
                if (poslSubjekt.PoreznoMjestoID.HasValue)
                {
                    txtPoreznaIspostava.SelectedValue = poslSubjekt.PoreznoMjestoID.Value;
                }


                txtTelefon.Text = poslSubjekt.Telefon;
                txtWeb.Text = poslSubjekt.Web;
                txtPodnozje.Text = poslSubjekt.PodnozjeIspisa;
                txtPDVBroj.Text = poslSubjekt.PoreznaOznaka;
                txtOpisDjelatnosti.Text = poslSubjekt.DjelatnostNaziv;

                // A null or zero-length logo is skipped, leaving the image empty.
                if (poslSubjekt.Logo != null && poslSubjekt.Logo.Length != 0)
                {
                    LoadImage(poslSubjekt.Logo);
                }

                // Banks are bound before the accounts grid because selecting an account maps its
                // Banka_Id onto the bank combo.
                LoadBanke();
                LoadPoslovniSubjektRacune();

                listaNaplRGodine = DSPoslSubjektNaplReal.GetAll();
                dgNaplacenaReal.CustDataGrid.ItemsSource = listaNaplRGodine;

            }
            catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The image is cleared first, so if BinaryToImage returns null the control ends up empty
        /// instead of showing the previous logo.
        /// </summary>
        private void LoadImage(Byte[] logo)
        {

            imgLogo.Source = null;

            var img = HelpImageFunctions.BinaryToImage(logo);

            if (img == null)
            {
                return;
            }

            // The decoded image is re-encoded as BMP in memory because WPF's BitmapImage reads
            // from a stream, not from a System.Drawing image.
            MemoryStream ms = new MemoryStream();

            (img as System.Drawing.Bitmap).Save(ms, ImageFormat.Bmp);

            BitmapImage bitmapImage = new BitmapImage();

            bitmapImage.BeginInit();



            ms.Seek(0, System.IO.SeekOrigin.Begin);
            bitmapImage.StreamSource = ms;
            bitmapImage.EndInit();

            imgLogo.Source = bitmapImage;
            imgLogo.Stretch = System.Windows.Media.Stretch.Fill;

        }

        /// <summary>
        /// Only updates the in-memory subject and preview; the bytes reach the database only when
        /// btnSpremiPromjene_Click calls Update.
        /// </summary>
        private void btnOdabirLogo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OpenFileDialog op = new OpenFileDialog();
                var okPressed = op.ShowDialog();
                if (okPressed.HasValue && okPressed.Value)
                {
                    // A file that is not a valid image makes FromFile throw, which shows the file
                    // error message below; so does a null poslSubjekt.
                    var myImage = System.Drawing.Image.FromFile(op.FileName, true); // predefine of System.Drawing.*;  
                    var imgcov = new System.Drawing.ImageConverter();
                    // ImageConverter produces the image's encoded bytes, which LoadImage then
                    // decodes again for display.
                    poslSubjekt.Logo = (byte[])imgcov.ConvertTo(myImage, typeof(byte[]));
                    LoadImage(poslSubjekt.Logo);
                }
            }
            catch
            {
                NXMsgBox.Show("Došlo je do pogreške, datoteka nije ispravna!", "Datoteka!", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// After validation, copies every input onto poslSubjekt, creates a first bank account if
        /// none exists, then updates the subject. PostSave is raised whether or not Update
        /// succeeded.
        /// </summary>
        private void btnSpremiPromjene_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (PoslSubjValidacija())
                {
                    try
                    {
                        // With no area selected, SelectedValue is null and ToString throws; the
                        // catch keeps the previously stored area.
                        poslSubjekt.PodrucjeDjelatnosti = txtPodrucjeDjelatnosti.SelectedValue.ToString();
                    }
                    catch { }
                    poslSubjekt.Adresa = txtAdresa.Text;
                    poslSubjekt.DjelatnostOznaka = txtOznakaDjelatnosti.Text;
                    poslSubjekt.Email = txtEmail.Text;
                    poslSubjekt.Fax = txtFax.Text;
                    poslSubjekt.KontaktOsoba = txtKontaktOsoba.Text;
                    poslSubjekt.Web = txtWeb.Text;
                    poslSubjekt.Telefon = txtTelefon.Text;
                    // Tax office and place are overwritten only when selected; otherwise the
                    // values loaded by LoadData are kept.
                    if (txtPoreznaIspostava.SelectedItem != null)
                    {
                        poslSubjekt.PoreznoMjestoID = (int)txtPoreznaIspostava.SelectedValue;
                    }

                    if (txtMjesto.SelectedItem != null)
                    {
                        // An unboxing cast only succeeds when the boxed Id is exactly a short. Any
                        // other type throws, and the outer catch shows the message before Update
                        // runs.
                        poslSubjekt.Mjesto_Id = (short)txtMjesto.SelectedValue;
                    }

                    poslSubjekt.Naziv = txtNaziv.Text;
                    poslSubjekt.AdresaBroj = txtAdresaBroj.Text;
                    poslSubjekt.OIB = txtOIB.Text;
                    poslSubjekt.PodnozjeIspisa = txtPodnozje.Text;
                    poslSubjekt.PoreznaOznaka = txtPDVBroj.Text;
                    poslSubjekt.DjelatnostNaziv = txtOpisDjelatnosti.Text;

                    try
                    {
                        poslSubjekt.JeObrt = txtJeObrt.IsChecked;
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        // When no bank is selected, the short cast below throws; the exception is
                        // only written to the console, and the subject is still saved without an
                        // account.
                        var srls = DSPoslovniSubjektRacuni.GetAll().ToList();
                        // postojeće račune uređuje kartica računa (btnSpremiRacun_Click); ovdje se upisuje samo prvi račun tvrtke
                        if (srls.Count == 0)
                        {
                            PoslovniSubjektRacun srl = new PoslovniSubjektRacun();
                            srl.Banka_Id = (short)txtBanke.SelectedValue;
                            srl.Aktivan = true;
                            srl.IBAN = txtIBAN.Text;
                            srl.Naziv = "Račun tvrtke";
                            srl.Osnovni = true;
                            DSPoslovniSubjektRacuni.AddRacun(srl);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        Console.WriteLine();
                    }

                    // Update's boolean result decides which auto-hiding message is shown.
                    if (DSPoslovniSubjekti.Update(poslSubjekt))
                    {
                        NXMsgBox.ShowAutoHide("Promjene uspješno spremljene!", "Promjene!", 1);
                    }
                    else
                    {
                        NXMsgBox.ShowAutoHide("Promjene nisu uspješno spremljene!", "Promjene!", 1);
                    }

                    RaisePoslovniSubjektPostSave();
                }
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Collects every problem before reporting, so a bad OIB and an empty name are shown in one
        /// message box. A name of only spaces is not equal to string.Empty and passes.
        /// </summary>
        private bool PoslSubjValidacija()
        {
            StringBuilder condition = new StringBuilder();

            if (!HelpBusinessMethods.CheckOIB(txtOIB.Text))
            {
                condition.AppendLine("Potrebno je unijeti ispravan OIB!");
            }

            if (txtNaziv.Text == string.Empty)
            {
                condition.AppendLine("Potrebno je unijeti naziv poslovnog subjekta!");
            }

            if (condition.Length > 0)
            {
                NXMsgBox.Show("Neki podaci nisu ispravni ! " + condition.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A nullable DoMjeseca without a value prints as an empty string, so an open-ended range
        /// shows a blank end month.
        /// </summary>
        private void FillDataInTxt()
        {
            try
            {
                if (_selected == null) return;
                txtGodina.Text = _selected.Godina.ToString();
                txtODMjeseca.Text = _selected.OdMjeseca.ToString();
                txtDoMjeseca.Text = _selected.DoMjeseca.ToString();
            }
            catch { }
        }

        private void ResetDataTxt()
        {
            try
            {
                var x = "";
                txtGodina.Text = x;
                txtODMjeseca.Text = x;
                txtDoMjeseca.Text = x;
            }
            catch { }
        }

        /// <summary>
        /// Returns null when nothing is selected or the selected item is of another type.
        /// </summary>
        private PoslSubjektGodinaNaplacReal GetSelectedGodinaNaplReal()
        {
            try
            {
                return dgNaplacenaReal.CustDataGrid.SelectedItem as PoslSubjektGodinaNaplacReal;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The revenue-range inputs, save and cancel buttons are toggled together; the constructor
        /// starts them disabled.
        /// </summary>
        private void TextBoxEnabling(bool value)
        {
            try
            {
                txtGodina.IsEnabled = value;
                txtDoMjeseca.IsEnabled = value;
                txtODMjeseca.IsEnabled = value;
                btnSpremi.IsEnabled = value;
                btnPonisti.IsEnabled = value;
            }
            catch { }
        }

        /// <summary>
        /// In ADD mode it inserts a new range and resets the mode to NONE, so a later click updates
        /// the grid's selected row instead. Non-numeric or empty year and start month make
        /// Convert.ToInt32 throw, and the empty catch makes the click silently do nothing.
        /// </summary>
        private void btnSpremi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (dbActions == HelpEnums.DatabaseActions.ADD)
                {
                    PoslSubjektGodinaNaplacReal PoslSGodinaNapl = new PoslSubjektGodinaNaplacReal();
                    PoslSGodinaNapl.Godina = System.Convert.ToInt32(txtGodina.Text);
                    PoslSGodinaNapl.OdMjeseca = System.Convert.ToInt32(txtODMjeseca.Text);
                    // A blank end month leaves DoMjeseca unset on the new record.
                    if (txtDoMjeseca.Text.Trim() != string.Empty)
                    {
                        PoslSGodinaNapl.DoMjeseca = System.Convert.ToInt32(txtDoMjeseca.Text);
                    }
                    DSPoslSubjektNaplReal.AddPoslSubjekGodinaNaplacReal(PoslSGodinaNapl);
                    dbActions = HelpEnums.DatabaseActions.NONE;
                    LoadData();
                    NXMsgBox.ShowAutoHide("Zapis uspješno spremljen!", "Uspjeh", 1);
                }
                else
                {
                    // In edit mode the grid's own row object is modified, then sent to the update
                    // call.
                    if (_selected == null) return;
                    _selected.Godina = System.Convert.ToInt32(txtGodina.Text);
                    _selected.OdMjeseca = System.Convert.ToInt32(txtODMjeseca.Text);
                    if (txtDoMjeseca.Text.Trim() != string.Empty)
                    {
                        _selected.DoMjeseca = System.Convert.ToInt32(txtDoMjeseca.Text);
                    }
                    else
                    {
                        // Clearing the end-month box turns an existing range back into an
                        // open-ended one.
                        _selected.DoMjeseca = null;
                    }
                    DSPoslSubjektNaplReal.UpdatePoslSubjektNapReal(_selected);
                    // LoadData reloads the whole form, not just the grid, to show the stored
                    // ranges.
                    LoadData();
                    NXMsgBox.ShowAutoHide("Podaci uspješno ažurirani!", "Uspjeh", 1);
                }
            }
            catch { }
        }

        /// <summary>
        /// Switches the tab into add mode with empty, enabled inputs.
        /// </summary>
        private void btnDodaj_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                dbActions = HelpEnums.DatabaseActions.ADD;
                TextBoxEnabling(true);
                ResetDataTxt();
                // Focus is queued on the dispatcher so it runs after this handler returns and the
                // newly enabled text box can accept it.
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(delegate
                {
                    txtGodina.Focus();
                }));
            }
            catch { }
        }

        /// <summary>
        /// Needs a selected row and a Yes confirmation. The grid is reloaded even when the delete
        /// call returns false; the success message is shown only on true.
        /// </summary>
        private void btnIzbrisi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_selected == null)
                {
                    NXMsgBox.ShowAutoHide("Potrebno je odabrati stavku koju želite izbrisati!", "Odabir!", 1);
                    return;
                }

                if (NXMsgBox.Show("Brisanje odabrane stavke?", "Odabir!", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes) return;

                if (DSPoslSubjektNaplReal.DeletePoslSubjektGodinaNaplReal(_selected))
                {
                    NXMsgBox.ShowAutoHide("Stavka uspješno izbrisana!", "Uspjeh!", 1);
                }

                ResetDataTxt();
                TextBoxEnabling(false);
                listaNaplRGodine = DSPoslSubjektNaplReal.GetAll();
                // Clearing ItemsSource first makes the grid rebind to the freshly queried list.
                dgNaplacenaReal.CustDataGrid.ItemsSource = null;
                dgNaplacenaReal.CustDataGrid.ItemsSource = listaNaplRGodine;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps only the digits of whichever TextBox raised the event, for example "20a24" becomes
        /// "2024". Assigning Text raises TextChanged again, but the second pass finds only digits,
        /// so it stops there.
        /// </summary>
        private void txtGodina_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                string korisnickaValuta = (sender as System.Windows.Controls.TextBox).Text;
                string noviTekst = "";
                foreach (char slovo in korisnickaValuta)
                {
                    if (char.IsDigit(slovo))
                    {
                        noviTekst += slovo;
                    }
                }
                (sender as System.Windows.Controls.TextBox).Text = noviTekst;

            }
            catch
            {

            }
        }

        /// <summary>
        /// Loads the banks and leaves the combo with no selection.
        /// </summary>
        private void LoadBanke()
        {
            try
            {
                listaBanke = DSBanke.GetAll(true).ToList();
                txtBanke.ItemsSource = listaBanke;
                txtBanke.DisplayMemberPath = "Naziv";
                txtBanke.SelectedValuePath = "Id";
                txtBanke.SelectedIndex = -1;
                txtBanke.SelectedItem = null;
            }
            catch { }
        }

        /// <summary>
        /// Rebinds the accounts grid and clears the bank and IBAN inputs, so after each account
        /// operation the form starts empty.
        /// </summary>
        private void LoadPoslovniSubjektRacune()
        {
            try
            {
                listaRacuna = DSPoslovniSubjektRacuni.GetAll().ToList();
                dgIBANS.ItemsSource = null;
                dgIBANS.ItemsSource = listaRacuna;
                txtBanke.SelectedIndex = -1;
                txtIBAN.Text = "";
            }
            catch { }
        }

        /// <summary>
        /// Adds a non-primary account named after the chosen bank. With no bank selected, the cast
        /// or the Banka access throws and the exception text is shown.
        /// </summary>
        private void btnDodajRacun_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DSPoslovniSubjektRacuni.AddRacun(new PoslovniSubjektRacun
                {
                    Aktivan = true,
                    Banka_Id = (short)txtBanke.SelectedValue,
                    IBAN = txtIBAN.Text,
                    Naziv = (txtBanke.SelectedItem as Banka).Naziv,
                    Osnovni = false
                });

                NXMsgBox.Show("Račun uspješno dodan!");
                LoadPoslovniSubjektRacune();
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Starts a new account: clears the IBAN and the primary flag, but keeps the current bank
        /// selection.
        /// </summary>
        private void btnDodajIBAN_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TextBoxEnablingRacuni(true);
                DBposlracun = HelpEnums.DatabaseActions.ADD;
                txtIBAN.Text = "";
                txtOsnovni.IsChecked = false;
            }
            catch
            {
                DBposlracun = HelpEnums.DatabaseActions.NONE;
            }

        }

        /// <summary>
        /// EDIT applies to whichever grid row is selected when the save button is pressed, not when
        /// this button is pressed.
        /// </summary>
        private void btnUrediIBAN_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TextBoxEnablingRacuni(true);
                DBposlracun = HelpEnums.DatabaseActions.EDIT;
            }
            catch
            {
                DBposlracun = HelpEnums.DatabaseActions.NONE;
            }
        }

        /// <summary>
        /// Deletion is soft: the row is kept and only Aktivan is set to false. The success message
        /// is shown even if no row with that Id was found.
        /// </summary>
        private void btnRemoveIBAN_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (NXMsgBox.Show("Brisanje računa?", "Brisanje?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    var poslovniSubjektRacun = dgIBANS.SelectedItem as PoslovniSubjektRacun;

                    if (poslovniSubjektRacun == null) return;



                    using (var db = new EvvarenDataContext(true))
                    {
                        var tmpRecord = db.PoslovniSubjektRacun.Where(x => x.Id == poslovniSubjektRacun.Id).FirstOrDefault();
                        if (tmpRecord != null)
                        {
                            tmpRecord.Aktivan = false;
                            db.SaveChanges();
                        }
                    }


                    NXMsgBox.ShowAutoHide("Račun uspješno izbrisan!", "Uspjeh", 1);
                    LoadPoslovniSubjektRacune();
                }

            }
            catch { }
        }

        /// <summary>
        /// With no selection, srl is null and the property access throws. The swallowed exception
        /// leaves the inputs showing the previous account.
        /// </summary>
        private void dgIBANS_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var srl = dgIBANS.SelectedItem as PoslovniSubjektRacun;

                txtBanke.SelectedValue = srl.Banka_Id;
                txtIBAN.Text = srl.IBAN;
                txtOsnovni.IsChecked = srl.Osnovni;
            }
            catch { }
        }

        /// <summary>
        /// Runs the pending add or edit in one data context and keeps at most one primary account
        /// by clearing the flag on the rows loaded by that context. After success, or after any
        /// failure, the mode returns to NONE.
        /// </summary>
        private void btnSpremiRacun_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (DBposlracun == HelpEnums.DatabaseActions.NONE) return;
                if (!ValidacijaRacuna())
                {
                    return;
                }

                using (var db = new EvvarenDataContext(true))
                {
                    if (DBposlracun == HelpEnums.DatabaseActions.ADD)
                    {
                        var noviRacun = new PoslovniSubjektRacun();
                        noviRacun.Aktivan = true;
                        noviRacun.Naziv = "racun";
                        noviRacun.Banka_Id = (short)txtBanke.SelectedValue;
                        noviRacun.IBAN = txtIBAN.Text;
                        noviRacun.Osnovni = txtOsnovni.IsChecked.Value;
                        // The new account is not yet in the set, so the loop clears the flag only
                        // on accounts already stored.
                        if (noviRacun.Osnovni)
                        {
                            foreach (var item in db.PoslovniSubjektRacun)
                            {
                                item.Osnovni = false;
                            }
                        }
                        noviRacun.Osnovni = txtOsnovni.IsChecked.Value;
                        db.PoslovniSubjektRacun.Add(noviRacun);
                        db.SaveChanges();
                    }
                    if (DBposlracun == HelpEnums.DatabaseActions.EDIT)
                    {
                        var cur = dgIBANS.SelectedItem as PoslovniSubjektRacun;
                        // Within one context, this query returns the same tracked instance that
                        // the loop below enumerates.
                        var realRacun = db.PoslovniSubjektRacun.Where(x => x.Id == cur.Id).FirstOrDefault();

                        if (cur == null) return;

                        realRacun.Banka_Id = (short)txtBanke.SelectedValue;
                        realRacun.IBAN = txtIBAN.Text;
                        realRacun.Osnovni = txtOsnovni.IsChecked.Value;
                        // The loop also clears realRacun's own flag because it is the same tracked
                        // object, which is why the flag is assigned again afterwards.
                        if (realRacun.Osnovni)
                        {
                            foreach (var item in db.PoslovniSubjektRacun)
                            {
                                item.Osnovni = false;
                            }
                        }
                        realRacun.Osnovni = txtOsnovni.IsChecked.Value;
                        db.SaveChanges();
                    }
                }
                NXMsgBox.ShowAutoHide("Promjene uspješno spremljene!", "Promjene!", 1);
                TextBoxEnablingRacuni(false);
                LoadPoslovniSubjektRacune();
                DBposlracun = HelpEnums.DatabaseActions.NONE;
            }
            catch (Exception ex)
            {
                NXMsgBox.Show("Promjene nisu uspješno spremljene!", "Promjene!", MessageBoxButton.OK, MessageBoxImage.Hand);

                DBposlracun = HelpEnums.DatabaseActions.NONE;
            }
        }
        /// <summary>
        /// Requires a bank. The IBAN is checked only if it contains "HR" anywhere in any letter
        /// case, so "hr12..." is checked but an empty or foreign IBAN passes. Any exception counts
        /// as invalid.
        /// </summary>
        private bool ValidacijaRacuna()
        {
            try
            {
                StringBuilder uvjet = new StringBuilder();

                if (txtBanke.SelectedItem == null)
                {
                    uvjet.AppendLine("Potrebno je odabrati banku!");
                }

                string porukaIbanBroj = "";
                if (txtIBAN.Text.ToUpper().Contains("HR"))
                {
                    // KontrolaIbanBroja reports problems through the ref string; an empty string
                    // is treated as valid.
                    HelpBusinessMethods.Iban.KontrolaIbanBroja(txtIBAN.Text, ref porukaIbanBroj);
                }

                if (porukaIbanBroj != string.Empty)
                {
                    uvjet.AppendLine(porukaIbanBroj);
                }

                if (uvjet.Length > 0)
                {
                    // The dash is prefixed only to the first collected line.
                    NXMsgBox.Show("Neki podaci nedostaju ili nisu ispravni\r\n-" + uvjet, "Račun!", MessageBoxButton.OK, MessageBoxImage.Hand);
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
        /// Leaves account editing without saving and clears the inputs.
        /// </summary>
        private void btnOdustani_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DBposlracun = HelpEnums.DatabaseActions.NONE;
                txtBanke.SelectedIndex = -1;
                txtIBAN.Text = "";
                TextBoxEnablingRacuni(false);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Clears the logo only in memory; the removal is stored with the next
        /// btnSpremiPromjene_Click. With poslSubjekt null, the preview is still cleared before the
        /// exception.
        /// </summary>
        private void btnResetLogo_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                imgLogo.Source = null;
                poslSubjekt.Logo = null;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Only reacts while the user is typing in the box, so filling the code in LoadData does
        /// not trigger a lookup that would overwrite the stored description.
        /// </summary>
        private void txtOznakaDjelatnosti_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (!txtOznakaDjelatnosti.IsKeyboardFocusWithin) { return; }


                // The lookup returns its result directly, so each keystroke waits for it. Any
                // exception leaves the description unchanged.
                var result = NXFirstRunWizard.RestExe.GetNKDTitleByCode(txtOznakaDjelatnosti.Text);

                if (result == "")
                {
                    txtOpisDjelatnosti.Text = "";
                }
                else
                {
                    txtOpisDjelatnosti.Text = result;
                }
            }
            catch { }

        }
    }
}
