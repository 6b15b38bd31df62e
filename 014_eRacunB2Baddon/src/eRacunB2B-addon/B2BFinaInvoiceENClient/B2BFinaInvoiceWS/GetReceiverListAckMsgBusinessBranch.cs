/*
 * Describes one business branch in the receiver list reply: the buyer identifier with its scheme
 * name, the receipt type, the branch code and name, a postal address, an activity number and the
 * receiver details. XmlSerializer writes and reads the eight elements in Order 0 to 7. Only
 * PostalAddress is qualified with the shared components namespace, and the rest use the receiver
 * list namespace. All members are reference types, so any element missing from a reply leaves its
 * property null. Every setter raises PropertyChanged with the property's name.
 */
namespace B2BFinaInvoiceENClient.B2BFinaInvoiceWS {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fina.hr/eracun/b2b/sync/GetReceiverList/v0.1")]
    public partial class GetReceiverListAckMsgBusinessBranch : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// BuyerID and SchemeName are separate elements, so the identifier value and the name of
        /// its scheme are kept apart and each can be null on its own.
        /// </summary>
        private string buyerIDField;
        
        private string schemeNameField;
        
        /// <summary>
        /// A plain string with no DataType, so any text the service sends is stored without checks.
        /// </summary>
        private string receiptTypeField;
        
        /// <summary>
        /// The branch code and name are independent strings, and neither is checked against the
        /// other.
        /// </summary>
        private string businessBranchCodeField;
        
        private string businessBranchNameField;
        
        private PostalAddressType postalAddressField;
        
        /// <summary>
        /// An xs:integer carried as a string, so the digits are kept exactly as received and never
        /// parsed here.
        /// </summary>
        private string activityField;
        
        /// <summary>
        /// Its nested type holds the receiver details for this branch, and a null value omits the
        /// Receiver element.
        /// </summary>
        private GetReceiverListAckMsgBusinessBranchReceiver receiverField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string SchemeName {
            get {
                return this.schemeNameField;
            }
            set {
                this.schemeNameField = value;
                this.RaisePropertyChanged("SchemeName");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ReceiptType {
            get {
                return this.receiptTypeField;
            }
            set {
                this.receiptTypeField = value;
                this.RaisePropertyChanged("ReceiptType");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string BusinessBranchCode {
            get {
                return this.businessBranchCodeField;
            }
            set {
                this.businessBranchCodeField = value;
                this.RaisePropertyChanged("BusinessBranchCode");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string BusinessBranchName {
            get {
                return this.businessBranchNameField;
            }
            set {
                this.businessBranchNameField = value;
                this.RaisePropertyChanged("BusinessBranchName");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Namespace="http://fina.hr/eracun/b2b/invoicewebservicecomponents/v0.1", Order=5)]
        public PostalAddressType PostalAddress {
            get {
                return this.postalAddressField;
            }
            set {
                this.postalAddressField = value;
                this.RaisePropertyChanged("PostalAddress");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=6)]
        public string Activity {
            get {
                return this.activityField;
            }
            set {
                this.activityField = value;
                this.RaisePropertyChanged("Activity");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public GetReceiverListAckMsgBusinessBranchReceiver Receiver {
            get {
                return this.receiverField;
            }
            set {
                this.receiverField = value;
                this.RaisePropertyChanged("Receiver");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copies the event delegate before testing it, so an unsubscribe between the test and
            // the call does no harm.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
