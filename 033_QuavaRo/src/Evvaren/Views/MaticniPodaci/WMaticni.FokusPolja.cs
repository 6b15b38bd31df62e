/*
 * Moves keyboard focus to the first entry text box of whichever data panel the control is
 * currently showing. `FocusMainTextBoxForData` reads `_mat` to learn which kind of master data is
 * open. It casts the shared `obrada` panel to that kind's panel type and queues a `Focus` call on
 * one chosen text box through the control's `Dispatcher`. It relies on `_mat` and `obrada` having
 * been set to agree with each other before it is called. The focus change happens later, after the
 * method has returned.
 */
using Evvaren.Views.MaticniPodaci.DataPanels;
using System.ComponentModel;
using System.Windows.Controls;
using QuavaRo;
using static QuavaRo.VizitMaticniEnums.VizitMaticniEnum;

namespace Evvaren.Views.MaticniPodaci
{
    /// <summary>
    /// Interaction logic for WMaticni.xaml
    /// </summary>
    public partial class WMaticni : UserControl, INotifyPropertyChanged
    {


        /// <summary>
        /// Returns at once and leaves focus unchanged at that point; the real focus change runs
        /// later on the UI thread. Every handled case follows the same steps: an `as` cast of
        /// `obrada` to the panel type for `_mat`, then a deferred `Focus` call on one named text
        /// box. The cast succeeds only if `obrada` really holds that panel type, so callers must
        /// assign the matching panel before calling.
        /// </summary>
        private void FocusMainTextBoxForData()
        {
            // Each enum value maps to exactly one panel type and one text box, so adding a new
            // master-data kind needs its own case here naming both.
            switch (_mat)
            {
                // Any value without a case ends up here and nothing is focused. In C# the
                // `default` label is chosen only after every case fails to match, so its place at
                // the top of the switch does not change the result.
                default:
                    break;
                case EvvarenMaticni.Banke:
                    DPBanke banke = obrada as DPBanke;
                    // `BeginInvoke` at `Input` priority defers the call: work already queued at
                    // higher priorities, such as data binding, layout, rendering and `Loaded`
                    // handling, runs first. A direct `Focus` call could run before the freshly
                    // shown panel is laid out and visible, and WPF does not give focus to an
                    // element that is not yet visible. The delegate captures the local `banke`, so
                    // it focuses the panel cast at call time even if `obrada` is reassigned before
                    // the dispatcher runs it.
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        banke.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.PoreznaMjesta:
                    DPPoreznoMjesto poreznoMjesto = obrada as DPPoreznoMjesto;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        poreznoMjesto.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.PorezneIspostave:
                    DPPoreznaIspostava poreznaIspostava = obrada as DPPoreznaIspostava;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        poreznaIspostava.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.Drzave:
                    DPDrzave drzave = obrada as DPDrzave;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        drzave.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.Mjesta:
                    DPMjesta mjesta = obrada as DPMjesta;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        mjesta.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.PorezneStope:
                    DPPorezneStope porezneStope = obrada as DPPorezneStope;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        porezneStope.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.MjestaTroska:
                    // Unlike most kinds, this panel starts on its code field (`txtSifra`) rather
                    // than a name field.
                    DPMjestaTroska mjestaTroska = obrada as DPMjestaTroska;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        // The code box is the first field for this kind, so this is where the user
                        // starts typing.
                        mjestaTroska.txtSifra.Focus();
                    }));
                    break;
                case EvvarenMaticni.PoslovniSubjekti:
                    DPPoslovniSubjekti poslovniSubjekti = obrada as DPPoslovniSubjekti;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        poslovniSubjekti.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.TecajneListeZagBanke:
                    DPTecZagBanke tecZagBanke = obrada as DPTecZagBanke;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        // For this kind, focus goes to the bank field `txtBanke`, since the panel
                        // has no name box to start from.
                        tecZagBanke.txtBanke.Focus();
                    }));
                    break;
                case EvvarenMaticni.Partneri:
                    DPPartneri partneri = obrada as DPPartneri;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        partneri.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.GrupePartnera:
                    DPPartnerGrupe partnerGrupe = obrada as DPPartnerGrupe;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        partnerGrupe.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.PartnerGrupa_Partneri:
                    DPPartnerGrupe_Partneri partnerGrupePartneri = obrada as DPPartnerGrupe_Partneri;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        // Focus goes to the partner group field (`txtPartnerGrupa`), the first
                        // field the panel fills in for this link record.
                        partnerGrupePartneri.txtPartnerGrupa.Focus();
                    }));
                    break;
                case EvvarenMaticni.PartnerKontakti:
                    DPPartnerKontakti partnerKontakti = obrada as DPPartnerKontakti;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        partnerKontakti.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.PartnerLokacije:
                    DPPartnerLokacije partnerLokacije = obrada as DPPartnerLokacije;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        // Like `MjestaTroska`, this panel starts on its code field rather than a
                        // name field.
                        partnerLokacije.txtSifra.Focus();
                    }));
                    break;
                case EvvarenMaticni.PartnerRacuni:
                    DPPartnerRacuni partnerRacuni = obrada as DPPartnerRacuni;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        partnerRacuni.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.TecajneListe:
                    DPTecajnaLista tecajnaLista = obrada as DPTecajnaLista;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        // This panel's starting field is `txtTecLista`, the list field, not a
                        // name.
                        tecajnaLista.txtTecLista.Focus();
                    }));
                    break;
                case EvvarenMaticni.TecajneListeMaster:
                    DPTecajnaListaMaster tecajnaListaMaster = obrada as DPTecajnaListaMaster;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        // The master-list panel starts on the list-number box (`txtBrojListe`).
                        tecajnaListaMaster.txtBrojListe.Focus();
                    }));
                    break;
                case EvvarenMaticni.KategorijePoreza:
                    DPKategorijePoreza kategorijePoreza = obrada as DPKategorijePoreza;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        // This panel has a description box (`txtOpis`) as its main field instead
                        // of a name box.
                        kategorijePoreza.txtOpis.Focus();
                    }));
                    break;
                case EvvarenMaticni.Valute:
                    DPValute valute = obrada as DPValute;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        valute.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.Funkcije:
                    DPFunkcije funkcije = obrada as DPFunkcije;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        funkcije.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.RadnaMjesta:
                    DPRadnoMjesto radnoMjesto = obrada as DPRadnoMjesto;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        radnoMjesto.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.OrganizacijskeJedinice:
                    DPOrganizacijskeJedinice organizacijskeJedinice = obrada as DPOrganizacijskeJedinice;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        organizacijskeJedinice.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.PoslovniSubbjektRacuni:
                    DPPoslovniSubRacun poslovniSubRacun = obrada as DPPoslovniSubRacun;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        poslovniSubRacun.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenMaticni.Djelatnici:
                    DPDjelatnik djelatnik = obrada as DPDjelatnik;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        // For this kind, focus goes to the first-name box (`txtIme`) rather than a
                        // general name field.
                        djelatnik.txtIme.Focus();
                    }));
                    break;
                case EvvarenMaticni.ValuteApoeni:
                    DPValutaApoeni valutaApoeni = obrada as DPValutaApoeni;
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate ()
                    {
                        // The panel starts on its currency field (`txtValuta`), since each entry
                        // here belongs to a currency.
                        valutaApoeni.txtValuta.Focus();
                    }));
                    // The focus call is queued before this `break`, but it has not run yet when
                    // the method returns.
                    break;
            }
        }
    }
}
