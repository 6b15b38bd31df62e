/*
 * Carries the identifier of the outgoing invoice to fetch, the innermost part of the
 * single-invoice request, and its setter raises PropertyChanged.
 */
namespace B2BFinaInvoiceENClient.B2BFinaInvoiceWS {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fina.hr/eracun/b2b/sync/GetB2BOutgoingInvoice/v0.1")]
    public partial class GetB2BOutgoingInvoiceMsgDataB2BOutgoingInvoice : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Held as a string for an xs:integer element, so long identifiers are never narrowed to a
        /// .NET numeric type. A null value omits the InvoiceID element.
        /// </summary>
        private string invoiceIDField;
        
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
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The local copy of the delegate keeps the null check and the call consistent.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
