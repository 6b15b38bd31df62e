using NX.Engine;
using NXMessageBox;
using Evvaren.Strings.Messages;
using Evvaren.Views.MaticniPodaci.DataPanels;
using System.ComponentModel;
using System.Windows.Controls;
using ZalnotecAppTextBox;
using QuavaRo;
using static QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum;

namespace Evvaren.Views.MaticniPodaci
{
    /// <summary>
    /// Interaction logic for WMaticni.xaml
    /// </summary>
    public partial class WMaticni : UserControl, INotifyPropertyChanged
    {
        #region private_variables


        private EvvarenMaticni _mat;


        /// <summary>
        /// Obrada
        /// </summary>
        private UserControl obrada;

        #endregion

        private void FocusMainTextBoxForData()
        {
            switch (_mat)
            {
                default:
                    break;
                case EvvarenMaticni.Banke:
                    DPBanke banke = obrada as DPBanke;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)banke.Ime_banke).Focus();
                    }));
                    break;
                case EvvarenMaticni.PoreznaMjesta:
                    DPPoreznoMjesto poreznoMjesto = obrada as DPPoreznoMjesto;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)poreznoMjesto.Oznaka).Focus();
                    }));
                    break;
                case EvvarenMaticni.PorezneIspostave:
                    DPPoreznaIspostava poreznaIspostava = obrada as DPPoreznaIspostava;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)poreznaIspostava.Ispostava_naziv).Focus();
                    }));
                    break;
                case EvvarenMaticni.Drzave:
                    DPDrzave drzave = obrada as DPDrzave;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Placeholder)drzave.Oznaka_drzave).Focus();
                    }));
                    break;
                case EvvarenMaticni.Mjesta:
                    DPMjesta mjesta = obrada as DPMjesta;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)mjesta.Oznaka_mjesta).Focus();
                    }));
                    break;
                case EvvarenMaticni.PorezneStope:
                    DPPorezneStope porezneStope = obrada as DPPorezneStope;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)porezneStope.Oznaka_stope).Focus();
                    }));
                    break;
                case EvvarenMaticni.MjestaTroska:
                    DPMjestaTroska mjestaTroska = obrada as DPMjestaTroska;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)mjestaTroska.Oznaka_mjesta).Focus();
                    }));
                    break;
                case EvvarenMaticni.PoslovniSubjekti:
                    DPPoslovniSubjekti poslovniSubjekti = obrada as DPPoslovniSubjekti;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Placeholder)poslovniSubjekti.Naziv).Focus();
                    }));
                    break;
                case EvvarenMaticni.TecajneListeZagBanke:
                    DPTecZagBanke tecZagBanke = obrada as DPTecZagBanke;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)tecZagBanke.Tecaj).Focus();
                    }));
                    break;
                case EvvarenMaticni.Partneri:
                    DPPartneri partneri = obrada as DPPartneri;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Placeholder)partneri.Naziv).Focus();
                    }));
                    break;
                case EvvarenMaticni.GrupePartnera:
                    DPPartnerGrupe partnerGrupe = obrada as DPPartnerGrupe;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)partnerGrupe.Oznaka_grupe).Focus();
                    }));
                    break;
                case EvvarenMaticni.PartnerGrupa_Partneri:
                    DPPartnerGrupe_Partneri partnerGrupePartneri = obrada as DPPartnerGrupe_Partneri;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)partnerGrupePartneri.Partner_sifra).Focus();
                    }));
                    break;
                case EvvarenMaticni.PartnerKontakti:
                    DPPartnerKontakti partnerKontakti = obrada as DPPartnerKontakti;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)partnerKontakti.Partner_sifra).Focus();
                    }));
                    break;
                case EvvarenMaticni.PartnerLokacije:
                    DPPartnerLokacije partnerLokacije = obrada as DPPartnerLokacije;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)partnerLokacije.Partner_sifra).Focus();
                    }));
                    break;
                case EvvarenMaticni.PartnerRacuni:
                    DPPartnerRacuni partnerRacuni = obrada as DPPartnerRacuni;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)partnerRacuni.Partner_sifra).Focus();
                    }));
                    break;
                case EvvarenMaticni.TecajneListe:
                    DPTecajnaLista tecajnaLista = obrada as DPTecajnaLista;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)tecajnaLista.Tecajna_lista_oznaka).Focus();
                    }));
                    break;
                case EvvarenMaticni.TecajneListeMaster:
                    DPTecajnaListaMaster tecajnaListaMaster = obrada as DPTecajnaListaMaster;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)tecajnaListaMaster.Tecajna_lista_oznaka).Focus();
                    }));
                    break;
                case EvvarenMaticni.KategorijePoreza:
                    DPKategorijePoreza kategorijePoreza = obrada as DPKategorijePoreza;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)kategorijePoreza.Kategorija_naziv).Focus();
                    }));
                    break;
                case EvvarenMaticni.Valute:
                    DPValute valute = obrada as DPValute;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)valute.Naziv_valute).Focus();
                    }));
                    break;
                case EvvarenMaticni.Funkcije:
                    DPFunkcije funkcije = obrada as DPFunkcije;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)funkcije.Funkcija_opis).Focus();
                    }));
                    break;
                case EvvarenMaticni.RadnaMjesta:
                    DPRadnoMjesto radnoMjesto = obrada as DPRadnoMjesto;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)radnoMjesto.Oznaka_radnog_mjesta).Focus();
                    }));
                    break;
                case EvvarenMaticni.OrganizacijskeJedinice:
                    DPOrganizacijskeJedinice organizacijskeJedinice = obrada as DPOrganizacijskeJedinice;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)organizacijskeJedinice.Naziv_org_jedinice).Focus();
                    }));
                    break;
                case EvvarenMaticni.PoslovniSubbjektRacuni:
                    DPPoslovniSubRacun poslovniSubRacun = obrada as DPPoslovniSubRacun;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)poslovniSubRacun.Broj_racuna).Focus();
                    }));
                    break;
                case EvvarenMaticni.Djelatnici:
                    DPDjelatnik djelatnik = obrada as DPDjelatnik;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)djelatnik.Sifra_djelatnika).Focus();
                    }));
                    break;
                case EvvarenMaticni.ValuteApoeni:
                    DPValutaApoeni valutaApoeni = obrada as DPValutaApoeni;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        ((TextBox_Obavezno)valutaApoeni.Oznaka_apoena).Focus();
                    }));
                    break;
            }
        }
    }
}
