/*
 * Code-behind for a WPF user control that edits partner fields. On construction it fills the place
 * combo and the accounting-document combo through the DSMjesta and DSDokumenti services, and binds
 * a fixed three-item invoice-type list. Pressing Return in the place combo builds a WMaticni place
 * window, with the typed text when nothing matched, and stores it in DSMjesta._popupMjestoNew. The
 * code-suggestion button proposes the next free partner code and writes it into txtSifra. It
 * counts up either from the last code kept in application settings or from the highest numeric
 * code among active partners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataEvvarenMain;
using Evvaren;
using DataServiceMaticni;
using HelpManager.HelpBussinessClasses;
using QuavaRo.VizitMaticniEnums;
using NXControlLibrary.UserControls;
using VizitUserData;
using HelpManager;
using DataEvvarenMaster;
using DataServiceFinancijsko;

namespace Evvaren.Views.MaticniPodaci.DataPanels
{
    public partial class DPPartneri : UserControl
    {
        List<Mjesto> lista = new List<Mjesto>();
        /// <summary>
        /// Fixed item source for txtVrstaRacuna; the first entry, built from two empty strings,
        /// gives the combo a blank choice alongside R1 and R2.
        /// </summary>
        List<BVrstaRacuna> vrstaRacList = new List<BVrstaRacuna>();
        List<DataEvvarenMain.Dokument> knjigDokumenti = new List<DataEvvarenMain.Dokument>();

        /// <summary>
        /// Exposes the root grid declared in XAML so that code outside the control can reach it.
        /// </summary>
        public Grid DPPartneriGrid
        {
            get { return dpPartneriGrid; }
            set { dpPartneriGrid = value; }
        }

        public DPPartneri()
        {
            InitializeComponent();
            // InitializeComponent must run before these calls, since they hand the XAML-created
            // combos and buttons to the services.
            GetMjesta();
            GetKnjigovodstveniDokumenti();
            vrstaRacList.Add(new BVrstaRacuna("", ""));
            vrstaRacList.Add(new BVrstaRacuna("R1", "1"));
            vrstaRacList.Add(new BVrstaRacuna("R2", "2"));

            txtVrstaRacuna.ItemsSource = vrstaRacList;
            txtVrstaRacuna.DisplayMemberPath = "Naziv";
        }

        private void NXTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {


        }

        private void txtMjesto_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Return with unmatched text takes the new-place path carrying the typed name as
            // zadnjiNaziv. Return on an empty combo takes the second branch. A matched selection
            // or any other key does nothing.
            if (e.Key == Key.Return && txtNazivMjesta.Text != string.Empty && txtNazivMjesta.SelectedItem == null)
            {
                Int32 tipWindowa = (Int32)VizitMaticniEnum.EvvarenMaticni.Mjesta;
                bool popupWinowState = true;
                String zadnjiNaziv = txtNazivMjesta.Text;
                // The window is assigned to the static DSMjesta._popupMjestoNew, replacing any
                // earlier one; this handler does not show it itself.
                DSMjesta._popupMjestoNew = new NXControlLibrary.UserControls.NXWindow((new WMaticni((VizitMaticniEnum.EvvarenMaticni)tipWindowa, popupWinowState, null, null, null, false, true, zadnjiNaziv, true)), true, "1");
            }
            else if(e.Key == Key.Return && txtNazivMjesta.Text == string.Empty)
            {
                // Same place window, but with an empty name and the seventh flag false, unlike the
                // branch above.
                DSMjesta._popupMjestoNew = new NXControlLibrary.UserControls.NXWindow((new WMaticni(VizitMaticniEnum.EvvarenMaticni.Mjesta, true, null, null, null, false, false, "", true)), true, "1");
            }

        }

        /// <summary>
        /// Metoda koja dohvaca sva mjesta i dovodi ih u txtComboBox mjesta
        /// </summary>
        public void GetMjesta()
        {
            //poziv novog prozora koji se poziva u sljedecoj metodi i na kraju metode poziva se metoda iz Mjesta servisa

            Int32 tipWindowa = (Int32)VizitMaticniEnum.EvvarenMaticni.Mjesta;
            bool popupWinowState = true;
            NXControlLibrary.UserControls.NXWindow _popupWindowNew;
            NXControlLibrary.UserControls.NXWindow _popupWinow;
            String zadnjiNaziv = txtNazivMjesta.Text;
            // Both windows are built up front and handed to DSMjesta.GetForCombo together with the
            // combo and add button. zadnjiNaziv is read from the combo at this moment, so during
            // construction it holds only the text set in XAML.
            _popupWindowNew = new NXControlLibrary.UserControls.NXWindow((new WMaticni((VizitMaticniEnum.EvvarenMaticni)tipWindowa, popupWinowState, null, null, null, false, true, zadnjiNaziv, true)), true, "1");
            _popupWinow = new NXControlLibrary.UserControls.NXWindow((new WMaticni(VizitMaticniEnum.EvvarenMaticni.Mjesta, true, null, null, null, false, false, "", true)), true, "1");
            DSMjesta.GetForCombo(txtNazivMjesta, btnAddMjesto, _popupWinow, _popupWindowNew);
        }

        public void GetKnjigovodstveniDokumenti()
        {
            // The service receives the clear button along with the combo; the click handler below
            // clears the choice by setting SelectedItem to null.
            DSDokumenti.GetForCombo(txtKnjigDokument, btnPonistiKnjigDok);
        }

        public void btnPonistiKnjigDokument_Click(object sender, RoutedEventArgs e)
        {
            txtKnjigDokument.SelectedItem = null;
        }

        public void btnPredloziSifru_Click(object sender, RoutedEventArgs e)
        {
            // prvo pokusaj doci do zadnje sifre iz postavki
            String maxSifra = "";
            try
            {
                // The first static context with a non-null user supplies the settings, checked in
                // this fixed order. If none has a user, or reading throws, maxSifra stays empty
                // and the database scan in the else branch is used.
                if (EvvarenStatic.evvarenUser != null)
                {
                    maxSifra = (EvvarenStatic.evvarenPostavke.PostavkeAplikacije.ZadnjaSifraPartnera == null ? "" : EvvarenStatic.evvarenPostavke.PostavkeAplikacije.ZadnjaSifraPartnera);
                }
                else if (ProtokolStatic.evvarenUser != null)
                {
                    maxSifra = (ProtokolStatic.evvarenPostavke.PostavkeAplikacije.ZadnjaSifraPartnera == null ? "" : ProtokolStatic.evvarenPostavke.PostavkeAplikacije.ZadnjaSifraPartnera);
                }
                else if (ERacunStatic.evvarenUser != null)
                {
                    maxSifra = (ERacunStatic.evvarenPostavke.PostavkeAplikacije.ZadnjaSifraPartnera == null ? "" : ERacunStatic.evvarenPostavke.PostavkeAplikacije.ZadnjaSifraPartnera);
                }
                else if (HRStatic.evvarenUser != null)
                {
                    maxSifra = (HRStatic.evvarenPostavke.PostavkeAplikacije.ZadnjaSifraPartnera == null ? "" : HRStatic.evvarenPostavke.PostavkeAplikacije.ZadnjaSifraPartnera);
                }
                else if (PutniNaloziStatic.evvarenUser != null)
                {
                    maxSifra = (PutniNaloziStatic.evvarenPostavke.PostavkeAplikacije.ZadnjaSifraPartnera == null ? "" : PutniNaloziStatic.evvarenPostavke.PostavkeAplikacije.ZadnjaSifraPartnera);
                }
            }
            catch (Exception ex)
            {
                // Errors while reading settings only reach the console; the user sees nothing and
                // the database path follows.
                Console.WriteLine("Greška:" + ex.Message);
            }

            if (maxSifra != "")
            {
                // The stored code's length becomes the zero-padding width, so leading zeros
                // survive: "0042" gives width 4 and parses to 42.
                int lenghtSifre = maxSifra.Count();
                int sifraMaxBroj = -1;
                if (!int.TryParse(maxSifra, out sifraMaxBroj))
                {
                    NXMsgBox.ShowError("Vaša unešena zadnja šifra partnera u postavkama nije ispravna! Program ne može predložiti slijedeću šifru partnera!", "Greška!", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // provjeri da zadnja iz postavki nije vec na firmi u bazi
                bool exists = false;
                String sifraStringIzPostavki = "";
                using (EvvarenDataContext ctx = new EvvarenDataContext(true))
                {
                    // Counts upward until no active partner has the candidate code once spaces are
                    // trimmed: with "0042", 0043 is tried first, then 0044 if taken, and so on.
                    // Codes of inactive partners are not treated as taken. exists turns true once
                    // a free code is found; a query error breaks out and leaves txtSifra
                    // unchanged.
                    while (false == exists)
                    {
                        try
                        {
                            // Format "D" with a width pads but never truncates: 9999 + 1 at width
                            // 4 gives "10000".
                            String potSifra = (sifraMaxBroj + 1).ToString("D" + lenghtSifre.ToString());
                            if (ctx.Partner.Where(x => x.Aktivan == true && x.Sifra.Trim() == potSifra).FirstOrDefault() == null)
                            {
                                sifraStringIzPostavki = potSifra;
                                exists = true;
                            }
                            else
                            {
                                sifraMaxBroj++;
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Greška:" + ex.Message);
                            break;
                        }
                    }
                }

                if (exists == true)
                {

                    // Only a code the loop found free is written.
                    txtSifra.Text = sifraStringIzPostavki;
                }
            }
            else
            {
                // No usable setting, so the next code is derived from the partners in the
                // database, with width 4 as the default when no length can be read.
                string sifra = string.Empty;
                string maxSifraKupcDob = string.Empty;
                Int32 lenghtSifre = 4;

                using (EvvarenDataContext contextCPP = new EvvarenDataContext(true))
                {
                    // uzmi prvo maksimalni broj
                    sifra = "";
                    int tempMaxNum = 0;
                    // Active partners are loaded into memory and each code is parsed. A code that
                    // does not parse sets numerika to 0, so only codes above zero can become the
                    // maximum. sifra keeps the original string with its leading zeros.
                    foreach (var partner in contextCPP.Partner.Where(x => x.Aktivan == true).ToList())
                    {
                        try
                        {
                            int numerika = -1;
                            int.TryParse(partner.Sifra, out numerika);
                            if (numerika != -1 && numerika > tempMaxNum)
                            {
                                tempMaxNum = numerika;// pronadi najveci broj u cijelom nizu sifri partnera
                                sifra = partner.Sifra; // to je maksimalna sifra
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Greška:" + ex.Message);
                        }
                    }

                    // With no positive numeric code, the code falls back to the string maximum,
                    // which compares text, so "P0024" beats "P0019".
                    if (tempMaxNum == 0)
                    {
                        sifra = contextCPP.Partner.Where(x => x.Aktivan == true).Max(x => x.Sifra);
                    }


                    if (sifra != null && sifra != "")
                    {
                        try
                        {
                            int prvaMaxBrojka = -1;
                            int.TryParse(sifra, out prvaMaxBrojka);
                            if (prvaMaxBrojka != -1)
                            {
                                // Width is the code with the number's digits removed, plus those
                                // digits: "0042" minus "42" leaves "00", and 2 + 2 gives 4.
                                lenghtSifre = sifra.Replace(prvaMaxBrojka.ToString(), "").Length + prvaMaxBrojka.ToString().Length; //pogledaj koja je duljina te sifre, da se sljedeca trazena dolje uzme u obzir za padanje na ostatak cijifara koje najvise idu
                            }

                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Greška:" + ex.Message);
                        }

                        // Second-highest code by string order, used below to pass over an outlying
                        // maximum; every partner sharing sifra is excluded.
                        maxSifraKupcDob = contextCPP.Partner.Where(x => x.Aktivan == true && x.Sifra != sifra).Max(x => x.Sifra);//malo manji broj maksimalna sifra, mozda npr P0019 dok je maksimalna P0024, uzima se prazno mozda ako P0024 je unesen a nema 25
                    }



                }

                Int32 maxSifraKupcDobNumber = 0;
                int.TryParse(maxSifraKupcDob, out maxSifraKupcDobNumber);
                Int32 sifraNumber;
                // t is true only when the chosen maximum is wholly numeric; a failed parse of
                // maxSifraKupcDob leaves its number at 0.
                Boolean t = Int32.TryParse(sifra, out sifraNumber);

                if (t) //ukoliko uspijem tjedob=sifra pretvoriti u brojku i ako je zadnja sifra velika zbog imports google,hr barkoda onda 
                {
                    bool changed = false;
                    try
                    {
                        //zbog zadnje upisane sifre provjeravamo oba puta
                        if (sifraNumber - maxSifraKupcDobNumber > 1000)//izbacena sifra velikih brojeva stvorena pomocu google integracije, jer su te brojke velikih brojeva na kraju, da ne uzme tu sifru
                        {
                            // Example: maximum "5000123" and next code "0042" differ by more than
                            // 1000, so the proposal is 43 padded to the maximum's width 7, giving
                            // "0000043".
                            String novasifra = (maxSifraKupcDobNumber + 1).ToString("D" + lenghtSifre.ToString());
                            txtSifra.Text = novasifra;
                            changed = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Greška:" + ex.Message);
                    }

                    if (changed == false)
                    {
                        // Otherwise the proposal is the maximum plus one at the same width: "0042"
                        // gives "0043". This also runs if the outlier branch threw before setting
                        // changed.
                        String novasifra = (sifraNumber + 1).ToString("D" + lenghtSifre.ToString());
                        txtSifra.Text = novasifra;
                    }

                }


                else if (NXMsgBox.Show("Prema bazi, maksimalna šifra nije brojčana, program može ponuditi dosadašnju maksimalnu šifru, koju je potrebno modificirati. da li želite da program ponudi zadnju maksimalnu šifru?", "Vizit", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    // The non-numeric maximum is copied in unchanged only when the user answers
                    // Yes, for manual editing; on No the field is left as it was.
                    txtSifra.Text = sifra;
                }
            }
        }
    }
}
