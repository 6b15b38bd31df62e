#pragma warning disable 1591

namespace Evvaren.Views.MaticniPodaci {
    
    
    /// <summary>
    /// WMaticni
    /// </summary>
    public partial class WMaticni : System.Windows.Controls.UserControl, System.ComponentModel.INotifyPropertyChanged, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.Button btnDodaj;
        
        internal System.Windows.Controls.Button Uredi;
        
        internal System.Windows.Controls.Button btnIzbrisi;
        
        internal System.Windows.Controls.Button btnOsvjezi;
        
        internal System.Windows.Controls.Button btnFilter;
        
        internal System.Windows.Controls.Button btnObradaPodataka;
        
        internal System.Windows.Controls.Button btnButton1;
        
        internal System.Windows.Controls.Button btnButton2;
        
        internal System.Windows.Controls.TextBlock maticniName;
        
        internal System.Windows.Controls.Grid gridMainData;
        
        internal System.Windows.Controls.TextBlock txtBlockUkupnoZapisa;
        
        internal System.Windows.Controls.TextBlock txtBlockBrZapisa;
        
        internal System.Windows.Controls.Grid gridFilters;
        
        internal NXControlLibrary.UserControls.NXCustomDataGrid mainDataGridControl;
        
        internal System.Windows.Controls.Border obradaPod;
        
        internal System.Windows.Controls.Grid gridObrada;
        
        internal System.Windows.Controls.Button btnSpremi;
        
        internal System.Windows.Controls.Button btnPonisti;
        
        private bool _obradaManjeVise;
        
        private object owner;
        
        private bool _oneRowLoad;
        
        private bool _automAddData;

        private bool _spremiCloseParent;

        private bool writeAccess;
        
        public bool AddedNew;

        public bool PostojiPromjena;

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
        
        public object FilterRow { 
            get { return _filterRow; } 
            set { _filterRow = value; LoadData(); }
        }
        
        private System.Windows.Data.CollectionView cv;
        
        private QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni _mat;
        
        private object _selected;
        
        private object _newOrUpdatedRow;
        
        private HelpManager.HelpEnums.DatabaseActions _dbActions;
        
        private string _maticniName = "";
        
        public string MaticniName { 
            get { return _maticniName.ToUpper(); } 
            set { _maticniName = value; this.OnPropertyChanged("MaticniName"); }
        }
        
        private System.Collections.ObjectModel.ObservableCollection<object> oc = new System.Collections.ObjectModel.ObservableCollection<object>();
        
        public System.Collections.ObjectModel.ObservableCollection<object> OC {
            get {
                return this.oc;
            }
        }
        
        public object SelectedRow {
            get {
                return this.mainDataGridControl.SelectedRow;
            }
        }
        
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
        
        private System.Windows.Controls.UserControl obrada;
        
        private bool _hideDataInput;
        
        private bool _contentLoaded;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        private string _dataText = "";
        
        private ZalnotecUserData.ZalnotecApplications ZalnotecApp = ((ZalnotecUserData.ZalnotecApplications)(-1));
        
        private bool readAccess = true;

        public WMaticni(QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni mat, bool hideDataInput = false, bool? obradaManjeVise = null, object filterRow = null, object owner = null, bool oneRowLoad = false, bool automAddData = false, string dataText = "", bool spremiCloseParent = false) {
            InitializeComponent();
            this._mat = mat;
            this._hideDataInput = hideDataInput;
            this.maticniName.DataContext = this;
            this.Loaded += WMaticni_Loaded;
            this._filterRow = filterRow;
            this.owner = owner;
            this._oneRowLoad = oneRowLoad;
            this._automAddData = automAddData;
            this._dataText = dataText;
            if (obradaManjeVise.HasValue) {
                this._obradaManjeVise = obradaManjeVise.Value;
            }
            this._spremiCloseParent = spremiCloseParent;
            ObradaHandle(false);
            SpecialControls();
            this.mainDataGridControl._FilterChanged += MainDataGridControl__FilterChanged;
            this.ZalnotecApp = QuavaRo.MaticniStatic.ZalnotecApp;
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }

