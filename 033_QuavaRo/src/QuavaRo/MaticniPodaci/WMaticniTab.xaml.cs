/*
 * Shows one kind of master data as a tab strip, where the first tab lists master rows and the
 * later tabs show detail lists filtered by the row chosen there. The constructor reads the mode in
 * _mat, fills the first tab with a WMaticni grid and relabels or collapses the other tabs. Most
 * detail tabs are built only when first selected, in tabControl_SelectionChanged, and get the
 * current master row through their constructor. Setting MainRow afterwards pushes the new row into
 * every detail page already built, enables or disables the detail tabs and updates labelInfo. The
 * Previous and Next buttons move the selection of the first tab's grid by one row.
 */
using DataEvvarenMain;
using System;
using System.Windows;
using System.Windows.Controls;
using QuavaRo.ZalnotecMaticniEnums;
using DataManager;
using DataServiceMaticni;
using VizitUserData;
using System.Data.SqlClient;
using HelpManager;
using NXControlLibrary.UserControls;

namespace Evvaren.Views.MaticniPodaci
{
    /// <summary>
    /// Interaction logic for WMaticniTab.xaml
    /// </summary>
    public partial class WMaticniTab : UserControl
    {
        /// <summary>
        /// The master row currently chosen in the first tab's grid. It is passed to each detail
        /// page when that page is built, and the MainRow setter sends later changes to pages that
        /// already exist.
        /// </summary>
        private object _mainRow;
        /// <summary>
        /// Set only in Partneri mode when the third tab is selected: it holds the second tab's
        /// selected row, or null if that tab was never opened.
        /// </summary>
        private object _mainRow2;
        /// <summary>
        /// Setting this property refreshes the whole control for a new master row; reading it
        /// returns only the stored field. Passing null disables the detail tabs (except in
        /// TecajneListe mode) and puts the prompt text for the current mode in labelInfo.
        /// </summary>
        public object MainRow
        {
            get => _mainRow;
            set
            {
                _mainRow = value;
                // In TecajneListe mode the detail tabs are never enabled or disabled here, so they
                // keep whatever state they already had.
                if (_mat != ZalnotecMaticniEnum.EvvarenMaticniTab.TecajneListe)
                {
                    // The loop starts at 1, so the first tab (the master list) always stays
                    // usable. Each detail tab is usable only while a master row exists, and
                    // collapsed tabs are included in the count as well.
                    for (int i = 1; i < tabControl.Items.Count; i++)
                        (tabControl.Items[i] as TabItem).IsEnabled = _mainRow != null;
                }
                switch (_mat)
                {
                    case ZalnotecMaticniEnum.EvvarenMaticniTab.Partneri:
                        #region PARTNERI

                        // Only pages with content are updated. A page not yet built gets the
                        // current _mainRow as a constructor argument when its tab is first
                        // selected, so it also starts with the right filter.
                        if (page2.Content is not null)
                            (page2.Content as WMaticni).FilterRow = _mainRow;
                        if (page3.Content is not null)
                            (page3.Content as WMaticni).FilterRow = _mainRow;
                        if (page4.Content is not null)
                            (page4.Content as WMaticni).FilterRow = _mainRow;
                        if (page5.Content is not null)
                            (page5.Content as WMaticni).FilterRow = _mainRow;
                        // In this mode the row must be a Partner. Any other type makes the as-cast
                        // return null, and reading Naziv then throws.
                        if (_mainRow is not null)
                            labelInfo.Content = (_mainRow as Partner).Naziv;
                        else labelInfo.Content = "(...odabrati partnera)";

                        break;

                    #endregion
                    // Valute mode has only one detail page. It is collapsed in the constructor,
                    // but it is still refreshed here once it has been built.
                    case ZalnotecMaticniEnum.EvvarenMaticniTab.Valute:
                        #region VALUTE

                        if (page2.Content is not null)
                            (page2.Content as WMaticni).FilterRow = _mainRow;
                        if (_mainRow is not null)
                            labelInfo.Content = (_mainRow as Valuta).Naziv;
                        else labelInfo.Content = "(...odabrati valutu)";
                        break;

                    #endregion
                    case ZalnotecMaticniEnum.EvvarenMaticniTab.TecajneListe:
                        #region TECAJNE LISTE

                        // Each step in this mode has its own empty catch, so an exception in one
                        // step is swallowed and the steps after it still run.
                        try
                        {
                            if (page2.IsSelected && page2.Content is not null)
                                (page3.Content as WMaticni).FilterRow = _mainRow;
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (page1.IsSelected && page2.Content is not null)
                                (page2.Content as WMaticni).FilterRow = _mainRow;
                        }
                        catch
                        {
                        }
                        try
                        {
                            // The label shows the list's date with a two-digit day, a two-digit
                            // month and a four-digit year, separated by dots. A row that is not a
                            // TecajnaListaMaster throws, and the catch below swallows it, which
                            // leaves the label unchanged.
                            if (_mainRow is not null)
                                labelInfo.Content = (_mainRow as TecajnaListaMaster).Datum.ToString("dd.MM.yyyy");
                            else
                                labelInfo.Content = "(...odabrati tečajnu listu)";
                        }
                        catch
                        {
                        }
                        break;

                    #endregion
                    // This mode updates the single detail page it uses and labels the row by
                    // Naziv.
                    case ZalnotecMaticniEnum.EvvarenMaticniTab.PoslovniSubjekt:
                        #region POSLOVNI SUBJEKT

                        if (page2.Content is not null)
                            (page2.Content as WMaticni).FilterRow = _mainRow;
                        if (_mainRow is not null)
                            labelInfo.Content = (_mainRow as PoslovniSubjekt).Naziv;
                        else labelInfo.Content = "(...odabrati poslovni subjekt)";
                        break;

                    #endregion
                    // In this mode page2 is built in the constructor and not on first selection,
                    // so it normally has content here.
                    case ZalnotecMaticniEnum.EvvarenMaticniTab.GrupePartnera:
                        #region GRUPE PARTNERA

                        if (page2.Content is not null)
                            (page2.Content as WMaticni).FilterRow = _mainRow;
                        if (_mainRow is not null)
                            labelInfo.Content = (_mainRow as PartnerGrupa).Naziv;
                        else labelInfo.Content = "(...odabrati grupu)";
                        break;

                    #endregion
                    // Tax categories are labelled by Opis and not by Naziv, unlike the other
                    // modes.
                    case ZalnotecMaticniEnum.EvvarenMaticniTab.KategorijePoreza:
                        #region KATEGORIJE POREZA

                        if (page2.Content is not null)
                            (page2.Content as WMaticni).FilterRow = _mainRow;
                        if (_mainRow is not null)
                            labelInfo.Content = (_mainRow as KategorijaPoreza).Opis;
                        else labelInfo.Content = "(...odabrati kategoriju)";
                        break;

                        #endregion
                }
            }
        }

