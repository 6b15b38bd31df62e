/*
 * Wraps the ReceiverList element inside the Data part of the receiver list request, and setting it
 * raises PropertyChanged.
 */
namespace B2BFinaInvoiceENClient.B2BFinaInvoiceWS {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fina.hr/eracun/b2b/sync/GetReceiverList/v0.1")]
    public partial class GetReceiverListMsgData : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// A null value omits ReceiverList, so the serialized Data element is empty and no filter
        /// is sent.
        /// </summary>
        private GetReceiverListMsgDataReceiverList receiverListField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GetReceiverListMsgDataReceiverList ReceiverList {
            get {
                return this.receiverListField;
            }
            set {
                this.receiverListField = value;
                this.RaisePropertyChanged("ReceiverList");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The local copy of the delegate protects the invocation against a handler removed
            // between the check and the call.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
