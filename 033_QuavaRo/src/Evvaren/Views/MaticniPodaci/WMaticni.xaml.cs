/*
 * Hosts a WPF master-data screen: a grid of rows plus an editing panel, both chosen by the
 * EvvarenMaticni kind passed to the constructor. The constructor only stores options and wires
 * events. The real setup happens in WMaticni_Loaded, which checks read and write rights for the
 * running application, builds the matching data panel into gridObrada, sets the screen title and
 * restores the grid's saved hidden and sorted columns. It then loads the data and enables the edit
 * buttons according to write access. Keyboard handling maps Escape and Delete onto the cancel and
 * delete buttons. AutomaticallyAddDataFromOtherWindow starts a new row and fills the panel's first
 * field with text supplied by the caller, which needs the panel that Loaded created.
 */
#pragma warning disable 1591

namespace Evvaren.Views.MaticniPodaci {
    
    
    /// <summary>
    /// WMaticni
    /// </summary>
    public partial class WMaticni : System.Windows.Controls.UserControl, System.ComponentModel.INotifyPropertyChanged, System.Windows.Markup.IComponentConnector {
        
        /// <summary>
        /// Keeps its default false when the constructor receives null for obradaManjeVise, because
        /// only a value that is present is copied in.
        /// </summary>
        private bool _obradaManjeVise;
        
        /// <summary>
        /// Caller object passed to the constructor and stored as given, so it may be null.
        /// </summary>
        private object owner;
        
        /// <summary>
        /// Constructor option stored as passed, with a default of false.
        /// </summary>
        private bool _oneRowLoad;
        
        /// <summary>
        /// Constructor option stored as passed, with a default of false.
        /// </summary>
        private bool _automAddData;

        /// <summary>
        /// Constructor option stored as passed, with a default of false.
        /// </summary>
        private bool _spremiCloseParent;

        /// <summary>
        /// Starts false and is set only in WMaticni_Loaded, and only for the four application kinds
        /// it checks. For any other application the add, delete, edit and data-entry buttons stay
        /// disabled.
        /// </summary>
        private bool writeAccess;
        
        public bool AddedNew;

        public bool PostojiPromjena;

        /// <summary>
        /// Assigning a different view adds a grouping by the "Mjesto" property and raises
        /// PropertyChanged. Assigning the instance already held does nothing. The value must be
        /// non-null, because the setter reads its GroupDescriptions.
        /// </summary>
        public System.Windows.Data.CollectionView CV {
            get {
                return this.cv;
            }
            set {
                if ((this.cv != value)) {
                    this.cv = value;
                    this.cv.GroupDescriptions.Add(new System.Windows.Data.PropertyGroupDescription("Mjesto"));
                    this.OnPropertyChanged("CV");
                }
            }
        }
        
        private object _filterRow;
        
        /// <summary>
        /// Every assignment reloads the data at once through LoadData. The constructor writes
        /// _filterRow directly, so no load runs before the control is loaded.
        /// </summary>
        public object FilterRow { 
            get { return _filterRow; } 
            set { _filterRow = value; LoadData(); }
        }
        
        /// <summary>
        /// Backing field for CV; it stays null until CV is assigned.
        /// </summary>
        private System.Windows.Data.CollectionView cv;
        
        /// <summary>
        /// Chosen once in the constructor. It picks the data panel and the title in
        /// WMaticni_Loaded, and the field to prefill in AutomaticallyAddDataFromOtherWindow.
        /// </summary>
        private QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni _mat;
        
        private object _selected;
        
        private object _newOrUpdatedRow;
        
        /// <summary>
        /// Current edit action. WMaticni_Loaded resets it to None, and Escape cancels only while it
        /// is not None.
        /// </summary>
        private HelpManager.HelpEnums.DatabaseActions _dbActions;
        
        /// <summary>
        /// WMaticni_Loaded writes this field directly, bypassing the MaticniName setter, so no
        /// change notification comes from there. The getter upper-cases the value, for example
        /// "banke" becomes "BANKE". PoreznaMjesta sets an empty string, which gives an empty title.
        /// </summary>
        private string _maticniName = "";
        
