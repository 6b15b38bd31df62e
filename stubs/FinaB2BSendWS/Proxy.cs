// Stand-in for FINA's generated B2B e-invoice sending (PKI) WCF proxy (svcutil output of FINA's B2B send WSDL,
// the B2B twin of 041's B2G service), which is not on NuGet. Only the service contract and the message bodies that
// B2BSendInvoicePKIClient.SendInvoiceClient and GetOutgoingStatusClient (041) fill and read, written from them.
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace B2BSendInvoicePKIClient.B2BSendInvoicePKIWebService
{
    internal static class Ns
    {
        public const string C = "http://fina.hr/eracun/b2b/invoicewebservicecomponents/v0.1";
        public const string Send = "http://fina.hr/eracun/b2b/pki/SendB2BOutgoingInvoice/v0.1";
        public const string Status = "http://fina.hr/eracun/b2b/pki/GetB2BOutgoingInvoiceStatus/v0.1";
    }

    [XmlType(Namespace = Ns.C)] public class SupplierHeaderType { public string MessageID { get; set; } public string SupplierID { get; set; } public string MessageType { get; set; } }
    [XmlType(Namespace = Ns.C)] public class MessageAckType { public string MessageID { get; set; } public string AckStatus { get; set; } public string AckStatusCode { get; set; } public string AckStatusText { get; set; } }

    [XmlType(AnonymousType = true, Namespace = Ns.Send)]
    public class SendB2BOutgoingInvoiceMsg
    {
        [XmlElement(Namespace = Ns.C)] public SupplierHeaderType HeaderSupplier { get; set; }
        public string XMLStandard { get; set; }
        public string SupplierInvoiceID { get; set; }
        public string BuyerID { get; set; }
        [XmlElement(DataType = "base64Binary")] public byte[] InvoiceEnvelope { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.Send)]
    public class SendB2BOutgoingInvoiceAckMsg
    {
        [XmlElement(Namespace = Ns.C)] public MessageAckType MessageAck { get; set; }
        public string InvoiceID { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.Status)]
    public class GetB2BOutgoingInvoiceStatusMsg
    {
        [XmlElement(Namespace = Ns.C)] public SupplierHeaderType HeaderSupplier { get; set; }
        public string SupplierInvoiceID { get; set; }
        public string InvoiceYear { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.Status)]
    public class GetB2BOutgoingInvoiceStatusAckMsg
    {
        [XmlElement(Namespace = Ns.C)] public MessageAckType MessageAck { get; set; }
        public string InvoiceID { get; set; }
        public string StatusCode { get; set; }
        public string StatusText { get; set; }
        public DateTime? StatusTimestamp { get; set; }
    }

    [MessageContract(IsWrapped = false)] public class SendZahtjev { [MessageBodyMember(Namespace = Ns.Send)] public SendB2BOutgoingInvoiceMsg SendB2BOutgoingInvoiceMsg; }
    [MessageContract(IsWrapped = false)] public class SendOdgovor { [MessageBodyMember(Namespace = Ns.Send)] public SendB2BOutgoingInvoiceAckMsg SendB2BOutgoingInvoiceAckMsg; }
    [MessageContract(IsWrapped = false)] public class StatusZahtjev { [MessageBodyMember(Namespace = Ns.Status)] public GetB2BOutgoingInvoiceStatusMsg GetB2BOutgoingInvoiceStatusMsg; }
    [MessageContract(IsWrapped = false)] public class StatusOdgovor { [MessageBodyMember(Namespace = Ns.Status)] public GetB2BOutgoingInvoiceStatusAckMsg GetB2BOutgoingInvoiceStatusAckMsg; }

    [ServiceContract(Namespace = "http://fina.hr/eracun/b2b/ws/pki/v0.1", ConfigurationName = "B2BSendInvoicePKIWebService.eRacunB2BPortType")]
    public interface eRacunB2BPortType
    {
        [OperationContract(Action = "http://fina.hr/eracun/b2b/SendB2BOutgoingInvoice", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)] SendOdgovor sendB2BOutgoingInvoice(SendZahtjev z);
        [OperationContract(Action = "http://fina.hr/eracun/b2b/GetB2BOutgoingInvoiceStatus", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)] StatusOdgovor getB2BOutgoingInvoiceStatus(StatusZahtjev z);
    }
}
