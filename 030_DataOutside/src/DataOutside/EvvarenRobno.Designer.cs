namespace DataOutside {
    
    
    public partial class EvvarenRobno : global::System.Data.DataSet {
        public partial class AVEPRODataTable : global::System.Data.TypedTableBase<global::DataOutside.EvvarenRobno.AVEPRORow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEPRORow AddAVEPRORow(string PPSBRD, string PPSVRK, string PPSSKL, short PPKBRS, string PSKKAT, string VRSTA_STAVKE, decimal PPORAB, decimal PIZRAB, decimal PIZZAT, decimal PIZMAR, short PPOPNP, decimal PIZPNP, short PPOPOP, decimal PIZPOP, decimal PIZKOU, decimal PIZKOI, decimal PIZSTA, System.DateTime PTSPRO, System.DateTime PDAKNJ, string POPVRK, string POPBRD, string PINSTA, decimal PIZCJS, decimal PIZKOS, decimal PDICJN, string POPKAT, string PINOBP, string PINUSL, string PSKTBP, string POPJEM, decimal PIZMARV, decimal PIZCJPV, decimal PIZMARM, decimal PIZCJPM, decimal PIZCJSMP, decimal PIZCJSVP, decimal FAKTURNA_VRIJEDNOST, decimal NABAVNA_VRIJEDNOST, decimal PRODAJNA_VRIJEDNOST, decimal MALOPRODAJNA_VRIJEDNOST, decimal VELEPRODAJNA_VRIJEDNOST, string VEZNI_DOK, System.DateTime VEZNI_DATUM, decimal PPOMAR, decimal PRIMLJENA_KOLICINA, decimal KOLICINA_PAK, decimal PIZCJPBP, string VRSTA_RABATA, string DEVIZNA_VRSTA, decimal DEVIZNA_CIJENA, decimal DEVIZNA_VRIJEDNOST, decimal TROSAK_STOPA, decimal TROSAK_CARINA, decimal TROSAK_SPEDICIJA, decimal TROSAK_PRIJEVOZ, decimal TROSAK_OSTALO, decimal TROSAK_OSTALO2, decimal INVENTURNA_KOLICINA, decimal SKLADISNA_VRIJEDNOST, string OPIS, decimal PIZCJN, decimal PIZCJP, decimal FAKTURNA_CIJENA, decimal USKLADJENJE, string POPKBR, decimal PPOMARV, decimal PPOMARM, decimal TROSAK_DOBAVLJACA, decimal FAKTURNA_VRIJEDNOST_UKUPNO, decimal TROSARINA_IZNOS, decimal TROSARINA_VRIJEDNOST, decimal TROSARINA_STOPA, decimal DODATNA_PRISTOJBA, decimal ZA_OTPREMU, decimal OTPREMLJENO, string NOV_SIFRA, string NOV_KATBR, decimal NOV_PRODCJN, decimal vv_zap, string OZNAKA, decimal USK_I, decimal IZNOS_PNP, decimal POREZ_PNP, decimal POT_NAK, decimal PETIZNOS, string MJESTO_OTPREME, string ZAD_DJELATNIK, int UGOVOR, string INDIKATOR) {
                AVEPRORow rowAVEPRORow = ((AVEPRORow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        PPSBRD,
                        PPSVRK,
                        PPSSKL,
                        PPKBRS,
                        PSKKAT,
                        VRSTA_STAVKE,
                        PPORAB,
                        PIZRAB,
                        PIZZAT,
                        PIZMAR,
                        PPOPNP,
                        PIZPNP,
                        PPOPOP,
                        PIZPOP,
                        PIZKOU,
                        PIZKOI,
                        PIZSTA,
                        PTSPRO,
                        PDAKNJ,
                        POPVRK,
                        POPBRD,
                        PINSTA,
                        PIZCJS,
                        PIZKOS,
                        PDICJN,
                        POPKAT,
                        PINOBP,
                        PINUSL,
                        PSKTBP,
                        POPJEM,
                        PIZMARV,
                        PIZCJPV,
                        PIZMARM,
                        PIZCJPM,
                        PIZCJSMP,
                        PIZCJSVP,
                        FAKTURNA_VRIJEDNOST,
                        NABAVNA_VRIJEDNOST,
                        PRODAJNA_VRIJEDNOST,
                        MALOPRODAJNA_VRIJEDNOST,
                        VELEPRODAJNA_VRIJEDNOST,
                        VEZNI_DOK,
                        VEZNI_DATUM,
                        PPOMAR,
                        PRIMLJENA_KOLICINA,
                        KOLICINA_PAK,
                        PIZCJPBP,
                        VRSTA_RABATA,
                        DEVIZNA_VRSTA,
                        DEVIZNA_CIJENA,
                        DEVIZNA_VRIJEDNOST,
                        TROSAK_STOPA,
                        TROSAK_CARINA,
                        TROSAK_SPEDICIJA,
                        TROSAK_PRIJEVOZ,
                        TROSAK_OSTALO,
                        TROSAK_OSTALO2,
                        INVENTURNA_KOLICINA,
                        SKLADISNA_VRIJEDNOST,
                        OPIS,
                        PIZCJN,
                        PIZCJP,
                        FAKTURNA_CIJENA,
                        USKLADJENJE,
                        POPKBR,
                        PPOMARV,
                        PPOMARM,
                        TROSAK_DOBAVLJACA,
                        FAKTURNA_VRIJEDNOST_UKUPNO,
                        TROSARINA_IZNOS,
                        TROSARINA_VRIJEDNOST,
                        TROSARINA_STOPA,
                        DODATNA_PRISTOJBA,
                        ZA_OTPREMU,
                        OTPREMLJENO,
                        NOV_SIFRA,
                        NOV_KATBR,
                        NOV_PRODCJN,
                        vv_zap,
                        OZNAKA,
                        USK_I,
                        IZNOS_PNP,
                        POREZ_PNP,
                        POT_NAK,
                        PETIZNOS,
                        MJESTO_OTPREME,
                        ZAD_DJELATNIK,
                        UGOVOR,
                        INDIKATOR};
                rowAVEPRORow.ItemArray = columnValuesArray;
                this.Rows.Add(rowAVEPRORow);
                return rowAVEPRORow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEPRORow FindByPPSBRDPPSVRKPPSSKLPPKBRS(string PPSBRD, string PPSVRK, string PPSSKL, short PPKBRS) {
                return ((AVEPRORow)(this.Rows.Find(new object[] {
                            PPSBRD,
                            PPSVRK,
                            PPSSKL,
                            PPKBRS})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                AVEPRODataTable cln = ((AVEPRODataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AVEPRODataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnPPSBRD = base.Columns["PPSBRD"];
                this.columnPPSVRK = base.Columns["PPSVRK"];
                this.columnPPSSKL = base.Columns["PPSSKL"];
                this.columnPPKBRS = base.Columns["PPKBRS"];
                this.columnPSKKAT = base.Columns["PSKKAT"];
                this.columnVRSTA_STAVKE = base.Columns["VRSTA_STAVKE"];
                this.columnPPORAB = base.Columns["PPORAB"];
                this.columnPIZRAB = base.Columns["PIZRAB"];
                this.columnPIZZAT = base.Columns["PIZZAT"];
                this.columnPIZMAR = base.Columns["PIZMAR"];
                this.columnPPOPNP = base.Columns["PPOPNP"];
                this.columnPIZPNP = base.Columns["PIZPNP"];
                this.columnPPOPOP = base.Columns["PPOPOP"];
                this.columnPIZPOP = base.Columns["PIZPOP"];
                this.columnPIZKOU = base.Columns["PIZKOU"];
                this.columnPIZKOI = base.Columns["PIZKOI"];
                this.columnPIZSTA = base.Columns["PIZSTA"];
                this.columnPTSPRO = base.Columns["PTSPRO"];
                this.columnPDAKNJ = base.Columns["PDAKNJ"];
                this.columnPOPVRK = base.Columns["POPVRK"];
                this.columnPOPBRD = base.Columns["POPBRD"];
                this.columnPINSTA = base.Columns["PINSTA"];
                this.columnPIZCJS = base.Columns["PIZCJS"];
                this.columnPIZKOS = base.Columns["PIZKOS"];
                this.columnPDICJN = base.Columns["PDICJN"];
                this.columnPOPKAT = base.Columns["POPKAT"];
                this.columnPINOBP = base.Columns["PINOBP"];
                this.columnPINUSL = base.Columns["PINUSL"];
                this.columnPSKTBP = base.Columns["PSKTBP"];
                this.columnPOPJEM = base.Columns["POPJEM"];
                this.columnPIZMARV = base.Columns["PIZMARV"];
                this.columnPIZCJPV = base.Columns["PIZCJPV"];
                this.columnPIZMARM = base.Columns["PIZMARM"];
                this.columnPIZCJPM = base.Columns["PIZCJPM"];
                this.columnPIZCJSMP = base.Columns["PIZCJSMP"];
                this.columnPIZCJSVP = base.Columns["PIZCJSVP"];
                this.columnFAKTURNA_VRIJEDNOST = base.Columns["FAKTURNA_VRIJEDNOST"];
                this.columnNABAVNA_VRIJEDNOST = base.Columns["NABAVNA_VRIJEDNOST"];
                this.columnPRODAJNA_VRIJEDNOST = base.Columns["PRODAJNA_VRIJEDNOST"];
                this.columnMALOPRODAJNA_VRIJEDNOST = base.Columns["MALOPRODAJNA_VRIJEDNOST"];
                this.columnVELEPRODAJNA_VRIJEDNOST = base.Columns["VELEPRODAJNA_VRIJEDNOST"];
                this.columnVEZNI_DOK = base.Columns["VEZNI_DOK"];
                this.columnVEZNI_DATUM = base.Columns["VEZNI_DATUM"];
                this.columnPPOMAR = base.Columns["PPOMAR"];
                this.columnPRIMLJENA_KOLICINA = base.Columns["PRIMLJENA_KOLICINA"];
                this.columnKOLICINA_PAK = base.Columns["KOLICINA_PAK"];
                this.columnPIZCJPBP = base.Columns["PIZCJPBP"];
                this.columnVRSTA_RABATA = base.Columns["VRSTA_RABATA"];
                this.columnDEVIZNA_VRSTA = base.Columns["DEVIZNA_VRSTA"];
                this.columnDEVIZNA_CIJENA = base.Columns["DEVIZNA_CIJENA"];
                this.columnDEVIZNA_VRIJEDNOST = base.Columns["DEVIZNA_VRIJEDNOST"];
                this.columnTROSAK_STOPA = base.Columns["TROSAK_STOPA"];
                this.columnTROSAK_CARINA = base.Columns["TROSAK_CARINA"];
                this.columnTROSAK_SPEDICIJA = base.Columns["TROSAK_SPEDICIJA"];
                this.columnTROSAK_PRIJEVOZ = base.Columns["TROSAK_PRIJEVOZ"];
                this.columnTROSAK_OSTALO = base.Columns["TROSAK_OSTALO"];
                this.columnTROSAK_OSTALO2 = base.Columns["TROSAK_OSTALO2"];
                this.columnINVENTURNA_KOLICINA = base.Columns["INVENTURNA_KOLICINA"];
                this.columnSKLADISNA_VRIJEDNOST = base.Columns["SKLADISNA_VRIJEDNOST"];
                this.columnOPIS = base.Columns["OPIS"];
                this.columnPIZCJN = base.Columns["PIZCJN"];
                this.columnPIZCJP = base.Columns["PIZCJP"];
                this.columnFAKTURNA_CIJENA = base.Columns["FAKTURNA_CIJENA"];
                this.columnUSKLADJENJE = base.Columns["USKLADJENJE"];
                this.columnPOPKBR = base.Columns["POPKBR"];
                this.columnPPOMARV = base.Columns["PPOMARV"];
                this.columnPPOMARM = base.Columns["PPOMARM"];
                this.columnTROSAK_DOBAVLJACA = base.Columns["TROSAK_DOBAVLJACA"];
                this.columnFAKTURNA_VRIJEDNOST_UKUPNO = base.Columns["FAKTURNA_VRIJEDNOST_UKUPNO"];
                this.columnTROSARINA_IZNOS = base.Columns["TROSARINA_IZNOS"];
                this.columnTROSARINA_VRIJEDNOST = base.Columns["TROSARINA_VRIJEDNOST"];
                this.columnTROSARINA_STOPA = base.Columns["TROSARINA_STOPA"];
                this.columnDODATNA_PRISTOJBA = base.Columns["DODATNA_PRISTOJBA"];
                this.columnZA_OTPREMU = base.Columns["ZA_OTPREMU"];
                this.columnOTPREMLJENO = base.Columns["OTPREMLJENO"];
                this.columnNOV_SIFRA = base.Columns["NOV_SIFRA"];
                this.columnNOV_KATBR = base.Columns["NOV_KATBR"];
                this.columnNOV_PRODCJN = base.Columns["NOV_PRODCJN"];
                this.columnvv_zap = base.Columns["vv_zap"];
                this.columnOZNAKA = base.Columns["OZNAKA"];
                this.columnUSK_I = base.Columns["USK_I"];
                this.columnIZNOS_PNP = base.Columns["IZNOS_PNP"];
                this.columnPOREZ_PNP = base.Columns["POREZ_PNP"];
                this.columnPOT_NAK = base.Columns["POT_NAK"];
                this.columnPETIZNOS = base.Columns["PETIZNOS"];
                this.columnMJESTO_OTPREME = base.Columns["MJESTO_OTPREME"];
                this.columnZAD_DJELATNIK = base.Columns["ZAD_DJELATNIK"];
                this.columnUGOVOR = base.Columns["UGOVOR"];
                this.columnINDIKATOR = base.Columns["INDIKATOR"];
            }
        }
    }
}