        private void WMaticni_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            if (ZalnotecApp == ZalnotecUserData.ZalnotecApplications.Evvaren) {
                readAccess = ZalnotecUserData.EvvarenLicAndStuffStatic.rightsClass.CheckAccess(ZalnotecUserData.EvvarenStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Read, "MAT001", null, ZalnotecUserData.EvvarenStatic.SUPERADMIN);
                writeAccess = ZalnotecUserData.EvvarenLicAndStuffStatic.rightsClass.CheckAccess(ZalnotecUserData.EvvarenStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Write, "MAT001", null, ZalnotecUserData.EvvarenStatic.SUPERADMIN);
            }
            if (ZalnotecApp == ZalnotecUserData.ZalnotecApplications.Protokol) {
                readAccess = ZalnotecUserData.ProtokolLicAndStuffStatic.rightsClass.CheckAccess(ZalnotecUserData.ProtokolStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Read, "MAT001", null, ZalnotecUserData.ProtokolStatic.SUPERADMIN);
                writeAccess = ZalnotecUserData.ProtokolLicAndStuffStatic.rightsClass.CheckAccess(ZalnotecUserData.ProtokolStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Write, "MAT001", null, ZalnotecUserData.ProtokolStatic.SUPERADMIN);
            }
            if (ZalnotecApp == ZalnotecUserData.ZalnotecApplications.PutniNalozi) {
                readAccess = ZalnotecUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(ZalnotecUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Read, "PNA001", null, ZalnotecUserData.PutniNaloziStatic.SUPERADMIN);
                writeAccess = ZalnotecUserData.PutniNaloziLicAndStuffStatic.rightsClass.CheckAccess(ZalnotecUserData.PutniNaloziStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Write, "PNA001", null, ZalnotecUserData.PutniNaloziStatic.SUPERADMIN);
            }
            if (ZalnotecApp == ZalnotecUserData.ZalnotecApplications.ERacun) {
                readAccess = ZalnotecUserData.ERacunLicAndStuffStatic.rightsClass.CheckAccess(ZalnotecUserData.ERacunStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Read, "ERA001", null, ZalnotecUserData.ERacunStatic.SUPERADMIN);
                writeAccess = ZalnotecUserData.ERacunLicAndStuffStatic.rightsClass.CheckAccess(ZalnotecUserData.ERacunStatic.KorisnikRazinaSifra, BelveRen.URightsControlClass.CheckLevels.Write, "ERA001", null, ZalnotecUserData.ERacunStatic.SUPERADMIN);
            }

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
                    try {
                        bool? inkasatorBlagajna = ZalnotecUserData.EvvarenStatic.evvarenPostavke.PostavkeAplikacije.InkasatorBlagajna;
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

            if (obrada != null) {
                System.Windows.Controls.Grid.SetColumn(obrada, 1);
                System.Windows.Controls.Grid.SetRow(obrada, 2);
                gridObrada.Children.Add(obrada);
            }

            TextBoxEnabling(false);
            _dbActions = HelpManager.HelpEnums.DatabaseActions.None;
            GenerateDataGrid();

            if (ZalnotecApp == ZalnotecUserData.ZalnotecApplications.Evvaren) {
                mainDataGridControl.WriteHiddenColumnsInDatabase += ZalnotecUserData.EvvarenStatic.SaveHiddenColumnsEvent;
                mainDataGridControl.ReadListOfHiddenColumns = DataEvvarenMain.DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(ZalnotecUserData.EvvarenStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.DataGridIdentifier);
                mainDataGridControl.ReadListSortedColumns = ZalnotecUserData.EvvarenStatic.GetSortedColumnsByOIBAndId(ZalnotecUserData.EvvarenStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.GuidId);
                mainDataGridControl.WriteSortedColumnsInDatabase += ZalnotecUserData.EvvarenStatic.SaveSortedColumnsEvent;
            }
            if (ZalnotecApp == ZalnotecUserData.ZalnotecApplications.Protokol) {
                mainDataGridControl.WriteHiddenColumnsInDatabase += ZalnotecUserData.ProtokolStatic.SaveHiddenColumnsEvent;
                mainDataGridControl.ReadListOfHiddenColumns = DataEvvarenMain.DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(ZalnotecUserData.ProtokolStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.DataGridIdentifier);
                mainDataGridControl.ReadListSortedColumns = ZalnotecUserData.ProtokolStatic.GetSortedColumnsByOIBAndId(ZalnotecUserData.ProtokolStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.GuidId);
                mainDataGridControl.WriteSortedColumnsInDatabase += ZalnotecUserData.ProtokolStatic.SaveSortedColumnsEvent;
            }
            if (ZalnotecApp == ZalnotecUserData.ZalnotecApplications.PutniNalozi) {
                mainDataGridControl.WriteHiddenColumnsInDatabase += ZalnotecUserData.PutniNaloziStatic.SaveHiddenColumnsEvent;
                mainDataGridControl.ReadListOfHiddenColumns = DataEvvarenMain.DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(ZalnotecUserData.PutniNaloziStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.DataGridIdentifier);
                mainDataGridControl.ReadListSortedColumns = ZalnotecUserData.PutniNaloziStatic.GetSortedColumnsByOIBAndId(ZalnotecUserData.PutniNaloziStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.GuidId);
                mainDataGridControl.WriteSortedColumnsInDatabase += ZalnotecUserData.PutniNaloziStatic.SaveSortedColumnsEvent;
            }
            if (ZalnotecApp == ZalnotecUserData.ZalnotecApplications.ERacun) {
                mainDataGridControl.WriteHiddenColumnsInDatabase += ZalnotecUserData.ERacunStatic.SaveHiddenColumnsEvent;
                mainDataGridControl.ReadListOfHiddenColumns = DataEvvarenMain.DataServiceSystemTables.GetAllHiddenColumnsByOIBAndDGSifra(ZalnotecUserData.ERacunStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.DataGridIdentifier);
                mainDataGridControl.ReadListSortedColumns = ZalnotecUserData.ERacunStatic.GetSortedColumnsByOIBAndId(ZalnotecUserData.ERacunStatic.evvarenUser.KorisnikID, mainDataGridControl.CustDataGrid.GuidId);
                mainDataGridControl.WriteSortedColumnsInDatabase += ZalnotecUserData.ERacunStatic.SaveSortedColumnsEvent;
            }

            LoadData();
            ResetTextBoxes();

            if (_hideDataInput) {
                btnObradaPodataka.Visibility = System.Windows.Visibility.Collapsed;
                ObradaHandle(false);
            }

            this.PreviewKeyDown += WMaticni_PreviewKeyDown;

            btnDodaj.IsEnabled = writeAccess;
            btnIzbrisi.IsEnabled = writeAccess;
            Uredi.IsEnabled = writeAccess;
            btnObradaPodataka.IsEnabled = writeAccess;
        }