        public string MaticniName { 
            get { return _maticniName.ToUpper(); } 
            set { _maticniName = value; this.OnPropertyChanged("MaticniName"); }
        }
        
        /// <summary>
        /// Created once and exposed through a getter only, so anything bound to OC keeps pointing
        /// at the same instance.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<object> oc = new System.Collections.ObjectModel.ObservableCollection<object>();
        
        public System.Collections.ObjectModel.ObservableCollection<object> OC {
            get {
                return this.oc;
            }
        }
        
        /// <summary>
        /// Reads the grid's current selection on every call instead of caching it.
        /// </summary>
        public object SelectedRow {
            get {
                return this.mainDataGridControl.SelectedRow;
            }
        }
        
        /// <summary>
        /// -1 is the WPF selector value for no selection. The setter pushes every assignment
        /// straight into the grid's SelectedIndex.
        /// </summary>
        private int _selIndex = -1;
        
        public int SelIndex {
            get {
                return this._selIndex;
            }
            set {
                this._selIndex = value;
                this.mainDataGridControl.CustDataGrid.SelectedIndex = _selIndex;
            }
        }
        
        /// <summary>
        /// The editing panel currently placed in gridObrada. It is null until WMaticni_Loaded runs,
        /// and it stays null for a kind that the Loaded switch does not list.
        /// </summary>
        private System.Windows.Controls.UserControl obrada;
        
        private bool _hideDataInput;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        private string _dataText = "";
        
        /// <summary>
        /// Starts as the enum cast of -1 and is overwritten in the constructor with
        /// QuavaRo.MaticniStatic.VizitApp.
        /// </summary>
        private VizitUserData.VizitApplications ZalnotecApp = ((VizitUserData.VizitApplications)(-1));
        
        /// <summary>
        /// Defaults to true and is overwritten only for the four application kinds checked in
        /// WMaticni_Loaded.
        /// </summary>
        private bool readAccess = true;