        /// <summary>
        /// The mode chosen once in the constructor. Every switch in this control branches on it,
        /// and with None no case matches, so nothing is built and the buttons do nothing.
        /// </summary>
        ZalnotecMaticniEnum.EvvarenMaticniTab _mat;

        /// <summary>
        /// The default mode None leaves every page empty. Each other mode builds page1 at once and
        /// sets the tab headers and visibility for that mode.
        /// </summary>
        public WMaticniTab(ZalnotecMaticniEnum.EvvarenMaticniTab mat = ZalnotecMaticniEnum.EvvarenMaticniTab.None)
        {
            // InitializeComponent must run first, because the named elements (tabControl, page1 to
            // page5, labelInfo) do not exist until the XAML is loaded.
            InitializeComponent();
            //BOJE TEME (ColorSchema.Set*Theme): KARTICE I NJIHOV RUB
            tabControl.SetResourceReference(Control.BackgroundProperty, "ColUniversalPanelBackground");
            // SetResourceReference works like a DynamicResource binding, so the colours are looked
            // up again whenever the resource behind that key is replaced, not just once.
            tabControl.SetResourceReference(Control.BorderBrushProperty, "ColBorderBrushMain");

            // The mode is stored before any page is built, so anything that reads _mat during the
            // steps below already sees the right mode.
            _mat = mat;
            switch (_mat)
            {
                case ZalnotecMaticniEnum.EvvarenMaticniTab.Partneri:
                    #region PARTNERI

                    // The first tab's grid gets this control as its last argument, unlike most
                    // detail pages, which get null in that position.
                    page1.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.Partneri, false, true, null, this);
                    // Writing the field directly skips the MainRow setter, so the tab enabling and
                    // labelInfo text are not set at this point, and the row comes from whatever
                    // the new grid already has selected.
                    _mainRow = (page1.Content as WMaticni).SelectedRow;
                    break;

                #endregion
                case ZalnotecMaticniEnum.EvvarenMaticniTab.PoslovniSubjekt:
                    #region POSLOVNI SUBJEKT

                    page1.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.PoslovniSubjekti, false, true, null, this);
                    page1.Header = "Poslovni subjekt";
                    _mainRow = (page1.Content as WMaticni).SelectedRow;
                    page2.Header = "Računi";
                    // Collapsed tabs stay in tabControl.Items, so the MainRow setter's loop still
                    // enables or disables them.
                    page3.Visibility = Visibility.Collapsed;
                    page4.Visibility = Visibility.Collapsed;
                    page5.Visibility = Visibility.Collapsed;

