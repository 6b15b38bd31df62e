/*
 * Describes the XML shape of an outgoing reminder-note submission for XmlSerializer.
 * OutgoingDocumentsData is the root element and holds a Header, with sender, recipient and
 * workflow settings, and a ReminderNoteDocument that wraps a UBL Reminder and a UBL
 * AttachedDocument, each inside its own envelope element. The classes hold no logic: every
 * property only stores or returns its field, so callers build the tree and then serialize or
 * deserialize it. XmlSerializer writes child elements in property declaration order, so reordering
 * properties changes the XML that is produced.
 */
using System.Xml.Serialization;

/// <remarks/>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ubl.moj-eracun.hr/v1.2/xsd")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://ubl.moj-eracun.hr/v1.2/xsd", IsNullable=false)]
public class OutgoingDocumentsData {
    
    /// <summary>
    /// Written as the Header element. When it is null, XmlSerializer omits the element, because no
    /// IsNullable is set on it.
    /// </summary>
    private OutgoingDocumentsDataHeader headerField;

    /// <summary>
    /// Body of the submission, written after Header because its property is declared second.
    /// </summary>
    private OutgoingDocumentsDataReminderNoteDocument reminderNoteDocumentField;

    /// <remarks/>
    public OutgoingDocumentsDataHeader Header {
        get {
            return this.headerField;
        }
        set {
            this.headerField = value;
        }
    }

    /// <remarks/>
    public OutgoingDocumentsDataReminderNoteDocument ReminderNoteDocument {
        get {
            return this.reminderNoteDocumentField;
        }
        set {
            this.reminderNoteDocumentField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ubl.moj-eracun.hr/v1.2/xsd")]
public class OutgoingDocumentsDataHeader {
    
    /// <summary>
    /// Sender and Recipient are types whose members are not shown here; this class only nests them
    /// under Header in this order.
    /// </summary>
    private OutgoingDocumentsDataHeaderSender senderField;

    private OutgoingDocumentsDataHeaderRecipient recipientField;

    /// <summary>
    /// Workflow settings come last inside Header, after Sender and Recipient.
    /// </summary>
    private OutgoingDocumentsDataHeaderDocumentWorkflow documentWorkflowField;

    /// <remarks/>
    public OutgoingDocumentsDataHeaderSender Sender {
        get {
            return this.senderField;
        }
        set {
            this.senderField = value;
        }
    }

    /// <remarks/>
    public OutgoingDocumentsDataHeaderRecipient Recipient {
        get {
            return this.recipientField;
        }
        set {
            this.recipientField = value;
        }
    }

    /// <remarks/>
    public OutgoingDocumentsDataHeaderDocumentWorkflow DocumentWorkflow {
        get {
            return this.documentWorkflowField;
        }
        set {
            this.documentWorkflowField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ubl.moj-eracun.hr/v1.2/xsd")]
public class OutgoingDocumentsDataHeaderDocumentWorkflow {
    
    /// <summary>
    /// DocumentType, SignDocument and DocumentID are plain strings, so no format is checked here; a
    /// null value leaves its element out of the output.
    /// </summary>
    private string documentTypeField;

    private string signDocumentField;

    private string documentIDField;

    /// <summary>
    /// A bool is a value type, so XmlSerializer always writes this element, as false when it was
    /// never set. It cannot be left out the way the null strings can.
    /// </summary>
    private bool responseRequiredField;

    /// <remarks/>
    public string DocumentType {
        get {
            return this.documentTypeField;
        }
        set {
            this.documentTypeField = value;
        }
    }

    /// <remarks/>
    public string SignDocument {
        get {
            return this.signDocumentField;
        }
        set {
            this.signDocumentField = value;
        }
    }

    /// <remarks/>
    public string DocumentID {
        get {
            return this.documentIDField;
        }
        set {
            this.documentIDField = value;
        }
    }

    /// <remarks/>
    public bool ResponseRequired {
        get {
            return this.responseRequiredField;
        }
        set {
            this.responseRequiredField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ubl.moj-eracun.hr/v1.2/xsd")]
public class OutgoingDocumentsDataReminderNoteDocument {
    
    /// <summary>
    /// Both envelopes are optional at the object level. The reminder envelope is written before the
    /// attached-document envelope.
    /// </summary>
    private OutgoingDocumentsDataReminderNoteDocumentReminderNoteEnvelope reminderNoteEnvelopeField;

    /// <summary>
    /// Envelope for the AttachedDocument, the second child of ReminderNoteDocument.
    /// </summary>
    private OutgoingDocumentsDataReminderNoteDocumentAttachedDocumentEnvelope attachedDocumentEnvelopeField;

    /// <remarks/>
    public OutgoingDocumentsDataReminderNoteDocumentReminderNoteEnvelope ReminderNoteEnvelope {
        get {
            return this.reminderNoteEnvelopeField;
        }
        set {
            this.reminderNoteEnvelopeField = value;
        }
    }

    /// <remarks/>
    public OutgoingDocumentsDataReminderNoteDocumentAttachedDocumentEnvelope AttachedDocumentEnvelope {
        get {
            return this.attachedDocumentEnvelopeField;
        }
        set {
            this.attachedDocumentEnvelopeField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ubl.moj-eracun.hr/v1.2/xsd")]
public class OutgoingDocumentsDataReminderNoteDocumentReminderNoteEnvelope {
    
    /// <summary>
    /// The element override moves Reminder into the UBL Reminder-2 namespace. The envelope element
    /// itself stays in the namespace given by the XmlType attribute.
    /// </summary>
    private Reminder reminderField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:oasis:names:specification:ubl:schema:xsd:Reminder-2")]
    public Reminder Reminder
    {
        get {
            return this.reminderField;
        }
        set {
            this.reminderField = value;
        }
    }
}

/// <remarks/>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ubl.moj-eracun.hr/v1.2/xsd")]
public class OutgoingDocumentsDataReminderNoteDocumentAttachedDocumentEnvelope {
    
    /// <summary>
    /// Like the reminder envelope, this one switches its child into the UBL AttachedDocument-2
    /// namespace. Deserialization matches that element only under that namespace.
    /// </summary>
    private AttachedDocument attachedDocumentField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:oasis:names:specification:ubl:schema:xsd:AttachedDocument-2")]
    public AttachedDocument AttachedDocument
    {
        get {
            return this.attachedDocumentField;
        }
        set {
            this.attachedDocumentField = value;
        }
    }
}
