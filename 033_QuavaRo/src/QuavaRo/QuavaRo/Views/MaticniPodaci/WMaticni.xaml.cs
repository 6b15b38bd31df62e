/*
 * Builds the master-data grid that matches the kind in _mat, binds it to cv and wires its
 * selection, double-click and key handlers. On load it can select the first row, run the automatic
 * add when _automAddData is set, show the filter box and apply the filter once. Each selection
 * change copies the selected entity into the input fields through the PopuniPodatkeUTXT overload
 * for its type, stores the grid's index in SelIndex and passes the selected row to an owning
 * WMaticniTab. When _hideDataInput is set, a double-click or Enter on a row closes the hosting
 * dialog with a true result. GenerateDataGrid has to run before the other handlers, since they all
 * read mainDataGridControl.CustDataGrid.
 */
using DataManager;
using DataEvvarenMain;
using HelpManager;
using static HelpManager.HelpEnums;
using NXControlLibrary.UserControls;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Evvaren.Views.MaticniPodaci.DataGrids;
using QuavaRo.ZalnotecMaticniEnums;

namespace Evvaren.Views.MaticniPodaci
{
    /// <summary>
    /// Interaction logic for WMaticni.xaml
    /// </summary>
    public partial class WMaticni : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Replaces the grid inside mainDataGridControl with a new grid class for the current _mat,
        /// then binds it and attaches handlers. Each kind handled here also has a case in
        /// dataGrid_SelectionChanged, so a grid built here gets its rows copied into the input
        /// fields.
        /// </summary>
        private void GenerateDataGrid()
        {
            // A _mat that matches no case leaves CustDataGrid as it was, and the binding and
            // handler lines below then act on that grid.
            switch (_mat)
            {
                case ZalnotecMaticniEnum.EvvarenMaticni.Banke:
                    mainDataGridControl.CustDataGrid = new BankeDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.Drzave:
                    mainDataGridControl.CustDataGrid = new DrzaveDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.Mjesta:
                    mainDataGridControl.CustDataGrid = new MjestaDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PoreznaMjesta:
                    // The grid class names do not all follow the enum names; PoreznaMjesta maps to
                    // DGPoreznoMjesto and TecajneListeMaster to TecajnaListaMasterDG, so each case
                    // has to be matched by hand.
                    mainDataGridControl.CustDataGrid = new DGPoreznoMjesto();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PorezneIspostave:
                    mainDataGridControl.CustDataGrid = new DGPoreznaIspostava();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.Partneri:
                    mainDataGridControl.CustDataGrid = new PartneriDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListe:
                    mainDataGridControl.CustDataGrid = new TecajnaListaDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeZagBanke:
                    mainDataGridControl.CustDataGrid = new DGTecListaZaglavljeBanka();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeMaster:
                    mainDataGridControl.CustDataGrid = new TecajnaListaMasterDG();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PartnerGrupa_Partneri:
                    mainDataGridControl.CustDataGrid = new PartnerGrupe_PartneriDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.GrupePartnera:
                    mainDataGridControl.CustDataGrid = new PartnerGrupeDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PartnerLokacije:
                    mainDataGridControl.CustDataGrid = new PartnerLokacijeDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PartnerKontakti:
                    mainDataGridControl.CustDataGrid = new PartnerKontaktiDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PartnerRacuni:
                    mainDataGridControl.CustDataGrid = new PartnerRacuniDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.Valute:
                    mainDataGridControl.CustDataGrid = new ValuteDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.Funkcije:
                    mainDataGridControl.CustDataGrid = new FunkcijeDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.RadnaMjesta:
                    mainDataGridControl.CustDataGrid = new RadnoMjestoDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.ValuteApoeni:
                    mainDataGridControl.CustDataGrid = new ValutaApoeniDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice:
                    mainDataGridControl.CustDataGrid = new OrganizacijskeJediniceDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PoslovniSubjekti:
                    mainDataGridControl.CustDataGrid = new PoslovniSubjektiDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PoslovniSubbjektRacuni:
                    mainDataGridControl.CustDataGrid = new PoslovniSubRacunDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.MjestaTroska:
                    mainDataGridControl.CustDataGrid = new MjestaTroskaDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PorezneStope:
                    mainDataGridControl.CustDataGrid = new DGPorezneStope();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.Djelatnici:
                    mainDataGridControl.CustDataGrid = new DjelatnikDataGrid();
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.KategorijePoreza:
                    mainDataGridControl.CustDataGrid = new DGKategorijaPoreza();
                    break;
            }
            // Binding comes after the switch because a fresh grid starts with no items; the grid
            // then shows whatever cv holds, and the filter applied at load acts on these items.
            mainDataGridControl.CustDataGrid.ItemsSource = cv;
            // Selection changes drive the input fields, SelIndex and the owner's MainRow through
            // dataGrid_SelectionChanged.
            mainDataGridControl.CustDataGrid.SelectionChanged += dataGrid_SelectionChanged;
            // One handler serves both mouse double-click and key preview; it tells them apart by
            // the runtime type of the event args.
            mainDataGridControl.CustDataGrid.MouseDoubleClick += dataGrid_OdabirRetka;
            // PreviewKeyDown tunnels, so the handler sees Enter before the DataGrid's own Enter
            // handling moves the selection to the next row; marking the event handled there keeps
            // the chosen row selected.
            mainDataGridControl.CustDataGrid.PreviewKeyDown += dataGrid_OdabirRetka;
        }