                    break;
                #endregion
                case ZalnotecMaticniEnum.EvvarenMaticniTab.Valute:
                    #region VALUTE

                    page1.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.Valute, false, true, null, this);
                    page1.Header = "Valute";
                    _mainRow = (page1.Content as WMaticni).SelectedRow;

                    // The header is still set even though the tab is collapsed, so making the tab
                    // visible again needs only a Visibility change.
                    page2.Visibility = Visibility.Collapsed;
                    page2.Header = "Apoeni";
                    page3.Visibility = Visibility.Collapsed;
                    page4.Visibility = Visibility.Collapsed;
                    page5.Visibility = Visibility.Collapsed;
                    break;

                #endregion

                case ZalnotecMaticniEnum.EvvarenMaticniTab.TecajneListe:
                    #region TECAJNE LISTE

                    // Mode with three levels: banks in page1, lists in page2 and rates in page3.
                    // Tabs 2 and 3 are built lazily and also receive this control.
                    page1.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeZagBanke, false, true, null, this);
                    page1.Header = "Banke tečajnih lista";
                    _mainRow = (page1.Content as WMaticni).SelectedRow;

                    page2.Header = "Tečajne liste";
                    page3.Header = "Valute tečajevi";
                    page4.Visibility = Visibility.Collapsed;
                    page5.Visibility = Visibility.Collapsed;

                    break;

                #endregion
                case ZalnotecMaticniEnum.EvvarenMaticniTab.GrupePartnera:
                    #region GRUPE PARTNERA

                    page1.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.GrupePartnera, false, true, null, this);
                    page1.Header = "Grupe partnera";
                    _mainRow = (page1.Content as WMaticni).SelectedRow;
                    // Built at once with the initial _mainRow, unlike the other modes.
                    // SelectionChanged has no GrupePartnera case, so this instance is the only
                    // page2 ever used in this mode, and later rows reach it only through the
                    // MainRow setter.
                    page2.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.Partneri, false, true, _mainRow, null, true);
                    page2.Header = "Partneri";

                    page3.Visibility = Visibility.Collapsed;
                    page4.Visibility = Visibility.Collapsed;
                    page5.Visibility = Visibility.Collapsed;
                    break;

                #endregion
                case ZalnotecMaticniEnum.EvvarenMaticniTab.KategorijePoreza:
                    #region KATEGORIJE POREZA

                    // Tax categories are in page1 and their rate items go in page2, which is built
                    // lazily in tabControl_SelectionChanged.
                    page1.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.KategorijePoreza, false, true, null, this);
                    page1.Header = "Kategorije poreza";
                    _mainRow = (page1.Content as WMaticni).SelectedRow;
                    page2.Header = "Stavke kategorije poreza";

                    page3.Visibility = Visibility.Collapsed;
                    page4.Visibility = Visibility.Collapsed;
                    page5.Visibility = Visibility.Collapsed;
                    break;
                    #endregion
            }
        }

        event SelectionChangedEventHandler CustDataGridSelCh;

        /// <summary>
        /// Moves the first tab's grid selection up one row and scrolls it into view. Every mode
        /// runs the same steps on page1's grid, and mode None has no case, so it does nothing.
        /// </summary>
        private void btnPrethodni_Click(object sender, RoutedEventArgs e)
        {
            switch (_mat)
            {
                case ZalnotecMaticniEnum.EvvarenMaticniTab.Partneri:
                    {
                        WMaticni wM = page1.Content as WMaticni;
                        int indxr = wM.mainDataGridControl.CustDataGrid.SelectedIndex;
                        NXDataGrid ctGrid = wM.mainDataGridControl.CustDataGrid;
                        // The move happens only when the current index is 1 or more. At the first
                        // row (0) or with no selection (-1), the click does nothing.
                        if (indxr > 0)
                        {
                            // Changing SelectedIndex changes the grid's SelectedItem, which is
                            // then used right away to scroll the new row into view.
                            wM.mainDataGridControl.CustDataGrid.SelectedIndex = wM.mainDataGridControl.CustDataGrid.SelectedIndex - 1;
                            wM.mainDataGridControl.CustDataGrid.ScrollIntoView(wM.mainDataGridControl.CustDataGrid.SelectedItem);
                        }
                        break;
                    }
                case ZalnotecMaticniEnum.EvvarenMaticniTab.PoslovniSubjekt:
                    {
                        WMaticni wM = page1.Content as WMaticni;
                        int indxr = wM.mainDataGridControl.CustDataGrid.SelectedIndex;
                        NXDataGrid ctGrid = wM.mainDataGridControl.CustDataGrid;
                        if (indxr > 0)
                        {
                            wM.mainDataGridControl.CustDataGrid.SelectedIndex = wM.mainDataGridControl.CustDataGrid.SelectedIndex - 1;
                            wM.mainDataGridControl.CustDataGrid.ScrollIntoView(wM.mainDataGridControl.CustDataGrid.SelectedItem);
                        }
                        break;
                    }
                case ZalnotecMaticniEnum.EvvarenMaticniTab.Valute:
                    {

                        WMaticni wM = page1.Content as WMaticni;
                        int indxr = wM.mainDataGridControl.CustDataGrid.SelectedIndex;
                        NXDataGrid ctGrid = wM.mainDataGridControl.CustDataGrid;
                        if (indxr > 0)
                        {
                            wM.mainDataGridControl.CustDataGrid.SelectedIndex = wM.mainDataGridControl.CustDataGrid.SelectedIndex - 1;
                            wM.mainDataGridControl.CustDataGrid.ScrollIntoView(wM.mainDataGridControl.CustDataGrid.SelectedItem);
                        }
                        break;
                    }
                case ZalnotecMaticniEnum.EvvarenMaticniTab.TecajneListe:
                    {
                        WMaticni wM = page1.Content as WMaticni;
                        int indxr = wM.mainDataGridControl.CustDataGrid.SelectedIndex;
                        NXDataGrid ctGrid = wM.mainDataGridControl.CustDataGrid;
                        if (indxr > 0)
                        {
                            wM.mainDataGridControl.CustDataGrid.SelectedIndex = wM.mainDataGridControl.CustDataGrid.SelectedIndex - 1;
                            wM.mainDataGridControl.CustDataGrid.ScrollIntoView(wM.mainDataGridControl.CustDataGrid.SelectedItem);
                        }
                        break;
                    }
                case ZalnotecMaticniEnum.EvvarenMaticniTab.GrupePartnera:
                    {
                        WMaticni wM = page1.Content as WMaticni;
                        int indxr = wM.mainDataGridControl.CustDataGrid.SelectedIndex;
                        NXDataGrid ctGrid = wM.mainDataGridControl.CustDataGrid;
                        if (indxr > 0)
                        {
                            wM.mainDataGridControl.CustDataGrid.SelectedIndex = wM.mainDataGridControl.CustDataGrid.SelectedIndex - 1;
                            wM.mainDataGridControl.CustDataGrid.ScrollIntoView(wM.mainDataGridControl.CustDataGrid.SelectedItem);
                        }
                        break;
                    }
                case ZalnotecMaticniEnum.EvvarenMaticniTab.KategorijePoreza:
                    {
                        WMaticni wM = page1.Content as WMaticni;
                        int indxr = wM.mainDataGridControl.CustDataGrid.SelectedIndex;
                        NXDataGrid ctGrid = wM.mainDataGridControl.CustDataGrid;
                        if (indxr > 0)
                        {
                            wM.mainDataGridControl.CustDataGrid.SelectedIndex = wM.mainDataGridControl.CustDataGrid.SelectedIndex - 1;
                            wM.mainDataGridControl.CustDataGrid.ScrollIntoView(wM.mainDataGridControl.CustDataGrid.SelectedItem);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Moves the first tab's grid selection down one row and scrolls it into view, with the
        /// same steps for every mode as the Previous button.
        /// </summary>
        private void btnSljedeci_Click(object sender, RoutedEventArgs e)
        {
            switch (_mat)
            {
                case ZalnotecMaticniEnum.EvvarenMaticniTab.Partneri:
                    {
                        WMaticni wM = page1.Content as WMaticni;
                        int indxr = wM.mainDataGridControl.CustDataGrid.SelectedIndex;
                        NXDataGrid ctGrid = wM.mainDataGridControl.CustDataGrid;
                        // Example: with 5 rows and index 4, 5 < 5 is false, so the selection stays
                        // on the last row. With no selection (-1), 0 < 5 is true, so the first row
                        // is selected. An empty grid never moves.
                        if (indxr + 1 < ctGrid.Items.Count)
                        {
                            wM.mainDataGridControl.CustDataGrid.SelectedIndex = wM.mainDataGridControl.CustDataGrid.SelectedIndex + 1;
                            wM.mainDataGridControl.CustDataGrid.ScrollIntoView(wM.mainDataGridControl.CustDataGrid.SelectedItem);
                        }
                        break;
                    }
                case ZalnotecMaticniEnum.EvvarenMaticniTab.Valute:
                    {

                        WMaticni wM = page1.Content as WMaticni;
                        int indxr = wM.mainDataGridControl.CustDataGrid.SelectedIndex;
                        NXDataGrid ctGrid = wM.mainDataGridControl.CustDataGrid;
                        if (indxr + 1 < ctGrid.Items.Count)
                        {
                            wM.mainDataGridControl.CustDataGrid.SelectedIndex = wM.mainDataGridControl.CustDataGrid.SelectedIndex + 1;
                            wM.mainDataGridControl.CustDataGrid.ScrollIntoView(wM.mainDataGridControl.CustDataGrid.SelectedItem);
                        }
                        break;
                    }
                case ZalnotecMaticniEnum.EvvarenMaticniTab.TecajneListe:
                    {
                        WMaticni wM = page1.Content as WMaticni;
                        int indxr = wM.mainDataGridControl.CustDataGrid.SelectedIndex;
                        NXDataGrid ctGrid = wM.mainDataGridControl.CustDataGrid;
                        if (indxr + 1 < ctGrid.Items.Count)
                        {
                            wM.mainDataGridControl.CustDataGrid.SelectedIndex = wM.mainDataGridControl.CustDataGrid.SelectedIndex + 1;
                            wM.mainDataGridControl.CustDataGrid.ScrollIntoView(wM.mainDataGridControl.CustDataGrid.SelectedItem);
                        }
                        break;
                    }
                case ZalnotecMaticniEnum.EvvarenMaticniTab.GrupePartnera:
                    {
                        WMaticni wM = page1.Content as WMaticni;
                        int indxr = wM.mainDataGridControl.CustDataGrid.SelectedIndex;
                        NXDataGrid ctGrid = wM.mainDataGridControl.CustDataGrid;
                        if (indxr + 1 < ctGrid.Items.Count)
                        {
                            wM.mainDataGridControl.CustDataGrid.SelectedIndex = wM.mainDataGridControl.CustDataGrid.SelectedIndex + 1;
                            wM.mainDataGridControl.CustDataGrid.ScrollIntoView(wM.mainDataGridControl.CustDataGrid.SelectedItem);
                        }
                        break;
                    }
                case ZalnotecMaticniEnum.EvvarenMaticniTab.PoslovniSubjekt:
                    {
                        WMaticni wM = page1.Content as WMaticni;
                        int indxr = wM.mainDataGridControl.CustDataGrid.SelectedIndex;
                        NXDataGrid ctGrid = wM.mainDataGridControl.CustDataGrid;
                        if (indxr + 1 < ctGrid.Items.Count)
                        {
                            wM.mainDataGridControl.CustDataGrid.SelectedIndex = wM.mainDataGridControl.CustDataGrid.SelectedIndex + 1;
                            wM.mainDataGridControl.CustDataGrid.ScrollIntoView(wM.mainDataGridControl.CustDataGrid.SelectedItem);
                        }
                        break;
                    }
                case ZalnotecMaticniEnum.EvvarenMaticniTab.KategorijePoreza:
                    {
                        WMaticni wM = page1.Content as WMaticni;
                        int indxr = wM.mainDataGridControl.CustDataGrid.SelectedIndex;
                        NXDataGrid ctGrid = wM.mainDataGridControl.CustDataGrid;
                        if (indxr + 1 < ctGrid.Items.Count)
                        {
                            wM.mainDataGridControl.CustDataGrid.SelectedIndex = wM.mainDataGridControl.CustDataGrid.SelectedIndex + 1;
                            wM.mainDataGridControl.CustDataGrid.ScrollIntoView(wM.mainDataGridControl.CustDataGrid.SelectedItem);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds each detail page the first time its tab is selected, passing the current _mainRow
        /// as its filter. The Content-is-null checks mean a page is built only once, however often
        /// this handler runs, and later row changes reach it through the MainRow setter.
        /// </summary>
        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                #region TAB SELECTIONS

                // GrupePartnera has no case here, because its page2 is already built in the
                // constructor.
                switch (_mat)
                {
                    case ZalnotecMaticniEnum.EvvarenMaticniTab.Partneri:
                        #region PARTNERI

                        // Partneri mode is the only one that uses all five tabs: groups, accounts,
                        // contacts and locations, each filtered by the selected partner.
                        if (page2.IsSelected && page2.Content is null)
                            page2.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.PartnerGrupa_Partneri, false, null, _mainRow, null, true);
                        if (page3.IsSelected)
                        {
                            if (page3.Content is null)
                                page3.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.PartnerRacuni, false, null, _mainRow, null, true);

                            // The null-conditional operator gives null if page2 was never opened,
                            // instead of throwing.
                            _mainRow2 = (page2.Content as WMaticni)?.SelectedRow;
                        }

                        if (page4.IsSelected && page4.Content is null)
                            page4.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.PartnerKontakti, false, null, _mainRow, null, true);
                        if (page5.IsSelected && page5.Content is null)
                            page5.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.PartnerLokacije, false, null, _mainRow, null, true);
                        break;
                    #endregion
                    case ZalnotecMaticniEnum.EvvarenMaticniTab.Valute:
                        #region VALUTE

                        if (page2.IsSelected && page2.Content is null)
                            page2.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.ValuteApoeni, false, null, _mainRow, null, true);
                        break;
                    #endregion
                    case ZalnotecMaticniEnum.EvvarenMaticniTab.TecajneListe:
                        #region TECAJNE LISTE

                        // These two pages receive this control, as page1 does, while the detail
                        // pages in the other modes receive null in that position.
                        if (page2.IsSelected && page2.Content is null)
                            page2.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeMaster, false, null, _mainRow, this, true);
                        if (page3.IsSelected && page3.Content is null)
                            page3.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.TecajneListe, false, null, _mainRow, this, true);
                        break;

                    #endregion
                    case ZalnotecMaticniEnum.EvvarenMaticniTab.PoslovniSubjekt:
                        #region POSLOVNI SUBJEKT

                        // The only detail page in this mode, built on its first selection.
                        if (page2.IsSelected && page2.Content is null)
                            page2.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.PoslovniSubbjektRacuni, false, null, _mainRow, null, true);
                        break;
                    #endregion
                    case ZalnotecMaticniEnum.EvvarenMaticniTab.KategorijePoreza:
                        #region KATEGORIJE POREZA

                        // Tax rates for the selected category, built the first time the second tab
                        // is selected.
                        if (page2.IsSelected && page2.Content is null)
                            page2.Content = new WMaticni(ZalnotecMaticniEnum.EvvarenMaticni.PorezneStope, false, null, _mainRow, null, true);
                        break;
                        #endregion
                }
                #endregion
            }
            catch (Exception)
            {
                // Any exception from building a page is caught here, so the tab change itself
                // still completes, and the page that failed stays empty and is built again on the
                // next selection.
                Console.WriteLine();
            }
        }
    }
}