        private void WMaticni_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
            if (e.Key == System.Windows.Input.Key.Escape && _dbActions != HelpManager.HelpEnums.DatabaseActions.None) {
                btnPonisti_Click(null, null);
                e.Handled = true;
            }
            if (e.Key == System.Windows.Input.Key.Delete && mainDataGridControl.IsKeyboardFocusWithin) {
                btnIzbrisi_Click(null, null);
            }
        }

        private void AutomaticallyAddDataFromOtherWindow() {
            btnDodaj_Click(null, null);
            ObradaHandle(true);
            if (obrada == null) {
                return;
            }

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
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.KategorijePoreza:
                    Evvaren.Views.MaticniPodaci.DataPanels.DPKategorijePoreza kategorija = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPKategorijePoreza;
                    kategorija.txtOpis.Text = _dataText;
                    HelpManager.HelpHandlingUserControls.FocusTextBox(kategorija.txtOpis, true);
                    break;
                case QuavaRo.ZalnotecMaticniEnums.ZalnotecMaticniEnum.EvvarenMaticni.TecajneListe:
                    Evvaren.Views.MaticniPodaci.DataPanels.DPTecajnaLista tecajnaLista = obrada as Evvaren.Views.MaticniPodaci.DataPanels.DPTecajnaLista;
                    tecajnaLista.txtTecLista.Text = _dataText;
                    break;
            }
        }
    }
}

#pragma warning restore 1591
