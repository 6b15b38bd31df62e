/*
 * Wraps the single invoice reference in the request for one outgoing invoice, so it appears as a
 * B2BOutgoingInvoice child of the Data element. Assigning the property raises PropertyChanged.
 */
namespace B2BFinaInvoiceENClient.B2BFinaInvoiceWS {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fina.hr/eracun/b2b/sync/GetB2BOutgoingInvoice/v0.1")]
    public partial class GetB2BOutgoingInvoiceMsgData : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Left null until set, and a null value omits the B2BOutgoingInvoice element, leaving Data
        /// empty in the serialized request.
        /// </summary>
        private GetB2BOutgoingInvoiceMsgDataB2BOutgoingInvoice b2BOutgoingInvoiceField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GetB2BOutgoingInvoiceMsgDataB2BOutgoingInvoice B2BOutgoingInvoice {
            get {
                return this.b2BOutgoingInvoiceField;
            }
            set {
                this.b2BOutgoingInvoiceField = value;
                this.RaisePropertyChanged("B2BOutgoingInvoice");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copies the handler into a local before checking it, so a concurrent unsubscribe
            // cannot make the invocation fail.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
