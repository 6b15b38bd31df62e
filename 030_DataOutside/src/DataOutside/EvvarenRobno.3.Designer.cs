namespace DataOutside {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class EvvarenRobno : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class AVEZAGDataTable : global::System.Data.TypedTableBase<AVEZAGRow> {
            
            private global::System.Data.DataColumn columnPPKBRD;
            
            private global::System.Data.DataColumn columnPPSVRK;

            private global::System.Data.DataColumn columnPPSSKL;

            private global::System.Data.DataColumn columnPINZAT;

            private global::System.Data.DataColumn columnPSKPAR;

            private global::System.Data.DataColumn columnTEMELJNICA;

            private global::System.Data.DataColumn columnPOPSK2;

            private global::System.Data.DataColumn columnVRSTA_KNJIZENJA_2;

            private global::System.Data.DataColumn columnPOPBVD;

            private global::System.Data.DataColumn columnPDAKNJ;

            private global::System.Data.DataColumn columnPINSTA;

            private global::System.Data.DataColumn columnPDADOS;

            private global::System.Data.DataColumn columnPIZTOT;

            private global::System.Data.DataColumn columnPIZZT1;

            private global::System.Data.DataColumn columnPIZZT2;

            private global::System.Data.DataColumn columnPIZZT3;

            private global::System.Data.DataColumn columnPIZZT4;

            private global::System.Data.DataColumn columnPIZZT5;

            private global::System.Data.DataColumn columnPSKVAL;

            private global::System.Data.DataColumn columnPOPNAP;

            private global::System.Data.DataColumn columnPSKRAD;

            private global::System.Data.DataColumn columnPTSPRO;

            private global::System.Data.DataColumn columnPSKIZJ;

            private global::System.Data.DataColumn columnPDABVD;

            private global::System.Data.DataColumn columnPDITOT;

            private global::System.Data.DataColumn columnPINDEV;

            private global::System.Data.DataColumn columnPIZPOR;

            private global::System.Data.DataColumn columnPIZPPO;

            private global::System.Data.DataColumn columnPIZPPN;

            private global::System.Data.DataColumn columnPPKBRD_TRO1;

            private global::System.Data.DataColumn columnPSKPAR_TRO1;

            private global::System.Data.DataColumn columnPDADOK_TRO1;

            private global::System.Data.DataColumn columnPIZPRP_TRO1;

            private global::System.Data.DataColumn columnPPKBRD_TRO2;

            private global::System.Data.DataColumn columnPSKPAR_TRO2;

            private global::System.Data.DataColumn columnPDADOK_TRO2;

            private global::System.Data.DataColumn columnPIZPRP_TRO2;

            private global::System.Data.DataColumn columnPPKBRD_TRO3;
            
            private global::System.Data.DataColumn columnPSKPAR_TRO3;
            
            private global::System.Data.DataColumn columnPDADOK_TRO3;
            
            private global::System.Data.DataColumn columnPIZPRP_TRO3;
            
            private global::System.Data.DataColumn columnPPKBRD_TRO4;
            
            private global::System.Data.DataColumn columnPSKPAR_TRO4;
            
            private global::System.Data.DataColumn columnPDADOK_TRO4;
            
            private global::System.Data.DataColumn columnPIZPRP_TRO4;
            
            private global::System.Data.DataColumn columnPIZPLA;
            
            private global::System.Data.DataColumn columnPDAPLA;
            
            private global::System.Data.DataColumn columnPPKBRD_ORG;
            
            private global::System.Data.DataColumn columnPDADOK;
            
            private global::System.Data.DataColumn columnPLACANJE_GOTOVINA;
            
            private global::System.Data.DataColumn columnPLACANJE_CEKOVI;
            
            private global::System.Data.DataColumn columnPLACANJE_ODGODENO;
            
            private global::System.Data.DataColumn columnPLACANJE_KREDIT;
            
            private global::System.Data.DataColumn columnPLACANJE_INTERNO1;
            
            private global::System.Data.DataColumn columnPLACANJE_INTERNO2;
            
            private global::System.Data.DataColumn columnVOZAC;
            
            private global::System.Data.DataColumn columnREGISTRACIJA;
            
            private global::System.Data.DataColumn columnZADNJI_RBR;
            
            private global::System.Data.DataColumn columnPIZPRP_TRO5;
            
            private global::System.Data.DataColumn columnPDADOK_TRO5;
            
            private global::System.Data.DataColumn columnPSKPAR_TRO5;
            
            private global::System.Data.DataColumn columnPPKBRD_TRO5;
            
            private global::System.Data.DataColumn columnDEVIZNI_IZNOS;
            
            private global::System.Data.DataColumn columnVLASTITA_POTROSNJA;
            
            private global::System.Data.DataColumn columnMJESTO_OTPREME;
            
            private global::System.Data.DataColumn columnPDADOK_ORG;
            
            private global::System.Data.DataColumn columnINDIKATOR;
            
            private global::System.Data.DataColumn columnVRSTA_RACUNA;
            
            private global::System.Data.DataColumn columnPIZTOT_UNOS;
            
            private global::System.Data.DataColumn columnRABAT_POSTO;
            
            private global::System.Data.DataColumn columnBROJ_PROTOKOLA;
            
            private global::System.Data.DataColumn columnSIFRA_MT;
            
            private global::System.Data.DataColumn columnPOPIZJ;
            
            private global::System.Data.DataColumn columnZIRO_RACUN_PLACANJE;
            
            private global::System.Data.DataColumn columnDODATAK_POPPAR;
            
            private global::System.Data.DataColumn columnPOPPAR;
            
            private global::System.Data.DataColumn columnVRIJEDNOST_ROBE;
            
            private global::System.Data.DataColumn columnVRIJEDNOST_USLUGA;
            
            private global::System.Data.DataColumn columnVRIJEDNOST_PROIZVODA;
            
            private global::System.Data.DataColumn columnVRIJEDNOST_TRANZITA;
            
            private global::System.Data.DataColumn columnTROSAK_DOBAVLJACA;
            
            private global::System.Data.DataColumn columnTROSAK1_UNOS;
            
            private global::System.Data.DataColumn columnTROSAK2_UNOS;
            
            private global::System.Data.DataColumn columnTROSAK3_UNOS;
            
            private global::System.Data.DataColumn columnTROSAK4_UNOS;
            
            private global::System.Data.DataColumn columnTROSAK5_UNOS;
            
            private global::System.Data.DataColumn columnDEVIZNI_TROSAK_DOBAVLJACA;
            
            private global::System.Data.DataColumn columnVEZANA_KALKULACIJA;
            
            private global::System.Data.DataColumn columnKALKULACIJA_PRIMKI;
            
            private global::System.Data.DataColumn columnNACIN_DOPREME;
            
            private global::System.Data.DataColumn columnBROJ_RADNOG_NALOGA;
            
            private global::System.Data.DataColumn columnBROJ_SITUACIJE;
            
            private global::System.Data.DataColumn columnBROJ_NARUDZBE;
            
            private global::System.Data.DataColumn columnOBRACUNSKI_TECAJX100;
            
            private global::System.Data.DataColumn columnOSNOVICA_0;
            
            private global::System.Data.DataColumn columnDODATNA_NAPOMENA;
            
            private global::System.Data.DataColumn columnSTATUS_2;
            
            private global::System.Data.DataColumn columnKATEG_1;
            
            private global::System.Data.DataColumn columnKATEG_2;
            
            private global::System.Data.DataColumn columnUSKLADI;
            
            private global::System.Data.DataColumn columnFAKTURIRANO;
            
            private global::System.Data.DataColumn columnKATEG_3;
            
            private global::System.Data.DataColumn columnMJESTO_DOPREME;
            
            private global::System.Data.DataColumn columnOPIS3;
            
            private global::System.Data.DataColumn columnBROJ_PROTOKOLA_TRO1;
            
            private global::System.Data.DataColumn columnBROJ_PROTOKOLA_TRO2;
            
            private global::System.Data.DataColumn columnBROJ_PROTOKOLA_TRO3;
            
            private global::System.Data.DataColumn columnBROJ_PROTOKOLA_TRO4;
            
            private global::System.Data.DataColumn columnBROJ_PROTOKOLA_TRO5;
            
            private global::System.Data.DataColumn columnOPIS1;
            
            private global::System.Data.DataColumn columnOPIS2;
            
            private global::System.Data.DataColumn columnDATUMEXPORTA;
            
            private global::System.Data.DataColumn columnPETIZNOS;
            
            private global::System.Data.DataColumn columnPOTNAK;
            
            private global::System.Data.DataColumn columnIZNOS_PDV10;
            
            private global::System.Data.DataColumn columnOSNOVICA_10;
            
            private global::System.Data.DataColumn columnOSNOVICA_22;
            
            private global::System.Data.DataColumn columnIZNOS_PDV22;
            
            private global::System.Data.DataColumn columnNEOPOREZIVO;
            
            private global::System.Data.DataColumn columnSIFRA_MJESTA_OTPREME;
            
            private global::System.Data.DataColumn columnZAD_DJELATNIK;
            
            private global::System.Data.DataColumn columncjenik;
            
            private global::System.Data.DataColumn columnIZNOS_MPR;
            
            private global::System.Data.DataColumn columnPRIVPRIMKA;
            
            private global::System.Data.DataColumn columnplaceno;
            
            private global::System.Data.DataColumn columndatpla;
            
            private global::System.Data.DataColumn columnsifra_nk;
            
            private global::System.Data.DataColumn columnOSNOVICA_5;
            
            private global::System.Data.DataColumn columnIZNOS_PDV5;
            
            private global::System.Data.DataColumn columnbroj_dokumenta;
            
            private global::System.Data.DataColumn columnSIFRA_NARUCITELJA;
            
            private global::System.Data.DataColumn columnERACUN;
            
            private global::System.Data.DataColumn columnREVERSE_CHARGE;
            
            private global::System.Data.DataColumn columnKRONO_SORT;
            
            private global::System.Data.DataColumn columnERACUN_PDFTIME;
            
            private global::System.Data.DataColumn columnERACUN_PDFHASH;
            
            private global::System.Data.DataColumn columnTMP;
            
            private global::System.Data.DataColumn columnTEMELJNICA_1;


            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEZAGRow AddAVEZAGRow(string PPKBRD, string PPSVRK, string PPSSKL, string PINZAT, string PSKPAR, string TEMELJNICA, string POPSK2, string VRSTA_KNJIZENJA_2, string POPBVD, System.DateTime PDAKNJ, string PINSTA, System.DateTime PDADOS, decimal PIZTOT, decimal PIZZT1, decimal PIZZT2, decimal PIZZT3, decimal PIZZT4, decimal PIZZT5, string PSKVAL, string POPNAP, string PSKRAD, System.DateTime PTSPRO, string PSKIZJ, System.DateTime PDABVD, decimal PDITOT, string PINDEV, decimal PIZPOR, decimal PIZPPO, decimal PIZPPN, string PPKBRD_TRO1, string PSKPAR_TRO1, System.DateTime PDADOK_TRO1, decimal PIZPRP_TRO1, string PPKBRD_TRO2, string PSKPAR_TRO2, System.DateTime PDADOK_TRO2, decimal PIZPRP_TRO2, string PPKBRD_TRO3, string PSKPAR_TRO3, System.DateTime PDADOK_TRO3, decimal PIZPRP_TRO3, string PPKBRD_TRO4, string PSKPAR_TRO4, System.DateTime PDADOK_TRO4, decimal PIZPRP_TRO4, decimal PIZPLA, System.DateTime PDAPLA, string PPKBRD_ORG, System.DateTime PDADOK, decimal PLACANJE_GOTOVINA, decimal PLACANJE_CEKOVI, decimal PLACANJE_ODGODENO, decimal PLACANJE_KREDIT, decimal PLACANJE_INTERNO1, decimal PLACANJE_INTERNO2, string VOZAC, string REGISTRACIJA, int ZADNJI_RBR, decimal PIZPRP_TRO5, System.DateTime PDADOK_TRO5, string PSKPAR_TRO5, string PPKBRD_TRO5, decimal DEVIZNI_IZNOS, string VLASTITA_POTROSNJA, string MJESTO_OTPREME, System.DateTime PDADOK_ORG, string INDIKATOR, string VRSTA_RACUNA, decimal PIZTOT_UNOS, decimal RABAT_POSTO, string BROJ_PROTOKOLA, string SIFRA_MT, string POPIZJ, string ZIRO_RACUN_PLACANJE, string DODATAK_POPPAR, string POPPAR, decimal VRIJEDNOST_ROBE, decimal VRIJEDNOST_USLUGA, decimal VRIJEDNOST_PROIZVODA, decimal VRIJEDNOST_TRANZITA, decimal TROSAK_DOBAVLJACA, decimal TROSAK1_UNOS, decimal TROSAK2_UNOS, decimal TROSAK3_UNOS, decimal TROSAK4_UNOS, decimal TROSAK5_UNOS, decimal DEVIZNI_TROSAK_DOBAVLJACA, string VEZANA_KALKULACIJA, string KALKULACIJA_PRIMKI, string NACIN_DOPREME, string BROJ_RADNOG_NALOGA, string BROJ_SITUACIJE, string BROJ_NARUDZBE, decimal OBRACUNSKI_TECAJX100, decimal OSNOVICA_0, string DODATNA_NAPOMENA, string STATUS_2, string KATEG_1, string KATEG_2, decimal USKLADI, string FAKTURIRANO, string KATEG_3, string MJESTO_DOPREME, string OPIS3, string BROJ_PROTOKOLA_TRO1, string BROJ_PROTOKOLA_TRO2, string BROJ_PROTOKOLA_TRO3, string BROJ_PROTOKOLA_TRO4, string BROJ_PROTOKOLA_TRO5, string OPIS1, string OPIS2, System.DateTime DATUMEXPORTA, decimal PETIZNOS, string POTNAK, decimal IZNOS_PDV10, decimal OSNOVICA_10, decimal OSNOVICA_22, decimal IZNOS_PDV22, decimal NEOPOREZIVO, string SIFRA_MJESTA_OTPREME, string ZAD_DJELATNIK, string cjenik, decimal IZNOS_MPR, string PRIVPRIMKA, decimal placeno, System.DateTime datpla, string sifra_nk, decimal OSNOVICA_5, decimal IZNOS_PDV5, string broj_dokumenta, string SIFRA_NARUCITELJA, string ERACUN, string REVERSE_CHARGE, int KRONO_SORT, string ERACUN_PDFTIME, string ERACUN_PDFHASH, string TMP, string TEMELJNICA_1) {
                AVEZAGRow rowAVEZAGRow = ((AVEZAGRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        PPKBRD,
                        PPSVRK,
                        PPSSKL,
                        PINZAT,
                        PSKPAR,
                        TEMELJNICA,
                        POPSK2,
                        VRSTA_KNJIZENJA_2,
                        POPBVD,
                        PDAKNJ,
                        PINSTA,
                        PDADOS,
                        PIZTOT,
                        PIZZT1,
                        PIZZT2,
                        PIZZT3,
                        PIZZT4,
                        PIZZT5,
                        PSKVAL,
                        POPNAP,
                        PSKRAD,
                        PTSPRO,
                        PSKIZJ,
                        PDABVD,
                        PDITOT,
                        PINDEV,
                        PIZPOR,
                        PIZPPO,
                        PIZPPN,
                        PPKBRD_TRO1,
                        PSKPAR_TRO1,
                        PDADOK_TRO1,
                        PIZPRP_TRO1,
                        PPKBRD_TRO2,
                        PSKPAR_TRO2,
                        PDADOK_TRO2,
                        PIZPRP_TRO2,
                        PPKBRD_TRO3,
                        PSKPAR_TRO3,
                        PDADOK_TRO3,
                        PIZPRP_TRO3,
                        PPKBRD_TRO4,
                        PSKPAR_TRO4,
                        PDADOK_TRO4,
                        PIZPRP_TRO4,
                        PIZPLA,
                        PDAPLA,
                        PPKBRD_ORG,
                        PDADOK,
                        PLACANJE_GOTOVINA,
                        PLACANJE_CEKOVI,
                        PLACANJE_ODGODENO,
                        PLACANJE_KREDIT,
                        PLACANJE_INTERNO1,
                        PLACANJE_INTERNO2,
                        VOZAC,
                        REGISTRACIJA,
                        ZADNJI_RBR,
                        PIZPRP_TRO5,
                        PDADOK_TRO5,
                        PSKPAR_TRO5,
                        PPKBRD_TRO5,
                        DEVIZNI_IZNOS,
                        VLASTITA_POTROSNJA,
                        MJESTO_OTPREME,
                        PDADOK_ORG,
                        INDIKATOR,
                        VRSTA_RACUNA,
                        PIZTOT_UNOS,
                        RABAT_POSTO,
                        BROJ_PROTOKOLA,
                        SIFRA_MT,
                        POPIZJ,
                        ZIRO_RACUN_PLACANJE,
                        DODATAK_POPPAR,
                        POPPAR,
                        VRIJEDNOST_ROBE,
                        VRIJEDNOST_USLUGA,
                        VRIJEDNOST_PROIZVODA,
                        VRIJEDNOST_TRANZITA,
                        TROSAK_DOBAVLJACA,
                        TROSAK1_UNOS,
                        TROSAK2_UNOS,
                        TROSAK3_UNOS,
                        TROSAK4_UNOS,
                        TROSAK5_UNOS,
                        DEVIZNI_TROSAK_DOBAVLJACA,
                        VEZANA_KALKULACIJA,
                        KALKULACIJA_PRIMKI,
                        NACIN_DOPREME,
                        BROJ_RADNOG_NALOGA,
                        BROJ_SITUACIJE,
                        BROJ_NARUDZBE,
                        OBRACUNSKI_TECAJX100,
                        OSNOVICA_0,
                        DODATNA_NAPOMENA,
                        STATUS_2,
                        KATEG_1,
                        KATEG_2,
                        USKLADI,
                        FAKTURIRANO,
                        KATEG_3,
                        MJESTO_DOPREME,
                        OPIS3,
                        BROJ_PROTOKOLA_TRO1,
                        BROJ_PROTOKOLA_TRO2,
                        BROJ_PROTOKOLA_TRO3,
                        BROJ_PROTOKOLA_TRO4,
                        BROJ_PROTOKOLA_TRO5,
                        OPIS1,
                        OPIS2,
                        DATUMEXPORTA,
                        PETIZNOS,
                        POTNAK,
                        IZNOS_PDV10,
                        OSNOVICA_10,
                        OSNOVICA_22,
                        IZNOS_PDV22,
                        NEOPOREZIVO,
                        SIFRA_MJESTA_OTPREME,
                        ZAD_DJELATNIK,
                        cjenik,
                        IZNOS_MPR,
                        PRIVPRIMKA,
                        placeno,
                        datpla,
                        sifra_nk,
                        OSNOVICA_5,
                        IZNOS_PDV5,
                        broj_dokumenta,
                        SIFRA_NARUCITELJA,
                        ERACUN,
                        REVERSE_CHARGE,
                        KRONO_SORT,
                        ERACUN_PDFTIME,
                        ERACUN_PDFHASH,
                        TMP,
                        TEMELJNICA_1};
                rowAVEZAGRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowAVEZAGRow);
                return rowAVEZAGRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEZAGRow FindByPPKBRDPPSVRKPPSSKL(string PPKBRD, string PPSVRK, string PPSSKL) {
                return ((AVEZAGRow)(this.Rows.Find(new object[] {
                            PPKBRD,
                            PPSVRK,
                            PPSSKL})));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                AVEZAGDataTable cln = ((AVEZAGDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AVEZAGDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnPPKBRD = base.Columns["PPKBRD"];
                this.columnPPSVRK = base.Columns["PPSVRK"];
                this.columnPPSSKL = base.Columns["PPSSKL"];
                this.columnPINZAT = base.Columns["PINZAT"];
                this.columnPSKPAR = base.Columns["PSKPAR"];
                this.columnTEMELJNICA = base.Columns["TEMELJNICA"];
                this.columnPOPSK2 = base.Columns["POPSK2"];
                this.columnVRSTA_KNJIZENJA_2 = base.Columns["VRSTA_KNJIZENJA_2"];
                this.columnPOPBVD = base.Columns["POPBVD"];
                this.columnPDAKNJ = base.Columns["PDAKNJ"];
                this.columnPINSTA = base.Columns["PINSTA"];
                this.columnPDADOS = base.Columns["PDADOS"];
                this.columnPIZTOT = base.Columns["PIZTOT"];
                this.columnPIZZT1 = base.Columns["PIZZT1"];
                this.columnPIZZT2 = base.Columns["PIZZT2"];
                this.columnPIZZT3 = base.Columns["PIZZT3"];
                this.columnPIZZT4 = base.Columns["PIZZT4"];
                this.columnPIZZT5 = base.Columns["PIZZT5"];
                this.columnPSKVAL = base.Columns["PSKVAL"];
                this.columnPOPNAP = base.Columns["POPNAP"];
                this.columnPSKRAD = base.Columns["PSKRAD"];
                this.columnPTSPRO = base.Columns["PTSPRO"];
                this.columnPSKIZJ = base.Columns["PSKIZJ"];
                this.columnPDABVD = base.Columns["PDABVD"];
                this.columnPDITOT = base.Columns["PDITOT"];
                this.columnPINDEV = base.Columns["PINDEV"];
                this.columnPIZPOR = base.Columns["PIZPOR"];
                this.columnPIZPPO = base.Columns["PIZPPO"];
                this.columnPIZPPN = base.Columns["PIZPPN"];
                this.columnPPKBRD_TRO1 = base.Columns["PPKBRD_TRO1"];
                this.columnPSKPAR_TRO1 = base.Columns["PSKPAR_TRO1"];
                this.columnPDADOK_TRO1 = base.Columns["PDADOK_TRO1"];
                this.columnPIZPRP_TRO1 = base.Columns["PIZPRP_TRO1"];
                this.columnPPKBRD_TRO2 = base.Columns["PPKBRD_TRO2"];
                this.columnPSKPAR_TRO2 = base.Columns["PSKPAR_TRO2"];
                this.columnPDADOK_TRO2 = base.Columns["PDADOK_TRO2"];
                this.columnPIZPRP_TRO2 = base.Columns["PIZPRP_TRO2"];
                this.columnPPKBRD_TRO3 = base.Columns["PPKBRD_TRO3"];
                this.columnPSKPAR_TRO3 = base.Columns["PSKPAR_TRO3"];
                this.columnPDADOK_TRO3 = base.Columns["PDADOK_TRO3"];
                this.columnPIZPRP_TRO3 = base.Columns["PIZPRP_TRO3"];
                this.columnPPKBRD_TRO4 = base.Columns["PPKBRD_TRO4"];
                this.columnPSKPAR_TRO4 = base.Columns["PSKPAR_TRO4"];
                this.columnPDADOK_TRO4 = base.Columns["PDADOK_TRO4"];
                this.columnPIZPRP_TRO4 = base.Columns["PIZPRP_TRO4"];
                this.columnPIZPLA = base.Columns["PIZPLA"];
                this.columnPDAPLA = base.Columns["PDAPLA"];
                this.columnPPKBRD_ORG = base.Columns["PPKBRD_ORG"];
                this.columnPDADOK = base.Columns["PDADOK"];
                this.columnPLACANJE_GOTOVINA = base.Columns["PLACANJE_GOTOVINA"];
                this.columnPLACANJE_CEKOVI = base.Columns["PLACANJE_CEKOVI"];
                this.columnPLACANJE_ODGODENO = base.Columns["PLACANJE_ODGODENO"];
                this.columnPLACANJE_KREDIT = base.Columns["PLACANJE_KREDIT"];
                this.columnPLACANJE_INTERNO1 = base.Columns["PLACANJE_INTERNO1"];
                this.columnPLACANJE_INTERNO2 = base.Columns["PLACANJE_INTERNO2"];
                this.columnVOZAC = base.Columns["VOZAC"];
                this.columnREGISTRACIJA = base.Columns["REGISTRACIJA"];
                this.columnZADNJI_RBR = base.Columns["ZADNJI_RBR"];
                this.columnPIZPRP_TRO5 = base.Columns["PIZPRP_TRO5"];
                this.columnPDADOK_TRO5 = base.Columns["PDADOK_TRO5"];
                this.columnPSKPAR_TRO5 = base.Columns["PSKPAR_TRO5"];
                this.columnPPKBRD_TRO5 = base.Columns["PPKBRD_TRO5"];
                this.columnDEVIZNI_IZNOS = base.Columns["DEVIZNI_IZNOS"];
                this.columnVLASTITA_POTROSNJA = base.Columns["VLASTITA_POTROSNJA"];
                this.columnMJESTO_OTPREME = base.Columns["MJESTO_OTPREME"];
                this.columnPDADOK_ORG = base.Columns["PDADOK_ORG"];
                this.columnINDIKATOR = base.Columns["INDIKATOR"];
                this.columnVRSTA_RACUNA = base.Columns["VRSTA_RACUNA"];
                this.columnPIZTOT_UNOS = base.Columns["PIZTOT_UNOS"];
                this.columnRABAT_POSTO = base.Columns["RABAT_POSTO"];
                this.columnBROJ_PROTOKOLA = base.Columns["BROJ_PROTOKOLA"];
                this.columnSIFRA_MT = base.Columns["SIFRA_MT"];
                this.columnPOPIZJ = base.Columns["POPIZJ"];
                this.columnZIRO_RACUN_PLACANJE = base.Columns["ZIRO_RACUN_PLACANJE"];
                this.columnDODATAK_POPPAR = base.Columns["DODATAK_POPPAR"];
                this.columnPOPPAR = base.Columns["POPPAR"];
                this.columnVRIJEDNOST_ROBE = base.Columns["VRIJEDNOST_ROBE"];
                this.columnVRIJEDNOST_USLUGA = base.Columns["VRIJEDNOST_USLUGA"];
                this.columnVRIJEDNOST_PROIZVODA = base.Columns["VRIJEDNOST_PROIZVODA"];
                this.columnVRIJEDNOST_TRANZITA = base.Columns["VRIJEDNOST_TRANZITA"];
                this.columnTROSAK_DOBAVLJACA = base.Columns["TROSAK_DOBAVLJACA"];
                this.columnTROSAK1_UNOS = base.Columns["TROSAK1_UNOS"];
                this.columnTROSAK2_UNOS = base.Columns["TROSAK2_UNOS"];
                this.columnTROSAK3_UNOS = base.Columns["TROSAK3_UNOS"];
                this.columnTROSAK4_UNOS = base.Columns["TROSAK4_UNOS"];
                this.columnTROSAK5_UNOS = base.Columns["TROSAK5_UNOS"];
                this.columnDEVIZNI_TROSAK_DOBAVLJACA = base.Columns["DEVIZNI_TROSAK_DOBAVLJACA"];
                this.columnVEZANA_KALKULACIJA = base.Columns["VEZANA_KALKULACIJA"];
                this.columnKALKULACIJA_PRIMKI = base.Columns["KALKULACIJA_PRIMKI"];
                this.columnNACIN_DOPREME = base.Columns["NACIN_DOPREME"];
                this.columnBROJ_RADNOG_NALOGA = base.Columns["BROJ_RADNOG_NALOGA"];
                this.columnBROJ_SITUACIJE = base.Columns["BROJ_SITUACIJE"];
                this.columnBROJ_NARUDZBE = base.Columns["BROJ_NARUDZBE"];
                this.columnOBRACUNSKI_TECAJX100 = base.Columns["OBRACUNSKI_TECAJX100"];
                this.columnOSNOVICA_0 = base.Columns["OSNOVICA_0"];
                this.columnDODATNA_NAPOMENA = base.Columns["DODATNA_NAPOMENA"];
                this.columnSTATUS_2 = base.Columns["STATUS_2"];
                this.columnKATEG_1 = base.Columns["KATEG_1"];
                this.columnKATEG_2 = base.Columns["KATEG_2"];
                this.columnUSKLADI = base.Columns["USKLADI"];
                this.columnFAKTURIRANO = base.Columns["FAKTURIRANO"];
                this.columnKATEG_3 = base.Columns["KATEG_3"];
                this.columnMJESTO_DOPREME = base.Columns["MJESTO_DOPREME"];
                this.columnOPIS3 = base.Columns["OPIS3"];
                this.columnBROJ_PROTOKOLA_TRO1 = base.Columns["BROJ_PROTOKOLA_TRO1"];
                this.columnBROJ_PROTOKOLA_TRO2 = base.Columns["BROJ_PROTOKOLA_TRO2"];
                this.columnBROJ_PROTOKOLA_TRO3 = base.Columns["BROJ_PROTOKOLA_TRO3"];
                this.columnBROJ_PROTOKOLA_TRO4 = base.Columns["BROJ_PROTOKOLA_TRO4"];
                this.columnBROJ_PROTOKOLA_TRO5 = base.Columns["BROJ_PROTOKOLA_TRO5"];
                this.columnOPIS1 = base.Columns["OPIS1"];
                this.columnOPIS2 = base.Columns["OPIS2"];
                this.columnDATUMEXPORTA = base.Columns["DATUMEXPORTA"];
                this.columnPETIZNOS = base.Columns["PETIZNOS"];
                this.columnPOTNAK = base.Columns["POTNAK"];
                this.columnIZNOS_PDV10 = base.Columns["IZNOS_PDV10"];
                this.columnOSNOVICA_10 = base.Columns["OSNOVICA_10"];
                this.columnOSNOVICA_22 = base.Columns["OSNOVICA_22"];
                this.columnIZNOS_PDV22 = base.Columns["IZNOS_PDV22"];
                this.columnNEOPOREZIVO = base.Columns["NEOPOREZIVO"];
                this.columnSIFRA_MJESTA_OTPREME = base.Columns["SIFRA_MJESTA_OTPREME"];
                this.columnZAD_DJELATNIK = base.Columns["ZAD_DJELATNIK"];
                this.columncjenik = base.Columns["cjenik"];
                this.columnIZNOS_MPR = base.Columns["IZNOS_MPR"];
                this.columnPRIVPRIMKA = base.Columns["PRIVPRIMKA"];
                this.columnplaceno = base.Columns["placeno"];
                this.columndatpla = base.Columns["datpla"];
                this.columnsifra_nk = base.Columns["sifra_nk"];
                this.columnOSNOVICA_5 = base.Columns["OSNOVICA_5"];
                this.columnIZNOS_PDV5 = base.Columns["IZNOS_PDV5"];
                this.columnbroj_dokumenta = base.Columns["broj_dokumenta"];
                this.columnSIFRA_NARUCITELJA = base.Columns["SIFRA_NARUCITELJA"];
                this.columnERACUN = base.Columns["ERACUN"];
                this.columnREVERSE_CHARGE = base.Columns["REVERSE_CHARGE"];
                this.columnKRONO_SORT = base.Columns["KRONO_SORT"];
                this.columnERACUN_PDFTIME = base.Columns["ERACUN_PDFTIME"];
                this.columnERACUN_PDFHASH = base.Columns["ERACUN_PDFHASH"];
                this.columnTMP = base.Columns["TMP"];
                this.columnTEMELJNICA_1 = base.Columns["TEMELJNICA_1"];
            }
        }
    }
}

#pragma warning restore 1591
