// Stand-in for FINA's generated B2G incoming e-invoice WCF proxy (svcutil output of FINA's FinaInvoiceB2G WSDL,
// the B2G twin of 014's B2BFinaInvoiceWebService proxy), which is not on NuGet. Only the types and members that
// FinaInvoiceB2GENClient's clients in 024 (ReceiveIncomingInvoiceClient, GetIncomingInvoiceClient,
// ChangeIncomingInvoiceStatus) and their callers (006) use; status codes as 006 names them.
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace FinaInvoiceB2GENClient.FinaInvoiceWS
{
    internal static class Ns
    {
        public const string C = "http://fina.hr/eracun/b2g/invoicewebservicecomponents/v0.1";
        public const string InList = "http://fina.hr/eracun/b2g/sync/GetB2GIncomingInvoiceList/v0.1";
        public const string InStatus = "http://fina.hr/eracun/b2g/sync/ChangeB2GIncomingInvoiceStatus/v0.1";
        public const string InInv = "http://fina.hr/eracun/b2g/sync/GetB2GIncomingInvoice/v0.1";
    }

    [XmlType(Namespace = Ns.C)] public enum InvoiceStatusTypeStatusCode { sent, recieved, rejected, storno, viewed }
    [XmlType(Namespace = Ns.C)] public class HeaderBuyerType { public string MessageID { get; set; } public string MessageType { get; set; } public string BuyerID { get; set; } }
    [XmlType(Namespace = Ns.C)] public class ErrorType { public string ErrorCode { get; set; } public string ErrorMessage { get; set; } }
    [XmlType(Namespace = Ns.C)] public class InvoiceStatusType { public InvoiceStatusTypeStatusCode StatusCode { get; set; } }
    [XmlType(Namespace = Ns.C)] public class DateRangeType { [XmlElement(DataType = "date")] public DateTime From { get; set; } [XmlElement(DataType = "date")] public DateTime To { get; set; } }
    [XmlType(Namespace = Ns.C)]
    public class FilterType
    {
        [XmlElement("InvoiceStatus", typeof(InvoiceStatusType))]
        [XmlElement("DateRange", typeof(DateRangeType))]
        public object[] Items { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.InList)]
    public class GetB2GIncomingInvoiceListMsg
    {
        [XmlElement(Namespace = Ns.C)] public HeaderBuyerType HeaderBuyer { get; set; }
        [XmlElement(Namespace = Ns.C)] public FilterType Filter { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.InList)]
    public class GetB2GIncomingInvoiceListAckMsg
    {
        [XmlElement("Error", typeof(ErrorType), Namespace = Ns.C)]
        [XmlElement("B2GIncomingInvoiceList", typeof(GetB2GIncomingInvoiceListAckMsgB2GIncomingInvoiceList))]
        public object Item { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.InList)]
    public class GetB2GIncomingInvoiceListAckMsgB2GIncomingInvoiceList
    {
        [XmlElement("B2GIncomingInvoice")] public GetB2GIncomingInvoiceListAckMsgB2GIncomingInvoiceListB2GIncomingInvoice[] B2GIncomingInvoice { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.InList)]
    public class GetB2GIncomingInvoiceListAckMsgB2GIncomingInvoiceListB2GIncomingInvoice
    {
        [XmlElement(DataType = "integer")] public string InvoiceID { get; set; }
        public string SupplierID { get; set; }
        public string SupplierInvoiceID { get; set; }
        [XmlElement(Namespace = Ns.C)] public InvoiceStatusType InvoiceStatus { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.InStatus)]
    public class ChangeB2GIncomingInvoiceStatusMsg
    {
        [XmlElement(Namespace = Ns.C)] public HeaderBuyerType HeaderBuyer { get; set; }
        [XmlElement(DataType = "integer")] public string InvoiceID { get; set; }
        public InvoiceStatusTypeStatusCode StatusCode { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.InStatus)]
    public class ChangeB2GIncomingInvoiceStatusAckMsg
    {
        [XmlElement(Namespace = Ns.C)] public ErrorType Error { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.InInv)]
    public class GetB2GIncomingInvoiceMsg
    {
        [XmlElement(Namespace = Ns.C)] public HeaderBuyerType HeaderBuyer { get; set; }
        [XmlElement(DataType = "integer")] public string InvoiceID { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.InInv)]
    public class GetB2GIncomingInvoiceAckMsg
    {
        [XmlElement("Error", typeof(ErrorType), Namespace = Ns.C)]
        [XmlElement("B2GIncomingInvoice", typeof(GetB2GIncomingInvoiceAckMsgB2GIncomingInvoice))]
        public object Item { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.InInv)]
    public class GetB2GIncomingInvoiceAckMsgB2GIncomingInvoice
    {
        [XmlElement(DataType = "integer")] public string InvoiceID { get; set; }
        [XmlElement(Namespace = Ns.C)] public InvoiceStatusType InvoiceStatus { get; set; }
        [XmlElement(DataType = "base64Binary")] public byte[] InvoiceEnvelope { get; set; }
        [XmlElement(DataType = "base64Binary")] public byte[] PdfDocument { get; set; }
    }

    [MessageContract(IsWrapped = false)] public class InInvZahtjev { [MessageBodyMember(Namespace = Ns.InInv)] public GetB2GIncomingInvoiceMsg GetB2GIncomingInvoiceMsg; }
    [MessageContract(IsWrapped = false)] public class InInvOdgovor { [MessageBodyMember(Namespace = Ns.InInv)] public GetB2GIncomingInvoiceAckMsg GetB2GIncomingInvoiceAckMsg; }
    [MessageContract(IsWrapped = false)] public class InListZahtjev { [MessageBodyMember(Namespace = Ns.InList)] public GetB2GIncomingInvoiceListMsg GetB2GIncomingInvoiceListMsg; }
    [MessageContract(IsWrapped = false)] public class InListOdgovor { [MessageBodyMember(Namespace = Ns.InList)] public GetB2GIncomingInvoiceListAckMsg GetB2GIncomingInvoiceListAckMsg; }
    [MessageContract(IsWrapped = false)] public class InStatusZahtjev { [MessageBodyMember(Namespace = Ns.InStatus)] public ChangeB2GIncomingInvoiceStatusMsg ChangeB2GIncomingInvoiceStatusMsg; }
    [MessageContract(IsWrapped = false)] public class InStatusOdgovor { [MessageBodyMember(Namespace = Ns.InStatus)] public ChangeB2GIncomingInvoiceStatusAckMsg ChangeB2GIncomingInvoiceStatusAckMsg; }

    [ServiceContract(Namespace = "http://fina.hr/eracun/b2g/ws/v0.1", ConfigurationName = "FinaInvoiceWS.FinaInvoiceB2GPortType")]
    public interface FinaInvoiceB2GPortType
    {
        [OperationContract(Action = "http://fina.hr/eracun/b2g/GetB2GIncomingInvoice", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)] InInvOdgovor getB2GIncomingInvoice(InInvZahtjev z);
        [OperationContract(Action = "http://fina.hr/eracun/b2g/GetB2GIncomingInvoiceList", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)] InListOdgovor getB2GIncomingInvoiceList(InListZahtjev z);
        [OperationContract(Action = "http://fina.hr/eracun/b2g/ChangeB2GIncomingInvoiceStatus", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)] InStatusOdgovor changeB2GIncomingInvoiceStatus(InStatusZahtjev z);
    }
}
