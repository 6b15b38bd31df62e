// Stand-in (continued) for FINA's generated B2G e-invoice (PKI) WCF proxy: the bodies of the send and status
// messages, as B2GSendInvoicePKIClient.SendInvoiceClient and GetOutgoingInvoiceStatusClient (041) fill and read them.
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace B2GSendInvoicePKIClient.B2GSendInvoicePKIWebService
{
    internal static class NsB2G
    {
        public const string C = "http://fina.hr/eracun/b2g/invoicewebservicecomponents/v0.1";
        public const string Send = "http://fina.hr/eracun/b2g/pki/SendB2GOutgoingInvoice/v0.1";
        public const string Status = "http://fina.hr/eracun/b2g/pki/GetB2GOutgoingInvoiceStatus/v0.1";
    }

    [XmlType(Namespace = NsB2G.C)] public class SupplierHeaderType { public string MessageID { get; set; } public string SupplierID { get; set; } public string MessageType { get; set; } }
    [XmlType(Namespace = NsB2G.C)] public class MessageAckType { public string MessageID { get; set; } public string AckStatus { get; set; } public string AckStatusCode { get; set; } public string AckStatusText { get; set; } }

    [XmlType(AnonymousType = true, Namespace = NsB2G.Send)]
    public class SendB2GOutgoingInvoiceMsg
    {
        [XmlElement(Namespace = NsB2G.C)] public SupplierHeaderType HeaderSupplier { get; set; }
        public SendB2GOutgoingInvoiceData Data { get; set; }
    }
    [XmlType(Namespace = NsB2G.Send)]
    public class SendB2GOutgoingInvoiceData
    {
        public string XMLStandard { get; set; }
        public string SupplierInvoiceID { get; set; }
        public string BuyerID { get; set; }
        [XmlElement(DataType = "base64Binary")] public byte[] InvoiceEnvelope { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = NsB2G.Send)]
    public class SendB2GOutgoingInvoiceAckMsg
    {
        [XmlElement(Namespace = NsB2G.C)] public MessageAckType MessageAck { get; set; }
        public string InvoiceID { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = NsB2G.Status)]
    public class GetB2GOutgoingInvoiceStatusMsg
    {
        [XmlElement(Namespace = NsB2G.C)] public SupplierHeaderType HeaderSupplier { get; set; }
        public string SupplierInvoiceID { get; set; }
        public string InvoiceYear { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = NsB2G.Status)]
    public class GetB2GOutgoingInvoiceStatusAckMsg
    {
        [XmlElement(Namespace = NsB2G.C)] public MessageAckType MessageAck { get; set; }
        public string InvoiceID { get; set; }
        public string StatusCode { get; set; }
        public string StatusText { get; set; }
        public DateTime? StatusTimestamp { get; set; }
    }

    public partial class sendB2GOutgoingInvoiceRequest { [MessageBodyMember(Namespace = NsB2G.Send, Order = 0)] public SendB2GOutgoingInvoiceMsg SendB2GOutgoingInvoiceMsg; }
    public partial class sendB2GOutgoingInvoiceResponse { [MessageBodyMember(Namespace = NsB2G.Send, Order = 0)] public SendB2GOutgoingInvoiceAckMsg SendB2GOutgoingInvoiceAckMsg; }
    public partial class getB2GOutgoingInvoiceStatusRequest { [MessageBodyMember(Namespace = NsB2G.Status, Order = 0)] public GetB2GOutgoingInvoiceStatusMsg GetB2GOutgoingInvoiceStatusMsg; }
    public partial class getB2GOutgoingInvoiceStatusResponse { [MessageBodyMember(Namespace = NsB2G.Status, Order = 0)] public GetB2GOutgoingInvoiceStatusAckMsg GetB2GOutgoingInvoiceStatusAckMsg; }
}