        //ODABIR RETKA: U MODALNOM PROZORU (hideDataInput) DVOKLIK ILI ENTER NA RETKU ZATVARA PROZOR S TIM RETKOM, KAO SPREMI KOD _spremiCloseParent
        private void dataGrid_OdabirRetka(object sender, InputEventArgs e)
        {
            // Leaves unless the control is in modal selection mode and a row is selected. A key
            // event passes only for Return: Tab returns here, Return goes on. A mouse double-click
            // has args that are not KeyEventArgs, so only the first two checks apply to it.
            if (!_hideDataInput || SelectedRow == null || (e is KeyEventArgs k && k.Key != Key.Return))
            {
                return;
            }
            // GetWindow gives null when the control is not hosted in a Window, and then nothing is
            // closed.
            Window window = Window.GetWindow(this);
            if (window != null)
            {
                try
                {
                    // Setting DialogResult closes a window opened with ShowDialog and returns true
                    // to the caller; on a window shown without ShowDialog WPF throws
                    // InvalidOperationException instead.
                    window.DialogResult = true;
                    // Handled is set only after DialogResult succeeds, so when the throw occurs
                    // the key or click stays unhandled and the grid keeps its normal Enter
                    // behaviour.
                    e.Handled = true;
                }
                catch (InvalidOperationException)
                {
                    //PROZOR NIJE OTVOREN SA ShowDialog: NEMA ŠTO VRATITI
                }
            }
        }

