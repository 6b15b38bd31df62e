/*
 * Represents one row of the outgoing invoice list reply: document type and status, the buyer's
 * identifiers and name, the service and supplier invoice identifiers, the exchange method, three
 * dates and the payable amount. XmlSerializer maps the thirteen properties to elements and writes
 * them in Order 0 to 12. The three DateTime fields and the decimal amount are value types and
 * cannot be null. An element missing from the reply therefore leaves them at DateTime.MinValue and
 * 0. Every setter raises PropertyChanged.
 */
namespace B2BFinaInvoiceENClient.B2BFinaInvoiceWS {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fina.hr/eracun/b2b/sync/GetB2BOutgoingInvoiceList/v0.1")]
    public partial class GetB2BOutgoingInvoiceListAckMsgB2BOutgoingInvoiceListB2BOutgoingInvoice : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// DocumentType and InvoiceStatus come from the shared components namespace, while the
        /// other elements are qualified with this list message's namespace.
        /// </summary>
        private DocumentTypeType documentTypeField;
        
        private InvoiceStatusType invoiceStatusField;
        
        /// <summary>
        /// BuyerID and AdditionalBuyerID are separate strings, and either is null when its element
        /// is absent from the reply.
        /// </summary>
        private string buyerIDField;
        
        private string additionalBuyerIDField;
        
        private string buyerRegistrationNameField;
        
        private string buyerCompanyIDField;
        
        /// <summary>
        /// InvoiceID carries an xs:integer as a string, so long identifiers are kept digit for
        /// digit. SupplierInvoiceID has no DataType and may hold any text.
        /// </summary>
        private string invoiceIDField;
        
        private string supplierInvoiceIDField;
        
        /// <summary>
        /// The nested type for the exchange method belongs to the list reply and is a different
        /// type from the one on the single-invoice entry.
        /// </summary>
        private GetB2BOutgoingInvoiceListAckMsgB2BOutgoingInvoiceListB2BOutgoingInvoiceDataInterchangeMethod dataInterchangeMethodField;
        
        /// <summary>
        /// InvoiceIssueDate and InvoiceDate use DataType date, so only the calendar day is written.
        /// A value with time 14:30 goes out as the day alone and comes back at midnight.
        /// </summary>
        private System.DateTime invoiceIssueDateField;
        
        private System.DateTime invoiceDateField;
        
        /// <summary>
        /// Unlike the two date fields, the timestamp is a full xs:dateTime and keeps its time of
        /// day.
        /// </summary>
        private System.DateTime invoiceTimestampField;
        
        /// <summary>
        /// Mapped to xs:decimal, which XmlSerializer writes with a dot as the separator whatever
        /// the current culture, so 1250.5 appears as 1250.5 and not 1250,5.
        /// </summary>
        private decimal invoicePayableAmountField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Namespace="http://fina.hr/eracun/b2b/invoicewebservicecomponents/v0.1", Order=0)]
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
        [global::System.Xml.Serialization.XmlElementAttribute(Namespace="http://fina.hr/eracun/b2b/invoicewebservicecomponents/v0.1", Order=1)]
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
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string BuyerID {
            get {
                return this.buyerIDField;
            }
            set {
                this.buyerIDField = value;
                this.RaisePropertyChanged("BuyerID");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string AdditionalBuyerID {
            get {
                return this.additionalBuyerIDField;
            }
            set {
                this.additionalBuyerIDField = value;
                this.RaisePropertyChanged("AdditionalBuyerID");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string BuyerRegistrationName {
            get {
                return this.buyerRegistrationNameField;
            }
            set {
                this.buyerRegistrationNameField = value;
                this.RaisePropertyChanged("BuyerRegistrationName");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string BuyerCompanyID {
            get {
                return this.buyerCompanyIDField;
            }
            set {
                this.buyerCompanyIDField = value;
                this.RaisePropertyChanged("BuyerCompanyID");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=6)]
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
        [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string SupplierInvoiceID {
            get {
                return this.supplierInvoiceIDField;
            }
            set {
                this.supplierInvoiceIDField = value;
                this.RaisePropertyChanged("SupplierInvoiceID");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public GetB2BOutgoingInvoiceListAckMsgB2BOutgoingInvoiceListB2BOutgoingInvoiceDataInterchangeMethod DataInterchangeMethod {
            get {
                return this.dataInterchangeMethodField;
            }
            set {
                this.dataInterchangeMethodField = value;
                this.RaisePropertyChanged("DataInterchangeMethod");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=9)]
        public System.DateTime InvoiceIssueDate {
            get {
                return this.invoiceIssueDateField;
            }
            // A DateTime with a time part is accepted here, and the time is only dropped when the
            // object is serialized.
            set {
                this.invoiceIssueDateField = value;
                this.RaisePropertyChanged("InvoiceIssueDate");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=10)]
        public System.DateTime InvoiceDate {
            get {
                return this.invoiceDateField;
            }
            set {
                this.invoiceDateField = value;
                this.RaisePropertyChanged("InvoiceDate");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public System.DateTime InvoiceTimestamp {
            get {
                return this.invoiceTimestampField;
            }
            set {
                this.invoiceTimestampField = value;
                this.RaisePropertyChanged("InvoiceTimestamp");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public decimal InvoicePayableAmount {
            get {
                return this.invoicePayableAmountField;
            }
            set {
                // No range check is made, so a negative amount is stored and serialized as given.
                this.invoicePayableAmountField = value;
                this.RaisePropertyChanged("InvoicePayableAmount");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Reads the event once into a local, so the null test and the invocation see the same
            // handler list.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
