/*
 * Describes one invoice as returned inside the single-invoice reply: its identifier, timestamp,
 * document type, status, how it was exchanged and the envelope that carries it. XmlSerializer
 * writes and reads the six elements in the fixed Order 0 to 5. DocumentType and InvoiceStatus are
 * taken from the shared components namespace and the rest from this message's namespace. Every
 * setter raises PropertyChanged with the property's name, even when the new value equals the old
 * one.
 */
namespace B2BFinaInvoiceENClient.B2BFinaInvoiceWS {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fina.hr/eracun/b2b/sync/GetB2BOutgoingInvoice/v0.1")]
    public partial class GetB2BOutgoingInvoiceAckMsgB2BOutgoingInvoice : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Kept as a string although the schema type is xs:integer, so identifiers of any length
        /// keep every digit instead of overflowing a .NET integer type.
        /// </summary>
        private string invoiceIDField;
        
        /// <summary>
        /// A value type, so if the element is missing from a reply it stays at DateTime.MinValue
        /// rather than null, and it is always written on serialization.
        /// </summary>
        private System.DateTime invoiceTimestampField;
        
        private DocumentTypeType documentTypeField;
        
        private InvoiceStatusType invoiceStatusField;
        
        private GetB2BOutgoingInvoiceAckMsgB2BOutgoingInvoiceDataInterchangeMethod dataInterchangeMethodField;
        
        /// <summary>
        /// Its nested type carries the envelope content, and a null value omits the element when
        /// serialized.
        /// </summary>
        private GetB2BOutgoingInvoiceAckMsgB2BOutgoingInvoiceOutgoingInvoiceEnvelope outgoingInvoiceEnvelopeField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=0)]
        public string InvoiceID {
            get {
                return this.invoiceIDField;
            }
            set {
                this.invoiceIDField = value;
                this.RaisePropertyChanged("InvoiceID");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime InvoiceTimestamp {
            // No DataType is set, so the value is treated as xs:dateTime and keeps its time of
            // day, unlike the date-only fields of the list entry type.
            get {
                return this.invoiceTimestampField;
            }
            set {
                this.invoiceTimestampField = value;
                this.RaisePropertyChanged("InvoiceTimestamp");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Namespace="http://fina.hr/eracun/b2b/invoicewebservicecomponents/v0.1", Order=2)]
        public DocumentTypeType DocumentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
                this.RaisePropertyChanged("DocumentType");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Namespace="http://fina.hr/eracun/b2b/invoicewebservicecomponents/v0.1", Order=3)]
        public InvoiceStatusType InvoiceStatus {
            get {
                return this.invoiceStatusField;
            }
            set {
                this.invoiceStatusField = value;
                this.RaisePropertyChanged("InvoiceStatus");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public GetB2BOutgoingInvoiceAckMsgB2BOutgoingInvoiceDataInterchangeMethod DataInterchangeMethod {
            get {
                return this.dataInterchangeMethodField;
            }
            set {
                this.dataInterchangeMethodField = value;
                this.RaisePropertyChanged("DataInterchangeMethod");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public GetB2BOutgoingInvoiceAckMsgB2BOutgoingInvoiceOutgoingInvoiceEnvelope OutgoingInvoiceEnvelope {
            get {
                return this.outgoingInvoiceEnvelopeField;
            }
            set {
                this.outgoingInvoiceEnvelopeField = value;
                this.RaisePropertyChanged("OutgoingInvoiceEnvelope");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // Raises PropertyChanged only when at least one handler is attached. The local copy
            // guards against the handler list becoming empty between the check and the call.
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
