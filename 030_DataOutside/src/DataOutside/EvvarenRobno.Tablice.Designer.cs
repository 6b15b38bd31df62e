#pragma warning disable 1591

namespace DataOutside {
    
    
    public partial class EvvarenRobno : global::System.Data.DataSet {
        
        private AVESKLDataTable tableAVESKL;
        
        private AVEPARDataTable tableAVEPAR;
        
        private AVEPAR_JOINDataTable tableAVEPAR_JOIN;
        
        private AVEVRKDataTable tableAVEVRK;
        
        private KONTIRANJEDataTable tableKONTIRANJE;
        
        private AVEPRODataTable tableAVEPRO;
        
        private AVEZAGDataTable tableAVEZAG;
        
        private global::System.Data.DataRelation relationFORAVESKLAVEVRK;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public EvvarenRobno() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AVESKLDataTable AVESKL {
            get {
                return this.tableAVESKL;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AVEPARDataTable AVEPAR {
            get {
                return this.tableAVEPAR;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AVEPAR_JOINDataTable AVEPAR_JOIN {
            get {
                return this.tableAVEPAR_JOIN;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AVEVRKDataTable AVEVRK {
            get {
                return this.tableAVEVRK;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public KONTIRANJEDataTable KONTIRANJE {
            get {
                return this.tableKONTIRANJE;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AVEPRODataTable AVEPRO {
            get {
                return this.tableAVEPRO;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AVEZAGDataTable AVEZAG {
            get {
                return this.tableAVEZAG;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            EvvarenRobno cln = ((EvvarenRobno)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars() {
            this.tableAVESKL = ((AVESKLDataTable)(base.Tables["AVESKL"]));
            if ((this.tableAVESKL != null)) {
                this.tableAVESKL.InitVars();
            }
            this.tableAVEPAR = ((AVEPARDataTable)(base.Tables["AVEPAR"]));
            if ((this.tableAVEPAR != null)) {
                this.tableAVEPAR.InitVars();
            }
            this.tableAVEPAR_JOIN = ((AVEPAR_JOINDataTable)(base.Tables["AVEPAR_JOIN"]));
            if ((this.tableAVEPAR_JOIN != null)) {
                this.tableAVEPAR_JOIN.InitVars();
            }
            this.tableAVEVRK = ((AVEVRKDataTable)(base.Tables["AVEVRK"]));
            if ((this.tableAVEVRK != null)) {
                this.tableAVEVRK.InitVars();
            }
            this.tableKONTIRANJE = ((KONTIRANJEDataTable)(base.Tables["KONTIRANJE"]));
            if ((this.tableKONTIRANJE != null)) {
                this.tableKONTIRANJE.InitVars();
            }
            this.tableAVEPRO = ((AVEPRODataTable)(base.Tables["AVEPRO"]));
            if ((this.tableAVEPRO != null)) {
                this.tableAVEPRO.InitVars();
            }
            this.tableAVEZAG = ((AVEZAGDataTable)(base.Tables["AVEZAG"]));
            if ((this.tableAVEZAG != null)) {
                this.tableAVEZAG.InitVars();
            }
            this.relationFORAVESKLAVEVRK = this.Relations["FORAVESKLAVEVRK"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitClass() {
            this.DataSetName = "EvvarenRobno";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/EvvarenRobno.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableAVESKL = new AVESKLDataTable();
            base.Tables.Add(this.tableAVESKL);
            this.tableAVEPAR = new AVEPARDataTable();
            base.Tables.Add(this.tableAVEPAR);
            this.tableAVEPAR_JOIN = new AVEPAR_JOINDataTable();
            base.Tables.Add(this.tableAVEPAR_JOIN);
            this.tableAVEVRK = new AVEVRKDataTable();
            base.Tables.Add(this.tableAVEVRK);
            this.tableKONTIRANJE = new KONTIRANJEDataTable();
            base.Tables.Add(this.tableKONTIRANJE);
            this.tableAVEPRO = new AVEPRODataTable();
            base.Tables.Add(this.tableAVEPRO);
            this.tableAVEZAG = new AVEZAGDataTable();
            base.Tables.Add(this.tableAVEZAG);
            this.relationFORAVESKLAVEVRK = new global::System.Data.DataRelation("FORAVESKLAVEVRK", new global::System.Data.DataColumn[] {
                        this.tableAVESKL.PPKSKLColumn}, new global::System.Data.DataColumn[] {
                        this.tableAVEVRK.PPSSKLColumn}, false);
            this.Relations.Add(this.relationFORAVESKLAVEVRK);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            EvvarenRobno ds = new EvvarenRobno();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(s1);
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        s2.SetLength(0);
                        schema.Write(s2);
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            xs.Add(dsSchema);
            return type;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void AVEPRORowChangeEventHandler(object sender, AVEPRORowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public delegate void KONTIRANJERowChangeEventHandler(object sender, KONTIRANJERowChangeEvent e);
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class AVESKLDataTable : global::System.Data.TypedTableBase<AVESKLRow> {
            
            private global::System.Data.DataColumn columnPPKSKL;
            
            private global::System.Data.DataColumn columnPOPSKL;
            
            private global::System.Data.DataColumn columnPINTIP;
            
            private global::System.Data.DataColumn columnPINNVS;
            
            private global::System.Data.DataColumn columnPINFLH;
            
            private global::System.Data.DataColumn columnPATH_ZA_POS;
            
            private global::System.Data.DataColumn columnASORTIMAN;
            
            private global::System.Data.DataColumn columnIZBORART;
            
            private global::System.Data.DataColumn columnOPIS;
            
            private global::System.Data.DataColumn columnSkladisteExp;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVESKLDataTable() {
                this.TableName = "AVESKL";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
                this.InitExpressions();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal AVESKLDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected AVESKLDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PPKSKLColumn {
                get {
                    return this.columnPPKSKL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn POPSKLColumn {
                get {
                    return this.columnPOPSKL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PINTIPColumn {
                get {
                    return this.columnPINTIP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PINNVSColumn {
                get {
                    return this.columnPINNVS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PINFLHColumn {
                get {
                    return this.columnPINFLH;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PATH_ZA_POSColumn {
                get {
                    return this.columnPATH_ZA_POS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ASORTIMANColumn {
                get {
                    return this.columnASORTIMAN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IZBORARTColumn {
                get {
                    return this.columnIZBORART;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OPISColumn {
                get {
                    return this.columnOPIS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SkladisteExpColumn {
                get {
                    return this.columnSkladisteExp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVESKLRow this[int index] {
                get {
                    return ((AVESKLRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddAVESKLRow(AVESKLRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                AVESKLDataTable cln = ((AVESKLDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AVESKLDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnPPKSKL = base.Columns["PPKSKL"];
                this.columnPOPSKL = base.Columns["POPSKL"];
                this.columnPINTIP = base.Columns["PINTIP"];
                this.columnPINNVS = base.Columns["PINNVS"];
                this.columnPINFLH = base.Columns["PINFLH"];
                this.columnPATH_ZA_POS = base.Columns["PATH_ZA_POS"];
                this.columnASORTIMAN = base.Columns["ASORTIMAN"];
                this.columnIZBORART = base.Columns["IZBORART"];
                this.columnOPIS = base.Columns["OPIS"];
                this.columnSkladisteExp = base.Columns["SkladisteExp"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnPPKSKL = new global::System.Data.DataColumn("PPKSKL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPKSKL);
                this.columnPOPSKL = new global::System.Data.DataColumn("POPSKL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPSKL);
                this.columnPINTIP = new global::System.Data.DataColumn("PINTIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPINTIP);
                this.columnPINNVS = new global::System.Data.DataColumn("PINNVS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPINNVS);
                this.columnPINFLH = new global::System.Data.DataColumn("PINFLH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPINFLH);
                this.columnPATH_ZA_POS = new global::System.Data.DataColumn("PATH_ZA_POS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPATH_ZA_POS);
                this.columnASORTIMAN = new global::System.Data.DataColumn("ASORTIMAN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnASORTIMAN);
                this.columnIZBORART = new global::System.Data.DataColumn("IZBORART", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIZBORART);
                this.columnOPIS = new global::System.Data.DataColumn("OPIS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPIS);
                this.columnSkladisteExp = new global::System.Data.DataColumn("SkladisteExp", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSkladisteExp);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPPKSKL}, true));
                this.columnPPKSKL.AllowDBNull = false;
                this.columnSkladisteExp.ReadOnly = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitExpressions() {
                this.SkladisteExpColumn.Expression = "PPKSKL + ' - ' + ISNULL(POPSKL, '')";
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVESKLRow NewAVESKLRow() {
                return ((AVESKLRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AVESKLRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(AVESKLRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class AVEPARDataTable : global::System.Data.TypedTableBase<AVEPARRow> {
            
            private global::System.Data.DataColumn columnPPKPAR;
            
            private global::System.Data.DataColumn columnPOPPAR;
            
            private global::System.Data.DataColumn columnDODATAK_POPPAR;
            
            private global::System.Data.DataColumn columnPOPAD1;
            
            private global::System.Data.DataColumn columnPOPAD2;
            
            private global::System.Data.DataColumn columnPOPAD3;
            
            private global::System.Data.DataColumn columnPSKZIP;
            
            private global::System.Data.DataColumn columnSIFRA_DRZAVE;
            
            private global::System.Data.DataColumn columnNAZIV_DRZAVE;
            
            private global::System.Data.DataColumn columnOIB;
            
            private global::System.Data.DataColumn columnPDV_BROJ;
            
            private global::System.Data.DataColumn columnPOPTEK;
            
            private global::System.Data.DataColumn columnPOPTEF;
            
            private global::System.Data.DataColumn columnPOPTER;
            
            private global::System.Data.DataColumn columnPOPOOK;
            
            private global::System.Data.DataColumn columnPOPOOR;
            
            private global::System.Data.DataColumn columnPOPPBR;
            
            private global::System.Data.DataColumn columnPOPZRN;
            
            private global::System.Data.DataColumn columnZIRO_RACUN_2;
            
            private global::System.Data.DataColumn columnZIRO_RACUN_PLACANJE;
            
            private global::System.Data.DataColumn columnIBAN;
            
            private global::System.Data.DataColumn columnSWIFT;
            
            private global::System.Data.DataColumn columnKONTO;
            
            private global::System.Data.DataColumn columnGRUPA_PARTNERA;
            
            private global::System.Data.DataColumn columnCJENIK;
            
            private global::System.Data.DataColumn columnCJ1;
            
            private global::System.Data.DataColumn columnPPORAB;
            
            private global::System.Data.DataColumn columnBONUS;
            
            private global::System.Data.DataColumn columnPIZROK;
            
            private global::System.Data.DataColumn columnPINDOI;
            
            private global::System.Data.DataColumn columnPINKUD;
            
            private global::System.Data.DataColumn columnPINVRP;
            
            private global::System.Data.DataColumn columnKRAJNJA_POTROSNJA;
            
            private global::System.Data.DataColumn columnSIFRA_KARTICE;
            
            private global::System.Data.DataColumn columnBROJ_POS_TERMINALA;
            
            private global::System.Data.DataColumn columnCARINARNICA;
            
            private global::System.Data.DataColumn columnEKST_SIF;
            
            private global::System.Data.DataColumn columnSTATUS;
            
            private global::System.Data.DataColumn columnNAPOMENA;
            
            private global::System.Data.DataColumn columnOPIS;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEPARDataTable() {
                this.TableName = "AVEPAR";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal AVEPARDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected AVEPARDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PPKPARColumn {
                get {
                    return this.columnPPKPAR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn POPPARColumn {
                get {
                    return this.columnPOPPAR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DODATAK_POPPARColumn {
                get {
                    return this.columnDODATAK_POPPAR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn POPAD1Column {
                get {
                    return this.columnPOPAD1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn POPAD2Column {
                get {
                    return this.columnPOPAD2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn POPAD3Column {
                get {
                    return this.columnPOPAD3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PSKZIPColumn {
                get {
                    return this.columnPSKZIP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SIFRA_DRZAVEColumn {
                get {
                    return this.columnSIFRA_DRZAVE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NAZIV_DRZAVEColumn {
                get {
                    return this.columnNAZIV_DRZAVE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OIBColumn {
                get {
                    return this.columnOIB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PDV_BROJColumn {
                get {
                    return this.columnPDV_BROJ;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn POPTEKColumn {
                get {
                    return this.columnPOPTEK;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn POPTEFColumn {
                get {
                    return this.columnPOPTEF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn POPTERColumn {
                get {
                    return this.columnPOPTER;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn POPOOKColumn {
                get {
                    return this.columnPOPOOK;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn POPOORColumn {
                get {
                    return this.columnPOPOOR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn POPPBRColumn {
                get {
                    return this.columnPOPPBR;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn POPZRNColumn {
                get {
                    return this.columnPOPZRN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ZIRO_RACUN_2Column {
                get {
                    return this.columnZIRO_RACUN_2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ZIRO_RACUN_PLACANJEColumn {
                get {
                    return this.columnZIRO_RACUN_PLACANJE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IBANColumn {
                get {
                    return this.columnIBAN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SWIFTColumn {
                get {
                    return this.columnSWIFT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn KONTOColumn {
                get {
                    return this.columnKONTO;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn GRUPA_PARTNERAColumn {
                get {
                    return this.columnGRUPA_PARTNERA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CJENIKColumn {
                get {
                    return this.columnCJENIK;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CJ1Column {
                get {
                    return this.columnCJ1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PPORABColumn {
                get {
                    return this.columnPPORAB;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BONUSColumn {
                get {
                    return this.columnBONUS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PIZROKColumn {
                get {
                    return this.columnPIZROK;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PINDOIColumn {
                get {
                    return this.columnPINDOI;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PINKUDColumn {
                get {
                    return this.columnPINKUD;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PINVRPColumn {
                get {
                    return this.columnPINVRP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn KRAJNJA_POTROSNJAColumn {
                get {
                    return this.columnKRAJNJA_POTROSNJA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn SIFRA_KARTICEColumn {
                get {
                    return this.columnSIFRA_KARTICE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn BROJ_POS_TERMINALAColumn {
                get {
                    return this.columnBROJ_POS_TERMINALA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn CARINARNICAColumn {
                get {
                    return this.columnCARINARNICA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn EKST_SIFColumn {
                get {
                    return this.columnEKST_SIF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn STATUSColumn {
                get {
                    return this.columnSTATUS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn NAPOMENAColumn {
                get {
                    return this.columnNAPOMENA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OPISColumn {
                get {
                    return this.columnOPIS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEPARRow this[int index] {
                get {
                    return ((AVEPARRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddAVEPARRow(AVEPARRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                AVEPARDataTable cln = ((AVEPARDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AVEPARDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnPPKPAR = base.Columns["PPKPAR"];
                this.columnPOPPAR = base.Columns["POPPAR"];
                this.columnDODATAK_POPPAR = base.Columns["DODATAK_POPPAR"];
                this.columnPOPAD1 = base.Columns["POPAD1"];
                this.columnPOPAD2 = base.Columns["POPAD2"];
                this.columnPOPAD3 = base.Columns["POPAD3"];
                this.columnPSKZIP = base.Columns["PSKZIP"];
                this.columnSIFRA_DRZAVE = base.Columns["SIFRA_DRZAVE"];
                this.columnNAZIV_DRZAVE = base.Columns["NAZIV_DRZAVE"];
                this.columnOIB = base.Columns["OIB"];
                this.columnPDV_BROJ = base.Columns["PDV_BROJ"];
                this.columnPOPTEK = base.Columns["POPTEK"];
                this.columnPOPTEF = base.Columns["POPTEF"];
                this.columnPOPTER = base.Columns["POPTER"];
                this.columnPOPOOK = base.Columns["POPOOK"];
                this.columnPOPOOR = base.Columns["POPOOR"];
                this.columnPOPPBR = base.Columns["POPPBR"];
                this.columnPOPZRN = base.Columns["POPZRN"];
                this.columnZIRO_RACUN_2 = base.Columns["ZIRO_RACUN_2"];
                this.columnZIRO_RACUN_PLACANJE = base.Columns["ZIRO_RACUN_PLACANJE"];
                this.columnIBAN = base.Columns["IBAN"];
                this.columnSWIFT = base.Columns["SWIFT"];
                this.columnKONTO = base.Columns["KONTO"];
                this.columnGRUPA_PARTNERA = base.Columns["GRUPA_PARTNERA"];
                this.columnCJENIK = base.Columns["CJENIK"];
                this.columnCJ1 = base.Columns["CJ1"];
                this.columnPPORAB = base.Columns["PPORAB"];
                this.columnBONUS = base.Columns["BONUS"];
                this.columnPIZROK = base.Columns["PIZROK"];
                this.columnPINDOI = base.Columns["PINDOI"];
                this.columnPINKUD = base.Columns["PINKUD"];
                this.columnPINVRP = base.Columns["PINVRP"];
                this.columnKRAJNJA_POTROSNJA = base.Columns["KRAJNJA_POTROSNJA"];
                this.columnSIFRA_KARTICE = base.Columns["SIFRA_KARTICE"];
                this.columnBROJ_POS_TERMINALA = base.Columns["BROJ_POS_TERMINALA"];
                this.columnCARINARNICA = base.Columns["CARINARNICA"];
                this.columnEKST_SIF = base.Columns["EKST_SIF"];
                this.columnSTATUS = base.Columns["STATUS"];
                this.columnNAPOMENA = base.Columns["NAPOMENA"];
                this.columnOPIS = base.Columns["OPIS"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnPPKPAR = new global::System.Data.DataColumn("PPKPAR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPKPAR);
                this.columnPOPPAR = new global::System.Data.DataColumn("POPPAR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPPAR);
                this.columnDODATAK_POPPAR = new global::System.Data.DataColumn("DODATAK_POPPAR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDODATAK_POPPAR);
                this.columnPOPAD1 = new global::System.Data.DataColumn("POPAD1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPAD1);
                this.columnPOPAD2 = new global::System.Data.DataColumn("POPAD2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPAD2);
                this.columnPOPAD3 = new global::System.Data.DataColumn("POPAD3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPAD3);
                this.columnPSKZIP = new global::System.Data.DataColumn("PSKZIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPSKZIP);
                this.columnSIFRA_DRZAVE = new global::System.Data.DataColumn("SIFRA_DRZAVE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSIFRA_DRZAVE);
                this.columnNAZIV_DRZAVE = new global::System.Data.DataColumn("NAZIV_DRZAVE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNAZIV_DRZAVE);
                this.columnOIB = new global::System.Data.DataColumn("OIB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOIB);
                this.columnPDV_BROJ = new global::System.Data.DataColumn("PDV_BROJ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPDV_BROJ);
                this.columnPOPTEK = new global::System.Data.DataColumn("POPTEK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPTEK);
                this.columnPOPTEF = new global::System.Data.DataColumn("POPTEF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPTEF);
                this.columnPOPTER = new global::System.Data.DataColumn("POPTER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPTER);
                this.columnPOPOOK = new global::System.Data.DataColumn("POPOOK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPOOK);
                this.columnPOPOOR = new global::System.Data.DataColumn("POPOOR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPOOR);
                this.columnPOPPBR = new global::System.Data.DataColumn("POPPBR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPPBR);
                this.columnPOPZRN = new global::System.Data.DataColumn("POPZRN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPZRN);
                this.columnZIRO_RACUN_2 = new global::System.Data.DataColumn("ZIRO_RACUN_2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZIRO_RACUN_2);
                this.columnZIRO_RACUN_PLACANJE = new global::System.Data.DataColumn("ZIRO_RACUN_PLACANJE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZIRO_RACUN_PLACANJE);
                this.columnIBAN = new global::System.Data.DataColumn("IBAN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIBAN);
                this.columnSWIFT = new global::System.Data.DataColumn("SWIFT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSWIFT);
                this.columnKONTO = new global::System.Data.DataColumn("KONTO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKONTO);
                this.columnGRUPA_PARTNERA = new global::System.Data.DataColumn("GRUPA_PARTNERA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRUPA_PARTNERA);
                this.columnCJENIK = new global::System.Data.DataColumn("CJENIK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCJENIK);
                this.columnCJ1 = new global::System.Data.DataColumn("CJ1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCJ1);
                this.columnPPORAB = new global::System.Data.DataColumn("PPORAB", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPORAB);
                this.columnBONUS = new global::System.Data.DataColumn("BONUS", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBONUS);
                this.columnPIZROK = new global::System.Data.DataColumn("PIZROK", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZROK);
                this.columnPINDOI = new global::System.Data.DataColumn("PINDOI", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPINDOI);
                this.columnPINKUD = new global::System.Data.DataColumn("PINKUD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPINKUD);
                this.columnPINVRP = new global::System.Data.DataColumn("PINVRP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPINVRP);
                this.columnKRAJNJA_POTROSNJA = new global::System.Data.DataColumn("KRAJNJA_POTROSNJA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKRAJNJA_POTROSNJA);
                this.columnSIFRA_KARTICE = new global::System.Data.DataColumn("SIFRA_KARTICE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSIFRA_KARTICE);
                this.columnBROJ_POS_TERMINALA = new global::System.Data.DataColumn("BROJ_POS_TERMINALA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBROJ_POS_TERMINALA);
                this.columnCARINARNICA = new global::System.Data.DataColumn("CARINARNICA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCARINARNICA);
                this.columnEKST_SIF = new global::System.Data.DataColumn("EKST_SIF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEKST_SIF);
                this.columnSTATUS = new global::System.Data.DataColumn("STATUS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSTATUS);
                this.columnNAPOMENA = new global::System.Data.DataColumn("NAPOMENA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNAPOMENA);
                this.columnOPIS = new global::System.Data.DataColumn("OPIS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPIS);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPPKPAR}, true));
                this.columnPPKPAR.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEPARRow NewAVEPARRow() {
                return ((AVEPARRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AVEPARRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(AVEPARRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class AVEPAR_JOINDataTable : global::System.Data.TypedTableBase<AVEPAR_JOINRow> {
            
            private global::System.Data.DataColumn columnPPKPAR;
            
            private global::System.Data.DataColumn columnPOPPAR;
            
            private global::System.Data.DataColumn columnDODATAK_POPPAR;
            
            private global::System.Data.DataColumn columnPOPAD1;
            
            private global::System.Data.DataColumn columnPSKZIP;
            
            private global::System.Data.DataColumn columnPOPZIP;
            
            private global::System.Data.DataColumn columnOIB;
            
            private global::System.Data.DataColumn columnPDV_BROJ;
            
            private global::System.Data.DataColumn columnSIFRA_DRZAVE;
            
            private global::System.Data.DataColumn columnNAZIV_DRZAVE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEPAR_JOINDataTable() {
                this.TableName = "AVEPAR_JOIN";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal AVEPAR_JOINDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected AVEPAR_JOINDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEPAR_JOINRow this[int index] {
                get {
                    return ((AVEPAR_JOINRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddAVEPAR_JOINRow(AVEPAR_JOINRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                AVEPAR_JOINDataTable cln = ((AVEPAR_JOINDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AVEPAR_JOINDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnPPKPAR = base.Columns["PPKPAR"];
                this.columnPOPPAR = base.Columns["POPPAR"];
                this.columnDODATAK_POPPAR = base.Columns["DODATAK_POPPAR"];
                this.columnPOPAD1 = base.Columns["POPAD1"];
                this.columnPSKZIP = base.Columns["PSKZIP"];
                this.columnPOPZIP = base.Columns["POPZIP"];
                this.columnOIB = base.Columns["OIB"];
                this.columnPDV_BROJ = base.Columns["PDV_BROJ"];
                this.columnSIFRA_DRZAVE = base.Columns["SIFRA_DRZAVE"];
                this.columnNAZIV_DRZAVE = base.Columns["NAZIV_DRZAVE"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnPPKPAR = new global::System.Data.DataColumn("PPKPAR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPKPAR);
                this.columnPOPPAR = new global::System.Data.DataColumn("POPPAR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPPAR);
                this.columnDODATAK_POPPAR = new global::System.Data.DataColumn("DODATAK_POPPAR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDODATAK_POPPAR);
                this.columnPOPAD1 = new global::System.Data.DataColumn("POPAD1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPAD1);
                this.columnPSKZIP = new global::System.Data.DataColumn("PSKZIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPSKZIP);
                this.columnPOPZIP = new global::System.Data.DataColumn("POPZIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPZIP);
                this.columnOIB = new global::System.Data.DataColumn("OIB", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOIB);
                this.columnPDV_BROJ = new global::System.Data.DataColumn("PDV_BROJ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPDV_BROJ);
                this.columnSIFRA_DRZAVE = new global::System.Data.DataColumn("SIFRA_DRZAVE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSIFRA_DRZAVE);
                this.columnNAZIV_DRZAVE = new global::System.Data.DataColumn("NAZIV_DRZAVE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNAZIV_DRZAVE);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPPKPAR}, true));
                this.columnPPKPAR.AllowDBNull = false;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEPAR_JOINRow NewAVEPAR_JOINRow() {
                return ((AVEPAR_JOINRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AVEPAR_JOINRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(AVEPAR_JOINRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        public partial class AVEVRKDataTable : global::System.Data.TypedTableBase<AVEVRKRow> {
            
            private global::System.Data.DataColumn columnPPSSKL;
            
            private global::System.Data.DataColumn columnVRSTA_UNOSA;
            
            private global::System.Data.DataColumn columnPPKVRK;
            
            private global::System.Data.DataColumn columnPOPVRK;
            
            private global::System.Data.DataColumn columnPOPNAP;
            
            private global::System.Data.DataColumn columnPINUID;
            
            private global::System.Data.DataColumn columnPSKKON;
            
            private global::System.Data.DataColumn columnPSKVKF;
            
            private global::System.Data.DataColumn columnPSKVAL;
            
            private global::System.Data.DataColumn columnZADNJI_BROJ;
            
            private global::System.Data.DataColumn columnDODATAK_BROJU;
            
            private global::System.Data.DataColumn columnDUZINA_BROJA;
            
            private global::System.Data.DataColumn columnISPIS;
            
            private global::System.Data.DataColumn columnROBNO_FINANCIJE;
            
            private global::System.Data.DataColumn columnOVJERA;
            
            private global::System.Data.DataColumn columnZADNJI_BROJ_2;
            
            private global::System.Data.DataColumn columnDODATAK_BROJU_2;
            
            private global::System.Data.DataColumn columnAUTOOVJERA;
            
            private global::System.Data.DataColumn columnFAKTURIRAN;
            
            private global::System.Data.DataColumn columnTIP;
            
            private global::System.Data.DataColumn columnMJESTO_OTPREME;
            
            private global::System.Data.DataColumn columnRABAT;
            
            private global::System.Data.DataColumn columnposl_jed;
            
            private global::System.Data.DataColumn columnnapl_ur;
            
            private global::System.Data.DataColumn columnIR_MP;
            
            private global::System.Data.DataColumn columnAvevrkExp;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEVRKDataTable() {
                this.TableName = "AVEVRK";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
                this.InitExpressions();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal AVEVRKDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected AVEVRKDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PPSSKLColumn {
                get {
                    return this.columnPPSSKL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn VRSTA_UNOSAColumn {
                get {
                    return this.columnVRSTA_UNOSA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PPKVRKColumn {
                get {
                    return this.columnPPKVRK;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn POPVRKColumn {
                get {
                    return this.columnPOPVRK;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn POPNAPColumn {
                get {
                    return this.columnPOPNAP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PINUIDColumn {
                get {
                    return this.columnPINUID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PSKKONColumn {
                get {
                    return this.columnPSKKON;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PSKVKFColumn {
                get {
                    return this.columnPSKVKF;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PSKVALColumn {
                get {
                    return this.columnPSKVAL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ZADNJI_BROJColumn {
                get {
                    return this.columnZADNJI_BROJ;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DODATAK_BROJUColumn {
                get {
                    return this.columnDODATAK_BROJU;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DUZINA_BROJAColumn {
                get {
                    return this.columnDUZINA_BROJA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ISPISColumn {
                get {
                    return this.columnISPIS;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ROBNO_FINANCIJEColumn {
                get {
                    return this.columnROBNO_FINANCIJE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn OVJERAColumn {
                get {
                    return this.columnOVJERA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn ZADNJI_BROJ_2Column {
                get {
                    return this.columnZADNJI_BROJ_2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn DODATAK_BROJU_2Column {
                get {
                    return this.columnDODATAK_BROJU_2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AUTOOVJERAColumn {
                get {
                    return this.columnAUTOOVJERA;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn FAKTURIRANColumn {
                get {
                    return this.columnFAKTURIRAN;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn TIPColumn {
                get {
                    return this.columnTIP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn MJESTO_OTPREMEColumn {
                get {
                    return this.columnMJESTO_OTPREME;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn RABATColumn {
                get {
                    return this.columnRABAT;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn posl_jedColumn {
                get {
                    return this.columnposl_jed;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn napl_urColumn {
                get {
                    return this.columnnapl_ur;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn IR_MPColumn {
                get {
                    return this.columnIR_MP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn AvevrkExpColumn {
                get {
                    return this.columnAvevrkExp;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEVRKRow this[int index] {
                get {
                    return ((AVEVRKRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddAVEVRKRow(AVEVRKRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                AVEVRKDataTable cln = ((AVEVRKDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AVEVRKDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnPPSSKL = base.Columns["PPSSKL"];
                this.columnVRSTA_UNOSA = base.Columns["VRSTA_UNOSA"];
                this.columnPPKVRK = base.Columns["PPKVRK"];
                this.columnPOPVRK = base.Columns["POPVRK"];
                this.columnPOPNAP = base.Columns["POPNAP"];
                this.columnPINUID = base.Columns["PINUID"];
                this.columnPSKKON = base.Columns["PSKKON"];
                this.columnPSKVKF = base.Columns["PSKVKF"];
                this.columnPSKVAL = base.Columns["PSKVAL"];
                this.columnZADNJI_BROJ = base.Columns["ZADNJI_BROJ"];
                this.columnDODATAK_BROJU = base.Columns["DODATAK_BROJU"];
                this.columnDUZINA_BROJA = base.Columns["DUZINA_BROJA"];
                this.columnISPIS = base.Columns["ISPIS"];
                this.columnROBNO_FINANCIJE = base.Columns["ROBNO_FINANCIJE"];
                this.columnOVJERA = base.Columns["OVJERA"];
                this.columnZADNJI_BROJ_2 = base.Columns["ZADNJI_BROJ_2"];
                this.columnDODATAK_BROJU_2 = base.Columns["DODATAK_BROJU_2"];
                this.columnAUTOOVJERA = base.Columns["AUTOOVJERA"];
                this.columnFAKTURIRAN = base.Columns["FAKTURIRAN"];
                this.columnTIP = base.Columns["TIP"];
                this.columnMJESTO_OTPREME = base.Columns["MJESTO_OTPREME"];
                this.columnRABAT = base.Columns["RABAT"];
                this.columnposl_jed = base.Columns["posl_jed"];
                this.columnnapl_ur = base.Columns["napl_ur"];
                this.columnIR_MP = base.Columns["IR_MP"];
                this.columnAvevrkExp = base.Columns["AvevrkExp"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnPPSSKL = new global::System.Data.DataColumn("PPSSKL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPSSKL);
                this.columnVRSTA_UNOSA = new global::System.Data.DataColumn("VRSTA_UNOSA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVRSTA_UNOSA);
                this.columnPPKVRK = new global::System.Data.DataColumn("PPKVRK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPKVRK);
                this.columnPOPVRK = new global::System.Data.DataColumn("POPVRK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPVRK);
                this.columnPOPNAP = new global::System.Data.DataColumn("POPNAP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPNAP);
                this.columnPINUID = new global::System.Data.DataColumn("PINUID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPINUID);
                this.columnPSKKON = new global::System.Data.DataColumn("PSKKON", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPSKKON);
                this.columnPSKVKF = new global::System.Data.DataColumn("PSKVKF", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPSKVKF);
                this.columnPSKVAL = new global::System.Data.DataColumn("PSKVAL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPSKVAL);
                this.columnZADNJI_BROJ = new global::System.Data.DataColumn("ZADNJI_BROJ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZADNJI_BROJ);
                this.columnDODATAK_BROJU = new global::System.Data.DataColumn("DODATAK_BROJU", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDODATAK_BROJU);
                this.columnDUZINA_BROJA = new global::System.Data.DataColumn("DUZINA_BROJA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDUZINA_BROJA);
                this.columnISPIS = new global::System.Data.DataColumn("ISPIS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPIS);
                this.columnROBNO_FINANCIJE = new global::System.Data.DataColumn("ROBNO_FINANCIJE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROBNO_FINANCIJE);
                this.columnOVJERA = new global::System.Data.DataColumn("OVJERA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOVJERA);
                this.columnZADNJI_BROJ_2 = new global::System.Data.DataColumn("ZADNJI_BROJ_2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZADNJI_BROJ_2);
                this.columnDODATAK_BROJU_2 = new global::System.Data.DataColumn("DODATAK_BROJU_2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDODATAK_BROJU_2);
                this.columnAUTOOVJERA = new global::System.Data.DataColumn("AUTOOVJERA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAUTOOVJERA);
                this.columnFAKTURIRAN = new global::System.Data.DataColumn("FAKTURIRAN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFAKTURIRAN);
                this.columnTIP = new global::System.Data.DataColumn("TIP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTIP);
                this.columnMJESTO_OTPREME = new global::System.Data.DataColumn("MJESTO_OTPREME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMJESTO_OTPREME);
                this.columnRABAT = new global::System.Data.DataColumn("RABAT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRABAT);
                this.columnposl_jed = new global::System.Data.DataColumn("posl_jed", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnposl_jed);
                this.columnnapl_ur = new global::System.Data.DataColumn("napl_ur", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnnapl_ur);
                this.columnIR_MP = new global::System.Data.DataColumn("IR_MP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIR_MP);
                this.columnAvevrkExp = new global::System.Data.DataColumn("AvevrkExp", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAvevrkExp);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPPSSKL,
                                this.columnPPKVRK}, true));
                this.columnPPSSKL.AllowDBNull = false;
                this.columnVRSTA_UNOSA.AllowDBNull = false;
                this.columnPPKVRK.AllowDBNull = false;
                this.columnPOPVRK.AllowDBNull = false;
                this.columnAvevrkExp.ReadOnly = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitExpressions() {
                this.AvevrkExpColumn.Expression = "PPKVRK + ' - ' + POPVRK";
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEVRKRow NewAVEVRKRow() {
                return ((AVEVRKRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AVEVRKRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(AVEVRKRow);
            }
        }
        
        public partial class KONTIRANJEDataTable {
            
            private global::System.Data.DataColumn columnPPSSKL;
            
            private global::System.Data.DataColumn columnPPKVRK;
            
            private global::System.Data.DataColumn columnRBR;
            
            private global::System.Data.DataColumn columnKONTO;
            
            private global::System.Data.DataColumn columnD_P;
            
            private global::System.Data.DataColumn columnSUMIRANJE;
            
            private global::System.Data.DataColumn columnTABELA;
            
            private global::System.Data.DataColumn columnPOLJE_BROJ_DOKUMENTA;
            
            private global::System.Data.DataColumn columnPOLJE_SIFRA_PARTNERA;
            
            private global::System.Data.DataColumn columnPOLJE_VEZNI_BROJ;
            
            private global::System.Data.DataColumn columnPOLJE_DATUM_DOKUMENTA;
            
            private global::System.Data.DataColumn columnPOLJE_OSNOVICA_POREZA;
            
            private global::System.Data.DataColumn columnPOLJE_DEVIZNO;
            
            private global::System.Data.DataColumn columnSIFRA_VRIJEDNOSTI;
            
            private global::System.Data.DataColumn columnPOLJE;
            
            private global::System.Data.DataColumn columnGRUPA_KONTA;
            
            private global::System.Data.DataColumn columnPOLJE_OSNOVICA_0;
            
            private global::System.Data.DataColumn columnINDIKATOR_GRUPE_KONTA;
            
            private global::System.Data.DataColumn columnPOLJE_DATUM_PDV;
            
            private global::System.Data.DataColumn columnPOLJE_DATUM_DOSPIJECA;
            
            private global::System.Data.DataColumn columnPOLJE_DATUM_DVO;
            
            private global::System.Data.DataColumn columnPOLJE_NAPOMENA;
            
            private global::System.Data.DataColumn columnPOLJE_RADNI_NALOG;
            
            private global::System.Data.DataColumn columnVRSTA_PARTNERA;
            
            private global::System.Data.DataColumn columnRNVRSTA;
            
            private global::System.Data.DataColumn columnFINKONTO;
            
            private global::System.Data.DataColumn columnpolje_broj_protokola;
            
            private global::System.Data.DataColumn columnPOLJE_IZNOS_PDV10;
            
            private global::System.Data.DataColumn columnPOLJE_OSNOVICA_10;
            
            private global::System.Data.DataColumn columnPOLJE_OSNOVICA_22;
            
            private global::System.Data.DataColumn columnPOLJE_IZNOS_PDV22;
            
            private global::System.Data.DataColumn columnPOLJE_NEOPOREZIVO;
            
            private global::System.Data.DataColumn columnBANKA;
            
            private global::System.Data.DataColumn columnKARTICA;
            
            private global::System.Data.DataColumn columnPOLJE_IZNOS_PDV5;
            
            private global::System.Data.DataColumn columnPOLJE_OSNOVICA_5;
            
            private global::System.Data.DataColumn columnTUZEMNI_PRIJENOS_POR_OSN;
            
            private global::System.Data.DataColumn columnISPORUKE_DOBARA_DRUGIM_CLAN;
            
            private global::System.Data.DataColumn columnISPORUKE_DOBARA_EU;
            
            private global::System.Data.DataColumn columnOBAVLJENE_USLUGE_EU;
            
            private global::System.Data.DataColumn columnUSLUGE_SJEDISTE_IZVAN_RH;
            
            private global::System.Data.DataColumn columnDOBRA_U_DRUGOJ_CLANICI_EU;
            
            private global::System.Data.DataColumn columnISPORUKA_NPS_EU;
            
            private global::System.Data.DataColumn columnIZNOS_TUZEMSTVO;
            
            private global::System.Data.DataColumn columnIZNOS_IZVOZ;
            
            private global::System.Data.DataColumn columnIZNOS_OSTALO;
            
            private global::System.Data.DataColumn columnROBA_SJEDISTE_IZVAN_RH;
            
            private global::System.Data.DataColumn columnIZNOS_NE_ODBITI10;
            
            private global::System.Data.DataColumn columnIZNOS_NE_ODBITI22;
            
            private global::System.Data.DataColumn columnPOREZNO_PRIZNATO;
            
            private global::System.Data.DataColumn columnIZNOS_NE_ODBITI5;
            
            private global::System.Data.DataColumn columnPROLAZNA_STAVKA;
            
            private global::System.Data.DataColumn columnMJESTO_TROSKA;
            
            private global::System.Data.DataColumn columnCastBrojDokumenta;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public KONTIRANJEDataTable() {
                this.TableName = "KONTIRANJE";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal KONTIRANJEDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected KONTIRANJEDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public KONTIRANJERow this[int index] {
                get {
                    return ((KONTIRANJERow)(this.Rows[index]));
                }
            }
            
            public event KONTIRANJERowChangeEventHandler KONTIRANJERowChanging;
            
            public event KONTIRANJERowChangeEventHandler KONTIRANJERowChanged;
            
            public event KONTIRANJERowChangeEventHandler KONTIRANJERowDeleting;
            
            public event KONTIRANJERowChangeEventHandler KONTIRANJERowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void AddKONTIRANJERow(KONTIRANJERow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                KONTIRANJEDataTable cln = ((KONTIRANJEDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new KONTIRANJEDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnPPSSKL = base.Columns["PPSSKL"];
                this.columnPPKVRK = base.Columns["PPKVRK"];
                this.columnRBR = base.Columns["RBR"];
                this.columnKONTO = base.Columns["KONTO"];
                this.columnD_P = base.Columns["D_P"];
                this.columnSUMIRANJE = base.Columns["SUMIRANJE"];
                this.columnTABELA = base.Columns["TABELA"];
                this.columnPOLJE_BROJ_DOKUMENTA = base.Columns["POLJE_BROJ_DOKUMENTA"];
                this.columnPOLJE_SIFRA_PARTNERA = base.Columns["POLJE_SIFRA_PARTNERA"];
                this.columnPOLJE_VEZNI_BROJ = base.Columns["POLJE_VEZNI_BROJ"];
                this.columnPOLJE_DATUM_DOKUMENTA = base.Columns["POLJE_DATUM_DOKUMENTA"];
                this.columnPOLJE_OSNOVICA_POREZA = base.Columns["POLJE_OSNOVICA_POREZA"];
                this.columnPOLJE_DEVIZNO = base.Columns["POLJE_DEVIZNO"];
                this.columnSIFRA_VRIJEDNOSTI = base.Columns["SIFRA_VRIJEDNOSTI"];
                this.columnPOLJE = base.Columns["POLJE"];
                this.columnGRUPA_KONTA = base.Columns["GRUPA_KONTA"];
                this.columnPOLJE_OSNOVICA_0 = base.Columns["POLJE_OSNOVICA_0"];
                this.columnINDIKATOR_GRUPE_KONTA = base.Columns["INDIKATOR_GRUPE_KONTA"];
                this.columnPOLJE_DATUM_PDV = base.Columns["POLJE_DATUM_PDV"];
                this.columnPOLJE_DATUM_DOSPIJECA = base.Columns["POLJE_DATUM_DOSPIJECA"];
                this.columnPOLJE_DATUM_DVO = base.Columns["POLJE_DATUM_DVO"];
                this.columnPOLJE_NAPOMENA = base.Columns["POLJE_NAPOMENA"];
                this.columnPOLJE_RADNI_NALOG = base.Columns["POLJE_RADNI_NALOG"];
                this.columnVRSTA_PARTNERA = base.Columns["VRSTA_PARTNERA"];
                this.columnRNVRSTA = base.Columns["RNVRSTA"];
                this.columnFINKONTO = base.Columns["FINKONTO"];
                this.columnpolje_broj_protokola = base.Columns["polje_broj_protokola"];
                this.columnPOLJE_IZNOS_PDV10 = base.Columns["POLJE_IZNOS_PDV10"];
                this.columnPOLJE_OSNOVICA_10 = base.Columns["POLJE_OSNOVICA_10"];
                this.columnPOLJE_OSNOVICA_22 = base.Columns["POLJE_OSNOVICA_22"];
                this.columnPOLJE_IZNOS_PDV22 = base.Columns["POLJE_IZNOS_PDV22"];
                this.columnPOLJE_NEOPOREZIVO = base.Columns["POLJE_NEOPOREZIVO"];
                this.columnBANKA = base.Columns["BANKA"];
                this.columnKARTICA = base.Columns["KARTICA"];
                this.columnPOLJE_IZNOS_PDV5 = base.Columns["POLJE_IZNOS_PDV5"];
                this.columnPOLJE_OSNOVICA_5 = base.Columns["POLJE_OSNOVICA_5"];
                this.columnTUZEMNI_PRIJENOS_POR_OSN = base.Columns["TUZEMNI_PRIJENOS_POR_OSN"];
                this.columnISPORUKE_DOBARA_DRUGIM_CLAN = base.Columns["ISPORUKE_DOBARA_DRUGIM_CLAN"];
                this.columnISPORUKE_DOBARA_EU = base.Columns["ISPORUKE_DOBARA_EU"];
                this.columnOBAVLJENE_USLUGE_EU = base.Columns["OBAVLJENE_USLUGE_EU"];
                this.columnUSLUGE_SJEDISTE_IZVAN_RH = base.Columns["USLUGE_SJEDISTE_IZVAN_RH"];
                this.columnDOBRA_U_DRUGOJ_CLANICI_EU = base.Columns["DOBRA_U_DRUGOJ_CLANICI_EU"];
                this.columnISPORUKA_NPS_EU = base.Columns["ISPORUKA_NPS_EU"];
                this.columnIZNOS_TUZEMSTVO = base.Columns["IZNOS_TUZEMSTVO"];
                this.columnIZNOS_IZVOZ = base.Columns["IZNOS_IZVOZ"];
                this.columnIZNOS_OSTALO = base.Columns["IZNOS_OSTALO"];
                this.columnROBA_SJEDISTE_IZVAN_RH = base.Columns["ROBA_SJEDISTE_IZVAN_RH"];
                this.columnIZNOS_NE_ODBITI10 = base.Columns["IZNOS_NE_ODBITI10"];
                this.columnIZNOS_NE_ODBITI22 = base.Columns["IZNOS_NE_ODBITI22"];
                this.columnPOREZNO_PRIZNATO = base.Columns["POREZNO_PRIZNATO"];
                this.columnIZNOS_NE_ODBITI5 = base.Columns["IZNOS_NE_ODBITI5"];
                this.columnPROLAZNA_STAVKA = base.Columns["PROLAZNA_STAVKA"];
                this.columnMJESTO_TROSKA = base.Columns["MJESTO_TROSKA"];
                this.columnCastBrojDokumenta = base.Columns["CastBrojDokumenta"];
            }
        }
        
        public partial class AVEPRODataTable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEPRORow this[int index] {
                get {
                    return ((AVEPRORow)(this.Rows[index]));
                }
            }
            
            public event AVEPRORowChangeEventHandler AVEPRORowChanging;
            
            public event AVEPRORowChangeEventHandler AVEPRORowChanged;
            
            public event AVEPRORowChangeEventHandler AVEPRORowDeleting;
            
            public event AVEPRORowChangeEventHandler AVEPRORowDeleted;
        }
        
        public partial class AVEZAGDataTable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEZAGDataTable() {
                this.TableName = "AVEZAG";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal AVEZAGDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected AVEZAGDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEZAGRow this[int index] {
                get {
                    return ((AVEZAGRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AVEZAGRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(AVEZAGRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AVESKLRow : global::System.Data.DataRow {
            
            private AVESKLDataTable tableAVESKL;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal AVESKLRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAVESKL = ((AVESKLDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AVEPARRow : global::System.Data.DataRow {
            
            private AVEPARDataTable tableAVEPAR;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal AVEPARRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAVEPAR = ((AVEPARDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PPKPAR {
                get {
                    return ((string)(this[this.tableAVEPAR.PPKPARColumn]));
                }
                set {
                    this[this.tableAVEPAR.PPKPARColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string POPPAR {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.POPPARColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'POPPAR\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.POPPARColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DODATAK_POPPAR {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.DODATAK_POPPARColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DODATAK_POPPAR\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.DODATAK_POPPARColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string POPAD1 {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.POPAD1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'POPAD1\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.POPAD1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string POPAD2 {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.POPAD2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'POPAD2\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.POPAD2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string POPAD3 {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.POPAD3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'POPAD3\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.POPAD3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PSKZIP {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.PSKZIPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PSKZIP\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.PSKZIPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SIFRA_DRZAVE {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.SIFRA_DRZAVEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SIFRA_DRZAVE\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.SIFRA_DRZAVEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NAZIV_DRZAVE {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.NAZIV_DRZAVEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NAZIV_DRZAVE\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.NAZIV_DRZAVEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OIB {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.OIBColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OIB\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.OIBColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PDV_BROJ {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.PDV_BROJColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PDV_BROJ\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.PDV_BROJColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string POPTEK {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.POPTEKColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'POPTEK\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.POPTEKColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string POPTEF {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.POPTEFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'POPTEF\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.POPTEFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string POPTER {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.POPTERColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'POPTER\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.POPTERColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string POPOOK {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.POPOOKColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'POPOOK\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.POPOOKColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string POPOOR {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.POPOORColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'POPOOR\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.POPOORColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string POPPBR {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.POPPBRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'POPPBR\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.POPPBRColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string POPZRN {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.POPZRNColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'POPZRN\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.POPZRNColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ZIRO_RACUN_2 {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.ZIRO_RACUN_2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZIRO_RACUN_2\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.ZIRO_RACUN_2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ZIRO_RACUN_PLACANJE {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.ZIRO_RACUN_PLACANJEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZIRO_RACUN_PLACANJE\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.ZIRO_RACUN_PLACANJEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IBAN {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.IBANColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IBAN\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.IBANColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SWIFT {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.SWIFTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SWIFT\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.SWIFTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string KONTO {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.KONTOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KONTO\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.KONTOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string GRUPA_PARTNERA {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.GRUPA_PARTNERAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GRUPA_PARTNERA\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.GRUPA_PARTNERAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CJENIK {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.CJENIKColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CJENIK\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.CJENIKColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CJ1 {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.CJ1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CJ1\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.CJ1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal PPORAB {
                get {
                    try {
                        return ((decimal)(this[this.tableAVEPAR.PPORABColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PPORAB\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.PPORABColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal BONUS {
                get {
                    try {
                        return ((decimal)(this[this.tableAVEPAR.BONUSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BONUS\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.BONUSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal PIZROK {
                get {
                    try {
                        return ((decimal)(this[this.tableAVEPAR.PIZROKColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PIZROK\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.PIZROKColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PINDOI {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.PINDOIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PINDOI\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.PINDOIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PINKUD {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.PINKUDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PINKUD\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.PINKUDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PINVRP {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.PINVRPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PINVRP\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.PINVRPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string KRAJNJA_POTROSNJA {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.KRAJNJA_POTROSNJAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KRAJNJA_POTROSNJA\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.KRAJNJA_POTROSNJAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SIFRA_KARTICE {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.SIFRA_KARTICEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SIFRA_KARTICE\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.SIFRA_KARTICEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string BROJ_POS_TERMINALA {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.BROJ_POS_TERMINALAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BROJ_POS_TERMINALA\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.BROJ_POS_TERMINALAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string CARINARNICA {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.CARINARNICAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CARINARNICA\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.CARINARNICAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string EKST_SIF {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.EKST_SIFColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EKST_SIF\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.EKST_SIFColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string STATUS {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.STATUSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'STATUS\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.STATUSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string NAPOMENA {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.NAPOMENAColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NAPOMENA\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.NAPOMENAColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OPIS {
                get {
                    try {
                        return ((string)(this[this.tableAVEPAR.OPISColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPIS\' in table \'AVEPAR\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEPAR.OPISColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AVEPAR_JOINRow : global::System.Data.DataRow {
            
            private AVEPAR_JOINDataTable tableAVEPAR_JOIN;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal AVEPAR_JOINRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAVEPAR_JOIN = ((AVEPAR_JOINDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class KONTIRANJERow : global::System.Data.DataRow {
            
            private KONTIRANJEDataTable tableKONTIRANJE;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal KONTIRANJERow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableKONTIRANJE = ((KONTIRANJEDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AVEPRORow : global::System.Data.DataRow {
            
            private AVEPRODataTable tableAVEPRO;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal AVEPRORow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAVEPRO = ((AVEPRODataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AVEZAGRow : global::System.Data.DataRow {
            
            private AVEZAGDataTable tableAVEZAG;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal AVEZAGRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableAVEZAG = ((AVEZAGDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class AVEPRORowChangeEvent : global::System.EventArgs {
            
            private AVEPRORow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEPRORowChangeEvent(AVEPRORow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEPRORow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public class KONTIRANJERowChangeEvent : global::System.EventArgs {
            
            private KONTIRANJERow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public KONTIRANJERowChangeEvent(KONTIRANJERow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public KONTIRANJERow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}

#pragma warning restore 1591
