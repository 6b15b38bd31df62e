// Stand-in for the rest of FINA's generated B2G e-invoice (PKI) WCF proxy (svcutil output of the B2G WSDL,
// namespace http://fina.hr/eracun/b2g/ws/pki/v0.1), of which 041_B2GSendInvoicePKIWebService holds only the
// service interface eRacunB2GPortType: the request/response message contracts that interface names. The bodies of
// the send and status messages, which SendInvoiceClient and GetOutgoingInvoiceStatusClient (041) fill and read, are in
// PorukeSlanja.cs; echo and getReceiverList keep empty bodies, as nothing in the repository calls them.
namespace B2GSendInvoicePKIClient.B2GSendInvoicePKIWebService
{
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)] public partial class echoRequest { }
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)] public partial class echoResponse { }
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)] public partial class sendB2GOutgoingInvoiceRequest { }
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)] public partial class sendB2GOutgoingInvoiceResponse { }
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)] public partial class getB2GOutgoingInvoiceStatusRequest { }
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)] public partial class getB2GOutgoingInvoiceStatusResponse { }
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)] public partial class getReceiverListRequest { }
    [System.ServiceModel.MessageContractAttribute(IsWrapped = false)] public partial class getReceiverListResponse { }
}
