using System;
using System.Xml.Serialization;

namespace MojERacunTest
{
    // Klase omotnice moj-eRačun (v1.2) i UBL 2.1 ApplicationResponse / AttachedDocument koje koristi odgovor na primljeni dokument
    internal static class UblNs
    {
        public const string MojERacun = "http://ubl.moj-eracun.hr/v1.2/xsd";
        public const string Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        public const string Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
        public const string ApplicationResponse = "urn:oasis:names:specification:ubl:schema:xsd:ApplicationResponse-2";
        public const string AttachedDocument = "urn:oasis:names:specification:ubl:schema:xsd:AttachedDocument-2";
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.MojERacun)]
    public class OutgoingDocumentsDataHeaderSender
    {
        public ulong CompanyID { get; set; }
        public string ElectronicMail { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.MojERacun)]
    public class OutgoingDocumentsDataHeaderRecipient
    {
        public ulong CompanyID { get; set; }
        public string ElectronicMail { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.MojERacun)]
    public class OutgoingDocumentsDataResponseDocumentAttachedDocumentEnvelope
    {
        [XmlElement(Namespace = UblNs.AttachedDocument)]
        public AttachedDocument AttachedDocument { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.ApplicationResponse)]
    public class ApplicationResponse
    {
        [XmlElement(Namespace = UblNs.Cbc)] public string ID { get; set; }
        [XmlElement(Namespace = UblNs.Cbc, DataType = "date")] public DateTime IssueDate { get; set; }
        [XmlElement(Namespace = UblNs.Cbc)] public string IssueTime { get; set; }
        [XmlElement(Namespace = UblNs.Cac)] public SenderParty SenderParty { get; set; }
        [XmlElement(Namespace = UblNs.Cac)] public ReceiverParty ReceiverParty { get; set; }
        [XmlElement(Namespace = UblNs.Cac)] public DocumentResponse DocumentResponse { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.AttachedDocument)]
    public class AttachedDocument
    {
        [XmlElement(Namespace = UblNs.Cbc)] public string ID { get; set; }
        [XmlElement(Namespace = UblNs.Cbc, DataType = "date")] public DateTime IssueDate { get; set; }
        [XmlElement(Namespace = UblNs.Cbc)] public string IssueTime { get; set; }
        [XmlElement(Namespace = UblNs.Cbc)] public string ParentDocumentID { get; set; }
        [XmlElement(Namespace = UblNs.Cac)] public SenderParty SenderParty { get; set; }
        [XmlElement(Namespace = UblNs.Cac)] public ReceiverParty ReceiverParty { get; set; }
        [XmlElement(Namespace = UblNs.Cac)] public Attachment Attachment { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class SenderParty
    {
        public SenderPartyPartyName PartyName { get; set; }
        public SenderPartyPostalAddress PostalAddress { get; set; }
        public SenderPartyPartyLegalEntity PartyLegalEntity { get; set; }
        public SenderPartyContact Contact { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class SenderPartyPartyName
    {
        [XmlElement(Namespace = UblNs.Cbc)] public string Name { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class SenderPartyPostalAddress
    {
        public SenderPartyPostalAddressAddressLine AddressLine { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class SenderPartyPostalAddressAddressLine
    {
        [XmlElement(Namespace = UblNs.Cbc)] public string Line { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class SenderPartyPartyLegalEntity
    {
        [XmlElement(Namespace = UblNs.Cbc)] public string RegistrationName { get; set; }
        [XmlElement(Namespace = UblNs.Cbc)] public ulong CompanyID { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class SenderPartyContact
    {
        [XmlElement(Namespace = UblNs.Cbc)] public string Name { get; set; }
        [XmlElement(Namespace = UblNs.Cbc)] public string ElectronicMail { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class ReceiverParty
    {
        public ReceiverPartyPartyName PartyName { get; set; }
        public ReceiverPartyPostalAddress PostalAddress { get; set; }
        public ReceiverPartyPartyLegalEntity PartyLegalEntity { get; set; }
        public ReceiverPartyContact Contact { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class ReceiverPartyPartyName
    {
        [XmlElement(Namespace = UblNs.Cbc)] public string Name { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class ReceiverPartyPostalAddress
    {
        public ReceiverPartyPostalAddressAddressLine AddressLine { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class ReceiverPartyPostalAddressAddressLine
    {
        [XmlElement(Namespace = UblNs.Cbc)] public string Line { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class ReceiverPartyPartyLegalEntity
    {
        [XmlElement(Namespace = UblNs.Cbc)] public string RegistrationName { get; set; }
        [XmlElement(Namespace = UblNs.Cbc)] public ulong CompanyID { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class ReceiverPartyContact
    {
        [XmlElement(Namespace = UblNs.Cbc)] public string ElectronicMail { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class DocumentResponse
    {
        public DocumentResponseResponse Response { get; set; }
        public DocumentResponseDocumentReference DocumentReference { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class DocumentResponseResponse
    {
        public DocumentResponseResponseStatus Status { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class DocumentResponseResponseStatus
    {
        [XmlElement(Namespace = UblNs.Cbc)] public StatusReasonCode StatusReasonCode { get; set; }
        [XmlElement("StatusReason", Namespace = UblNs.Cbc)] public string[] StatusReason { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cbc)]
    public class StatusReasonCode
    {
        [XmlAttribute] public byte listAgencyID { get; set; }
        [XmlAttribute] public string listName { get; set; }
        [XmlAttribute] public decimal listVersionID { get; set; }
        [XmlAttribute] public string listURI { get; set; }
        [XmlText] public string Value { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class DocumentResponseDocumentReference
    {
        [XmlElement(Namespace = UblNs.Cbc)] public string ID { get; set; }
        [XmlElement(Namespace = UblNs.Cbc, DataType = "date")] public DateTime IssueDate { get; set; }
        [XmlElement(Namespace = UblNs.Cbc)] public ushort DocumentType { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cac)]
    public class Attachment
    {
        [XmlElement(Namespace = UblNs.Cbc)] public EmbeddedDocumentBinaryObject EmbeddedDocumentBinaryObject { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = UblNs.Cbc)]
    public class EmbeddedDocumentBinaryObject
    {
        [XmlAttribute] public string mimeCode { get; set; }
        [XmlAttribute] public string filename { get; set; }
        [XmlText] public string Value { get; set; }
    }
}
