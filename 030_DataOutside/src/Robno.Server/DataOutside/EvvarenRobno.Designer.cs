using System;
using System.CodeDom.Compiler;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DataOutside {
    public partial class EvvarenRobno : DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AVESKLRow : DataRow {

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PPKSKL {
                get {
                    return ((string)(this[this.tableAVESKL.PPKSKLColumn]));
                }
                set {
                    this[this.tableAVESKL.PPKSKLColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string POPSKL {
                get {
                    try {
                        return ((string)(this[this.tableAVESKL.POPSKLColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'POPSKL\' in table \'AVESKL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVESKL.POPSKLColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PINTIP {
                get {
                    try {
                        return ((string)(this[this.tableAVESKL.PINTIPColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PINTIP\' in table \'AVESKL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVESKL.PINTIPColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PINNVS {
                get {
                    try {
                        return ((string)(this[this.tableAVESKL.PINNVSColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PINNVS\' in table \'AVESKL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVESKL.PINNVSColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PINFLH {
                get {
                    try {
                        return ((string)(this[this.tableAVESKL.PINFLHColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PINFLH\' in table \'AVESKL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVESKL.PINFLHColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PATH_ZA_POS {
                get {
                    try {
                        return ((string)(this[this.tableAVESKL.PATH_ZA_POSColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PATH_ZA_POS\' in table \'AVESKL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVESKL.PATH_ZA_POSColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ASORTIMAN {
                get {
                    try {
                        return ((string)(this[this.tableAVESKL.ASORTIMANColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ASORTIMAN\' in table \'AVESKL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVESKL.ASORTIMANColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IZBORART {
                get {
                    try {
                        return ((string)(this[this.tableAVESKL.IZBORARTColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'IZBORART\' in table \'AVESKL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVESKL.IZBORARTColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OPIS {
                get {
                    try {
                        return ((string)(this[this.tableAVESKL.OPISColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'OPIS\' in table \'AVESKL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVESKL.OPISColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string SkladisteExp {
                get {
                    try {
                        return ((string)(this[this.tableAVESKL.SkladisteExpColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'SkladisteExp\' in table \'AVESKL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVESKL.SkladisteExpColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPOPSKLNull() {
                return this.IsNull(this.tableAVESKL.POPSKLColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPOPSKLNull() {
                this[this.tableAVESKL.POPSKLColumn] = Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPINTIPNull() {
                return this.IsNull(this.tableAVESKL.PINTIPColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPINTIPNull() {
                this[this.tableAVESKL.PINTIPColumn] = Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPINNVSNull() {
                return this.IsNull(this.tableAVESKL.PINNVSColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPINNVSNull() {
                this[this.tableAVESKL.PINNVSColumn] = Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPINFLHNull() {
                return this.IsNull(this.tableAVESKL.PINFLHColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPINFLHNull() {
                this[this.tableAVESKL.PINFLHColumn] = Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPATH_ZA_POSNull() {
                return this.IsNull(this.tableAVESKL.PATH_ZA_POSColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPATH_ZA_POSNull() {
                this[this.tableAVESKL.PATH_ZA_POSColumn] = Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsASORTIMANNull() {
                return this.IsNull(this.tableAVESKL.ASORTIMANColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetASORTIMANNull() {
                this[this.tableAVESKL.ASORTIMANColumn] = Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsIZBORARTNull() {
                return this.IsNull(this.tableAVESKL.IZBORARTColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetIZBORARTNull() {
                this[this.tableAVESKL.IZBORARTColumn] = Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsOPISNull() {
                return this.IsNull(this.tableAVESKL.OPISColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetOPISNull() {
                this[this.tableAVESKL.OPISColumn] = Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsSkladisteExpNull() {
                return this.IsNull(this.tableAVESKL.SkladisteExpColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetSkladisteExpNull() {
                this[this.tableAVESKL.SkladisteExpColumn] = Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVEVRKRow[] GetAVEVRKRows() {
                if ((this.Table.ChildRelations["FORAVESKLAVEVRK"] == null)) {
                    return new AVEVRKRow[0];
                }
                else {
                    return ((AVEVRKRow[])(base.GetChildRows(this.Table.ChildRelations["FORAVESKLAVEVRK"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AVEVRKRow : DataRow {
            
            private AVEVRKDataTable tableAVEVRK;
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal AVEVRKRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableAVEVRK = ((AVEVRKDataTable)(this.Table));
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PPSSKL {
                get {
                    return ((string)(this[this.tableAVEVRK.PPSSKLColumn]));
                }
                set {
                    this[this.tableAVEVRK.PPSSKLColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string VRSTA_UNOSA {
                get {
                    return ((string)(this[this.tableAVEVRK.VRSTA_UNOSAColumn]));
                }
                set {
                    this[this.tableAVEVRK.VRSTA_UNOSAColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PPKVRK {
                get {
                    return ((string)(this[this.tableAVEVRK.PPKVRKColumn]));
                }
                set {
                    this[this.tableAVEVRK.PPKVRKColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string POPVRK {
                get {
                    return ((string)(this[this.tableAVEVRK.POPVRKColumn]));
                }
                set {
                    this[this.tableAVEVRK.POPVRKColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string POPNAP {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.POPNAPColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'POPNAP\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.POPNAPColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PINUID {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.PINUIDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PINUID\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.PINUIDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PSKKON {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.PSKKONColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PSKKON\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.PSKKONColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PSKVKF {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.PSKVKFColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PSKVKF\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.PSKVKFColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string PSKVAL {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.PSKVALColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PSKVAL\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.PSKVALColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ZADNJI_BROJ {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.ZADNJI_BROJColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ZADNJI_BROJ\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.ZADNJI_BROJColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DODATAK_BROJU {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.DODATAK_BROJUColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DODATAK_BROJU\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.DODATAK_BROJUColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DUZINA_BROJA {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.DUZINA_BROJAColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DUZINA_BROJA\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.DUZINA_BROJAColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ISPIS {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.ISPISColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ISPIS\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.ISPISColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ROBNO_FINANCIJE {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.ROBNO_FINANCIJEColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ROBNO_FINANCIJE\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.ROBNO_FINANCIJEColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string OVJERA {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.OVJERAColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'OVJERA\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.OVJERAColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string ZADNJI_BROJ_2 {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.ZADNJI_BROJ_2Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'ZADNJI_BROJ_2\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.ZADNJI_BROJ_2Column] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string DODATAK_BROJU_2 {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.DODATAK_BROJU_2Column]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DODATAK_BROJU_2\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.DODATAK_BROJU_2Column] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AUTOOVJERA {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.AUTOOVJERAColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'AUTOOVJERA\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.AUTOOVJERAColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string FAKTURIRAN {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.FAKTURIRANColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FAKTURIRAN\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.FAKTURIRANColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string TIP {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.TIPColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TIP\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.TIPColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string MJESTO_OTPREME {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.MJESTO_OTPREMEColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'MJESTO_OTPREME\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.MJESTO_OTPREMEColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public decimal RABAT {
                get {
                    try {
                        return ((decimal)(this[this.tableAVEVRK.RABATColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RABAT\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.RABATColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string posl_jed {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.posl_jedColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'posl_jed\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.posl_jedColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string napl_ur {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.napl_urColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'napl_ur\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.napl_urColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string IR_MP {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.IR_MPColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'IR_MP\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.IR_MPColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public string AvevrkExp {
                get {
                    try {
                        return ((string)(this[this.tableAVEVRK.AvevrkExpColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'AvevrkExp\' in table \'AVEVRK\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAVEVRK.AvevrkExpColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AVESKLRow AVESKLRow {
                get {
                    return ((AVESKLRow)(this.GetParentRow(this.Table.ParentRelations["FORAVESKLAVEVRK"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["FORAVESKLAVEVRK"]);
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPOPNAPNull() {
                return this.IsNull(this.tableAVEVRK.POPNAPColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPOPNAPNull() {
                this[this.tableAVEVRK.POPNAPColumn] = Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPINUIDNull() {
                return this.IsNull(this.tableAVEVRK.PINUIDColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPINUIDNull() {
                this[this.tableAVEVRK.PINUIDColumn] = Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPSKKONNull() {
                return this.IsNull(this.tableAVEVRK.PSKKONColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPSKKONNull() {
                this[this.tableAVEVRK.PSKKONColumn] = Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPSKVKFNull() {
                return this.IsNull(this.tableAVEVRK.PSKVKFColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPSKVKFNull() {
                this[this.tableAVEVRK.PSKVKFColumn] = Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsPSKVALNull() {
                return this.IsNull(this.tableAVEVRK.PSKVALColumn);
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void SetPSKVALNull() {
                this[this.tableAVEVRK.PSKVALColumn] = Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public bool IsZADNJI_BROJNull() {
                return this.IsNull(this.tableAVEVRK.ZADNJI_BROJColumn);
            }
        }
    }
}
