/*
 * Code-behind for an invoice entry form. The user picks a partner, builds line items from input
 * fields and keeps a discount percentage and discount amount in step. The form then saves the
 * invoice or sends it through a background worker. The list stavkePreSave holds the line items
 * entered so far and is shared by adding, deleting, totalling, saving and resetting. Every change
 * to that list is followed by rebinding the grid and calling RefreshTotal. Saving writes the
 * header first, because its returned Id must be stamped on every item before the items are
 * written.
 */
using DataManager;
using DataEvvarenMain;
using DataServiceERacun;
using DataServiceMaticni;
using DataServiceRobno;
using HelpManager;
using MojERacun;
using NXControlLibrary.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using VizitUserData;

namespace LanraLin.VeleprodajniRacun {
    /// <summary>
    /// Interaction logic for WRacuni.xaml
    /// </summary>
    public partial class WRacuni : UserControl {

        #region CONSTRUCTOR, SELCHANGED

        /// <summary>
        /// Looks up a partner by typed code, comparing case-insensitively via ToLower. It runs only
        /// while the code box has focus, so text written into it by txtPartner_SelectionChanged
        /// does not start a new lookup. Each non-matching partner clears the name selection until a
        /// match is found and selected. If nothing matches, the name field is left empty.
        /// </summary>
        private void txtPartnerSifra_TextChanged(object sender, TextChangedEventArgs e) {
            try {
                // The partner list is read from the name combo's ItemsSource on every keystroke.
                // If the combo has not been filled with a List<Partner> yet, nothing happens.
                listaPartnera = txtPartnerNaziv.ItemsSource as List<Partner>;
                if (listaPartnera == null)
                    return;
                if (txtPartnerSifra.IsFocused) {
                    foreach (var partner in listaPartnera) {
                        if (partner.Sifra.ToLower() == txtPartnerSifra.Text.ToLower()) {
                            txtPartnerNaziv.SelectedItem = partner;
                            txtPartnerNaziv.Text = partner.Naziv;
                            break;
                        }
                        else {
                            txtPartnerNaziv.SelectedItem = null;
                            txtPartnerNaziv.Text = string.Empty;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills the code box from the chosen partner and loads that partner's locations into
        /// txtPoslovneJedinice. The locations show SifraExp and use Sifra as their value.
        /// </summary>
        private void txtPartner_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            try {
                if (txtPartnerNaziv.SelectedItem != null) {
                    txtPartnerSifra.Text = (txtPartnerNaziv.SelectedItem as Partner).Sifra;
                    try {
                        // A failure to load locations is only written to the console, so the
                        // partner code stays set even when the location list is not refreshed.
                        var c = DSPartner.GetAllPartnerLokacijeByPartnerId((txtPartnerNaziv.SelectedItem as Partner).Id);
                        txtPoslovneJedinice.ItemsSource = c;
                        txtPoslovneJedinice.DisplayMemberPath = "SifraExp";
                        txtPoslovneJedinice.SelectedValuePath = "Sifra";
                    }
                    catch (Exception ex) {
                        Console.WriteLine("Greška:" + ex.Message);
                    }
                }
            }
            catch { }
        }
        #endregion CONSTRUCTOR, SELCHANGED

        #region ASYNCRONE METODE


        #region ASYCNRONA METODA ZA POZICIONIRANJE NA REDOVE PRI UČITAVANJU

        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
        }
        #endregion ASYCNRONA METODA ZA POZICIONIRANJE NA REDOVE PRI UČITAVANJU
        private void Bw_DoWork(object sender, DoWorkEventArgs e) {
        }
        #endregion ASYNCRONE METODE

        #region EVENTS

        private void MainDG_CustomGridSelectionChanged(object sender, EventArgs e) {
            try {
            }
            catch {
            }
        }

        private void FocusHandling() {

        }

        #endregion EVENTS

        #region METHODS
        private void Osvjezi() {
            LoadData();
        }

        private void LoadData() {
            try {
            }
            catch {
            }
        }

        /// <summary>
        /// Copies the rows of the given query into oc, replacing what was there, and then binds the
        /// grid to a view over oc. When ia is null, the grid is only rebound to the current
        /// contents of oc.
        /// </summary>
        private void OfflineRefreshData(IQueryable ia = null) {
            if (ia != null) {
                if (oc != null) {
                    // The clear comes before the loop, so if enumeration throws partway, oc keeps
                    // only the rows read before the error. The grid then shows those rows.
                    oc.Clear();
                    try {
                        foreach (var item in ia) {
                            oc.Add(item);
                        }
                    }
                    catch (Exception ex) {
                        NXControlLibrary.UserControls.NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WEventLog -> OfflineRefreshData"), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }

            if (oc != null) {
                // The view is built over a ToList copy of oc, so later changes to oc reach the
                // grid only when this method runs again. For a List, GetDefaultView returns a
                // ListCollectionView, which is why the cast works.
                cv = (ListCollectionView)CollectionViewSource.GetDefaultView(oc.ToList());
                dgStavke.CustDataGrid.ItemsSource = cv;
                Console.WriteLine();
            }
        }
        #endregion METHODS


        #region FILTER

        private void btnFilter_Click(object sender, RoutedEventArgs e) {
            try {
            }
            catch (Exception ex) {
            }
        }
        private void btnBrisiSve_Click(object sender, RoutedEventArgs e) {
            try {
            }
            catch {
            }
        }

        private void btnOsvjezi_Click(object sender, RoutedEventArgs e) {
            try {
                LoadData();
            }
            catch (Exception ex) {
            }
        }


        #endregion FILTER

        /// <summary>
        /// Computes the discount amount from the typed percentage. Only the focused field drives
        /// the calculation, so the value this handler writes into txtPopustVrijednost is not turned
        /// back into a percentage by that field's handler.
        /// </summary>
        private void txtPopustPostotak_TextChanged(object sender, TextChangedEventArgs e) {
            try {
                if (!txtPopustPostotak.IsFocused)
                    return;

                var a = txtCijena.ValueAsDcm;
                var b = txtKolicina.ValueAsDcm;
                var c = a * b;
                // With no price or no quantity the line total is zero, and neither field is
                // updated.
                if (c == 0)
                    return;
                // Example: price 10 and quantity 3 give 30, and 15% gives 30 * 0.15 = 4.5.
                var d = c * (txtPopustPostotak.ValueAsDcm / 100);
                txtPopustVrijednost.ValueAsDcm = d;
                // A percentage above 100 is set back to 100. This runs after the amount has
                // already been written from the typed value.
                if (txtPopustPostotak.ValueAsDcm > 100) {
                    txtPopustPostotak.ValueAsDcm = 100;
                }
            }
            catch {
            }

        }

        /// <summary>
        /// Computes the discount percentage from the typed amount, relative to price times
        /// quantity. It uses the same focus guard as txtPopustPostotak_TextChanged.
        /// </summary>
        private void txtPopustVrijednost_TextChanged(object sender, TextChangedEventArgs e) {
            try {
                if (!txtPopustVrijednost.IsFocused)
                    return;
                var a = txtCijena.ValueAsDcm;
                var b = txtKolicina.ValueAsDcm;
                var c = a * b;
                if (c == 0)
                    return;
                if (Math.Abs(txtPopustVrijednost.ValueAsDcm) > Math.Abs(c)) {
                    txtPopustPostotak.ValueAsDcm = c;
                }
                // The ratio is rounded to two decimals before multiplying, so the percentage comes
                // out in whole percents. Example: amount 4 on a total of 30 gives 0.1333, then
                // 0.13, then 13.
                var d = Math.Round(txtPopustVrijednost.ValueAsDcm / c, 2) * 100;
                txtPopustPostotak.ValueAsDcm = d;
            }
            catch {
            }


        }

        /// <summary>
        /// Builds one line item from the input fields and appends it to stavkePreSave. It then
        /// rebinds the grid, clears the inputs for the next item and recomputes totals, in that
        /// order. Any exception is swallowed and no item is added.
        /// </summary>
        private void btnDodajStavku_Click(object sender, RoutedEventArgs e) {
            // This value is stored as TecajIznos, so every item added here gets an exchange amount
            // of 1.
            int a = 1;
            try {
                if (!ValidacijaStavke())
                    return;
                eRacunDokumentStavke novaStavka = new eRacunDokumentStavke();
                novaStavka.Aktivan = true;
                novaStavka.eRacunArtikal = txtArtikl.SelectedItem as eRacunArtikal;
                // The casts of SelectedValue to int rely on ValidacijaStavke having required an
                // article and a unit of measure. If either is still missing, the cast throws and
                // the item is dropped silently.
                novaStavka.Artikal_Id = (int)txtArtikl.SelectedValue;

                novaStavka.JedinicaMjere_Id = (int)txtJedMjere.SelectedValue;
                novaStavka.eRacunJedinicaMjere = txtJedMjere.SelectedItem as eRacunJedinicaMjere;
                novaStavka.Kolicina = txtKolicina.ValueAsDcm;
                novaStavka.CijenaKn = txtCijena.ValueAsDcm;
                // PoreznaStopa is set only when a tax category is selected. Otherwise it keeps the
                // new object's default.
                if (txtkategorijaPoreza.SelectedItem != null) {
                    novaStavka.PoreznaStopa = (decimal)txtkategorijaPoreza.SelectedValue;
                }
                novaStavka.RabatIznos = txtPopustVrijednost.ValueAsDcm;
                novaStavka.TecajIznos = a;
                // The exemption statement and its description are copied only when a statement is
                // selected. A failure to read Opis is logged, and the statement Id is kept.
                if (txtIzjavaOslob.SelectedItem != null) {
                    novaStavka.IzjavaOslobodjenjaPDV_Id = (int)txtIzjavaOslob.SelectedValue;
                    try {
                        novaStavka.OslobodjenoPDVOpisExp = (txtIzjavaOslob.SelectedItem as eRacunIzjavaOslobodjenjaPDV).Opis;
                    }
                    catch (Exception ex) {
                        Console.WriteLine("Greška:" + ex.Message);
                    }
                }

                novaStavka.Valuta_Id = null;
                stavkePreSave.Add(novaStavka);
                RefreshStavke();
                NovaStavka();
                RefreshTotal();
            }
            catch {
            }
        }

        /// <summary>
        /// Recomputes the summary labels from stavkePreSave. Each item's base is price times
        /// quantity rounded to cents, tax is charged on the base minus the discount, and the line
        /// total is base minus discount plus tax. Example: 10.00 x 3 = 30.00, discount 4.50, rate
        /// 25 gives tax round(25.50 * 0.25) = 6.375, which becomes 6.38, so the line total is
        /// 31.88. The labels then show total 31.88, base 30.00, tax 6.38, discount 4.50 and pre-tax
        /// 25.50.
        /// </summary>
        private void RefreshTotal() {
            try {
                var ukupno = decimal.Zero;
                var osnovica = decimal.Zero;
                var iporez = decimal.Zero;
                var irabat = decimal.Zero;
                foreach (var item in stavkePreSave) {
                    // Math.Round without a MidpointRounding argument rounds halves to even, unlike
                    // the tax and line-total rounding below, which rounds halves away from zero.
                    var ia = Math.Round((item.CijenaKn.Value * item.Kolicina), 2);
                    var rina = Math.Round((ia - item.RabatIznos.Value) * (item.PoreznaStopa / 100), 2, MidpointRounding.AwayFromZero);
                    // Each line total is rounded before it is added, so the invoice total is a sum
                    // of rounded lines and not a rounded sum.
                    ukupno = ukupno + Math.Round(ia - item.RabatIznos.Value + rina, 2, MidpointRounding.AwayFromZero);
                    irabat = irabat + item.RabatIznos.Value;
                    osnovica = osnovica + ia;
                    iporez = iporez + Math.Round(rina, 2);
                }
                lblIznosRacuna.Text = ukupno.ToString("N2") + " " + txtValuta.Text;
                lblOsnovica.Text = osnovica.ToString("N2") + " " + txtValuta.Text;
                lblIznosPoreza.Text = iporez.ToString("N2") + " " + txtValuta.Text;
                lblIznosRabat.Text = irabat.ToString("N2") + " " + txtValuta.Text;
                lblIznosPrijeOporezivanja.Text = (osnovica - irabat).ToString("N2") + " " + txtValuta.Text;
            }
            catch {
                lblIznosRacuna.Text = "0,00 " + txtValuta.Text;
                lblOsnovica.Text = "0,00 " + txtValuta.Text;
                lblIznosPoreza.Text = "0,00 " + txtValuta.Text;
                lblIznosPrijeOporezivanja.Text = "0,00 " + txtValuta.Text;
                lblIznosRabat.Text = "0,00 " + txtValuta.Text;
            }
        }

        /// <summary>
        /// Clears the article and number inputs after an item is added, and moves focus to the
        /// article code box for the next entry. The unit of measure, tax category and exemption
        /// choices are left as they are.
        /// </summary>
        private void NovaStavka() {

            try {
                txtArtikl.SelectedItem = null;
                txtArtikl.Text = "";
                txtSifraArtikla.Text = "";

                txtKolicina.ValueAsDbl = 0;
                txtCijena.ValueAsDbl = 0;
                txtPopustPostotak.ValueAsDcm = 0;
                txtPopustVrijednost.ValueAsDcm = 0;
                txtSifraArtikla.Focus();
            }
            catch {
            }
        }

        /// <summary>
        /// Setting ItemsSource to null first forces the grid to rebuild. Assigning the same List
        /// reference again would not show the added item, because a List raises no change
        /// notifications.
        /// </summary>
        private void RefreshStavke() {
            try {
                dgStavke.CustDataGrid.ItemsSource = null;
                dgStavke.CustDataGrid.ItemsSource = stavkePreSave;
            }
            catch {
            }
        }

        /// <summary>
        /// Returns true only when the line item may be added. A confirmation for zero quantity,
        /// zero price or a nonstandard unit that is answered other than Yes returns false at once.
        /// Missing article, missing exemption statement, a discount over 100% or a missing unit are
        /// collected and shown together at the end. Any exception returns false without a message.
        /// </summary>
        private bool ValidacijaStavke() {
            try {
                var listaGreski = new StringBuilder();
                if (txtArtikl.SelectedItem == null) {
                    listaGreski.AppendLine("Potrebno je odabrati artikl!");
                }
                if (txtKolicina.ValueAsDcm == 0 && NXControlLibrary.UserControls.NXMsgBox.Show("Jeste li sigurni da je količina 0?", "Količina?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No) {
                    return false;
                }
                // The exemption statement is required only when the exemption box is checked; an
                // unchecked or indeterminate box skips the check.
                if (txtOslobPoreza.IsChecked.HasValue) {
                    if (txtOslobPoreza.IsChecked.Value == true) {
                        if (txtIzjavaOslob.SelectedItem == null) {
                            listaGreski.AppendLine("Potrebno je odabrati izjavu oslobođenja!");
                        }
                    }
                }
                if (txtPopustPostotak.ValueAsDcm > 100) {
                    listaGreski.AppendLine("Nije dozvoljen popust veći od 100%!");
                }
                if (txtJedMjere.SelectedItem == null) {
                    listaGreski.AppendLine("Potrebno je odabrati jedinicu mjere!");
                }
                else {
                    var str = (txtJedMjere.SelectedItem as eRacunJedinicaMjere).SkraceniNaziv.ToString();
                    // The unit's short name is compared with Oznaka in the list from
                    // ObvezneJedMjere.GetObvezneJedMjere(). A unit not in that list needs an
                    // explicit Yes to continue.
                    if (ObvezneJedMjere.GetObvezneJedMjere().Where(x => x.Oznaka == str).FirstOrDefault() == null) {
                        if (NXControlLibrary.UserControls.NXMsgBox.Show("Program je detektirao da koristite jedinicu mjere koja nije unutar liste standardnih oznaka eRačuna, jeste li sigurni da želite nastaviti. Vaš račun može biti neispravan?", "Nastaviti?", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes) {
                            return false;
                        }
                    }
                }
                if (txtCijena.ValueAsDcm == 0 && NXControlLibrary.UserControls.NXMsgBox.Show("Jeste li sigurni da je cijena 0?", "Cijena?", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No) {
                    return false;
                }
                if (listaGreski.Length > 0) {
                    NXControlLibrary.UserControls.NXMsgBox.Show("Podaci stavke nisu ispravni: " + listaGreski.ToString(), "Podaci stavke?", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                return false;
            }
        }

        /// <summary>
        /// Removes the grid's selected item from stavkePreSave and recomputes totals. With nothing
        /// selected, stavka is null, Remove does nothing and the grid is only rebound.
        /// </summary>
        private void btnIzbrisi_Click(object sender, RoutedEventArgs e) {
            try {
                var stavka = dgStavke.CustDataGrid.SelectedItem as eRacunDokumentStavke;
                stavkePreSave.Remove(stavka);
                dgStavke.CustDataGrid.ItemsSource = null;
                dgStavke.CustDataGrid.ItemsSource = stavkePreSave;
                RefreshTotal();
            }
            catch (Exception ex) {
                NXControlLibrary.UserControls.NXMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Saves the invoice in two steps after ValidacijaRacuna passes. First it writes a header
        /// built from the form and gets back its Id, then it stamps that Id on every pending item
        /// and writes the items as one list. The message shown depends on the boolean returned by
        /// the item write. Exceptions, including a null header Id, are shown as an error.
        /// </summary>
        private void btnSpremiRacun_Click(object sender, RoutedEventArgs e) {
            try {
                if (!ValidacijaRacuna())
                    return;
                // The first business subject returned is used as the issuer, and only its
                // Mjesto_Id goes into the header. With none present, the place of issue is left
                // unset.
                var listaPos = DSPoslovniSubjekti.GetAll().ToList();
                PoslovniSubjekt trenutni = null;
                if (listaPos.Count > 0) {
                    trenutni = listaPos[0];
                }
                eRacunDokumentZaglavlje novoZaglavlje = new eRacunDokumentZaglavlje();
                novoZaglavlje.Aktivan = true;
                novoZaglavlje.BrojDokumenta = txtRacunBroj.Text;
                // The .Value reads on the date pickers rely on ValidacijaRacuna having required
                // the invoice, due and delivery dates.
                novoZaglavlje.DatumDokument = txtDatumRacuna.SelectedDate.Value;
                novoZaglavlje.DatumDospijeca = txtDatumDospijeca.SelectedDate.Value;
                novoZaglavlje.DatumIsporuke = txtDatumisporuke.SelectedDate.Value;
                if (trenutni != null) {
                    novoZaglavlje.DokumentMjestoIzdavanja_Id = trenutni.Mjesto_Id;
                }
                novoZaglavlje.DokumentRobno_Id = dokRobno.Id;
                novoZaglavlje.Fakturirao = ERacunStatic.evvarenUser.KorisnikImePrezime;
                novoZaglavlje.GodinaDokument = txtDatumRacuna.SelectedDate.Value.Year;
                novoZaglavlje.MjesecDokument = txtDatumRacuna.SelectedDate.Value.Month;
                novoZaglavlje.Partner_Id = (int)txtPartnerNaziv.SelectedValue;
                novoZaglavlje.RbrDokumenta = GetBrojDokumentaFiltriran();
                novoZaglavlje.IznosPredujma = txtPredujam.ValueAsDcm;
                novoZaglavlje.DokumentOznaka = "";
                // An empty note is stored as "-", so Napomena is never saved as an empty string.
                novoZaglavlje.Napomena = txtNapomena.Text == string.Empty ? "-" : txtNapomena.Text;
                var novIdZaglavlje = DSRobnoData.AddZaglavljeDokumentaAndReturnID(novoZaglavlje);

                foreach (var item in stavkePreSave) {
                    // The items are added to the header only after the header has been written,
                    // because its Id exists only after that call.
                    item.DokumentZaglavlje_Id = novIdZaglavlje.Value;
                }
                var b = DSRobnoData.AddDokumentStavkeList(stavkePreSave);

                if (b) {
                    NXControlLibrary.UserControls.NXMsgBox.Show("Račun uspješno spremljen!", "Račun!", MessageBoxButton.OK, MessageBoxImage.Information);

                }
                else {
                    NXControlLibrary.UserControls.NXMsgBox.Show("Račun nije uspješno spremljen!", "Račun!", MessageBoxButton.OK, MessageBoxImage.Error);

                }
            }
            catch (Exception ex) {
                NXControlLibrary.UserControls.NXMsgBox.Show("Greška! " + ex.Message, "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        /// <summary>
        /// Checks the invoice as a whole before saving or sending. Each failed rule adds a line to
        /// one message, shown once at the end, and the method returns false. Any other exception is
        /// written to the console and also returns false.
        /// </summary>
        private bool ValidacijaRacuna() {
            try {
                var listaGreski = new StringBuilder();
                try {
                    // The invoice total is read back from its label by taking the text before the
                    // first space, which is the N2-formatted number, and parsing it with the
                    // current culture. If that parse fails, the down-payment check is skipped and
                    // not counted as an error.
                    if (txtPredujam.ValueAsDcm > Convert.ToDecimal(lblIznosRacuna.Text.Split(' ')[0])) {
                        listaGreski.AppendLine("Iznos predujma ne može biti veći od ukupnog iznosa računa!");
                    }
                }
                catch (Exception ex) {
                    Console.WriteLine("Greška:" + ex.Message);
                }
                if (!txtDatumDospijeca.SelectedDate.HasValue) {
                    listaGreski.AppendLine("Potrebno je odabrati datum dospijeća!");
                }
                if (!txtDatumPDV.SelectedDate.HasValue) {
                    listaGreski.AppendLine("Potrebno je odabrati datum PDV-a!");
                }
                // When the attachment box is checked, the chosen invoice file must exist and have
                // a .pdf extension, compared case-insensitively. Both rules are checked, so a
                // missing non-PDF path adds two lines.
                if (txtImamPrivitakRacun.IsChecked.HasValue) {
                    if (txtImamPrivitakRacun.IsChecked.Value == true)
                        if (File.Exists(pathCustomRacun) == false) {
                            listaGreski.AppendLine("Potrebno je odabrati datoteku računa u privitak!");
                        }
                }
                if (txtImamPrivitakRacun.IsChecked.HasValue) {
                    if (txtImamPrivitakRacun.IsChecked.Value == true)
                        if (Path.GetExtension(pathCustomRacun).ToLower() != ".pdf") {
                            listaGreski.AppendLine("Potrebno je odabrati PDF datoteku računa u privitak!");
                        }
                }
                if (txtPartnerNaziv.SelectedItem != null) {
                    var tp = (txtPartnerNaziv.SelectedItem as Partner);
                    // An email address is required only when ERacunStatic.UseFINAService is false.
                    if (ERacunStatic.UseFINAService == false) {
                        if (tp.Email == null || tp.Email.Trim() == "") {
                            listaGreski.AppendLine("Odabrani partner nema upisanu email adresu!");
                        }
                    }
                    // These checks compare with "" only, so a null OIB, Adresa or PDVBroj does not
                    // add these messages.
                    if (tp.OIB == "") {
                        listaGreski.AppendLine("Odabrani partern nema upisan OIB!");
                    }
                    if (tp.Adresa == "") {
                        listaGreski.AppendLine("Partner nema upisanu adresu!");
                    }
                    if (tp.OIB == "" && tp.PDVBroj == "") {
                        listaGreski.AppendLine("Partner mora imati upisan ili OIB ili PDV broj!");
                    }
                }
                if (!txtDatumRacuna.SelectedDate.HasValue) {
                    listaGreski.AppendLine("Potrebno je odabrati datum računa!");
                }
                if (!txtDatumisporuke.SelectedDate.HasValue) {
                    listaGreski.AppendLine("Potrebno je odabrati datum isporuke!");
                }
                if (txtPoslSubjektRacun.SelectedIndex == -1 || txtPoslSubjektRacun.SelectedItem == null) {
                    listaGreski.AppendLine("Potrebno je odabrati IBAN!");
                }
                if (txtRacunBroj.Text == string.Empty) {
                    listaGreski.AppendLine("Potrebno je upisati broj računa!");
                }
                // Spaces are removed first. The bracket opens with ^, so it matches any character
                // outside the listed set: the listed letters (including ć, č, đ, š, ž), digits,
                // and - _ + \ / ^. Example: "12-ab/3" passes, while "12.5" fails because of the
                // dot.
                if (Regex.IsMatch(txtRacunBroj.Text.Replace(" ", ""), @"[^a^+^b^+^c^+^ć^+^č^+^d^+^đ^+^e^+^f^+^g^+^h^+^i^+^j^+^k^+^l^+^m^+^n^+^o^+^p^+^r^+^s^+^š^+^t^+^u^+^v^+^z^+^ž^+^x^+^y^+^q^+^w^+^A^+^B^+^C^+^Ć^+^Č^+^D^+^Đ^+^E^+^F^+^G^+^H^+^I^+^J^+^K^+^L^+^M^+^N^+^O^+^P^+^R^+^S^+^Š^+^T^+^U^+^V^+^Z^+^X^+^Y^+^Q^+^W^+^0-9^+^\-^+^_^+^+^\\^+^/^]")) {
                    listaGreski.AppendLine("Broj računa nije ispravan!");
                }
                if (txtPartnerNaziv.SelectedIndex == -1 || txtPartnerNaziv.SelectedItem == null) {
                    listaGreski.AppendLine("Potrebno je odabrati partnera!");
                }
                // At least one line item must be entered before the invoice can be saved or sent.
                if (stavkePreSave.Count == 0) {
                    listaGreski.AppendLine("Potrebno je unijeti barem 1 stavku računa!");
                }
                if (listaGreski.Length > 0) {
                    NXControlLibrary.UserControls.NXMsgBox.Show("Neki od podataka nedostaju ili nisu ispravni! " + listaGreski.ToString(), "Podaci!", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex) {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Clears the form for a new invoice. It replaces stavkePreSave and the attachment list
        /// with new empty lists, sets the three dates to today and restores the default unit of
        /// measure when osnovna is set. Totals are recomputed after ResetDataTxt, so the labels
        /// show zero for the empty list before a new document number is fetched and focus goes to
        /// the partner code.
        /// </summary>
        private void ResetRacun() {
            try {
                txtArtikl.SelectedItem = null;
                txtArtikl.SelectedIndex = -1;
                stavkePreSave = new List<eRacunDokumentStavke>();
                txtDatumDospijeca.SelectedDate = DateTime.Today;
                txtDatumisporuke.SelectedDate = DateTime.Today;
                txtDatumRacuna.SelectedDate = DateTime.Today;
                txtRacunBroj.Text = "";
                dgStavke.CustDataGrid.ItemsSource = stavkePreSave;
                // The attachment counter on the button is reset together with the list so that it
                // shows zero.
                ListaAttachment = new List<eRacunAPI.AttachmentIn>();
                btnPrivici.Content = "Privitak / ci [0]";

                txtOznakaNarudzbe.Text = "";
                if (osnovna != null) {
                    txtJedMjere.SelectedValue = osnovna.Id;
                }
                ResetDataTxt();
                RefreshTotal();
                GetNewBrojDokumenta();
                txtPartnerSifra.Focus();

            }
            catch (Exception ex) {
                NXControlLibrary.UserControls.NXMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Starts sending the invoice on bwPosaljiRacun after validation, with a loading overlay
        /// whose text depends on odobrenje. The overlay is hidden again if starting the worker
        /// throws, for example when it is already busy.
        /// </summary>
        private void btnPosalji_Click(object sender, RoutedEventArgs e) {
            try {
                // The success flag is cleared before each send, so a success from an earlier send
                // cannot make the completion handler start a new invoice.
                uspjesnoPoslanPrethodni = false;
                if (!ValidacijaRacuna())
                    return;
                if (odobrenje) {
                    NXLoad.Show("Šaljem eOdobrenje " + txtRacunBroj.Text + " ...Pričekajte molim..", false, true, false);
                }
                else {
                    NXLoad.Show("Šaljem račun " + txtRacunBroj.Text + " ...Pričekajte molim..", false, true, false);
                }
                bwPosaljiRacun.RunWorkerAsync();
            }
            catch {
                NXLoad.Hide();
            }
        }

        /// <summary>
        /// Hides the loading overlay when the send worker finishes, and calls NoviRacun only if
        /// uspjesnoPoslanPrethodni is true at that point.
        /// </summary>
        private void Bw_RunWorkerCompleted1(object sender, RunWorkerCompletedEventArgs e) {
            NXLoad.Hide();
            if (uspjesnoPoslanPrethodni) {
                NoviRacun();
            }
        }
    }
}
