namespace MojERacunTest
{
    /// <summary>
    /// XmlRoot makes this the only type here that can be the document element. IsNullable = false
    /// means a null root is not written as an xsi:nil element. The split namespace string
    /// concatenates to the same value as the root namespace and must stay identical to it, or the
    /// child types would map to a different XML namespace.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://ubl.moj-eracun.hr/v" +
        "1.2/xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://ubl.moj-eracun.hr/v1.2/xsd", IsNullable = false)]
    public class OutgoingDocumentsData
    {

        private OutgoingDocumentsDataHeader headerField;

        private OutgoingDocumentsDataResponseDocument responseDocumentField;

        /// <summary>
        /// Property elements carry no XmlElement attribute, so each is named after its property and
        /// takes the type's namespace. When XmlSerializer writes the object, a null reference is
        /// left out; when it reads XML with the element missing, the property stays null.
        /// </summary>
        public OutgoingDocumentsDataHeader Header
        {
            get
            {
                return this.headerField;
            }
            set
            {
                this.headerField = value;
            }
        }

        public OutgoingDocumentsDataResponseDocument ResponseDocument
        {
            get
            {
                return this.responseDocumentField;
            }
            set
            {
                this.responseDocumentField = value;
            }
        }
    }

    /// <summary>
    /// AnonymousType = true maps this class to an unnamed complex type nested inside its parent
    /// element, not to a global schema type.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://ubl.moj-eracun.hr/v" +
        "1.2/xsd")]
    public class OutgoingDocumentsDataHeader
    {

        private OutgoingDocumentsDataHeaderSender senderField;

        private OutgoingDocumentsDataHeaderRecipient recipientField;

        private OutgoingDocumentsDataHeaderDocumentWorkflow documentWorkflowField;

        public OutgoingDocumentsDataHeaderSender Sender
        {
            get
            {
                return this.senderField;
            }
            set
            {
                this.senderField = value;
            }
        }

        public OutgoingDocumentsDataHeaderRecipient Recipient
        {
            get
            {
                return this.recipientField;
            }
            set
            {
                this.recipientField = value;
            }
        }

        public OutgoingDocumentsDataHeaderDocumentWorkflow DocumentWorkflow
        {
            get
            {
                return this.documentWorkflowField;
            }
            set
            {
                this.documentWorkflowField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://ubl.moj-eracun.hr/v" +
        "1.2/xsd")]
    public class OutgoingDocumentsDataHeaderDocumentWorkflow
    {

        /// <summary>
        /// The byte and uint fields are value types, so XmlSerializer always writes them. An unset
        /// value goes out as 0. Input outside 0–255 for a byte field, or outside the unsigned
        /// 32-bit range for the uint field, fails when the XML is read.
        /// </summary>
        private byte documentTypeField;

        private byte signDocumentField;

        private string documentIDField;

        private uint referencedElectronicIDField;

        public byte DocumentType
        {
            get
            {
                return this.documentTypeField;
            }
            set
            {
                this.documentTypeField = value;
            }
        }

        public byte SignDocument
        {
            get
            {
                return this.signDocumentField;
            }
            set
            {
                this.signDocumentField = value;
            }
        }

        /// <summary>
        /// DocumentID is a string, unlike its numeric siblings. It is omitted from output when
        /// null, and it is not range-checked when read.
        /// </summary>
        public string DocumentID
        {
            get
            {
                return this.documentIDField;
            }
            set
            {
                this.documentIDField = value;
            }
        }

        /// <summary>
        /// A document that references nothing still emits this element with the value 0, because a
        /// uint cannot be null.
        /// </summary>
        public uint ReferencedElectronicID
        {
            get
            {
                return this.referencedElectronicIDField;
            }
            set
            {
                this.referencedElectronicIDField = value;
            }
        }
    }

    /// <summary>
    /// Either envelope may be null. Only the non-null ones are written.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://ubl.moj-eracun.hr/v" +
        "1.2/xsd")]
    public class OutgoingDocumentsDataResponseDocument
    {

        private OutgoingDocumentsDataResponseDocumentResponseEnvelope responseEnvelopeField;

        private OutgoingDocumentsDataResponseDocumentAttachedDocumentEnvelope attachedDocumentEnvelopeField;

        public OutgoingDocumentsDataResponseDocumentResponseEnvelope ResponseEnvelope
        {
            get
            {
                return this.responseEnvelopeField;
            }
            set
            {
                this.responseEnvelopeField = value;
            }
        }

        public OutgoingDocumentsDataResponseDocumentAttachedDocumentEnvelope AttachedDocumentEnvelope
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

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://ubl.moj-eracun.hr/v" +
        "1.2/xsd")]
    public class OutgoingDocumentsDataResponseDocumentResponseEnvelope
    {

        private ApplicationResponse applicationResponseField;

        /// <summary>
        /// This override moves the ApplicationResponse element into the OASIS UBL
        /// ApplicationResponse-2 namespace, while its parent element stays in the service
        /// namespace. Mixing the two namespaces this way matches UBL documents that are embedded
        /// inside this wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace = "urn:oasis:names:specification:ubl:schema:xs" +
            "d:ApplicationResponse-2")]
        public ApplicationResponse ApplicationResponse
        {
            get
            {
                return this.applicationResponseField;
            }
            set
            {
                this.applicationResponseField = value;
            }
        }
    }
}
