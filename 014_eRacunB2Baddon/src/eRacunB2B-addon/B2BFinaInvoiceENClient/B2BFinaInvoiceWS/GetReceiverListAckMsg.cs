/*
 * Holds the reply to a receiver list request: an acknowledgement followed by a list of business
 * branches, which XmlSerializer reads in that order. Each setter raises PropertyChanged.
 */
namespace B2BFinaInvoiceENClient.B2BFinaInvoiceWS {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fina.hr/eracun/b2b/sync/GetReceiverList/v0.1")]
    public partial class GetReceiverListAckMsg : object, global::System.ComponentModel.INotifyPropertyChanged {
        
        private MessageAckType messageAckField;
        
        /// <summary>
        /// XmlArray writes a BusinessBranchList wrapper with one BusinessBranch child per entry.
        /// When the wrapper is absent in a reply the array stays null, so readers must allow for
        /// null as well as for an empty array.
        /// </summary>
        private GetReceiverListAckMsgBusinessBranch[] businessBranchListField;
        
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
        [global::System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("BusinessBranch", IsNullable=false)]
        public GetReceiverListAckMsgBusinessBranch[] BusinessBranchList {
            get {
                return this.businessBranchListField;
            }
            set {
                // Because IsNullable is false, null entries in the array are skipped rather than
                // written as nil elements.
                this.businessBranchListField = value;
                this.RaisePropertyChanged("BusinessBranchList");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Uses a local copy of the event, so a handler removed concurrently cannot cause a
            // null invocation.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