        /// <summary>
        /// InitializeComponent must run first, so that named elements such as maticniName and
        /// mainDataGridControl exist before they are used. obradaManjeVise is nullable so that
        /// leaving it out keeps the field's default.
        /// </summary>
        public WMaticni(QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni mat, bool hideDataInput = false, bool? obradaManjeVise = null, object filterRow = null, object owner = null, bool oneRowLoad = false, bool automAddData = false, string dataText = "", bool spremiCloseParent = false) {
            InitializeComponent();
            this._mat = mat;
            this._hideDataInput = hideDataInput;
            this.maticniName.DataContext = this;
            // Both handlers run on Loaded in the order they are subscribed, so WMaticni_Loaded
            // runs before UserControl_Loaded.
            this.Loaded += WMaticni_Loaded;
            this.Loaded += UserControl_Loaded;
            // Writing the backing field instead of FilterRow avoids calling LoadData before the
            // grid has been generated.
            this._filterRow = filterRow;
            this.owner = owner;
            this._oneRowLoad = oneRowLoad;
            this._automAddData = automAddData;
            this._dataText = dataText;
            if (obradaManjeVise.HasValue) {
                this._obradaManjeVise = obradaManjeVise.Value;
            }
            this._spremiCloseParent = spremiCloseParent;
            // Runs while obrada is still null, because the panel is created only in
            // WMaticni_Loaded.
            ObradaHandle(false);
            SpecialControls();
            this.mainDataGridControl._FilterChanged += MainDataGridControl__FilterChanged;
            this.ZalnotecApp = QuavaRo.MaticniStatic.VizitApp;
            // Forces a full collection and waits for pending finalizers. The second collection
            // then reclaims objects released by those finalizers.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }

        private void WMaticni_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            // Each application checks rights through its own static rights class, user level and
            // superadmin flag. Evvaren and Protokol use the code "MAT001", PutniNalozi uses
            // "PNA001" and ERacun uses "ERA001". If no branch matches, readAccess stays true and
            // writeAccess stays false.
            if (ZalnotecApp == VizitUserData.VizitApplications.Evvaren) {
                readAccess = VizitUserData.EvvarenLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.EvvarenStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Read, "MAT001", null, VizitUserData.EvvarenStatic.SUPERADMIN);
                writeAccess = VizitUserData.EvvarenLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.EvvarenStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Write, "MAT001", null, VizitUserData.EvvarenStatic.SUPERADMIN);
            }
            if (ZalnotecApp == VizitUserData.VizitApplications.Protokol) {
                readAccess = VizitUserData.ProtokolLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.ProtokolStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Read, "MAT001", null, VizitUserData.ProtokolStatic.SUPERADMIN);
                writeAccess = VizitUserData.ProtokolLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.ProtokolStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Write, "MAT001", null, VizitUserData.ProtokolStatic.SUPERADMIN);
            }
            if (ZalnotecApp == VizitUserData.VizitApplications.PutniNalozi) {
                readAccess = VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Read, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN);
                writeAccess = VizitUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Write, "PNA001", null, VizitUserData.PutniNaloziStatic.SUPERADMIN);
            }
            if (ZalnotecApp == VizitUserData.VizitApplications.ERacun) {
                readAccess = VizitUserData.ERacunLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.ERacunStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Read, "ERA001", null, VizitUserData.ERacunStatic.SUPERADMIN);
                writeAccess = VizitUserData.ERacunLicAndStuffStatic.rightsClass.CheckAccess(VizitUserData.ERacunStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Write, "ERA001", null, VizitUserData.ERacunStatic.SUPERADMIN);
            }

            // Removes the panel added by an earlier Loaded event, so a control that is loaded
            // again does not collect duplicate panels in gridObrada.
            if (obrada != null) {
                gridObrada.Children.Remove(obrada);
            }

            // Maps each kind to a new panel instance and a lowercase or mixed-case title. There is
            // no default case, so an unlisted kind leaves obrada null and shows no panel.
            switch (_mat) {
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Banke:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPBanke();
                    _maticniName = "banke";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.PoreznaMjesta:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPPoreznoMjesto();
                    _maticniName = "";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.PorezneIspostave:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPPoreznaIspostava();
                    _maticniName = "porezne ispostave";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Drzave:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPDrzave();
                    _maticniName = "države";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Mjesta:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPMjesta();
                    _maticniName = "gradovi / mjesta";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Partneri:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPPartneri();
                    _maticniName = "partneri";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.TecajneListe:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPTecajnaLista();
                    _maticniName = "valute tečajevi";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeMaster:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPTecajnaListaMaster();
                    _maticniName = "Tečajne liste";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.TecajneListeZagBanke:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPTecZagBanke();
                    _maticniName = "Banke tečajnih lista";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.PartnerGrupa_Partneri:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPPartnerGrupe_Partneri();
                    _maticniName = "pripadajuće grupe partnera";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.GrupePartnera:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPPartnerGrupe();
                    _maticniName = "grupe partnera";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.PartnerLokacije:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPPartnerLokacije();
                    _maticniName = "partner lokacije";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.PartnerKontakti:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPPartnerKontakti();
                    _maticniName = "partner kontakti";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.PartnerRacuni:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPPartnerRacuni();
                    _maticniName = "partner računi";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Valute:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPValute();
                    _maticniName = "valute";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.ValuteApoeni:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPValutaApoeni();
                    _maticniName = "apoeni";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Funkcije:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPFunkcije();
                    _maticniName = "funkcije";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.RadnaMjesta:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPRadnoMjesto();
                    _maticniName = "Radna mjesta";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPOrganizacijskeJedinice();
                    _maticniName = "Organizacijske jedinice";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.PoslovniSubjekti:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPPoslovniSubjekti();
                    _maticniName = "poslovni subjekt";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.MjestaTroska:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPMjestaTroska();
                    _maticniName = "mjesta troška";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.PorezneStope:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPPorezneStope();
                    _maticniName = "porezne stope";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.PoslovniSubbjektRacuni:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPPoslovniSubRacun();
                    _maticniName = "računi posl. subjekta";
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Djelatnici:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPDjelatnik();
                    _maticniName = "djelatnici";
                    // For Djelatnici, the inkasator label and field are hidden when
                    // InkasatorBlagajna is null or false, and stay visible only when it is true.
                    // Any exception while reading the settings or casting the panel is swallowed,
                    // which leaves both visible.
                    try {
                        bool? inkasatorBlagajna = VizitUserData.EvvarenStatic.evvarenPostavke.PostavkeAplikacije.InkasatorBlagajna;
                        if (!inkasatorBlagajna.HasValue || !inkasatorBlagajna.Value) {
                            Evvaren.Views.MaticniPodaci.DataPanels.DPDjelatnik djelatnikPanel = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPDjelatnik;
                            djelatnikPanel.txtInkasator.Visibility = System.Windows.Visibility.Collapsed;
                            djelatnikPanel.lblInkasator.Visibility = System.Windows.Visibility.Collapsed;
                        }
                    } catch (System.Exception) {
                    }
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.KategorijePoreza:
                    obrada = new Evvaren.Views.MaticniPodaci.DataPanels.DPKategorijePoreza();
                    _maticniName = "kategorije poreza";
                    break;
            }

            // Places the panel in column 1, row 2 of gridObrada.
            if (obrada != null) {
                System.Windows.Controls.Grid.SetColumn(obrada, 1);
                System.Windows.Controls.Grid.SetRow(obrada, 2);
                gridObrada.Children.Add(obrada);
            }

            // Disables the input fields and clears the edit action before the grid is built and
            // filled, so loading starts in view mode.
            TextBoxEnabling(false);
            _dbActions = HelpManager.HelpEnums.DatabaseActions.None;
            GenerateDataGrid();

            // The application decides which static store receives the hidden and sorted column
            // lists. Removing a handler before adding it keeps exactly one subscription even when
            // Loaded runs more than once. Hidden columns are read by user id and the grid's
            // DataGridIdentifier, and sorted columns by user id and GuidId.
            if (ZalnotecApp == VizitUserData.VizitApplications.Evvaren) {
                mainDataGridControl.WriteHiddenColumnsInDatabase -= VizitUserData.EvvarenStatic.SaveHiddenColumnsEvent;
                mainDataGridControl.WriteHiddenColumnsInDatabase += VizitUserData.EvvarenStatic.SaveHiddenColumnsEvent;
                mainDataGridControl.ReadListOfHiddenColumns = DataEvvarenMain.DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(VizitUserData.EvvarenStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.DataGridIdentifier);
                mainDataGridControl.ReadListSortedColumns = VizitUserData.EvvarenStatic.GetSortedColumnsByOIBAndId(VizitUserData.EvvarenStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.GuidId);
                mainDataGridControl.WriteSortedColumnsInDatabase -= VizitUserData.EvvarenStatic.SaveSortedColumnsEvent;
                mainDataGridControl.WriteSortedColumnsInDatabase += VizitUserData.EvvarenStatic.SaveSortedColumnsEvent;
            }
            if (ZalnotecApp == VizitUserData.VizitApplications.Protokol) {
                mainDataGridControl.WriteHiddenColumnsInDatabase -= VizitUserData.ProtokolStatic.SaveHiddenColumnsEvent;
                mainDataGridControl.WriteHiddenColumnsInDatabase += VizitUserData.ProtokolStatic.SaveHiddenColumnsEvent;
                mainDataGridControl.ReadListOfHiddenColumns = DataEvvarenMain.DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(VizitUserData.ProtokolStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.DataGridIdentifier);
                mainDataGridControl.ReadListSortedColumns = VizitUserData.ProtokolStatic.GetSortedColumnsByOIBAndId(VizitUserData.ProtokolStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.GuidId);
                mainDataGridControl.WriteSortedColumnsInDatabase -= VizitUserData.ProtokolStatic.SaveSortedColumnsEvent;
                mainDataGridControl.WriteSortedColumnsInDatabase += VizitUserData.ProtokolStatic.SaveSortedColumnsEvent;
            }
            if (ZalnotecApp == VizitUserData.VizitApplications.PutniNalozi) {
                mainDataGridControl.WriteHiddenColumnsInDatabase -= VizitUserData.PutniNaloziStatic.SaveHiddenColumnsEvent;
                mainDataGridControl.WriteHiddenColumnsInDatabase += VizitUserData.PutniNaloziStatic.SaveHiddenColumnsEvent;
                mainDataGridControl.ReadListOfHiddenColumns = DataEvvarenMain.DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(VizitUserData.PutniNaloziStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.DataGridIdentifier);
                mainDataGridControl.ReadListSortedColumns = VizitUserData.PutniNaloziStatic.GetSortedColumnsByOIBAndId(VizitUserData.PutniNaloziStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.GuidId);
                mainDataGridControl.WriteSortedColumnsInDatabase -= VizitUserData.PutniNaloziStatic.SaveSortedColumnsEvent;
                mainDataGridControl.WriteSortedColumnsInDatabase += VizitUserData.PutniNaloziStatic.SaveSortedColumnsEvent;
            }
            if (ZalnotecApp == VizitUserData.VizitApplications.ERacun) {
                mainDataGridControl.WriteHiddenColumnsInDatabase -= VizitUserData.ERacunStatic.SaveHiddenColumnsEvent;
                mainDataGridControl.WriteHiddenColumnsInDatabase += VizitUserData.ERacunStatic.SaveHiddenColumnsEvent;
                mainDataGridControl.ReadListOfHiddenColumns = DataEvvarenMain.DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(VizitUserData.ERacunStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.DataGridIdentifier);
                mainDataGridControl.ReadListSortedColumns = VizitUserData.ERacunStatic.GetSortedColumnsByOIBAndId(VizitUserData.ERacunStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.GuidId);
                mainDataGridControl.WriteSortedColumnsInDatabase -= VizitUserData.ERacunStatic.SaveSortedColumnsEvent;
                mainDataGridControl.WriteSortedColumnsInDatabase += VizitUserData.ERacunStatic.SaveSortedColumnsEvent;
            }

            // Data is loaded only after the panel, the grid and the column settings are in place,
            // and the fields are reset afterwards.
            LoadData();
            ResetTextBoxes();

            // When data input is hidden, the data-entry button is collapsed and the panel is
            // closed again after loading.
            if (_hideDataInput) {
                btnObradaPodataka.Visibility = System.Windows.Visibility.Collapsed;
                ObradaHandle(false);
            }

            // Removing the handler before adding it keeps a single key handler across repeated
            // Loaded events.
            this.PreviewKeyDown -= WMaticni_PreviewKeyDown;
            this.PreviewKeyDown += WMaticni_PreviewKeyDown;

            // Runs last, so the write-rights result decides the final state of all four edit
            // buttons.
            btnDodaj.IsEnabled = writeAccess;
            btnIzbrisi.IsEnabled = writeAccess;
            Uredi.IsEnabled = writeAccess;
            btnObradaPodataka.IsEnabled = writeAccess;
        }

        /// <summary>
        /// Escape cancels only while an add or edit action is active, and marks the key handled so
        /// enclosing elements do not also react to it. Delete acts only when keyboard focus is
        /// inside the grid and is not marked handled. Both calls pass null sender and arguments, so
        /// the click handlers must not depend on them.
        /// </summary>
        private void WMaticni_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
            if (e.Key == System.Windows.Input.Key.Escape && _dbActions != HelpManager.HelpEnums.DatabaseActions.None) {
                btnPonisti_Click(null, null);
                e.Handled = true;
            }
            if (e.Key == System.Windows.Input.Key.Delete && mainDataGridControl.IsKeyboardFocusWithin) {
                btnIzbrisi_Click(null, null);
            }
        }

        /// <summary>
        /// Meant to run after WMaticni_Loaded. Before that obrada is null, so the method only
        /// starts the add and opens the panel, then returns. Starting the add first and opening the
        /// panel second means the text written below goes into a new row's fields.
        /// </summary>
        private void AutomaticallyAddDataFromOtherWindow() {
            btnDodaj_Click(null, null);
            ObradaHandle(true);
            if (obrada == null) {
                return;
            }

            // The as-casts rely on obrada having been built for the same _mat value in
            // WMaticni_Loaded. Kinds not listed here get no prefilled text.
            switch (_mat) {
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Banke:
                    Evvaren.Views.MaticniPodaci.DataPanels.DPBanke banke = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPBanke;
                    banke.txtNaziv.Text = _dataText;
                    HelpManager.HelpHandlingUserControls.FocusTextBox(banke.txtNaziv, true);
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Mjesta:
                    Evvaren.Views.MaticniPodaci.DataPanels.DPMjesta mjesta = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPMjesta;
                    mjesta.txtNaziv.Text = _dataText;
                    HelpManager.HelpHandlingUserControls.FocusTextBox(mjesta.txtNaziv, true);
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.PoreznaMjesta:
                    Evvaren.Views.MaticniPodaci.DataPanels.DPPoreznoMjesto poreznoMjesto = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPPoreznoMjesto;
                    poreznoMjesto.txtNaziv.Text = _dataText;
                    HelpManager.HelpHandlingUserControls.FocusTextBox(poreznoMjesto.txtNaziv, true);
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.PorezneIspostave:
                    Evvaren.Views.MaticniPodaci.DataPanels.DPPoreznaIspostava ispostava = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPPoreznaIspostava;
                    ispostava.txtNaziv.Text = _dataText;
                    HelpManager.HelpHandlingUserControls.FocusTextBox(ispostava.txtNaziv, true);
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Drzave:
                    Evvaren.Views.MaticniPodaci.DataPanels.DPDrzave drzave = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPDrzave;
                    drzave.txtNaziv.Text = _dataText;
                    HelpManager.HelpHandlingUserControls.FocusTextBox(drzave.txtNaziv, true);
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Partneri:
                    Evvaren.Views.MaticniPodaci.DataPanels.DPPartneri partneri = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPPartneri;
                    partneri.txtNaziv.Text = _dataText;
                    HelpManager.HelpHandlingUserControls.FocusTextBox(partneri.txtNaziv, true);
                    break;
                // Djelatnici fills the first-name field instead of a name field, and the focus
                // helper places the cursor there.
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.Djelatnici:
                    Evvaren.Views.MaticniPodaci.DataPanels.DPDjelatnik djelatnik = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPDjelatnik;
                    djelatnik.txtIme.Text = _dataText;
                    HelpManager.HelpHandlingUserControls.FocusTextBox(djelatnik.txtIme, true);
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.OrganizacijskeJedinice:
                    Evvaren.Views.MaticniPodaci.DataPanels.DPOrganizacijskeJedinice orgJedinica = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPOrganizacijskeJedinice;
                    orgJedinica.txtNaziv.Text = _dataText;
                    HelpManager.HelpHandlingUserControls.FocusTextBox(orgJedinica.txtNaziv, true);
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.MjestaTroska:
                    Evvaren.Views.MaticniPodaci.DataPanels.DPMjestaTroska mjestoTroska = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPMjestaTroska;
                    mjestoTroska.txtNaziv.Text = _dataText;
                    HelpManager.HelpHandlingUserControls.FocusTextBox(mjestoTroska.txtNaziv, true);
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.GrupePartnera:
                    Evvaren.Views.MaticniPodaci.DataPanels.DPPartnerGrupe grupa = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPPartnerGrupe;
                    grupa.txtNaziv.Text = _dataText;
                    HelpManager.HelpHandlingUserControls.FocusTextBox(grupa.txtNaziv, true);
                    break;
                // KategorijePoreza fills the description field, because that panel has no name
                // field used here.
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.KategorijePoreza:
                    Evvaren.Views.MaticniPodaci.DataPanels.DPKategorijePoreza kategorija = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPKategorijePoreza;
                    kategorija.txtOpis.Text = _dataText;
                    HelpManager.HelpHandlingUserControls.FocusTextBox(kategorija.txtOpis, true);
                    break;
                // TecajneListe only fills the field and does not move focus to it, unlike the
                // other cases.
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.TecajneListe:
                    Evvaren.Views.MaticniPodaci.DataPanels.DPTecajnaLista tecajnaLista = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPTecajnaLista;
                    tecajnaLista.txtTecLista.Text = _dataText;
                    break;
            }
        }
    }
}

#pragma warning restore 1591
