/*
 * Supplies the helpers the e-invoice screens call: a licence-bit check that can warn the user, a
 * parser for XML amounts, two Windows Forms dialogs, an assembly resolver, a window that shows a
 * HUB-3 payment barcode, and a window that picks an existing invoice to copy. For the barcode,
 * ShowBCode reloads the incoming invoice by Id and reads its UBL text from disk or from the
 * database. BarkodUlaznogRacuna.Izradi then fills a Barcode from that XML and the company record,
 * and the generator's bytes are shown as an image. OdabirPostojecih hands its choice back through
 * public fields once the dialog closes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using Forms = System.Windows.Forms;
using DataEvvarenMain;
using DataEvvarenMaster;
using DataManager;
using GBarcode;
using NXControlLibrary.UserControls;
using VizitUserData;

// Dijelovi programa Vizit eRačun koji nisu sačuvani; napisani prema pozivateljima u ovoj mapi
// (Main, WUlazni, WOpomena, WDostavljeni, WNeuspjeh, WOtkazani, WPoslani, App).
namespace LanraLin
{
    /// <summary>Bitovi licence eRačuna (56 veleprodajni račun, 57 izvoz XML-a).</summary>
    public enum eRacunLicenceType
    {
        /// <summary>
        /// The value is the bit number CheckLicence receives, so passing
        /// (int)eRacunLicenceType.eRacun_IzvozULaziniRacun_XML tests bit 57.
        /// </summary>
        eRacun_IzvozULaziniRacun_XML = 57
    }

    /// <summary>Provjera bita licence programa (RegistrationMain koji Main postavlja u ERacunLicAndStuffStatic).</summary>
    public static class LicenceStatics
    {
        /// <summary>
        /// Returns true only when bit v is set in ERacunLicAndStuffStatic.RegistrationInfo. A
        /// cleared bit and any exception while reading it both return false. Each of these cases
        /// shows the same warning box unless withMessage is false, which lets callers probe a
        /// licence silently.
        /// </summary>
        public static bool CheckLicence(int v, bool withMessage = true)
        {
            try
            {
                if (!ERacunLicAndStuffStatic.RegistrationInfo.CheckBit(v))
                {
                    if (withMessage) NXMsgBox.Show("Modul nije licenciran, kontaktirajte proizvođača!", "Licenca!", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                if (withMessage) NXMsgBox.Show("Modul nije licenciran, kontaktirajte proizvođača!", "Licenca!", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
        }
    }

    public static class StringDecimalExtensions
    {
        /// <summary>Iznos iz XML-a ("1250.00" ili "1250,00") u decimal; prazno je 0.</summary>
        public static decimal ToDecimal01(this string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return 0M;
            // Commas become periods and the invariant culture parses the result, so "1250,00" and
            // " 1250.00 " both give 1250.00 after trimming; text that is not a number throws
            // FormatException to the caller.
            return decimal.Parse(s.Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Prijava proizvođača (SUPERADMIN): nije dostupna, prozor javlja to i zatvara se bez prijave.</summary>
    public class Login : Forms.Form
    {
        /// <summary>
        /// The form has no input fields, only the PrijavaKorisnika.PorukaSuperAdmin text and one
        /// button. Because that button is both AcceptButton and CancelButton, clicking it, pressing
        /// Enter or pressing Esc all end ShowDialog with DialogResult.Cancel.
        /// </summary>
        public Login()
        {
            Text = "Vizit eRačun - prijava";
            ClientSize = new System.Drawing.Size(340, 95);
            FormBorderStyle = Forms.FormBorderStyle.FixedDialog;
            StartPosition = Forms.FormStartPosition.CenterScreen;
            Forms.Button btnZatvori = new Forms.Button { Text = "Zatvori", Left = 225, Top = 55, Width = 95, DialogResult = Forms.DialogResult.Cancel };
            Controls.AddRange(new Forms.Control[] { new Forms.Label { Text = PrijavaKorisnika.PorukaSuperAdmin, Left = 10, Top = 18, Width = 320 }, btnZatvori });
            AcceptButton = btnZatvori;
            CancelButton = btnZatvori;
        }
    }

    /// <summary>Upis razloga osporavanja ulaznog računa.</summary>
    public class RazlogOsporavanja : Forms.Form
    {
        private readonly Forms.TextBox txtRazlog = new Forms.TextBox { Left = 10, Top = 30, Width = 400, Height = 100, Multiline = true };

        /// <summary>
        /// Callers read this after ShowDialog returns OK; it holds whatever was typed, possibly an
        /// empty string, since the Ospori button closes the form without checking the text.
        /// </summary>
        public string TextOsporavanja => txtRazlog.Text;

        public RazlogOsporavanja()
        {
            Text = "Osporavanje računa";
            ClientSize = new System.Drawing.Size(420, 175);
            FormBorderStyle = Forms.FormBorderStyle.FixedDialog;
            StartPosition = Forms.FormStartPosition.CenterScreen;
            Forms.Button btnOk = new Forms.Button { Text = "Ospori", Left = 210, Top = 140, Width = 95, DialogResult = Forms.DialogResult.OK };
            Forms.Button btnOdustani = new Forms.Button { Text = "Odustani", Left = 315, Top = 140, Width = 95, DialogResult = Forms.DialogResult.Cancel };
            Controls.AddRange(new Forms.Control[] { new Forms.Label { Text = "Razlog osporavanja:", Left = 10, Top = 8, Width = 300 }, txtRazlog, btnOk, btnOdustani });
            CancelButton = btnOdustani;
        }
    }
}

namespace LanraLin.Common
{
    public static class Functions
    {
        /// <summary>Učitava tražene biblioteke iz mape programa.</summary>
        public static Assembly LoadFromSameFolder(object sender, ResolveEventArgs args)
        {
            string folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string path = Path.Combine(folder, new AssemblyName(args.Name).Name + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }
    }
}

namespace VelbeTia
{
    /// <summary>2D barkod (HUB-3) za plaćanje ulaznog računa: platitelj je naša tvrtka, primatelj dobavljač iz XML-a računa.</summary>
    public class ShowBCode : Window
    {
        public ShowBCode(eRacun_Ulazni racun)
        {
            Title = "Barkod za plaćanje - " + racun.BrojDokumenta;
            Width = 420;
            Height = 300;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // red tablice nema XML: račun se dohvaća po Id-u, XML iz baze ili s diska (kao u WUlazni)
            eRacun_Ulazni tmpRacun = DataServiceERacun.DSeRacun.GetUlazniByID(racun.Id);
            // SpremajRacuneNaFileSystem picks the source of the UBL text: the file saved under
            // eracunFileSystemLokacija for tmpRacun.Id, otherwise the record's Xml column. An
            // exception from XDocument.Parse propagates out of the constructor.
            string xml = ERacunStatic.SpremajRacuneNaFileSystem ? DataServiceAttached.SaveAndFetchDocuments.GetSavedERacunUlazniXML(tmpRacun.Id, ERacunStatic.eracunFileSystemLokacija) : tmpRacun.Xml;
            BarcodeResponse odg = BarcodeGeneratorMain.Generate2DCode(BarkodUlaznogRacuna.Izradi(tmpRacun, XDocument.Parse(xml), DataServiceMaticni.DSPoslovniSubjekti.GetPoslovniSubjekt()));
            // A null barkod means generation failed; the window then shows the generator's error
            // message, or a fixed text when it gave none, in place of an image.
            if (odg.barkod == null)
            {
                Content = new TextBlock { Text = odg.error?.errorMessage ?? "Barkod nije moguće izraditi.", TextWrapping = TextWrapping.Wrap, Margin = new Thickness(10) };
                return;
            }
            BitmapImage img = new BitmapImage();
            img.BeginInit();
            // The generated bytes are decoded from a MemoryStream between BeginInit and EndInit,
            // and the resulting image becomes the window's whole content.
            img.StreamSource = new MemoryStream(odg.barkod);
            img.EndInit();
            Content = new Image { Source = img, Margin = new Thickness(10) };
        }
    }

    /// <summary>Podaci HUB-3 uplatnice ulaznog računa iz njegovog UBL XML-a (dobavljač, IBAN, model i poziv na broj, iznos za plaćanje) i naše tvrtke (platitelj).</summary>
    public static class BarkodUlaznogRacuna
    {
        /// <summary>
        /// Reads the supplier address, the first PaymentMeans and PayableAmount from the UBL
        /// document by namespace-qualified names, and combines them with fields of the stored
        /// invoice and the paying company. The lookups chain ?. and ??, so a missing element yields
        /// an empty string instead of an exception. The one exception-prone step is parsing a
        /// present but malformed amount.
        /// </summary>
        public static Barcode Izradi(eRacun_Ulazni racun, XDocument xml, PoslovniSubjekt platitelj)
        {
            XNamespace cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
            XNamespace cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
            // Descendants returns the first AccountingSupplierParty anywhere in the document, so
            // the payee address comes from the supplier and not from the buyer party.
            XElement adresa = xml.Descendants(cac + "AccountingSupplierParty").FirstOrDefault()?.Element(cac + "Party")?.Element(cac + "PostalAddress");
            XElement pm = xml.Descendants(cac + "PaymentMeans").FirstOrDefault();
            // PayableAmount is kept as raw text. When it is absent, Iznos falls back to the stored
            // racun.Iznos; when present, it is parsed with a period as the decimal separator.
            string zaPlatiti = (string)xml.Descendants(cac + "LegalMonetaryTotal").FirstOrDefault()?.Element(cbc + "PayableAmount");
            string poziv = ((string)pm?.Element(cbc + "PaymentID") ?? "").Trim();
            // The reference is split at its first space: "HR01 1234-56" gives Model "HR01" and
            // PozivNaBroj "1234-56", while "1234-56" gives Model "HR00" and the whole text. An
            // empty PaymentID gives index -1, hence HR00 and an empty reference. Trimming first
            // keeps the index from being 0 for a non-empty value.
            int razmak = poziv.IndexOf(' ');
            // Iznos uses ToString("N2") in the current culture, so 1250.5 becomes "1,250.50" under
            // invariant rules. The currency defaults to EUR when empty. The supplier's second
            // address line is PostalZone and CityName joined and trimmed, so it is "" when both
            // are missing.
            return new Barcode
            {
                OznakaValute = string.IsNullOrEmpty(racun.OznakaValute) ? "EUR" : racun.OznakaValute,
                Iznos = (zaPlatiti == null ? racun.Iznos : decimal.Parse(zaPlatiti, CultureInfo.InvariantCulture)).ToString("N2"),
                NazivPlatitelja = platitelj?.Naziv ?? "",
                AdresaPlatitelja1 = ((platitelj?.Adresa ?? "") + " " + (platitelj?.AdresaBroj ?? "")).Trim(),
                AdresaPlatitelja2 = platitelj?.Mjesto == null ? "" : (platitelj.Mjesto.ZIP + " " + platitelj.Mjesto.Naziv).Trim(),
                NazivPrimatelja = racun.NazivPartnera ?? "",
                AdresaPrimatelja1 = ((string)adresa?.Element(cbc + "StreetName") ?? "").Trim(),
                AdresaPrimatelja2 = ((string)adresa?.Element(cbc + "PostalZone") + " " + (string)adresa?.Element(cbc + "CityName")).Trim(),
                IBANPrimatelja = (string)pm?.Element(cac + "PayeeFinancialAccount")?.Element(cbc + "ID") ?? "",
                Model = razmak > 0 ? poziv.Substring(0, razmak) : "HR00",
                PozivNaBroj = razmak > 0 ? poziv.Substring(razmak + 1) : poziv,
                SifraNamjene = "OTHR",
                OpisPlacanja = racun.BrojDokumenta ?? ""
            };
        }
    }
}

namespace VelbeTia
{
    /// <summary>Odabir postojećeg računa (poslanog ili neuspjelog) čije se zaglavlje i stavke kopiraju u novi račun.</summary>
    public class OdabirPostojecih : Window
    {
        /// <summary>
        /// After a successful ShowDialog the caller reads selZaglavlje and listaStavki, both set
        /// only in Odaberi. Odabrano records which list, POSLANI or NEUSPJELI, was showing when the
        /// row was picked.
        /// </summary>
        public eRacunDokumentZaglavlje selZaglavlje;
        public System.Collections.Generic.List<eRacunDokumentStavke> listaStavki;
        public string Odabrano = "POSLANI";

        /// <summary>
        /// SelectedIndex is set here, before the constructor attaches the SelectionChanged handler,
        /// so this assignment loads nothing; the first load comes from the Loaded event.
        /// </summary>
        private readonly ComboBox cboVrsta = new ComboBox { ItemsSource = new[] { "POSLANI", "NEUSPJELI" }, SelectedIndex = 0, Width = 150, Margin = new Thickness(4) };
        private readonly DataGrid dgRacuni = new DataGrid { IsReadOnly = true, AutoGenerateColumns = false, SelectionMode = DataGridSelectionMode.Single };

        public OdabirPostojecih()
        {
            Title = "Odabir postojećeg računa";
            dgRacuni.Columns.Add(new DataGridTextColumn { Header = "Broj", Binding = new System.Windows.Data.Binding("BrojDokumenta") });
            dgRacuni.Columns.Add(new DataGridTextColumn { Header = "Datum", Binding = new System.Windows.Data.Binding("DatumDokument") { StringFormat = "dd.MM.yyyy" } });
            dgRacuni.Columns.Add(new DataGridTextColumn { Header = "Partner", Binding = new System.Windows.Data.Binding("Partner.Naziv") });
            Button btnOdaberi = new Button { Content = "Odaberi", Width = 100, Margin = new Thickness(4) };
            btnOdaberi.Click += (s, e) => Odaberi();
            dgRacuni.MouseDoubleClick += (s, e) => Odaberi();
            cboVrsta.SelectionChanged += (s, e) => Ucitaj();
            DockPanel dp = new DockPanel();
            StackPanel gore = new StackPanel { Orientation = Orientation.Horizontal };
            gore.Children.Add(cboVrsta);
            gore.Children.Add(btnOdaberi);
            DockPanel.SetDock(gore, Dock.Top);
            dp.Children.Add(gore);
            dp.Children.Add(dgRacuni);
            Content = dp;
            Loaded += (s, e) => Ucitaj();
        }

        private void Ucitaj()
        {
            try
            {
                Odabrano = (string)cboVrsta.SelectedItem;
                // Both choices start from all document headers, newest first. NEUSPJELI keeps only
                // the headers whose BrojDokumenta appears among failed e-invoices, so the match is
                // by document number alone and every header sharing a listed number is shown.
                var lista = DataServiceRobno.DSRobnoData.GetAllDokumentZaglavlje(true).OrderByDescending(x => x.DatumDokument).ToList();
                if (Odabrano == "NEUSPJELI")
                {
                    var brojevi = DataServiceERacun.DSeRacun.GetAllNeuspjeli(true).Select(x => x.BrojDokumenta).ToList();
                    lista = lista.Where(x => brojevi.Contains(x.BrojDokumenta)).ToList();
                }
                dgRacuni.ItemsSource = lista;
            }
            catch (Exception ex)
            {
                // On failure the grid keeps its previous items and the user only sees the message.
                NXMsgBox.Show("Greška kod učitavanja računa: " + ex.Message);
            }
        }

        private void Odaberi()
        {
            selZaglavlje = dgRacuni.SelectedItem as eRacunDokumentZaglavlje;
            if (selZaglavlje == null) return;
            listaStavki = DataServiceRobno.DSRobnoData.GetAllDokumentStavkeByZaglavlje(true, selZaglavlje.Id).ToList();
            // Setting DialogResult closes the dialog and makes ShowDialog return true. With no row
            // selected, the method returns early and the window stays open.
            DialogResult = true;
        }
    }
}
