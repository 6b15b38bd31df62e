/*
 * Provides one reusable WPF view for listing and editing a basic data table: articles, units of
 * measure or VAT exemption statements, picked by the EvvarenOsnovni value given to the
 * constructor. The constructor builds a matching edit panel (obrada) and data grid, then LoadData
 * fills oc from a query and binds a view of it (cv) to the grid. Selecting a row copies that
 * entity into the panel. Add and Edit set _dbActions to INSERT or UPDATE and unlock the panel;
 * Save validates, copies the fields into _selected, persists through DSRobnoOsnovniPodaci, reloads
 * and reselects the row. Delete only sets Aktivan to false, and every step branches on the shared
 * _osn value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using DataManager;
using DataEvvarenMain;

using DataServiceRobno;
using DataServiceKPr;
using DataServiceMaticni;
using DataServiceAttached;

using HelpManager;

using NXControlLibrary.UserControls;

using System.Diagnostics;
using LanraLin.OsnovniPodaci.DataPanels;
using LanraLin.OsnovniPodaci.DataGrids;
using LanraLin.EvvarenEnums;
using BelveRen;
using VizitUserData;
using System.ComponentModel;

using EvvarenOsnovni = LanraLin.EvvarenEnums.EvvarenEnum.EvvarenOsnovni;
using DatabaseActions = HelpManager.HelpEnums.DatabaseActions;

namespace LanraLin.OsnovniPodaci
{
    /// <summary>
    /// Interaction logic for WOsnovni.xaml
    /// </summary>
    public partial class WOsnovni : UserControl, INotifyPropertyChanged
    {
        #region Member Variables

        /// <summary>
        /// Raised through OnPropertyChanged for CV, OsnovniName and BrZapisa so that bindings on
        /// those properties refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Set by GenerateDataPanel to the lower-case entity label and exposed upper-cased through
        /// OsnovniName.
        /// </summary>
        private string _osnovniName = "";
        private int _selIndex = -1;
        /// <summary>
        /// Toggle state read by ObradaHandle: true means the next call collapses the edit panel,
        /// false means the next call shows it.
        /// </summary>
        private bool _obradaManjeVise = false;
        private string _dataText = "";
        private Boolean writeAccess = true;
        private Boolean readAccess = true;
        /// <summary>
        /// Pending edit mode. NONE means nothing is being edited, so Save returns at once and
        /// Escape does nothing; Add sets INSERT, Edit sets UPDATE, and Save or Cancel set it back
        /// to NONE.
        /// </summary>
        private DatabaseActions _dbActions;
        /// <summary>
        /// Edit panel built by GenerateDataPanel for the current _osn; the fill, reset, enable,
        /// focus and save code casts it to the concrete panel type for that same _osn. For an _osn
        /// value with no case it stays null and is never added to the layout.
        /// </summary>
        private UserControl obrada = null;
        #endregion

        #region Constructor

        /// <summary>
        /// The constructor steps must run in this order: panel first, so it can be placed and
        /// disabled; grid second, so its identifier can be read for hidden columns; LoadData last,
        /// once both exist. The optional arguments control whether the panel starts hidden, which
        /// filter row is kept and whether an insert starts automatically on load.
        /// </summary>
        public WOsnovni(
            EvvarenOsnovni osn,
            bool hideDataInput = false,
            bool? obradaManjeVise = null,
            object filterRow = null,
            object owner = null,
            bool oneRowLoad = false,
            bool automAddData = false,
            string dataText = "")
        {
            // Must come first, because every named XAML element used below (osnovniName,
            // mainDataGridControl, gridObrada, the buttons) is created here.
            InitializeComponent();

            _osn = osn;
            // Lets the osnovniName element bind to this control's properties, such as OsnovniName.
            osnovniName.DataContext = this;
            _filterRow = filterRow;
            this.owner = owner;
            this._oneRowLoad = oneRowLoad;
            this._automAddData = automAddData;
            this._dataText = dataText;

            // With no value passed, the flag keeps its default of false, so the ObradaHandle call
            // below shows the panel.
            if (obradaManjeVise.HasValue)
            {
                _obradaManjeVise = (bool)obradaManjeVise;
            }

            // Sets the panel's starting state from the flag. Default case: the flag is false, so
            // the panel is shown, the grid spans one column and the flag becomes true. With
            // obradaManjeVise true, the panel is collapsed instead and the flag becomes false.
            ObradaHandle(false);

            SpecialControls();
            // Creates obrada and sets _osnovniName; this has to happen before obrada is added to
            // gridObrada and before TextBoxEnabling casts it.
            GenerateDataPanel();

            this.mainDataGridControl._FilterChanged += Filter_Changed;

            if (obrada != null)
            {
                // The panel goes into column 1, row 2 of gridObrada, beside the grid; ObradaHandle
                // widens the grid over that column when the panel is collapsed.
                Grid.SetColumn(obrada, 1);
                Grid.SetRow(obrada, 2);
                gridObrada.Children.Add(obrada);
            }

            TextBoxEnabling(false);
            _brZapisa = 0;
            _dbActions = DatabaseActions.NONE;

            // Has to run before the next two lines, since they read CustDataGrid and its
            // DataGridIdentifier.
            GenerateDataGrid();
            this.mainDataGridControl.WriteHiddenColumnsInDatabase += VizitUserData.ERacunStatic.SaveHiddenColumnsEvent;
            // Loads this user's hidden columns for this grid, keyed by the current user's
            // KorisnikID and the grid identifier; changes go back through SaveHiddenColumnsEvent.
            this.mainDataGridControl.ReadListOfHiddenColumns = DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(VizitUserData.ERacunStatic.evvarenUser.KorisnikID, this.mainDataGridControl.CustDataGrid.DataGridIdentifier);

            // When data input is hidden, the toggle button is collapsed and ObradaHandle is called
            // again. From the default start (panel shown, flag true), this second call collapses
            // the panel and sets the flag to false.
            if (hideDataInput)
            {
                btnObradaPodataka.Visibility = Visibility.Collapsed;
                ObradaHandle(false);
            }

            this.PreviewKeyDown += WOsnovni_PreviewKeyDown;

            // Leaves the panel empty and read-only, so nothing can be typed until Add or Edit is
            // pressed.
            ResetTextBoxes();
            TextBoxEnabling(false);
            // The edit buttons all follow writeAccess; LoadData likewise does nothing when
            // readAccess is false.
            btnDodaj.IsEnabled = writeAccess;
            Uredi.IsEnabled = writeAccess;
            btnIzbrisi.IsEnabled = writeAccess;
            btnObradaPodataka.IsEnabled = writeAccess;

            // Runs last, because it needs CustDataGrid from GenerateDataGrid and the panel from
            // GenerateDataPanel.
            LoadData();
        }

        private void WOsnovni_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape cancels only while an insert or update is pending, and marks the key handled
            // so it does not travel further; when _dbActions is NONE the key passes through.
            if (e.Key == Key.Escape && _dbActions != DatabaseActions.NONE)
            {
                btnPonisti_Click(null, null);
                e.Handled = true;
            }

            // Delete triggers the delete flow (which still asks for confirmation) only when
            // keyboard focus is inside the grid, so pressing Delete in a text box edits text as
            // usual.
            if (e.Key == Key.Delete && this.mainDataGridControl.IsKeyboardFocusWithin)
            {
                btnIzbrisi_Click(null, null);
            }
        }

        /// <summary>
        /// Used when the constructor got automAddData. btnDodaj_Click has already shown the panel
        /// (flag true); ObradaHandle(true) then forces the flag to false and shows the panel again,
        /// so the panel ends visible with the flag true.
        /// </summary>
        private void AutomaticallyAddDataFromOtherWindow()
        {
            this.btnDodaj_Click(null, null);
            ObradaHandle(true);
        }

        /// <summary>
        /// Picks the grid class for _osn. The CustDataGrid assignment has to come before
        /// ItemsSource and the SelectionChanged hook below.
        /// </summary>
        private void GenerateDataGrid()
        {
            switch (_osn)
            {
                case EvvarenOsnovni.Artikl:
                    mainDataGridControl.CustDataGrid = new DGArtikal();
                    break;
                case EvvarenOsnovni.JedMjere:
                    mainDataGridControl.CustDataGrid = new DGJedMjere();
                    break;
                case EvvarenOsnovni.OslobodjenjePDV:
                    mainDataGridControl.CustDataGrid = new DGOslbodjenjePDV();
                    break;
            }

            // cv is still null during construction; OfflineRefreshData later swaps in a real view.
            mainDataGridControl.CustDataGrid.ItemsSource = cv;
            // Each selection change copies the selected entity into the edit panel through
            // dataGrid_SelectionChanged.
            mainDataGridControl.CustDataGrid.SelectionChanged += dataGrid_SelectionChanged;
        }

        /// <summary>
        /// Builds the edit panel and the display name for _osn. Only Artikl, JedMjere and
        /// OslobodjenjePDV have panels.
        /// </summary>
        private void GenerateDataPanel()
        {
            List<DynamicRightsClass> t = new List<DynamicRightsClass>();
            t.Add(new DynamicRightsClass(AccountLevelsEnum.Moderator, true, true, false));

            switch (_osn)
            {
                case EvvarenOsnovni.Artikl:
                    obrada = new DPArtikal();
                    _osnovniName = "artikal";
                    break;
                case EvvarenOsnovni.JedMjere:
                    obrada = new DPJedMjere();
                    _osnovniName = "jedinica mjere";
                    break;
                case EvvarenOsnovni.OslobodjenjePDV:
                    obrada = new DPOslobodjenjePDV();
                    _osnovniName = "izjava oslobođenja PDV";
                    break;
            }
        }

        /// <summary>
        /// Runs once the control is in the visual tree, which is after the constructor has loaded
        /// data.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Preselects the first row only when there are at least two rows and none is selected;
            // with exactly one row (Count 1) nothing is preselected.
            if (CV != null && CV.Count > 1 && SelIndex == -1)
            {
                SelIndex = 0;
            }

            // An insert begins here rather than in the constructor, so the panel fields and focus
            // work on a loaded control.
            if (_automAddData)
            {
                AutomaticallyAddDataFromOtherWindow();
            }

            mainDataGridControl.FocusFilter();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The view bound to the grid. The setter raises PropertyChanged only when a different
        /// instance is assigned; OfflineRefreshData writes the field directly, which bypasses this
        /// notification.
        /// </summary>
        public CollectionView CV
        {
            get { return cv; }
            set
            {
                if (cv != value)
                {
                    cv = value;
                    OnPropertyChanged("CV");
                }
            }
        }

        private CollectionView cv = null;

        /// <summary>
        /// Assigning a new filter row reloads all data right away through LoadData, and
        /// RefreshStuff then attaches the filter when both it and cv are non-null.
        /// </summary>
        public object FilterRow
        {
            get { return _filterRow; }
            set
            {
                _filterRow = value;
                this.LoadData();
            }
        }

        /// <summary>
        /// Returns the label upper-cased, e.g. "artikal" is read as "ARTIKAL". The setter raises
        /// PropertyChanged, but GenerateDataPanel writes the field directly.
        /// </summary>
        public string OsnovniName
        {
            get
            {
                return _osnovniName.ToUpper();
            }
            set
            {
                _osnovniName = value;
                OnPropertyChanged("OsnovniName");
            }
        }

        /// <summary>
        /// Holds the rows loaded by the last query; the grid is bound to a view over a list copy of
        /// it, not to this collection itself.
        /// </summary>
        public ObservableCollection<object> OC
        {
            get { return oc; }
        }

        private ObservableCollection<object> oc = new ObservableCollection<object>();

        public object SelectedRow
        {
            get { return mainDataGridControl.SelectedRow; }
        }

        /// <summary>
        /// The setter also pushes the index into the grid, so setting it changes the visible
        /// selection and can raise SelectionChanged.
        /// </summary>
        public int SelIndex
        {
            get { return _selIndex; }
            set
            {
                _selIndex = value;
                mainDataGridControl.CustDataGrid.SelectedIndex = _selIndex;
            }
        }

        private object _filterRow = null;
        private EvvarenOsnovni _osn;
        private Boolean _oneRowLoad = false;
        private Boolean _automAddData = false;
        /// <summary>
        /// The entity that Save edits: set from each selection change, or replaced by a new empty
        /// entity when Save runs in INSERT mode.
        /// </summary>
        private object _selected = null;
        /// <summary>
        /// Set by Save to the inserted or edited entity, so that SelectRowInDataGrid can find it by
        /// Id after the reload; cleared once it has been selected.
        /// </summary>
        private object _newOrUpdatedRow = null;
        private object owner = null;

        #endregion

        #region Events

        /// <summary>
        /// Takes the current item through GetSelectedItem and fills the panel when it has the
        /// entity type for _osn. Otherwise, e.g. when the selection is cleared to null, it calls
        /// PopuniPodatkeUTXT with no item, which disables and clears the panel.
        /// </summary>
        public void dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _selected = GetSelectedItem();

            switch (_osn)
            {
                case EvvarenOsnovni.Dokument:
                    if (_selected is Dokument)
                    {
                        PopuniPodatkeUTXT(_selected as Dokument);
                    }
                    else
                    {
                        PopuniPodatkeUTXT();
                    }
                    break;
                case EvvarenOsnovni.Artikl:
                    if (_selected is eRacunArtikal)
                    {
                        PopuniPodatkeUTXT(_selected as eRacunArtikal);
                    }
                    else
                    {
                        PopuniPodatkeUTXT();
                    }
                    break;
                case EvvarenOsnovni.JedMjere:
                    if (_selected is eRacunJedinicaMjere)
                    {
                        PopuniPodatkeUTXT(_selected as eRacunJedinicaMjere);
                    }
                    else
                    {
                        PopuniPodatkeUTXT();
                    }
                    break;
                case EvvarenOsnovni.OslobodjenjePDV:
                    if (_selected is eRacunIzjavaOslobodjenjaPDV)
                    {
                        PopuniPodatkeUTXT(_selected as eRacunIzjavaOslobodjenjaPDV);
                    }
                    else
                    {
                        PopuniPodatkeUTXT();
                    }
                    break;
            }

            // Syncs the cached index with the grid; the setter writes the same index back to the
            // grid.
            SelIndex = mainDataGridControl.CustDataGrid.SelectedIndex;
        }

        /// <summary>
        /// Enter moves focus to the next field by sending Tab, so forms can be filled without the
        /// mouse.
        /// </summary>
        private void NXTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                HelpManager.HelpSystemMethods.SendKey(Key.Tab);
            }
        }

        /// <summary>
        /// Saves the pending insert or update. Panel values are copied into _selected only after
        /// validation passes. The entity is persisted through DSRobnoOsnovniPodaci, then the list
        /// is reloaded, the panel locked, the mode reset and the saved row reselected.
        /// </summary>
        private void btnSpremi_Click(object sender, RoutedEventArgs e)
        {
            // Guards against Save while no Add or Edit is active.
            if (this._dbActions == DatabaseActions.NONE)
                return;

            var selectedIndexInOC = mainDataGridControl.CustDataGrid.SelectedIndex;
            try
            {
                switch (this._osn)
                {
                    case EvvarenOsnovni.Artikl:
                        // In INSERT mode a fresh entity replaces _selected here, before
                        // validation, so _selected refers to this unsaved object even if
                        // validation then returns. In UPDATE mode the entity already selected in
                        // the grid is changed in place.
                        if (_dbActions == DatabaseActions.INSERT)
                        {
                            _selected = new eRacunArtikal();
                        }

                        DPArtikal dp = this.obrada as DPArtikal;

                        // When validation fails the method returns without touching _dbActions, so
                        // the panel stays in edit mode for corrections.
                        if (OsnovniPodaciValidation.ArtikalValidation(dp.txtNaziv.Text, dp.txtCijena, dp.txtSifra))
                        {
                            (_selected as eRacunArtikal).Naziv = dp.txtNaziv.Text;
                            (_selected as eRacunArtikal).Cijena = dp.txtCijena.ValueAsDcm;
                            (_selected as eRacunArtikal).Opis = dp.txtOpis.Text;
                            (_selected as eRacunArtikal).Sifra = dp.txtSifra.Text;
                            (_selected as eRacunArtikal).Usluga = dp.txtUsluga.IsChecked.HasValue ? dp.txtUsluga.IsChecked.Value : false;
                            (_selected as eRacunArtikal).Aktivan = true;
                            (_selected as eRacunArtikal).JedMjere_Id = (int?)dp.txtJedMjere.SelectedValue;
                            (_selected as eRacunArtikal).PoreznaStopa_Id = (int?)dp.txtPoreznaStopa.SelectedValue;

                            // Remembered so the row can be reselected by Id after LoadData
                            // rebuilds the list.
                            _newOrUpdatedRow = _selected;
                        }
                        else
                            return;

                        break;
                    case EvvarenOsnovni.JedMjere:
                        if (_dbActions == DatabaseActions.INSERT)
                        {
                            _selected = new eRacunJedinicaMjere();
                        }

                        DPJedMjere dpjedmjere = this.obrada as DPJedMjere;

                        if (OsnovniPodaciValidation.JedinicaMjereValidation(dpjedmjere.txtNaziv.Text, dpjedmjere.txtSkraceniNaziv.Text))
                        {
                            (_selected as eRacunJedinicaMjere).Naziv = dpjedmjere.txtNaziv.Text;
                            (_selected as eRacunJedinicaMjere).SkraceniNaziv = dpjedmjere.txtSkraceniNaziv.Text;
                            (_selected as eRacunJedinicaMjere).OsnovnaJedinica = dpjedmjere.txtOsnovnaJedinica.IsChecked.HasValue ? dpjedmjere.txtOsnovnaJedinica.IsChecked.Value : false;
                            (_selected as eRacunJedinicaMjere).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        else
                            return;

                        break;
                    case EvvarenOsnovni.OslobodjenjePDV:
                        if (_dbActions == DatabaseActions.INSERT)
                        {
                            _selected = new eRacunIzjavaOslobodjenjaPDV();
                        }

                        DPOslobodjenjePDV dposlobodjenjepdv = this.obrada as DPOslobodjenjePDV;

                        // The exemption statement needs a non-empty Opis; an empty one shows a
                        // message and keeps edit mode.
                        if (dposlobodjenjepdv.txtOpis.Text != String.Empty)
                        {
                            (_selected as eRacunIzjavaOslobodjenjaPDV).Opis = dposlobodjenjepdv.txtOpis.Text;

                            (_selected as eRacunIzjavaOslobodjenjaPDV).Aktivan = true;

                            _newOrUpdatedRow = _selected;
                        }
                        else
                        {
                            NXMsgBox.Show("Potrebno je upisati opis!");
                            return;
                        }

                        break;
                }

                // This context saves changes only in DB.SaveChanges below; the inserts and updates
                // go through the DSRobnoOsnovniPodaci calls.
                using (EvvarenDataContext DB = new EvvarenDataContext(true))
                {
                    var refreshList = false;
                    // Only INSERT and UPDATE set refreshList, so the reload block runs only for
                    // those two modes.
                    switch (_dbActions)
                    {
                        case DatabaseActions.INSERT:
                            switch (_osn)
                            {
                                case EvvarenOsnovni.Artikl:
                                    DSRobnoOsnovniPodaci.AddArtikl(_selected as eRacunArtikal);
                                    break;
                                case EvvarenOsnovni.JedMjere:
                                    DSRobnoOsnovniPodaci.AddJedinicuMjere(_selected as eRacunJedinicaMjere);
                                    break;
                                case EvvarenOsnovni.OslobodjenjePDV:
                                    DSRobnoOsnovniPodaci.AddIzjavaOslobodjenjaPDV(_selected as eRacunIzjavaOslobodjenjaPDV);
                                    break;
                            }

                            refreshList = true;

                            break;
                        case DatabaseActions.UPDATE:
                            // An update failure is shown in a message, but refreshList is still
                            // set to true, so the reload and mode reset run anyway.
                            try
                            {
                                switch (_osn)
                                {
                                    case EvvarenOsnovni.Artikl:
                                        DSRobnoOsnovniPodaci.UpdateArtikl(_selected as eRacunArtikal);
                                        break;
                                    case EvvarenOsnovni.JedMjere:
                                        DSRobnoOsnovniPodaci.UpdateJedinicaMjere(_selected as eRacunJedinicaMjere);
                                        break;
                                    case EvvarenOsnovni.OslobodjenjePDV:
                                        DSRobnoOsnovniPodaci.UpdateIzjavaOslobodjenjaPDV(_selected as eRacunIzjavaOslobodjenjaPDV);
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WOSnovni -> btn_SpremiClick -> Update"), "", MessageBoxButton.OK, MessageBoxImage.Hand);
                            }

                            refreshList = true;
                            break;
                    }

                    // After a save, the steps below run in order: reload and rebuild the view,
                    // lock the panel, clear the mode, then focus the grid and reselect the saved
                    // row. SelectRowInDataGrid has to run after LoadData so that the new Id is
                    // among the grid items.
                    if (refreshList)
                    {
                        DB.SaveChanges();
                        LoadData();
                        // Called without a query, it keeps the rows just loaded and only rebuilds
                        // the view and ItemsSource from oc.
                        OfflineRefreshData();
                        TextBoxEnabling(false);
                        _dbActions = DatabaseActions.NONE;
                        Filter_Changed(null, null);

                        FocusHandling();
                        SelectRowInDataGrid();
                    }
                }
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WOSnovni -> btn_SpremiClick"), "", MessageBoxButton.OK, MessageBoxImage.Hand);

                // For entity validation failures, each failing property and its message is also
                // traced, beyond the general error box.
                if (ex is System.Data.Entity.Validation.DbEntityValidationException)
                {
                    foreach (var eve in ((System.Data.Entity.Validation.DbEntityValidationException)ex).EntityValidationErrors)
                    {
                        foreach (var ve in eve.ValidationErrors)
                        {
                            Trace.TraceInformation("Property: {0} Error: {1}", ve.PropertyName, ve.ErrorMessage);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Soft-deletes the selected row after a Yes/No confirmation by setting Aktivan to false,
        /// then reloads the list and selects the first row. Any exception is shown in a message
        /// box.
        /// </summary>
        private void btnIzbrisi_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using (EvvarenDataContext DB = new EvvarenDataContext(true))
                {
                    object selectedRow = GetSelectedItem();
                    // With no rows or no selection, nothing is asked or changed.
                    if (selectedRow == null)
                    {
                        return;
                    }

                    switch (_osn)
                    {
                        case EvvarenOsnovni.Dokument:
                            // The confirmation text includes the row's Naziv. The item is fetched
                            // again after the answer, and the method returns if it no longer has
                            // the expected type.
                            if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati dokument: " + (selectedRow as Dokument).Naziv + "?", "Evvaren", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                Dokument _dokument = GetSelectedItem() as Dokument;

                                if (_dokument == null)
                                {
                                    return;
                                }

                                // The Dokument is looked up in this method's own context, so
                                // setting Aktivan marks it changed and DB.SaveChanges below
                                // persists it.
                                Dokument dbDokument = DB.Dokument.SingleOrDefault(x => x.Id == _dokument.Id);
                                dbDokument.Aktivan = false;

                                if (this.oc != null && this.oc.Contains(dbDokument))
                                    oc.Remove(dbDokument);
                            }
                            break;
                        case EvvarenOsnovni.Artikl:
                            if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati artikl: " + (selectedRow as eRacunArtikal).Naziv + "?", "Evvaren", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                eRacunArtikal _artikl = GetSelectedItem() as eRacunArtikal;

                                if (_artikl == null)
                                {
                                    return;
                                }

                                // Articles are marked inactive and written back through
                                // UpdateArtikl.
                                _artikl.Aktivan = false;

                                DSRobnoOsnovniPodaci.UpdateArtikl(_artikl);
                            }
                            break;
                        case EvvarenOsnovni.JedMjere:
                            if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati jedinicu mjere: " + (selectedRow as eRacunJedinicaMjere).Naziv + "?", "Evvaren", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                eRacunJedinicaMjere _jedmjere = GetSelectedItem() as eRacunJedinicaMjere;

                                if (_jedmjere == null)
                                {
                                    return;
                                }

                                _jedmjere.Aktivan = false;
                                DSRobnoOsnovniPodaci.UpdateJedinicaMjere(_jedmjere);

                                if (this.oc != null && this.oc.Contains(_jedmjere))
                                    oc.Remove(_jedmjere);
                            }
                            break;
                        case EvvarenOsnovni.OslobodjenjePDV:
                            if (NXMsgBox.Show("Jeste li sigurni da želite izbrisati odabranu stavku: ?", "Evvaren", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                eRacunIzjavaOslobodjenjaPDV _izjavaoslob = GetSelectedItem() as eRacunIzjavaOslobodjenjaPDV;

                                if (_izjavaoslob == null)
                                {
                                    return;
                                }

                                _izjavaoslob.Aktivan = false;
                                DSRobnoOsnovniPodaci.UpdateIzjavaOslobodjenjaPDV(_izjavaoslob);

                                if (this.oc != null && this.oc.Contains(_izjavaoslob))
                                    oc.Remove(_izjavaoslob);
                            }
                            break;
                    }
                    // Runs after every branch, including when the user answered No; in that case
                    // nothing has been changed, and the list still reloads.
                    DB.SaveChanges();

                    LoadData();

                    // After a reload the selection moves to the first row, which also refills the
                    // panel through SelectionChanged.
                    mainDataGridControl.CustDataGrid.SelectedIndex = 0;

                    FocusHandling();
                }
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(HelpLogData.ShowException(ex, true, "Osnovni window -> brisanje zapisa"), "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Starts editing the selected row; with nothing selected it does nothing.
        /// ObradaHandle(true) makes sure the panel is visible before focus and enabling.
        /// </summary>
        private void Uredi_Click(object sender, RoutedEventArgs e)
        {
            if (_selected == null)
            {
                return;
            }

            ObradaHandle(true);

            FocusMainTextBoxForData();
            _dbActions = DatabaseActions.UPDATE;
            TextBoxEnabling(true);
        }

        /// <summary>
        /// Cancels editing: PopuniPodatkeUTXT(null, true) locks the panel and refills it from the
        /// current selection (or clears it when nothing is selected), then the mode returns to
        /// NONE.
        /// </summary>
        private void btnPonisti_Click(object sender, RoutedEventArgs e)
        {
            PopuniPodatkeUTXT(null, true);
            _dbActions = DatabaseActions.NONE;
            FocusHandling();
        }

        /// <summary>
        /// Starts an insert: shows and unlocks the panel, clears it, queues focus on the first
        /// field and sets INSERT. For articles it also fills in default values.
        /// </summary>
        private void btnDodaj_Click(object sender, RoutedEventArgs e)
        {
            ObradaHandle(true);
            try
            {
                TextBoxEnabling(true);

                ResetTextBoxes();

                FocusMainTextBoxForData();

                _dbActions = DatabaseActions.INSERT;

                switch (this._osn)
                {
                    case EvvarenOsnovni.Artikl:
                        DPArtikal dpArtikal = this.obrada as DPArtikal;

                        // The next article code is padded to at least two digits with leading
                        // zeros, e.g. "7" becomes "07"; "123" stays as it is.
                        dpArtikal.txtSifra.Text = DSRobnoOsnovniPodaci.GetNextSifra(true).PadLeft(2, '0');

                        try
                        {
                            // A failure to find the default unit is only written to the console,
                            // so the insert continues with no unit selected.
                            dpArtikal.txtJedMjere.SelectedValue = DSRobnoOsnovniPodaci.GetDefaultJedMjere(true).Id;
                        }
                        catch (Exception err)
                        {
                            Console.WriteLine("Greška:" + err.Message);
                        }

                        try
                        {
                            // Preselects the first tax rate whose Iznos is 25, using its
                            // KategorijaPorezaId. If there is none, FirstOrDefault gives null, the
                            // resulting exception is caught, and no rate is selected.
                            dpArtikal.txtPoreznaStopa.SelectedValue = DSPoreznaStopa.GetAllPoreznaStopa(true).Where(x => x.Iznos == 25).FirstOrDefault().KategorijaPorezaId;
                        }
                        catch (Exception err)
                        {
                            Console.WriteLine("Greška:" + err.Message);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(HelpLogData.ShowException(ex, true, "Osnovni window, btnDodaj_Click"), "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        #endregion

        #region Interface Inpementations

        /// <summary>
        /// The handler is copied into a local variable first, so that a subscriber removed between
        /// the null check and the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        /// <summary>
        /// Requeries the data and returns focus to the grid.
        /// </summary>
        private void btnOsvjezi_Click(object sender, RoutedEventArgs e)
        {
            LoadData();
            FocusHandling();
        }

        private void txtOIB_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
        
        /// <summary>
        /// Each click flips the panel between shown and collapsed using the _obradaManjeVise
        /// toggle.
        /// </summary>
        private void btnViseManje_Click(object sender, RoutedEventArgs e)
        {
            ObradaHandle(false);
        }

        private void KeyBinding_AccessKeyPressed(object sender, AccessKeyPressedEventArgs e)
        {

        }

        private void btnFilter_Click(object sender, RoutedEventArgs e)
        {
            mainDataGridControl.FocusFilter();
        }

        #region Private Methods


        /// <summary>
        /// Queries the active table for _osn, refills oc and the bound view, re-enables the grid
        /// and reapplies the filter row. Errors are shown in a message box and leave the current
        /// list in place.
        /// </summary>
        private void LoadData()
        {
            if (!readAccess) return;

            try
            {
                EvvarenDataContext DB = new EvvarenDataContext(true);

                switch (this._osn)
                {
                    case EvvarenOsnovni.Dokument:
                        // Documents are read here with only Aktivan rows, their related
                        // KnjigaVrsta, NalogVrsta and KnjizenjePravilo loaded eagerly, ordered by
                        // Naziv.
                        var querryD = DB.Dokument.Where(x => x.Aktivan).Include(x => x.KnjigaVrsta).Include(x => x.NalogVrsta).Include(x => x.KnjizenjePravilo).OrderBy(x => x.Naziv);
                        this.OfflineRefreshData(querryD);
                        break;
                    case EvvarenOsnovni.Artikl:
                        var querryA = DSRobnoOsnovniPodaci.GetAllArtikli(true);
                        this.OfflineRefreshData(querryA);
                        break;
                    case EvvarenOsnovni.JedMjere:
                        var querryJM = DSRobnoOsnovniPodaci.GetAllJedMjere(true);
                        this.OfflineRefreshData(querryJM);
                        break;
                    case EvvarenOsnovni.OslobodjenjePDV:
                        var querryOPDV = DSRobnoOsnovniPodaci.GetAllIzjavaOslobodjenjaPDV(true);
                        this.OfflineRefreshData(querryOPDV);
                        break;
                }

                mainDataGridControl.CustDataGrid.IsEnabled = true;

                // The filter has to be attached after OfflineRefreshData, because that method
                // replaces cv with a new view that has no filter.
                RefreshStuff();
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WOsnovni -> LoadData()"));
            }
        }

        /// <summary>
        /// With a query, replaces the contents of oc with its results. In every case it then builds
        /// a new view over a list copy of oc and binds it to the grid. Later changes to oc, such as
        /// the removals in delete, only reach the grid on the next rebuild.
        /// </summary>
        private void OfflineRefreshData(IQueryable a = null)
        {
            if (a != null && this.oc != null)
            {
                // oc is cleared before enumerating; if the query fails partway, oc keeps only the
                // rows added before the error.
                this.oc.Clear();

                try
                {
                    foreach (var temper in a)
                    {
                        this.oc.Add(temper);
                    }
                }
                catch (Exception ex)
                {
                    NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WOSnovni -> OfflineRefreshData"), "", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }

            if (this.oc != null)
            {
                // GetDefaultView of a new List returns a new view each time, so the selection and
                // any filter of the previous view are not carried over.
                cv = (CollectionView)CollectionViewSource.GetDefaultView(this.oc.ToList());
                mainDataGridControl.CustDataGrid.ItemsSource = cv;

                var i = mainDataGridControl.CustDataGrid.Items.IndexOf(_selected);
                
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Attaches FilterDataByFilterRow to the view, only when a filter row is set and a view
        /// exists.
        /// </summary>
        private void RefreshStuff()
        {
            try
            {
                if (_filterRow != null && cv != null)
                {
                    cv.Filter = new Predicate<object>(FilterDataByFilterRow);
                }
            }
            catch (Exception ex)
            {
                NXMsgBox.Show(HelpLogData.ShowException(ex, true, "WMaticni -> RefreshStuff() method"), "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Has no per-type cases, so it returns true and every row stays visible whatever the
        /// filter row holds.
        /// </summary>
        private Boolean FilterDataByFilterRow(object item)
        {
            switch (_osn)
            {
                default:
                    return true;
            }
        }

        /// <summary>
        /// Returns the grid's selected item as the entity type for _osn, or null when the grid is
        /// empty, the index is beyond the view, or the item has another type. Documents are
        /// reloaded from the database with their related data; the other types return the grid's
        /// own object.
        /// </summary>
        private object GetSelectedItem()
        {
            if (mainDataGridControl.CustDataGrid.Items.Count == 0)
            {
                return null;
            }

            object te = null;
            using (EvvarenDataContext DB = new EvvarenDataContext(true))
            {
                try
                {
                    // A selected index past the last view item is treated as no selection; index
                    // -1 passes this check, and SelectedItem is then null.
                    if (mainDataGridControl.CustDataGrid.SelectedIndex > CV.Count - 1)
                        return null;

                    switch (this._osn)
                    {
                        case EvvarenOsnovni.Dokument:
                            // A Dokument is queried again by Id in a new context, with its
                            // navigation properties loaded; First throws if it no longer exists,
                            // and that is shown by the catch below.
                            var dokument = mainDataGridControl.CustDataGrid.SelectedItem as Dokument;
                            if (dokument != null)
                                te = DB.Dokument.Where(x => x.Id == dokument.Id)
                                    .Include(x => x.NalogVrsta)
                                    .Include(x => x.KnjigaVrsta)
                                    .Include(x => x.KnjizenjePravilo)
                                    .First();

                            break;
                        case EvvarenOsnovni.Artikl:
                            te = mainDataGridControl.CustDataGrid.SelectedItem as eRacunArtikal;
                            break;
                        case EvvarenOsnovni.JedMjere:
                            te = mainDataGridControl.CustDataGrid.SelectedItem as eRacunJedinicaMjere;
                            break;
                        case EvvarenOsnovni.OslobodjenjePDV:
                            te = mainDataGridControl.CustDataGrid.SelectedItem as eRacunIzjavaOslobodjenjaPDV;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    NXMsgBox.Show(HelpLogData.ShowException(ex, true, "Maticni - > GetSelectedItem"), "Greška!", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }

            return te;
        }

        /// <summary>
        /// Focuses the first input field of the current panel.
        /// </summary>
        private void FocusMainTextBoxForData()
        {
            switch (_osn)
            {
                case EvvarenOsnovni.Artikl:
                    var dpArtikal = this.obrada as DPArtikal;
                    // Focus is queued at Input priority rather than set right away, so it runs
                    // after the current handler, once the panel shown by ObradaHandle can take
                    // focus.
                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate
                    {
                        dpArtikal.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenOsnovni.JedMjere:
                    var dpJedMjere = this.obrada as DPJedMjere;
                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate
                    {
                        dpJedMjere.txtNaziv.Focus();
                    }));
                    break;
                case EvvarenOsnovni.OslobodjenjePDV:
                    var dpOslobodjenjePDV = this.obrada as DPOslobodjenjePDV;

                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new System.Threading.ThreadStart(delegate
                    {
                        dpOslobodjenjePDV.txtOpis.Focus();
                    }));
                    break;
            }
        }

        /// <summary>
        /// Fills the panel from entity b. With b null, it disables the panel and either clears it
        /// or, when leaveCurr is true, refills it from the current selection.
        /// </summary>
        private void PopuniPodatkeUTXT(object b = null, bool leaveCurr = false)
        {
            if (b != null)
            {
                switch (this._osn)
                {
                    case EvvarenOsnovni.Artikl:
                        DPArtikal dpArtikal = this.obrada as DPArtikal;
                        dpArtikal.txtNaziv.Text = (b as eRacunArtikal).Naziv;
                        dpArtikal.txtOpis.Text = (b as eRacunArtikal).Opis;
                        dpArtikal.txtSifra.Text = (b as eRacunArtikal).Sifra;
                        dpArtikal.txtUsluga.IsChecked = (b as eRacunArtikal).Usluga;
                        // The price goes into the numeric field through ValueAsDcm.
                        dpArtikal.txtCijena.ValueAsDcm = (b as eRacunArtikal).Cijena.Value;
                        dpArtikal.txtJedMjere.SelectedValue = (b as eRacunArtikal).JedMjere_Id;
                        dpArtikal.txtPoreznaStopa.SelectedValue = (b as eRacunArtikal).PoreznaStopa_Id;
                        break;
                    case EvvarenOsnovni.JedMjere:
                        DPJedMjere dpJedMjere = this.obrada as DPJedMjere;
                        dpJedMjere.txtNaziv.Text = (b as eRacunJedinicaMjere).Naziv;
                        dpJedMjere.txtSkraceniNaziv.Text = (b as eRacunJedinicaMjere).SkraceniNaziv;
                        dpJedMjere.txtOsnovnaJedinica.IsChecked = (b as eRacunJedinicaMjere).OsnovnaJedinica;
                        break;
                    case EvvarenOsnovni.OslobodjenjePDV:
                        DPOslobodjenjePDV dpOslobodjenjePDV = this.obrada as DPOslobodjenjePDV;
                        dpOslobodjenjePDV.txtOpis.Text = (b as eRacunIzjavaOslobodjenjaPDV).Opis;
                        break;
                }
            }
            else
            {
                TextBoxEnabling(false);

                // When leaveCurr is true, the recursive call gets the current selection. If that
                // is null, it takes this branch again with leaveCurr false, so the panel ends up
                // cleared; otherwise the entity's values are shown read-only.
                if (!leaveCurr)
                {
                    ResetTextBoxes();
                }
                else
                {
                    PopuniPodatkeUTXT(GetSelectedItem());
                }
            }
        }

        /// <summary>
        /// Returns the current panel's fields to empty: texts empty, price 0, checkboxes off, no
        /// selection in the combo boxes.
        /// </summary>
        private void ResetTextBoxes()
        {
            switch (this._osn)
            {
                case EvvarenOsnovni.Artikl:
                    DPArtikal dpArtikal = this.obrada as DPArtikal;
                    dpArtikal.txtNaziv.Text = string.Empty;
                    dpArtikal.txtCijena.ValueAsDcm = 0M;
                    dpArtikal.txtOpis.Text = string.Empty;
                    dpArtikal.txtSifra.Text = string.Empty;
                    dpArtikal.txtUsluga.IsChecked = false;
                    dpArtikal.txtPoreznaStopa.SelectedIndex = -1;
                    dpArtikal.txtJedMjere.SelectedIndex = -1;
                    break;
                case EvvarenOsnovni.JedMjere:
                    DPJedMjere dpJedMjere = this.obrada as DPJedMjere;
                    dpJedMjere.txtNaziv.Text = string.Empty;
                    dpJedMjere.txtNaziv.Text = string.Empty;
                    dpJedMjere.txtSkraceniNaziv.Text = string.Empty;
                    dpJedMjere.txtOsnovnaJedinica.IsChecked = false;
                    break;
                case EvvarenOsnovni.OslobodjenjePDV:
                    DPOslobodjenjePDV dpOslobodjenjePDV = this.obrada as DPOslobodjenjePDV;
                    dpOslobodjenjePDV.txtOpis.Text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Enables or disables every input field of the current panel together; the panel itself
        /// stays visible.
        /// </summary>
        private void TextBoxEnabling(Boolean value)
        {
            switch (this._osn)
            {
                case EvvarenOsnovni.Artikl:
                    DPArtikal dpArtikal = this.obrada as DPArtikal;
                    dpArtikal.txtNaziv.IsEnabled = value;
                    dpArtikal.txtCijena.IsEnabled = value;
                    dpArtikal.txtOpis.IsEnabled = value;
                    dpArtikal.txtSifra.IsEnabled = value;
                    dpArtikal.txtUsluga.IsEnabled = value;
                    dpArtikal.txtJedMjere.IsEnabled = value;
                    dpArtikal.txtPoreznaStopa.IsEnabled = value;
                    break;
                case EvvarenOsnovni.JedMjere:
                    DPJedMjere dpJedMjere = this.obrada as DPJedMjere;
                    dpJedMjere.txtNaziv.IsEnabled = value;
                    dpJedMjere.txtSkraceniNaziv.IsEnabled = value;
                    dpJedMjere.txtOsnovnaJedinica.IsEnabled = value;
                    break;
                case EvvarenOsnovni.OslobodjenjePDV:
                    DPOslobodjenjePDV dpOslobodjenjePDV = this.obrada as DPOslobodjenjePDV;
                    dpOslobodjenjePDV.txtOpis.IsEnabled = value;
                    break;
            }
        }

        private void SpecialControls()
        {
            switch (this._osn)
            {
            }
        }

        /// <summary>
        /// Gives focus back to the grid so keyboard commands such as Delete work after an action.
        /// </summary>
        private void FocusHandling()
        {
            mainDataGridControl.FocusDataGrid();
        }

        /// <summary>
        /// Switches the edit panel between visible (grid over one column) and collapsed (grid over
        /// both columns). Passing true first forces the flag to false, so the call always ends with
        /// the panel shown.
        /// </summary>
        private void ObradaHandle(bool setValue = false)
        {
            if (setValue)
                this._obradaManjeVise = false;

            if (this._obradaManjeVise)
            {
                Grid.SetColumnSpan(mainDataGridControl, 2);
                obradaPod.Visibility = Visibility.Collapsed;

                this._obradaManjeVise = false;
            }
            else
            {
                Grid.SetColumnSpan(mainDataGridControl, 1);
                obradaPod.Visibility = Visibility.Visible;

                this._obradaManjeVise = true;
            }
        }

        private int _brZapisa;

        /// <summary>
        /// Raises PropertyChanged only when the count actually changes; the constructor sets the
        /// field directly to 0.
        /// </summary>
        public int BrZapisa
        {
            get { return _brZapisa; }
            set
            {
                if (_brZapisa != value)
                {
                    _brZapisa = value;
                    OnPropertyChanged("BrZapisa");
                }
            }
        }

        /// <summary>
        /// Looks for the row whose Id matches _newOrUpdatedRow, selects it and scrolls it into
        /// view. With no match, i stays 0, so the first row is selected; with an empty grid nothing
        /// is selected and the pending row is kept.
        /// </summary>
        private void SelectRowInDataGrid()
        {
            if (_newOrUpdatedRow != null)
            {
                var i = 0;

                foreach (var row in mainDataGridControl.CustDataGrid.Items)
                {
                    if (_osn == EvvarenOsnovni.Dokument &&
                        (row as Dokument).Id == (_newOrUpdatedRow as Dokument).Id)
                    {
                        // The position comes from CV, the view the grid shows, so it is a valid
                        // SelectedIndex for the grid.
                        i = CV.IndexOf(row);
                        break;
                    }
                    if (_osn == EvvarenOsnovni.Artikl &&
                        (row as eRacunArtikal).Id == (_newOrUpdatedRow as eRacunArtikal).Id)
                    {
                        i = CV.IndexOf(row);
                        break;
                    }
                    else if (_osn == EvvarenOsnovni.JedMjere &&
                        (row as eRacunJedinicaMjere).Id == (_newOrUpdatedRow as eRacunJedinicaMjere).Id)
                    {
                        i = CV.IndexOf(row);
                        break;
                    }
                    else if (_osn == EvvarenOsnovni.OslobodjenjePDV &&
                        (row as eRacunIzjavaOslobodjenjaPDV).Id == (_newOrUpdatedRow as eRacunIzjavaOslobodjenjaPDV).Id)
                    {
                        i = CV.IndexOf(row);
                        break;
                    }
                }
                // Guards the Items[i] access: e.g. with 0 items, 0 < 0 fails and nothing is
                // selected.
                if (i < mainDataGridControl.CustDataGrid.Items.Count)
                {
                    mainDataGridControl.CustDataGrid.SelectedIndex = i;

                    mainDataGridControl.CustDataGrid.ScrollIntoView(mainDataGridControl.CustDataGrid.Items[i]);
                    _newOrUpdatedRow = null;
                }
            }
        }


        #endregion

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void Filter_Changed(object sender, EventArgs e)
        {

        }

        private void btnButton1_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
