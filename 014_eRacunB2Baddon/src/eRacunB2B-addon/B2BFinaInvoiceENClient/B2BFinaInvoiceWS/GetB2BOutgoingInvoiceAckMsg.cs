/*
 * Holds the reply to a request for one outgoing invoice. XmlSerializer reads an acknowledgement
 * element first, then one choice element that carries either an error or the invoice. Each setter
 * stores the value and raises PropertyChanged.
 */
namespace B2BFinaInvoiceENClient.B2BFinaInvoiceWS {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fina.hr/eracun/b2b/sync/GetB2BOutgoingInvoice/v0.1")]
    public partial class GetB2BOutgoingInvoiceAckMsg : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private MessageAckType messageAckField;
        
        /// <summary>
        /// Typed as object because it holds one of two element kinds, and the XML element name
        /// written for it depends on the runtime type of the value.
        /// </summary>
        private object itemField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Namespace="http://fina.hr/eracun/b2b/invoicewebservicecomponents/v0.1", Order=0)]
        public MessageAckType MessageAck {
            get {
                return this.messageAckField;
            }
            set {
                this.messageAckField = value;
                this.RaisePropertyChanged("MessageAck");
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Error", typeof(ErrorType), Namespace="http://fina.hr/eracun/b2b/invoicewebservicecomponents/v0.1", Order=1)]
        [global::System.Xml.Serialization.XmlElementAttribute("B2BOutgoingInvoice", typeof(GetB2BOutgoingInvoiceAckMsgB2BOutgoingInvoice), Order=1)]
        public object Item {
            get {
                return this.itemField;
            }
            // Accepts any object, but only an ErrorType (written as Error) or a
            // GetB2BOutgoingInvoiceAckMsgB2BOutgoingInvoice (written as B2BOutgoingInvoice) can be
            // serialized. Any other type makes XmlSerializer throw.
            set {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copies the delegate to a local before testing it, so a handler removed on another
            // thread between the null check and the call cannot cause a NullReferenceException.
            // With no subscribers the call does nothing.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
