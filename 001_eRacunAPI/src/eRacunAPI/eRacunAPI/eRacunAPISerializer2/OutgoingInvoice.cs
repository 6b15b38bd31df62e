/*
 * Holds one outgoing invoice as an XML-serializable root element in the namespace named by its
 * attributes. It carries three string identifiers, an invoice envelope and an attached-document
 * envelope, and each property only reads or writes its backing field, with no checks.
 */
namespace eRacunAPISerializer2
{


    /// <summary>
    /// IsNullable = false means the serializer writes no xsi:nil marker for this root element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://fina.hr/eracun/erp/OutgoingInvoicesData/v3.2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://fina.hr/eracun/erp/OutgoingInvoicesData/v3.2", IsNullable = false)]
    public class OutgoingInvoice
    {

        private string supplierInvoiceIDField;

        private string buyerIDField;

        private string electronicIDField;

        private OutgoingInvoiceInvoiceEnvelope invoiceEnvelopeField;

        private OutgoingInvoiceAttachedDocumentEnvelope attachedDocumentEnvelopeField;

        /// <summary>
        /// These properties carry no XML attributes, so each is written as a child element named
        /// after the property, in declaration order, and a null value is left out.
        /// </summary>
        public string SupplierInvoiceID
        {
            get
            {
                return this.supplierInvoiceIDField;
            }
            set
            {
                this.supplierInvoiceIDField = value;
            }
        }

        public string BuyerID
        {
            get
            {
                return this.buyerIDField;
            }
            set
            {
                this.buyerIDField = value;
            }
        }

        public string ElectronicID
        {
            get
            {
                return this.electronicIDField;
            }
            set
            {
                this.electronicIDField = value;
            }
        }

        /// <summary>
        /// The setter stores the given reference itself, so later changes to that object show up
        /// when it is serialized.
        /// </summary>
        public OutgoingInvoiceInvoiceEnvelope InvoiceEnvelope
        {
            get
            {
                return this.invoiceEnvelopeField;
            }
            set
            {
                this.invoiceEnvelopeField = value;
            }
        }

        public OutgoingInvoiceAttachedDocumentEnvelope AttachedDocumentEnvelope
        {
            get
            {
                return this.attachedDocumentEnvelopeField;
            }
            set
            {
                this.attachedDocumentEnvelopeField = value;
            }
        }
    }
}
