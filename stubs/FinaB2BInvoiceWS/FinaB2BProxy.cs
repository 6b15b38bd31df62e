// Stand-in for FINA's generated B2BFinaInvoiceWebService WCF proxy (svcutil/xsd output of FINA's B2B e-invoice WSDL,
// https://webservisi.fina.hr/B2BFinaInvoiceWebService/services/B2BFinaInvoiceWebService), which is not on NuGet.
// Only the types and members that 014_eRacunB2Baddon (and through it 024, 006) calls, written from those callers;
// the XML namespaces follow the ones in the generated files 014 holds. FinaInvoiceB2BPortTypeClient is a real WCF
// client (ClientBase) that sends the messages to the endpoint it is given.
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace B2BFinaInvoiceENClient.B2BFinaInvoiceWS
{
    internal static class Ns
    {
        public const string C = "http://fina.hr/eracun/b2b/invoicewebservicecomponents/v0.1";
        public const string Echo = "http://fina.hr/eracun/b2b/sync/EchoBuyer/v0.1";
        public const string InInv = "http://fina.hr/eracun/b2b/sync/GetB2BIncomingInvoice/v0.1";
        public const string InList = "http://fina.hr/eracun/b2b/sync/GetB2BIncomingInvoiceList/v0.1";
        public const string InStatus = "http://fina.hr/eracun/b2b/sync/ChangeB2BIncomingInvoiceStatus/v0.1";
        public const string OutInv = "http://fina.hr/eracun/b2b/sync/GetB2BOutgoingInvoice/v0.1";
        public const string OutList = "http://fina.hr/eracun/b2b/sync/GetB2BOutgoingInvoiceList/v0.1";
        public const string Receiver = "http://fina.hr/eracun/b2b/sync/GetReceiverList/v0.1";
    }

    // --- zajednički tipovi (invoicewebservicecomponents) ---
    [XmlType(Namespace = Ns.C)] public partial class HeaderBuyerType { public string MessageID { get; set; } public string MessageType { get; set; } public string BuyerID { get; set; } }
    [XmlType(Namespace = Ns.C)] public partial class HeaderSupplierType { public string MessageID { get; set; } public string MessageType { get; set; } public string SupplierID { get; set; } }
    [XmlType(Namespace = Ns.C)] public partial class MessageAckType { public string AckStatus { get; set; } }
    [XmlType(Namespace = Ns.C)] public partial class ErrorType { public string ErrorMessage { get; set; } }
    [XmlType(Namespace = Ns.C)] public partial class DocumentTypeType { }
    [XmlType(Namespace = Ns.C)] public partial class PostalAddressType { }
    [XmlType(Namespace = Ns.C)] public partial class InvoiceStatusType { public InvoiceStatusTypeStatusCode StatusCode { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.C)] public enum InvoiceStatusTypeStatusCode { RECEIVED, RECEIVING_CONFIRMED }
    [XmlType(Namespace = Ns.C)] public partial class TextSearchType { public string SearchField { get; set; } public string SearchValue { get; set; } }
    [XmlType(Namespace = Ns.C)] public partial class DateRangeType { [XmlElement(DataType = "date")] public DateTime From { get; set; } [XmlElement(DataType = "date")] public DateTime To { get; set; } }
    [XmlType(Namespace = Ns.C)]
    public partial class FilterType
    {
        [XmlElement("InvoiceStatus", typeof(InvoiceStatusType))]
        [XmlElement("TextSearch", typeof(TextSearchType))]
        [XmlElement("DateRange", typeof(DateRangeType))]
        public object[] Items { get; set; }
    }
    [XmlType(Namespace = Ns.C, IncludeInSchema = false)] public enum ItemChoiceType { InvoiceEnvelope, CreditNoteEnvelope }
    [XmlType(Namespace = Ns.C, IncludeInSchema = false)] public enum ItemChoiceType1 { InvoiceEnvelope, CreditNoteEnvelope }

    // --- Echo ---
    [XmlType(AnonymousType = true, Namespace = Ns.Echo)] public partial class EchoBuyerMsg { [XmlElement(Namespace = Ns.C)] public HeaderBuyerType HeaderBuyer { get; set; } public EchoBuyerMsgData Data { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.Echo)] public partial class EchoBuyerMsgData { public EchoBuyerMsgDataEchoData EchoData { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.Echo)] public partial class EchoBuyerMsgDataEchoData { public string Echo { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.Echo)] public partial class EchoBuyerAckMsg { public EchoBuyerMsgDataEchoData EchoData { get; set; } }

    // --- dohvat ulaznog računa ---
    [XmlType(AnonymousType = true, Namespace = Ns.InInv)] public partial class GetB2BIncomingInvoiceMsg { [XmlElement(Namespace = Ns.C)] public HeaderBuyerType HeaderBuyer { get; set; } public GetB2BIncomingInvoiceMsgData Data { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.InInv)] public partial class GetB2BIncomingInvoiceMsgData { public GetB2BIncomingInvoiceMsgDataB2BIncomingInvoice B2BIncomingInvoice { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.InInv)] public partial class GetB2BIncomingInvoiceMsgDataB2BIncomingInvoice { [XmlElement(DataType = "integer")] public string InvoiceID { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.InInv)]
    public partial class GetB2BIncomingInvoiceAckMsg
    {
        [XmlElement("Error", typeof(ErrorType), Namespace = Ns.C)]
        [XmlElement("B2BIncomingInvoice", typeof(GetB2BIncomingInvoiceAckMsgB2BIncomingInvoice))]
        public object Item { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.InInv)]
    public partial class GetB2BIncomingInvoiceAckMsgB2BIncomingInvoice
    {
        [XmlElement(DataType = "integer")] public string InvoiceID { get; set; }
        [XmlElement(Namespace = Ns.C)] public InvoiceStatusType InvoiceStatus { get; set; }
        public GetB2BIncomingInvoiceAckMsgB2BIncomingInvoiceIncomingInvoiceEnvelope IncomingInvoiceEnvelope { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.InInv)]
    public partial class GetB2BIncomingInvoiceAckMsgB2BIncomingInvoiceIncomingInvoiceEnvelope
    {
        [XmlElement("InvoiceEnvelope", typeof(byte[]), DataType = "base64Binary")]
        [XmlElement("CreditNoteEnvelope", typeof(byte[]), DataType = "base64Binary")]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item { get; set; }
        [XmlIgnore] public ItemChoiceType ItemElementName { get; set; }
        [XmlElement(DataType = "base64Binary")] public byte[] PdfDocument { get; set; }
    }

    // --- popis ulaznih računa ---
    [XmlType(AnonymousType = true, Namespace = Ns.InList)] public partial class GetB2BIncomingInvoiceListMsg { [XmlElement(Namespace = Ns.C)] public HeaderBuyerType HeaderBuyer { get; set; } public GetB2BIncomingInvoiceListMsgData Data { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.InList)] public partial class GetB2BIncomingInvoiceListMsgData { public GetB2BIncomingInvoiceListMsgDataB2BIncomingInvoiceList B2BIncomingInvoiceList { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.InList)] public partial class GetB2BIncomingInvoiceListMsgDataB2BIncomingInvoiceList { [XmlElement(Namespace = Ns.C)] public FilterType Filter { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.InList)]
    public partial class GetB2BIncomingInvoiceListAckMsg
    {
        [XmlElement("Error", typeof(ErrorType), Namespace = Ns.C)]
        [XmlElement("B2BIncomingInvoiceList", typeof(GetB2BIncomingInvoiceListAckMsgB2BIncomingInvoiceList))]
        public object Item { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.InList)] public partial class GetB2BIncomingInvoiceListAckMsgB2BIncomingInvoiceList { [XmlElement("B2BIncomingInvoice")] public GetB2BIncomingInvoiceListAckMsgB2BIncomingInvoiceListB2BIncomingInvoice[] B2BIncomingInvoice { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.InList)]
    public partial class GetB2BIncomingInvoiceListAckMsgB2BIncomingInvoiceListB2BIncomingInvoice
    {
        [XmlElement(DataType = "integer")] public string InvoiceID { get; set; }
        [XmlElement(Namespace = Ns.C)] public InvoiceStatusType InvoiceStatus { get; set; }
    }

    // --- promjena statusa ulaznog računa ---
    [XmlType(AnonymousType = true, Namespace = Ns.InStatus)] public partial class ChangeB2BIncomingInvoiceStatusMsg { [XmlElement(Namespace = Ns.C)] public HeaderBuyerType HeaderBuyer { get; set; } public ChangeB2BIncomingInvoiceStatusMsgData Data { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.InStatus)] public partial class ChangeB2BIncomingInvoiceStatusMsgData { public ChangeB2BIncomingInvoiceStatusMsgDataB2BIncomingInvoiceStatus B2BIncomingInvoiceStatus { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.InStatus)]
    public partial class ChangeB2BIncomingInvoiceStatusMsgDataB2BIncomingInvoiceStatus
    {
        [XmlElement(DataType = "integer")] public string InvoiceID { get; set; }
        [XmlElement(Namespace = Ns.C)] public InvoiceStatusType InvoiceStatus { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.InStatus)]
    public partial class ChangeB2BIncomingInvoiceStatusAckMsg
    {
        [XmlElement(Namespace = Ns.C)] public MessageAckType MessageAck { get; set; }
        [XmlElement(Namespace = Ns.C)] public ErrorType Error { get; set; }
    }

    // --- izlazni račun i popis izlaznih (poruke zahtjeva su u 014) ---
    [XmlType(AnonymousType = true, Namespace = Ns.OutInv)] public partial class GetB2BOutgoingInvoiceAckMsgB2BOutgoingInvoiceDataInterchangeMethod { }
    [XmlType(AnonymousType = true, Namespace = Ns.OutInv)]
    public partial class GetB2BOutgoingInvoiceAckMsgB2BOutgoingInvoiceOutgoingInvoiceEnvelope
    {
        [XmlElement("InvoiceEnvelope", typeof(byte[]), DataType = "base64Binary")]
        [XmlElement("CreditNoteEnvelope", typeof(byte[]), DataType = "base64Binary")]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item { get; set; }
        [XmlIgnore] public ItemChoiceType1 ItemElementName { get; set; }
        [XmlElement(DataType = "base64Binary")] public byte[] PdfDocument { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.OutList)] public partial class GetB2BOutgoingInvoiceListMsg { [XmlElement(Namespace = Ns.C)] public HeaderSupplierType HeaderSupplier { get; set; } public GetB2BOutgoingInvoiceListMsgData Data { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.OutList)] public partial class GetB2BOutgoingInvoiceListMsgData { public GetB2BOutgoingInvoiceListMsgDataB2BOutgoingInvoiceList B2BOutgoingInvoiceList { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.OutList)] public partial class GetB2BOutgoingInvoiceListMsgDataB2BOutgoingInvoiceList { [XmlElement("Filter", typeof(FilterType), Namespace = Ns.C)] public object Item { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.OutList)]
    public partial class GetB2BOutgoingInvoiceListAckMsg
    {
        [XmlElement("Error", typeof(ErrorType), Namespace = Ns.C)]
        [XmlElement("B2BOutgoingInvoiceList", typeof(GetB2BOutgoingInvoiceListAckMsgB2BOutgoingInvoiceList))]
        public object Item { get; set; }
    }
    [XmlType(AnonymousType = true, Namespace = Ns.OutList)] public partial class GetB2BOutgoingInvoiceListAckMsgB2BOutgoingInvoiceList { [XmlElement("B2BOutgoingInvoice")] public GetB2BOutgoingInvoiceListAckMsgB2BOutgoingInvoiceListB2BOutgoingInvoice[] B2BOutgoingInvoice { get; set; } }
    [XmlType(AnonymousType = true, Namespace = Ns.OutList)] public partial class GetB2BOutgoingInvoiceListAckMsgB2BOutgoingInvoiceListB2BOutgoingInvoiceDataInterchangeMethod { }

    // --- popis primatelja ---
    [XmlType(AnonymousType = true, Namespace = Ns.Receiver)] public partial class GetReceiverListAckMsgBusinessBranchReceiver { public string RegistrationName { get; set; } public string CompanyID { get; set; } }

    // --- WCF ugovor i klijent (poruke bez omotnice, kako ih šalje document/literal WSDL) ---
    [MessageContract(IsWrapped = false)] public class EchoZahtjev { [MessageBodyMember(Name = "EchoBuyerMsg", Namespace = Ns.Echo)] public EchoBuyerMsg Poruka; }
    [MessageContract(IsWrapped = false)] public class EchoOdgovor { [MessageBodyMember(Name = "EchoBuyerAckMsg", Namespace = Ns.Echo)] public EchoBuyerAckMsg Poruka; }
    [MessageContract(IsWrapped = false)] public class InInvZahtjev { [MessageBodyMember(Name = "GetB2BIncomingInvoiceMsg", Namespace = Ns.InInv)] public GetB2BIncomingInvoiceMsg Poruka; }
    [MessageContract(IsWrapped = false)] public class InInvOdgovor { [MessageBodyMember(Name = "GetB2BIncomingInvoiceAckMsg", Namespace = Ns.InInv)] public GetB2BIncomingInvoiceAckMsg Poruka; }
    [MessageContract(IsWrapped = false)] public class InListZahtjev { [MessageBodyMember(Name = "GetB2BIncomingInvoiceListMsg", Namespace = Ns.InList)] public GetB2BIncomingInvoiceListMsg Poruka; }
    [MessageContract(IsWrapped = false)] public class InListOdgovor { [MessageBodyMember(Name = "GetB2BIncomingInvoiceListAckMsg", Namespace = Ns.InList)] public GetB2BIncomingInvoiceListAckMsg Poruka; }
    [MessageContract(IsWrapped = false)] public class InStatusZahtjev { [MessageBodyMember(Name = "ChangeB2BIncomingInvoiceStatusMsg", Namespace = Ns.InStatus)] public ChangeB2BIncomingInvoiceStatusMsg Poruka; }
    [MessageContract(IsWrapped = false)] public class InStatusOdgovor { [MessageBodyMember(Name = "ChangeB2BIncomingInvoiceStatusAckMsg", Namespace = Ns.InStatus)] public ChangeB2BIncomingInvoiceStatusAckMsg Poruka; }
    [MessageContract(IsWrapped = false)] public class OutInvZahtjev { [MessageBodyMember(Name = "GetB2BOutgoingInvoiceMsg", Namespace = Ns.OutInv)] public GetB2BOutgoingInvoiceMsg Poruka; }
    [MessageContract(IsWrapped = false)] public class OutInvOdgovor { [MessageBodyMember(Name = "GetB2BOutgoingInvoiceAckMsg", Namespace = Ns.OutInv)] public GetB2BOutgoingInvoiceAckMsg Poruka; }
    [MessageContract(IsWrapped = false)] public class OutListZahtjev { [MessageBodyMember(Name = "GetB2BOutgoingInvoiceListMsg", Namespace = Ns.OutList)] public GetB2BOutgoingInvoiceListMsg Poruka; }
    [MessageContract(IsWrapped = false)] public class OutListOdgovor { [MessageBodyMember(Name = "GetB2BOutgoingInvoiceListAckMsg", Namespace = Ns.OutList)] public GetB2BOutgoingInvoiceListAckMsg Poruka; }
    [MessageContract(IsWrapped = false)] public class ReceiverZahtjev { [MessageBodyMember(Name = "GetReceiverListMsg", Namespace = Ns.Receiver)] public GetReceiverListMsg Poruka; }
    [MessageContract(IsWrapped = false)] public class ReceiverOdgovor { [MessageBodyMember(Name = "GetReceiverListAckMsg", Namespace = Ns.Receiver)] public GetReceiverListAckMsg Poruka; }

    [ServiceContract(Namespace = "http://fina.hr/eracun/b2b/ws/v0.1", ConfigurationName = "B2BFinaInvoiceWS.FinaInvoiceB2BPortType", ProtectionLevel = System.Net.Security.ProtectionLevel.Sign)]
    public interface FinaInvoiceB2BPortType
    {
        [OperationContract(Action = "http://fina.hr/eracun/b2b/Echo", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)] EchoOdgovor echo(EchoZahtjev z);
        [OperationContract(Action = "http://fina.hr/eracun/b2b/GetB2BIncomingInvoice", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)] InInvOdgovor getB2BIncomingInvoice(InInvZahtjev z);
        [OperationContract(Action = "http://fina.hr/eracun/b2b/GetB2BIncomingInvoiceList", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)] InListOdgovor getB2BIncomingInvoiceList(InListZahtjev z);
        [OperationContract(Action = "http://fina.hr/eracun/b2b/ChangeB2BIncomingInvoiceStatus", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)] InStatusOdgovor changeB2BIncomingInvoiceStatus(InStatusZahtjev z);
        [OperationContract(Action = "http://fina.hr/eracun/b2b/GetB2BOutgoingInvoice", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)] OutInvOdgovor getB2BOutgoingInvoice(OutInvZahtjev z);
        [OperationContract(Action = "http://fina.hr/eracun/b2b/GetB2BOutgoingInvoiceList", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)] OutListOdgovor getB2BOutgoingInvoiceList(OutListZahtjev z);
        [OperationContract(Action = "http://fina.hr/eracun/b2b/GetReceiverList", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)] ReceiverOdgovor getReceiverList(ReceiverZahtjev z);
    }

    public class FinaInvoiceB2BPortTypeClient : ClientBase<FinaInvoiceB2BPortType>
    {
        /// <summary>
        /// This stub client has only the constructor that takes a binding and an address, so both
        /// must be built in code. A client made by svcutil also has constructors that read the
        /// endpoint from configuration under the contract's ConfigurationName.
        /// </summary>
        public FinaInvoiceB2BPortTypeClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        public EchoBuyerAckMsg echo(EchoBuyerMsg m) => Channel.echo(new EchoZahtjev { Poruka = m }).Poruka;
        public GetB2BIncomingInvoiceAckMsg getB2BIncomingInvoice(GetB2BIncomingInvoiceMsg m) => Channel.getB2BIncomingInvoice(new InInvZahtjev { Poruka = m }).Poruka;
        public GetB2BIncomingInvoiceListAckMsg getB2BIncomingInvoiceList(GetB2BIncomingInvoiceListMsg m) => Channel.getB2BIncomingInvoiceList(new InListZahtjev { Poruka = m }).Poruka;
        public ChangeB2BIncomingInvoiceStatusAckMsg changeB2BIncomingInvoiceStatus(ChangeB2BIncomingInvoiceStatusMsg m) => Channel.changeB2BIncomingInvoiceStatus(new InStatusZahtjev { Poruka = m }).Poruka;
        public GetB2BOutgoingInvoiceAckMsg getB2BOutgoingInvoice(GetB2BOutgoingInvoiceMsg m) => Channel.getB2BOutgoingInvoice(new OutInvZahtjev { Poruka = m }).Poruka;
        public GetB2BOutgoingInvoiceListAckMsg getB2BOutgoingInvoiceList(GetB2BOutgoingInvoiceListMsg m) => Channel.getB2BOutgoingInvoiceList(new OutListZahtjev { Poruka = m }).Poruka;
        public GetReceiverListAckMsg getReceiverList(GetReceiverListMsg m) => Channel.getReceiverList(new ReceiverZahtjev { Poruka = m }).Poruka;
    }
}
