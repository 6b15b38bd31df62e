/*
 * XML-serializable classes for the moj-eRačun v1.2 envelope header, FINA OutgoingInvoicesData v3.2
 * envelopes, and UBL 2.1 Reminder and AttachedDocument bodies, which XmlSerializer turns into
 * namespaced XML. Reminder and AttachedDocument place each property in the cbc or cac namespace
 * using the constants on UblParty. UblParty, UblMonetaryTotal, UblAmount, UblAttachment and
 * UblBinaryObject are shared building blocks. The envelopes in eRacunAPISerializer and
 * eRacunAPISerializer2 carry a prebuilt Invoice element through XmlAnyElement.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

// Dijelovi omotnica moj-eRačun v1.2 i FINA OutgoingInvoicesData v3.2 te UBL 2.1 Reminder / AttachedDocument
// (samo elementi koje eRacunComunnicatorService puni)

[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://ubl.moj-eracun.hr/v1.2/xsd")]
public class OutgoingDocumentsDataHeaderSender
{
    /// <summary>
    /// Stored as ulong, so Opomena fills it with ulong.Parse of the OIB text rather than copying
    /// the string.
    /// </summary>
    public ulong CompanyID { get; set; }
    public string ElectronicMail { get; set; }
}

[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://ubl.moj-eracun.hr/v1.2/xsd")]
public class OutgoingDocumentsDataHeaderRecipient
{
    public ulong CompanyID { get; set; }
    public string ElectronicMail { get; set; }
}

[Serializable]
[XmlType(AnonymousType = true, Namespace = "urn:oasis:names:specification:ubl:schema:xsd:Reminder-2")]
public class Reminder
{
    /// <summary>
    /// Defaults to "2.1", so a Reminder built without setting it still serializes a version
    /// element.
    /// </summary>
    [XmlElement(Namespace = UblParty.Cbc)] public string UBLVersionID { get; set; } = "2.1";
    [XmlElement(Namespace = UblParty.Cbc)] public string ID { get; set; }
    /// <summary>
    /// DataType "date" makes XmlSerializer write only the date part, so the time of DatumOpomene is
    /// dropped.
    /// </summary>
    [XmlElement(Namespace = UblParty.Cbc, DataType = "date")] public DateTime IssueDate { get; set; }
    [XmlElement(Namespace = UblParty.Cbc)] public string Note { get; set; }
    [XmlElement(Namespace = UblParty.Cbc)] public string DocumentCurrencyCode { get; set; }
    [XmlElement(Namespace = UblParty.Cac)] public UblParty AccountingSupplierParty { get; set; }
    [XmlElement(Namespace = UblParty.Cac)] public UblParty AccountingCustomerParty { get; set; }
    [XmlElement(Namespace = UblParty.Cac)] public UblMonetaryTotal LegalMonetaryTotal { get; set; }
}

[Serializable]
[XmlType(AnonymousType = true, Namespace = "urn:oasis:names:specification:ubl:schema:xsd:AttachedDocument-2")]
public class AttachedDocument
{
    [XmlElement(Namespace = UblParty.Cbc)] public string ID { get; set; }
    [XmlElement(Namespace = UblParty.Cbc, DataType = "date")] public DateTime IssueDate { get; set; }
    [XmlElement(Namespace = UblParty.Cbc)] public string ParentDocumentID { get; set; }
    [XmlElement(Namespace = UblParty.Cac)] public UblParty SenderParty { get; set; }
    [XmlElement(Namespace = UblParty.Cac)] public UblParty ReceiverParty { get; set; }
    [XmlElement(Namespace = UblParty.Cac)] public UblAttachment Attachment { get; set; }
}

[Serializable]
[XmlType(Namespace = UblParty.Cac)]
public class UblParty
{
    /// <summary>
    /// Cac and Cbc are constants, so attributes across this file and the cac and cbc XNamespace
    /// fields in eRacunComunnicatorService all resolve to the same URIs.
    /// </summary>
    public const string Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
    public const string Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

    [XmlElement(Namespace = Cbc)] public string EndpointID { get; set; }
    [XmlElement(Namespace = Cbc)] public string Name { get; set; }
    [XmlElement(Namespace = Cbc)] public string CompanyID { get; set; }
    [XmlElement(Namespace = Cbc)] public string ElectronicMail { get; set; }
}

[Serializable]
[XmlType(Namespace = UblParty.Cac)]
public class UblMonetaryTotal
{
    [XmlElement(Namespace = UblParty.Cbc)] public UblAmount PayableAmount { get; set; }
}

[Serializable]
public class UblAmount
{
    /// <summary>
    /// The lower-case property name becomes the attribute name, currencyID, and the decimal becomes
    /// the element text.
    /// </summary>
    [XmlAttribute] public string currencyID { get; set; }
    [XmlText] public decimal Value { get; set; }
}

[Serializable]
[XmlType(Namespace = UblParty.Cac)]
public class UblAttachment
{
    [XmlElement(Namespace = UblParty.Cbc)] public UblBinaryObject EmbeddedDocumentBinaryObject { get; set; }
}

[Serializable]
public class UblBinaryObject
{
    /// <summary>
    /// mimeCode and filename become attributes of the element, with the base64 content in Value as
    /// its text, matching what GetListOfAttachments reads back.
    /// </summary>
    [XmlAttribute] public string mimeCode { get; set; }
    [XmlAttribute] public string filename { get; set; }
    [XmlText] public string Value { get; set; }
}

namespace eRacunAPISerializer
{
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://fina.hr/eracun/erp/OutgoingInvoicesData/v3.2")]
    public class OutgoingInvoiceInvoiceEnvelope
    {
        /// <summary>UBL 2.1 Invoice kako ga gradi CreateXmlERacunNG</summary>
        [XmlAnyElement] public XmlElement Invoice { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://fina.hr/eracun/erp/OutgoingInvoicesData/v3.2")]
    public class OutgoingInvoiceAttachedDocumentEnvelope
    {
        [XmlElement(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:AttachedDocument-2")]
        public AttachedDocument AttachedDocument { get; set; }
    }
}

namespace eRacunAPISerializer2
{
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://fina.hr/eracun/erp/OutgoingInvoicesData/v3.2")]
    public class OutgoingInvoiceInvoiceEnvelope
    {
        /// <summary>
        /// Same shape and XML namespace as the eRacunAPISerializer envelope; only the CLR namespace
        /// differs.
        /// </summary>
        [XmlAnyElement] public XmlElement Invoice { get; set; }
    }
}
