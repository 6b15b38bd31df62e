namespace DataOutside {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("EvvarenRobno")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class EvvarenRobno : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class KONTIRANJEDataTable : global::System.Data.TypedTableBase<KONTIRANJERow> {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnPPSSKL = new global::System.Data.DataColumn("PPSSKL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPSSKL);
                this.columnPPKVRK = new global::System.Data.DataColumn("PPKVRK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPKVRK);
                this.columnRBR = new global::System.Data.DataColumn("RBR", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRBR);
                this.columnKONTO = new global::System.Data.DataColumn("KONTO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKONTO);
                this.columnD_P = new global::System.Data.DataColumn("D_P", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnD_P);
                this.columnSUMIRANJE = new global::System.Data.DataColumn("SUMIRANJE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSUMIRANJE);
                this.columnTABELA = new global::System.Data.DataColumn("TABELA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTABELA);
                this.columnPOLJE_BROJ_DOKUMENTA = new global::System.Data.DataColumn("POLJE_BROJ_DOKUMENTA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_BROJ_DOKUMENTA);
                this.columnPOLJE_SIFRA_PARTNERA = new global::System.Data.DataColumn("POLJE_SIFRA_PARTNERA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_SIFRA_PARTNERA);
                this.columnPOLJE_VEZNI_BROJ = new global::System.Data.DataColumn("POLJE_VEZNI_BROJ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_VEZNI_BROJ);
                this.columnPOLJE_DATUM_DOKUMENTA = new global::System.Data.DataColumn("POLJE_DATUM_DOKUMENTA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_DATUM_DOKUMENTA);
                this.columnPOLJE_OSNOVICA_POREZA = new global::System.Data.DataColumn("POLJE_OSNOVICA_POREZA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_OSNOVICA_POREZA);
                this.columnPOLJE_DEVIZNO = new global::System.Data.DataColumn("POLJE_DEVIZNO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_DEVIZNO);
                this.columnSIFRA_VRIJEDNOSTI = new global::System.Data.DataColumn("SIFRA_VRIJEDNOSTI", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSIFRA_VRIJEDNOSTI);
                this.columnPOLJE = new global::System.Data.DataColumn("POLJE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE);
                this.columnGRUPA_KONTA = new global::System.Data.DataColumn("GRUPA_KONTA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGRUPA_KONTA);
                this.columnPOLJE_OSNOVICA_0 = new global::System.Data.DataColumn("POLJE_OSNOVICA_0", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_OSNOVICA_0);
                this.columnINDIKATOR_GRUPE_KONTA = new global::System.Data.DataColumn("INDIKATOR_GRUPE_KONTA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINDIKATOR_GRUPE_KONTA);
                this.columnPOLJE_DATUM_PDV = new global::System.Data.DataColumn("POLJE_DATUM_PDV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_DATUM_PDV);
                this.columnPOLJE_DATUM_DOSPIJECA = new global::System.Data.DataColumn("POLJE_DATUM_DOSPIJECA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_DATUM_DOSPIJECA);
                this.columnPOLJE_DATUM_DVO = new global::System.Data.DataColumn("POLJE_DATUM_DVO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_DATUM_DVO);
                this.columnPOLJE_NAPOMENA = new global::System.Data.DataColumn("POLJE_NAPOMENA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_NAPOMENA);
                this.columnPOLJE_RADNI_NALOG = new global::System.Data.DataColumn("POLJE_RADNI_NALOG", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_RADNI_NALOG);
                this.columnVRSTA_PARTNERA = new global::System.Data.DataColumn("VRSTA_PARTNERA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVRSTA_PARTNERA);
                this.columnRNVRSTA = new global::System.Data.DataColumn("RNVRSTA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRNVRSTA);
                this.columnFINKONTO = new global::System.Data.DataColumn("FINKONTO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFINKONTO);
                this.columnpolje_broj_protokola = new global::System.Data.DataColumn("polje_broj_protokola", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpolje_broj_protokola);
                this.columnPOLJE_IZNOS_PDV10 = new global::System.Data.DataColumn("POLJE_IZNOS_PDV10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_IZNOS_PDV10);
                this.columnPOLJE_OSNOVICA_10 = new global::System.Data.DataColumn("POLJE_OSNOVICA_10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_OSNOVICA_10);
                this.columnPOLJE_OSNOVICA_22 = new global::System.Data.DataColumn("POLJE_OSNOVICA_22", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_OSNOVICA_22);
                this.columnPOLJE_IZNOS_PDV22 = new global::System.Data.DataColumn("POLJE_IZNOS_PDV22", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_IZNOS_PDV22);
                this.columnPOLJE_NEOPOREZIVO = new global::System.Data.DataColumn("POLJE_NEOPOREZIVO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_NEOPOREZIVO);
                this.columnBANKA = new global::System.Data.DataColumn("BANKA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBANKA);
                this.columnKARTICA = new global::System.Data.DataColumn("KARTICA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKARTICA);
                this.columnPOLJE_IZNOS_PDV5 = new global::System.Data.DataColumn("POLJE_IZNOS_PDV5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_IZNOS_PDV5);
                this.columnPOLJE_OSNOVICA_5 = new global::System.Data.DataColumn("POLJE_OSNOVICA_5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOLJE_OSNOVICA_5);
                this.columnTUZEMNI_PRIJENOS_POR_OSN = new global::System.Data.DataColumn("TUZEMNI_PRIJENOS_POR_OSN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTUZEMNI_PRIJENOS_POR_OSN);
                this.columnISPORUKE_DOBARA_DRUGIM_CLAN = new global::System.Data.DataColumn("ISPORUKE_DOBARA_DRUGIM_CLAN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPORUKE_DOBARA_DRUGIM_CLAN);
                this.columnISPORUKE_DOBARA_EU = new global::System.Data.DataColumn("ISPORUKE_DOBARA_EU", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPORUKE_DOBARA_EU);
                this.columnOBAVLJENE_USLUGE_EU = new global::System.Data.DataColumn("OBAVLJENE_USLUGE_EU", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOBAVLJENE_USLUGE_EU);
                this.columnUSLUGE_SJEDISTE_IZVAN_RH = new global::System.Data.DataColumn("USLUGE_SJEDISTE_IZVAN_RH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUSLUGE_SJEDISTE_IZVAN_RH);
                this.columnDOBRA_U_DRUGOJ_CLANICI_EU = new global::System.Data.DataColumn("DOBRA_U_DRUGOJ_CLANICI_EU", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOBRA_U_DRUGOJ_CLANICI_EU);
                this.columnISPORUKA_NPS_EU = new global::System.Data.DataColumn("ISPORUKA_NPS_EU", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnISPORUKA_NPS_EU);
                this.columnIZNOS_TUZEMSTVO = new global::System.Data.DataColumn("IZNOS_TUZEMSTVO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIZNOS_TUZEMSTVO);
                this.columnIZNOS_IZVOZ = new global::System.Data.DataColumn("IZNOS_IZVOZ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIZNOS_IZVOZ);
                this.columnIZNOS_OSTALO = new global::System.Data.DataColumn("IZNOS_OSTALO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIZNOS_OSTALO);
                this.columnROBA_SJEDISTE_IZVAN_RH = new global::System.Data.DataColumn("ROBA_SJEDISTE_IZVAN_RH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROBA_SJEDISTE_IZVAN_RH);
                this.columnIZNOS_NE_ODBITI10 = new global::System.Data.DataColumn("IZNOS_NE_ODBITI10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIZNOS_NE_ODBITI10);
                this.columnIZNOS_NE_ODBITI22 = new global::System.Data.DataColumn("IZNOS_NE_ODBITI22", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIZNOS_NE_ODBITI22);
                this.columnPOREZNO_PRIZNATO = new global::System.Data.DataColumn("POREZNO_PRIZNATO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOREZNO_PRIZNATO);
                this.columnIZNOS_NE_ODBITI5 = new global::System.Data.DataColumn("IZNOS_NE_ODBITI5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIZNOS_NE_ODBITI5);
                this.columnPROLAZNA_STAVKA = new global::System.Data.DataColumn("PROLAZNA_STAVKA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPROLAZNA_STAVKA);
                this.columnMJESTO_TROSKA = new global::System.Data.DataColumn("MJESTO_TROSKA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMJESTO_TROSKA);
                this.columnCastBrojDokumenta = new global::System.Data.DataColumn("CastBrojDokumenta", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCastBrojDokumenta);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPPSSKL,
                                this.columnPPKVRK,
                                this.columnRBR}, true));
                this.columnPPSSKL.AllowDBNull = false;
                this.columnPPSSKL.MaxLength = 4;
                this.columnPPKVRK.AllowDBNull = false;
                this.columnPPKVRK.MaxLength = 2;
                this.columnRBR.AllowDBNull = false;
                this.columnKONTO.AllowDBNull = false;
                this.columnKONTO.MaxLength = 15;
                this.columnD_P.MaxLength = 1;
                this.columnSUMIRANJE.MaxLength = 1;
                this.columnTABELA.MaxLength = 20;
                this.columnPOLJE_BROJ_DOKUMENTA.MaxLength = 40;
                this.columnPOLJE_SIFRA_PARTNERA.MaxLength = 40;
                this.columnPOLJE_VEZNI_BROJ.MaxLength = 40;
                this.columnPOLJE_DATUM_DOKUMENTA.MaxLength = 40;
                this.columnPOLJE_OSNOVICA_POREZA.MaxLength = 40;
                this.columnPOLJE_DEVIZNO.MaxLength = 200;
                this.columnSIFRA_VRIJEDNOSTI.AllowDBNull = false;
                this.columnSIFRA_VRIJEDNOSTI.MaxLength = 2;
                this.columnPOLJE.MaxLength = 200;
                this.columnGRUPA_KONTA.MaxLength = 4;
                this.columnPOLJE_OSNOVICA_0.MaxLength = 40;
                this.columnINDIKATOR_GRUPE_KONTA.MaxLength = 1;
                this.columnPOLJE_DATUM_PDV.MaxLength = 40;
                this.columnPOLJE_DATUM_DOSPIJECA.MaxLength = 40;
                this.columnPOLJE_DATUM_DVO.MaxLength = 40;
                this.columnPOLJE_NAPOMENA.MaxLength = 40;
                this.columnPOLJE_RADNI_NALOG.MaxLength = 40;
                this.columnVRSTA_PARTNERA.MaxLength = 2;
                this.columnRNVRSTA.MaxLength = 1;
                this.columnFINKONTO.MaxLength = 1;
                this.columnpolje_broj_protokola.MaxLength = 40;
                this.columnPOLJE_IZNOS_PDV10.MaxLength = 40;
                this.columnPOLJE_OSNOVICA_10.MaxLength = 40;
                this.columnPOLJE_OSNOVICA_22.MaxLength = 40;
                this.columnPOLJE_IZNOS_PDV22.MaxLength = 40;
                this.columnPOLJE_NEOPOREZIVO.MaxLength = 40;
                this.columnBANKA.MaxLength = 1;
                this.columnKARTICA.MaxLength = 1;
                this.columnPOLJE_IZNOS_PDV5.MaxLength = 40;
                this.columnPOLJE_OSNOVICA_5.MaxLength = 40;
                this.columnTUZEMNI_PRIJENOS_POR_OSN.MaxLength = 200;
                this.columnISPORUKE_DOBARA_DRUGIM_CLAN.MaxLength = 200;
                this.columnISPORUKE_DOBARA_EU.MaxLength = 200;
                this.columnOBAVLJENE_USLUGE_EU.MaxLength = 200;
                this.columnUSLUGE_SJEDISTE_IZVAN_RH.MaxLength = 200;
                this.columnDOBRA_U_DRUGOJ_CLANICI_EU.MaxLength = 200;
                this.columnISPORUKA_NPS_EU.MaxLength = 200;
                this.columnIZNOS_TUZEMSTVO.MaxLength = 200;
                this.columnIZNOS_IZVOZ.MaxLength = 200;
                this.columnIZNOS_OSTALO.MaxLength = 200;
                this.columnROBA_SJEDISTE_IZVAN_RH.MaxLength = 200;
                this.columnIZNOS_NE_ODBITI10.MaxLength = 20;
                this.columnIZNOS_NE_ODBITI22.MaxLength = 20;
                this.columnPOREZNO_PRIZNATO.MaxLength = 20;
                this.columnIZNOS_NE_ODBITI5.MaxLength = 20;
                this.columnPROLAZNA_STAVKA.MaxLength = 200;
                this.columnMJESTO_TROSKA.MaxLength = 200;
                this.columnCastBrojDokumenta.MaxLength = 1;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public KONTIRANJERow NewKONTIRANJERow() {
                return ((KONTIRANJERow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new KONTIRANJERow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(KONTIRANJERow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.KONTIRANJERowChanged != null)) {
                    this.KONTIRANJERowChanged(this, new KONTIRANJERowChangeEvent(((KONTIRANJERow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.KONTIRANJERowChanging != null)) {
                    this.KONTIRANJERowChanging(this, new KONTIRANJERowChangeEvent(((KONTIRANJERow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.KONTIRANJERowDeleted != null)) {
                    this.KONTIRANJERowDeleted(this, new KONTIRANJERowChangeEvent(((KONTIRANJERow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.KONTIRANJERowDeleting != null)) {
                    this.KONTIRANJERowDeleting(this, new KONTIRANJERowChangeEvent(((KONTIRANJERow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveKONTIRANJERow(KONTIRANJERow row) {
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
                attribute2.FixedValue = "KONTIRANJEDataTable";
                type.Attributes.Add(attribute2);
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
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class AVEPRODataTable : global::System.Data.TypedTableBase<AVEPRORow> {
            
            private global::System.Data.DataColumn columnPPSBRD;
            
            private global::System.Data.DataColumn columnPPSVRK;
            
            private global::System.Data.DataColumn columnPPSSKL;
            
            private global::System.Data.DataColumn columnPPKBRS;
            
            private global::System.Data.DataColumn columnPSKKAT;
            
            private global::System.Data.DataColumn columnVRSTA_STAVKE;
            
            private global::System.Data.DataColumn columnPPORAB;
            
            private global::System.Data.DataColumn columnPIZRAB;
            
            private global::System.Data.DataColumn columnPIZZAT;
            
            private global::System.Data.DataColumn columnPIZMAR;
            
            private global::System.Data.DataColumn columnPPOPNP;
            
            private global::System.Data.DataColumn columnPIZPNP;
            
            private global::System.Data.DataColumn columnPPOPOP;
            
            private global::System.Data.DataColumn columnPIZPOP;
            
            private global::System.Data.DataColumn columnPIZKOU;
            
            private global::System.Data.DataColumn columnPIZKOI;
            
            private global::System.Data.DataColumn columnPIZSTA;
            
            private global::System.Data.DataColumn columnPTSPRO;
            
            private global::System.Data.DataColumn columnPDAKNJ;
            
            private global::System.Data.DataColumn columnPOPVRK;
            
            private global::System.Data.DataColumn columnPOPBRD;
            
            private global::System.Data.DataColumn columnPINSTA;
            
            private global::System.Data.DataColumn columnPIZCJS;
            
            private global::System.Data.DataColumn columnPIZKOS;
            
            private global::System.Data.DataColumn columnPDICJN;
            
            private global::System.Data.DataColumn columnPOPKAT;
            
            private global::System.Data.DataColumn columnPINOBP;
            
            private global::System.Data.DataColumn columnPINUSL;
            
            private global::System.Data.DataColumn columnPSKTBP;
            
            private global::System.Data.DataColumn columnPOPJEM;
            
            private global::System.Data.DataColumn columnPIZMARV;
            
            private global::System.Data.DataColumn columnPIZCJPV;
            
            private global::System.Data.DataColumn columnPIZMARM;
            
            private global::System.Data.DataColumn columnPIZCJPM;
            
            private global::System.Data.DataColumn columnPIZCJSMP;
            
            private global::System.Data.DataColumn columnPIZCJSVP;
            
            private global::System.Data.DataColumn columnFAKTURNA_VRIJEDNOST;
            
            private global::System.Data.DataColumn columnNABAVNA_VRIJEDNOST;
            
            private global::System.Data.DataColumn columnPRODAJNA_VRIJEDNOST;
            
            private global::System.Data.DataColumn columnMALOPRODAJNA_VRIJEDNOST;
            
            private global::System.Data.DataColumn columnVELEPRODAJNA_VRIJEDNOST;
            
            private global::System.Data.DataColumn columnVEZNI_DOK;
            
            private global::System.Data.DataColumn columnVEZNI_DATUM;
            
            private global::System.Data.DataColumn columnPPOMAR;
            
            private global::System.Data.DataColumn columnPRIMLJENA_KOLICINA;
            
            private global::System.Data.DataColumn columnKOLICINA_PAK;
            
            private global::System.Data.DataColumn columnPIZCJPBP;
            
            private global::System.Data.DataColumn columnVRSTA_RABATA;
            
            private global::System.Data.DataColumn columnDEVIZNA_VRSTA;
            
            private global::System.Data.DataColumn columnDEVIZNA_CIJENA;
            
            private global::System.Data.DataColumn columnDEVIZNA_VRIJEDNOST;
            
            private global::System.Data.DataColumn columnTROSAK_STOPA;
            
            private global::System.Data.DataColumn columnTROSAK_CARINA;
            
            private global::System.Data.DataColumn columnTROSAK_SPEDICIJA;
            
            private global::System.Data.DataColumn columnTROSAK_PRIJEVOZ;
            
            private global::System.Data.DataColumn columnTROSAK_OSTALO;
            
            private global::System.Data.DataColumn columnTROSAK_OSTALO2;
            
            private global::System.Data.DataColumn columnINVENTURNA_KOLICINA;
            
            private global::System.Data.DataColumn columnSKLADISNA_VRIJEDNOST;
            
            private global::System.Data.DataColumn columnOPIS;
            
            private global::System.Data.DataColumn columnPIZCJN;
            
            private global::System.Data.DataColumn columnPIZCJP;
            
            private global::System.Data.DataColumn columnFAKTURNA_CIJENA;
            
            private global::System.Data.DataColumn columnUSKLADJENJE;
            
            private global::System.Data.DataColumn columnPOPKBR;
            
            private global::System.Data.DataColumn columnPPOMARV;
            
            private global::System.Data.DataColumn columnPPOMARM;
            
            private global::System.Data.DataColumn columnTROSAK_DOBAVLJACA;
            
            private global::System.Data.DataColumn columnFAKTURNA_VRIJEDNOST_UKUPNO;
            
            private global::System.Data.DataColumn columnTROSARINA_IZNOS;
            
            private global::System.Data.DataColumn columnTROSARINA_VRIJEDNOST;
            
            private global::System.Data.DataColumn columnTROSARINA_STOPA;
            
            private global::System.Data.DataColumn columnDODATNA_PRISTOJBA;
            
            private global::System.Data.DataColumn columnZA_OTPREMU;
            
            private global::System.Data.DataColumn columnOTPREMLJENO;
            
            private global::System.Data.DataColumn columnNOV_SIFRA;
            
            private global::System.Data.DataColumn columnNOV_KATBR;
            
            private global::System.Data.DataColumn columnNOV_PRODCJN;

            private global::System.Data.DataColumn columnvv_zap;

            private global::System.Data.DataColumn columnOZNAKA;

            private global::System.Data.DataColumn columnUSK_I;

            private global::System.Data.DataColumn columnIZNOS_PNP;

            private global::System.Data.DataColumn columnPOREZ_PNP;

            private global::System.Data.DataColumn columnPOT_NAK;

            private global::System.Data.DataColumn columnPETIZNOS;

            private global::System.Data.DataColumn columnMJESTO_OTPREME;

            private global::System.Data.DataColumn columnZAD_DJELATNIK;

            private global::System.Data.DataColumn columnUGOVOR;

            private global::System.Data.DataColumn columnINDIKATOR;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEPRODataTable() {
                this.TableName = "AVEPRO";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal AVEPRODataTable(global::System.Data.DataTable table) {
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
            protected AVEPRODataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PPSBRDColumn {
                get {
                    return this.columnPPSBRD;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public global::System.Data.DataColumn PPSVRKColumn {
                get {
                    return this.columnPPSVRK;
                }
            }
        }
    }
}
#pragma warning restore 1591