        /// <summary>
        /// Runs each time the control is loaded into the visual tree, after the grid and its items
        /// are in place.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Picks the first row only when there is more than one item and nothing is chosen yet;
            // with exactly one item and SelIndex at -1, SelIndex stays at -1.
            if (CV != null && CV.Count > 1 && SelIndex == -1)
            {
                SelIndex = 0;
            }
            // The automatic add runs here, on load, so that it acts after the data and the grid
            // exist.
            if (_automAddData)
            {
                AutomaticallyAddDataFromOtherWindow();
            }
            // The filter box is shown for every kind and mode before the filter is applied below.
            mainDataGridControl.TxtFilter.Visibility = Visibility.Visible;
            // Keyboard focus goes to the filter box only when no automatic add ran in this load.
            if (!_automAddData)
            {
                mainDataGridControl.FocusFilter();
            }
            // Called directly with null sender and null args so the current filter text is applied
            // once at load; the filter handler therefore has to cope with null arguments.
            MainDataGridControl__FilterChanged(null, null);
        }

        /// <summary>
        /// Copies the selected row into the input fields, records its index and reports the row to
        /// the owner; it is public and is wired to the grid in GenerateDataGrid.
        /// </summary>
        public void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // While a new record is being inserted the handler does nothing, so clicking other
            // rows does not overwrite the fields being filled; SelIndex and the owner's MainRow
            // also stay as they were.
            if (_dbActions == DatabaseActions.Insert)
            {
                return;
            }

            // _selected keeps the chosen item for other members of the control; it is read again
            // by each case below.
            _selected = GetSelectedItem();

            // Every case tests that the item has the entity type that belongs to _mat and calls
            // the overload for that type; otherwise, for example when the selection was cleared,
            // null is passed so the fill method handles the empty case itself rather than the
            // fields keeping old values.
            switch (_mat)
            {
                case ZalnotecMaticniEnum.EvvarenMaticni.Banke:
                    if (_selected is Banka)
                    {
                        PopuniPodatkeUTXT(_selected as Banka, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PoreznaMjesta:
                    if (_selected is PoreznoMjesto)
                    {
                        PopuniPodatkeUTXT(_selected as PoreznoMjesto, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PorezneIspostave:
                    if (_selected is PoreznaIspostava)
                    {
                        PopuniPodatkeUTXT(_selected as PoreznaIspostava, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeZagBanke:
                    if (_selected is TecajnaListaZaglavljeBanka)
                    {
                        PopuniPodatkeUTXT(_selected as TecajnaListaZaglavljeBanka, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PorezneStope:
                    if (_selected is PoreznaStopa)
                    {
                        PopuniPodatkeUTXT(_selected as PoreznaStopa, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.KategorijePoreza:
                    if (_selected is KategorijaPoreza)
                    {
                        PopuniPodatkeUTXT(_selected as KategorijaPoreza, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.Drzave:
                    if (_selected is Drzava)
                    {
                        PopuniPodatkeUTXT(_selected as Drzava, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.Mjesta:
                    if (_selected is Mjesto)
                    {
                        PopuniPodatkeUTXT(_selected as Mjesto, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListe:
                    if (_selected is TecajnaLista)
                    {
                        PopuniPodatkeUTXT(_selected as TecajnaLista, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeMaster:
                    if (_selected is TecajnaListaMaster)
                    {
                        PopuniPodatkeUTXT(_selected as TecajnaListaMaster, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.Partneri:
                    if (_selected is Partner)
                    {
                        PopuniPodatkeUTXT(_selected as Partner, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.GrupePartnera:
                    if (_selected is PartnerGrupa)
                    {
                        PopuniPodatkeUTXT(_selected as PartnerGrupa, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.Djelatnici:
                    if (_selected is Djelatnik)
                    {
                        PopuniPodatkeUTXT(_selected as Djelatnik, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PartnerGrupa_Partneri:
                    if (_selected is PartnerGrupa_Partner)
                    {
                        PopuniPodatkeUTXT(_selected as PartnerGrupa_Partner, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PartnerLokacije:
                    if (_selected is PartnerLokacija)
                    {
                        PopuniPodatkeUTXT(_selected as PartnerLokacija, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PartnerKontakti:
                    if (_selected is PartnerKontakt)
                    {
                        PopuniPodatkeUTXT(_selected as PartnerKontakt, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PartnerRacuni:
                    if (_selected is PartnerRacun)
                    {
                        PopuniPodatkeUTXT(_selected as PartnerRacun, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.Valute:
                    if (_selected is Valuta)
                    {
                        PopuniPodatkeUTXT(_selected as Valuta, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.ValuteApoeni:
                    if (_selected is ValutaApoen)
                    {
                        PopuniPodatkeUTXT(_selected as ValutaApoen, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                // The type checked here is DjelatnikRadnoMjesto, not a type named after the enum
                // member, so the pairing of kind and type must be kept in step with the grid built
                // for RadnaMjesta.
                case ZalnotecMaticniEnum.EvvarenMaticni.RadnaMjesta:
                    if (_selected is DjelatnikRadnoMjesto)
                    {
                        PopuniPodatkeUTXT(_selected as DjelatnikRadnoMjesto, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.Funkcije:
                    if (_selected is Funkcija)
                    {
                        PopuniPodatkeUTXT(_selected as Funkcija, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice:
                    if (_selected is OrganizacijskaJedinica)
                    {
                        PopuniPodatkeUTXT(_selected as OrganizacijskaJedinica, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PoslovniSubjekti:
                    if (_selected is PoslovniSubjekt)
                    {
                        PopuniPodatkeUTXT(_selected as PoslovniSubjekt, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.PoslovniSubbjektRacuni:
                    if (_selected is PoslovniSubjektRacun)
                    {
                        PopuniPodatkeUTXT(_selected as PoslovniSubjektRacun, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
                case ZalnotecMaticniEnum.EvvarenMaticni.MjestaTroska:
                    if (_selected is MjestoTroska)
                    {
                        PopuniPodatkeUTXT(_selected as MjestoTroska, false);
                    }
                    else
                    {
                        PopuniPodatkeUTXT(null, false);
                    }
                    break;
            }

            // Taken from the grid after the fields are filled; SelectedIndex is -1 when nothing is
            // selected, which is the value UserControl_Loaded checks for.
            SelIndex = mainDataGridControl.CustDataGrid.SelectedIndex;

            // MainRow is taken from mainDataGridControl.SelectedRow, not from _selected. If owner
            // is not a WMaticniTab, the as cast yields null and the assignment throws a
            // NullReferenceException, which the catch below absorbs.
            if (owner != null)
            {
                try
                {
                    (owner as WMaticniTab).MainRow = mainDataGridControl.SelectedRow;
                }
                catch (Exception ex)
                {
                    // The exception is only written to the console; the fields and SelIndex have
                    // already been updated, so selection keeps working.
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Only Return is acted on; every other key passes through. The event is not marked
        /// handled, so the Return press still reaches other handlers after the Tab is sent.
        /// </summary>
        void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Focus next control
            if (e.Key == Key.Return)
            {
                // Sending Tab hands focus on by the usual tab order, so Enter moves through the
                // text boxes in the same order Tab would.
                HelpSystemMethods.SendKey(Key.Tab);
            }
        }
    }
}
