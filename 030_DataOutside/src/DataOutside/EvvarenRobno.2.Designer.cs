namespace DataOutside {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class EvvarenRobno : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class AVEPRODataTable : global::System.Data.TypedTableBase<AVEPRORow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnPPSBRD = new global::System.Data.DataColumn("PPSBRD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPSBRD);
                this.columnPPSVRK = new global::System.Data.DataColumn("PPSVRK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPSVRK);
                this.columnPPSSKL = new global::System.Data.DataColumn("PPSSKL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPSSKL);
                this.columnPPKBRS = new global::System.Data.DataColumn("PPKBRS", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPKBRS);
                this.columnPSKKAT = new global::System.Data.DataColumn("PSKKAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPSKKAT);
                this.columnVRSTA_STAVKE = new global::System.Data.DataColumn("VRSTA_STAVKE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVRSTA_STAVKE);
                this.columnPPORAB = new global::System.Data.DataColumn("PPORAB", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPORAB);
                this.columnPIZRAB = new global::System.Data.DataColumn("PIZRAB", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZRAB);
                this.columnPIZZAT = new global::System.Data.DataColumn("PIZZAT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZZAT);
                this.columnPIZMAR = new global::System.Data.DataColumn("PIZMAR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZMAR);
                this.columnPPOPNP = new global::System.Data.DataColumn("PPOPNP", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPOPNP);
                this.columnPIZPNP = new global::System.Data.DataColumn("PIZPNP", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZPNP);
                this.columnPPOPOP = new global::System.Data.DataColumn("PPOPOP", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPOPOP);
                this.columnPIZPOP = new global::System.Data.DataColumn("PIZPOP", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZPOP);
                this.columnPIZKOU = new global::System.Data.DataColumn("PIZKOU", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZKOU);
                this.columnPIZKOI = new global::System.Data.DataColumn("PIZKOI", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZKOI);
                this.columnPIZSTA = new global::System.Data.DataColumn("PIZSTA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZSTA);
                this.columnPTSPRO = new global::System.Data.DataColumn("PTSPRO", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPTSPRO);
                this.columnPDAKNJ = new global::System.Data.DataColumn("PDAKNJ", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPDAKNJ);
                this.columnPOPVRK = new global::System.Data.DataColumn("POPVRK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPVRK);
                this.columnPOPBRD = new global::System.Data.DataColumn("POPBRD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPBRD);
                this.columnPINSTA = new global::System.Data.DataColumn("PINSTA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPINSTA);
                this.columnPIZCJS = new global::System.Data.DataColumn("PIZCJS", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZCJS);
                this.columnPIZKOS = new global::System.Data.DataColumn("PIZKOS", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZKOS);
                this.columnPDICJN = new global::System.Data.DataColumn("PDICJN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPDICJN);
                this.columnPOPKAT = new global::System.Data.DataColumn("POPKAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPKAT);
                this.columnPINOBP = new global::System.Data.DataColumn("PINOBP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPINOBP);
                this.columnPINUSL = new global::System.Data.DataColumn("PINUSL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPINUSL);
                this.columnPSKTBP = new global::System.Data.DataColumn("PSKTBP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPSKTBP);
                this.columnPOPJEM = new global::System.Data.DataColumn("POPJEM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPJEM);
                this.columnPIZMARV = new global::System.Data.DataColumn("PIZMARV", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZMARV);
                this.columnPIZCJPV = new global::System.Data.DataColumn("PIZCJPV", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZCJPV);
                this.columnPIZMARM = new global::System.Data.DataColumn("PIZMARM", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZMARM);
                this.columnPIZCJPM = new global::System.Data.DataColumn("PIZCJPM", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZCJPM);
                this.columnPIZCJSMP = new global::System.Data.DataColumn("PIZCJSMP", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZCJSMP);
                this.columnPIZCJSVP = new global::System.Data.DataColumn("PIZCJSVP", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZCJSVP);
                this.columnFAKTURNA_VRIJEDNOST = new global::System.Data.DataColumn("FAKTURNA_VRIJEDNOST", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFAKTURNA_VRIJEDNOST);
                this.columnNABAVNA_VRIJEDNOST = new global::System.Data.DataColumn("NABAVNA_VRIJEDNOST", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNABAVNA_VRIJEDNOST);
                this.columnPRODAJNA_VRIJEDNOST = new global::System.Data.DataColumn("PRODAJNA_VRIJEDNOST", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRODAJNA_VRIJEDNOST);
                this.columnMALOPRODAJNA_VRIJEDNOST = new global::System.Data.DataColumn("MALOPRODAJNA_VRIJEDNOST", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMALOPRODAJNA_VRIJEDNOST);
                this.columnVELEPRODAJNA_VRIJEDNOST = new global::System.Data.DataColumn("VELEPRODAJNA_VRIJEDNOST", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVELEPRODAJNA_VRIJEDNOST);
                this.columnVEZNI_DOK = new global::System.Data.DataColumn("VEZNI_DOK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVEZNI_DOK);
                this.columnVEZNI_DATUM = new global::System.Data.DataColumn("VEZNI_DATUM", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVEZNI_DATUM);
                this.columnPPOMAR = new global::System.Data.DataColumn("PPOMAR", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPOMAR);
                this.columnPRIMLJENA_KOLICINA = new global::System.Data.DataColumn("PRIMLJENA_KOLICINA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRIMLJENA_KOLICINA);
                this.columnKOLICINA_PAK = new global::System.Data.DataColumn("KOLICINA_PAK", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOLICINA_PAK);
                this.columnPIZCJPBP = new global::System.Data.DataColumn("PIZCJPBP", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZCJPBP);
                this.columnVRSTA_RABATA = new global::System.Data.DataColumn("VRSTA_RABATA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVRSTA_RABATA);
                this.columnDEVIZNA_VRSTA = new global::System.Data.DataColumn("DEVIZNA_VRSTA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDEVIZNA_VRSTA);
                this.columnDEVIZNA_CIJENA = new global::System.Data.DataColumn("DEVIZNA_CIJENA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDEVIZNA_CIJENA);
                this.columnDEVIZNA_VRIJEDNOST = new global::System.Data.DataColumn("DEVIZNA_VRIJEDNOST", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDEVIZNA_VRIJEDNOST);
                this.columnTROSAK_STOPA = new global::System.Data.DataColumn("TROSAK_STOPA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTROSAK_STOPA);
                this.columnTROSAK_CARINA = new global::System.Data.DataColumn("TROSAK_CARINA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTROSAK_CARINA);
                this.columnTROSAK_SPEDICIJA = new global::System.Data.DataColumn("TROSAK_SPEDICIJA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTROSAK_SPEDICIJA);
                this.columnTROSAK_PRIJEVOZ = new global::System.Data.DataColumn("TROSAK_PRIJEVOZ", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTROSAK_PRIJEVOZ);
                this.columnTROSAK_OSTALO = new global::System.Data.DataColumn("TROSAK_OSTALO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTROSAK_OSTALO);
                this.columnTROSAK_OSTALO2 = new global::System.Data.DataColumn("TROSAK_OSTALO2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTROSAK_OSTALO2);
                this.columnINVENTURNA_KOLICINA = new global::System.Data.DataColumn("INVENTURNA_KOLICINA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINVENTURNA_KOLICINA);
                this.columnSKLADISNA_VRIJEDNOST = new global::System.Data.DataColumn("SKLADISNA_VRIJEDNOST", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSKLADISNA_VRIJEDNOST);
                this.columnOPIS = new global::System.Data.DataColumn("OPIS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPIS);
                this.columnPIZCJN = new global::System.Data.DataColumn("PIZCJN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZCJN);
                this.columnPIZCJP = new global::System.Data.DataColumn("PIZCJP", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIZCJP);
                this.columnFAKTURNA_CIJENA = new global::System.Data.DataColumn("FAKTURNA_CIJENA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFAKTURNA_CIJENA);
                this.columnUSKLADJENJE = new global::System.Data.DataColumn("USKLADJENJE", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUSKLADJENJE);
                this.columnPOPKBR = new global::System.Data.DataColumn("POPKBR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOPKBR);
                this.columnPPOMARV = new global::System.Data.DataColumn("PPOMARV", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPOMARV);
                this.columnPPOMARM = new global::System.Data.DataColumn("PPOMARM", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPOMARM);
                this.columnTROSAK_DOBAVLJACA = new global::System.Data.DataColumn("TROSAK_DOBAVLJACA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTROSAK_DOBAVLJACA);
                this.columnFAKTURNA_VRIJEDNOST_UKUPNO = new global::System.Data.DataColumn("FAKTURNA_VRIJEDNOST_UKUPNO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFAKTURNA_VRIJEDNOST_UKUPNO);
                this.columnTROSARINA_IZNOS = new global::System.Data.DataColumn("TROSARINA_IZNOS", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTROSARINA_IZNOS);
                this.columnTROSARINA_VRIJEDNOST = new global::System.Data.DataColumn("TROSARINA_VRIJEDNOST", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTROSARINA_VRIJEDNOST);
                this.columnTROSARINA_STOPA = new global::System.Data.DataColumn("TROSARINA_STOPA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTROSARINA_STOPA);
                this.columnDODATNA_PRISTOJBA = new global::System.Data.DataColumn("DODATNA_PRISTOJBA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDODATNA_PRISTOJBA);
                this.columnZA_OTPREMU = new global::System.Data.DataColumn("ZA_OTPREMU", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZA_OTPREMU);
                this.columnOTPREMLJENO = new global::System.Data.DataColumn("OTPREMLJENO", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOTPREMLJENO);
                this.columnNOV_SIFRA = new global::System.Data.DataColumn("NOV_SIFRA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNOV_SIFRA);
                this.columnNOV_KATBR = new global::System.Data.DataColumn("NOV_KATBR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNOV_KATBR);
                this.columnNOV_PRODCJN = new global::System.Data.DataColumn("NOV_PRODCJN", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNOV_PRODCJN);
                this.columnvv_zap = new global::System.Data.DataColumn("vv_zap", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnvv_zap);
                this.columnOZNAKA = new global::System.Data.DataColumn("OZNAKA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOZNAKA);
                this.columnUSK_I = new global::System.Data.DataColumn("USK_I", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUSK_I);
                this.columnIZNOS_PNP = new global::System.Data.DataColumn("IZNOS_PNP", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIZNOS_PNP);
                this.columnPOREZ_PNP = new global::System.Data.DataColumn("POREZ_PNP", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOREZ_PNP);
                this.columnPOT_NAK = new global::System.Data.DataColumn("POT_NAK", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOT_NAK);
                this.columnPETIZNOS = new global::System.Data.DataColumn("PETIZNOS", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPETIZNOS);
                this.columnMJESTO_OTPREME = new global::System.Data.DataColumn("MJESTO_OTPREME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMJESTO_OTPREME);
                this.columnZAD_DJELATNIK = new global::System.Data.DataColumn("ZAD_DJELATNIK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZAD_DJELATNIK);
                this.columnUGOVOR = new global::System.Data.DataColumn("UGOVOR", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUGOVOR);
                this.columnINDIKATOR = new global::System.Data.DataColumn("INDIKATOR", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINDIKATOR);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPPSBRD,
                                this.columnPPSVRK,
                                this.columnPPSSKL,
                                this.columnPPKBRS}, true));
                this.columnPPSBRD.AllowDBNull = false;
                this.columnPPSBRD.MaxLength = 10;
                this.columnPPSVRK.AllowDBNull = false;
                this.columnPPSVRK.MaxLength = 2;
                this.columnPPSSKL.AllowDBNull = false;
                this.columnPPSSKL.MaxLength = 4;
                this.columnPPKBRS.AllowDBNull = false;
                this.columnPSKKAT.MaxLength = 10;
                this.columnVRSTA_STAVKE.MaxLength = 1;
                this.columnPOPVRK.MaxLength = 2;
                this.columnPOPBRD.MaxLength = 6;
                this.columnPINSTA.MaxLength = 1;
                this.columnPOPKAT.MaxLength = 40;
                this.columnPINOBP.MaxLength = 1;
                this.columnPINUSL.MaxLength = 1;
                this.columnPSKTBP.MaxLength = 3;
                this.columnPOPJEM.MaxLength = 3;
                this.columnVEZNI_DOK.MaxLength = 20;
                this.columnVRSTA_RABATA.MaxLength = 10;
                this.columnDEVIZNA_VRSTA.MaxLength = 3;
                this.columnOPIS.MaxLength = 2147483647;
                this.columnPOPKBR.AllowDBNull = false;
                this.columnPOPKBR.MaxLength = 15;
                this.columnNOV_SIFRA.MaxLength = 10;
                this.columnNOV_KATBR.MaxLength = 15;
                this.columnOZNAKA.MaxLength = 1;
                this.columnMJESTO_OTPREME.MaxLength = 10;
                this.columnZAD_DJELATNIK.MaxLength = 5;
                this.columnINDIKATOR.MaxLength = 1;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEPRORow NewAVEPRORow() {
                return ((AVEPRORow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AVEPRORow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(AVEPRORow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.AVEPRORowChanged != null)) {
                    this.AVEPRORowChanged(this, new AVEPRORowChangeEvent(((AVEPRORow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.AVEPRORowChanging != null)) {
                    this.AVEPRORowChanging(this, new AVEPRORowChangeEvent(((AVEPRORow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.AVEPRORowDeleted != null)) {
                    this.AVEPRORowDeleted(this, new AVEPRORowChangeEvent(((AVEPRORow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.AVEPRORowDeleting != null)) {
                    this.AVEPRORowDeleting(this, new AVEPRORowChangeEvent(((AVEPRORow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveAVEPRORow(AVEPRORow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                EvvarenRobno ds = new EvvarenRobno();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "AVEPRODataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            global::System.Xml.Schema.XmlSchema current = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            s2.SetLength(0);
                            current.Write(s2);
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
        }
    }
}
