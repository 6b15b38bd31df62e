namespace B2GSendInvoicePKIClient.B2GSendInvoicePKIWebService {


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://fina.hr/eracun/b2g/ws/pki/v0.1", ConfigurationName="B2GSendInvoicePKIWebService.eRacunB2GPortType")]
    public interface eRacunB2GPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fina.hr/eracun/b2g/Echo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        echoResponse echo(echoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fina.hr/eracun/b2g/SendB2GOutgoingInvoice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        sendB2GOutgoingInvoiceResponse sendB2GOutgoingInvoice(sendB2GOutgoingInvoiceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fina.hr/eracun/b2g/GetB2GOutgoingInvoiceStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getB2GOutgoingInvoiceStatusResponse getB2GOutgoingInvoiceStatus(getB2GOutgoingInvoiceStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fina.hr/eracun/b2g/GetReceiverList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        getReceiverListResponse getReceiverList(getReceiverListRequest request);
    }

}
