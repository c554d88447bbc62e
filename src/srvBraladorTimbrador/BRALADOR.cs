using System.CodeDom.Compiler;
using System.ServiceModel;

namespace MiteRia.srvBraladorTimbrador
{
    [ServiceContract(ConfigurationName = "srvBraladorTimbrador.BRALADOR", Namespace = "http://MApeados/")]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public interface BRALADOR
    {
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/cancelaCFDISectorPrimarioResponse", Action = "http://MApeados/BRALADOR/cancelaCFDISectorPrimarioRequest")]
        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/cancelaCFDISectorPrimario/Fault/BraladorException")]
        [return: MessageParameter(Name = "return")]
        cancelaCFDISectorPrimarioResponse cancelaCFDISectorPrimario(cancelaCFDISectorPrimarioRequest request);

        [XmlSerializerFormat(SupportFaults = true)]
        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/cancelaCFDI/Fault/BraladorException")]
        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/cancelaCFDIResponse", Action = "http://MApeados/BRALADOR/cancelaCFDIRequest")]
        [return: MessageParameter(Name = "return")]
        cancelaCFDIResponse cancelaCFDI(cancelaCFDIRequest request);

        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/cancelaCFDISignature/Fault/BraladorException")]
        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/cancelaCFDISignatureResponse", Action = "http://MApeados/BRALADOR/cancelaCFDISignatureRequest")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "return")]
        cancelaCFDISignatureResponse cancelaCFDISignature(cancelaCFDISignatureRequest request);

        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/getXML/Fault/BraladorException")]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/getXMLResponse", Action = "http://MApeados/BRALADOR/getXMLRequest")]
        [return: MessageParameter(Name = "return")]
        getXMLResponse getXML(getXMLRequest request);

        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/getXMLProceso/Fault/BraladorException")]
        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/getXMLProcesoResponse", Action = "http://MApeados/BRALADOR/getXMLProcesoRequest")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "return")]
        getXMLProcesoResponse getXMLProceso(getXMLProcesoRequest request);

        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/getCFDI/Fault/BraladorException")]
        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/getCFDIResponse", Action = "http://MApeados/BRALADOR/getCFDIRequest")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "return")]
        getCFDIResponse getCFDI(getCFDIRequest request);

        [XmlSerializerFormat(SupportFaults = true)]
        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/getCFDIProcesa/Fault/BraladorException")]
        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/getCFDIProcesaResponse", Action = "http://MApeados/BRALADOR/getCFDIProcesaRequest")]
        [return: MessageParameter(Name = "return")]
        getCFDIProcesaResponse getCFDIProcesa(getCFDIProcesaRequest request);

        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/getCFDISign/Fault/BraladorException")]
        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/getCFDISignResponse", Action = "http://MApeados/BRALADOR/getCFDISignRequest")]
        [return: MessageParameter(Name = "return")]
        getCFDISignResponse getCFDISign(getCFDISignRequest request);

        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/getTimbreCFDIResponse", Action = "http://MApeados/BRALADOR/getTimbreCFDIRequest")]
        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/getTimbreCFDI/Fault/BraladorException")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "return")]
        getTimbreCFDIResponse getTimbreCFDI(getTimbreCFDIRequest request);

        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/CambiaPasswordResponse", Action = "http://MApeados/BRALADOR/CambiaPasswordRequest")]
        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/CambiaPassword/Fault/BraladorException")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "return")]
        CambiaPasswordResponse CambiaPassword(CambiaPasswordRequest request);
    }
}
