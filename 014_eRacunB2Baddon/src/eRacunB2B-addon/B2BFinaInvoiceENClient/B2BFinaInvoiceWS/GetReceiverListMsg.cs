/*
 * Builds the receiver list request: a supplier header followed by a Data element, in that order.
 * The filter that narrows the list is reached through Data, then ReceiverList, then Filter. A null
 * at any level omits that element and everything below it. Every assignment raises
 * PropertyChanged.
 */
namespace B2BFinaInvoiceENClient.B2BFinaInvoiceWS {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fina.hr/eracun/b2b/sync/GetReceiverList/v0.1")]
    public partial class GetReceiverListMsg : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// HeaderSupplier comes from the shared components namespace and is the same header type
        /// used by the single-invoice request.
        /// </summary>
        private HeaderSupplierType headerSupplierField;
        
        /// <summary>
        /// Belongs to this message's own namespace and is left null until set.
        /// </summary>
        private GetReceiverListMsgData dataField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Namespace="http://fina.hr/eracun/b2b/invoicewebservicecomponents/v0.1", Order=0)]
        public HeaderSupplierType HeaderSupplier {
            get {
                return this.headerSupplierField;
            }
            set {
                this.headerSupplierField = value;
                this.RaisePropertyChanged("HeaderSupplier");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public GetReceiverListMsgData Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
                this.RaisePropertyChanged("Data");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copies the handler list to a local before checking for null.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
