using System.CodeDom.Compiler;
using System.ServiceModel;

namespace MiteRia.srvBraladorCancelacion2018
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace="http://service.bralador.cancelacion/", ConfigurationName="srvBraladorCancelacion2018.Cancelacion")]
    public interface Cancelacion
    {
        [FaultContract(typeof(braladorServiceFault), Action="http://service.bralador.cancelacion/Cancelacion/peticionesPendientes/Fault/BraladorException", Name="BraladorException")]
        [OperationContract(Action="http://service.bralador.cancelacion/Cancelacion/peticionesPendientesRequest", ReplyAction="http://service.bralador.cancelacion/Cancelacion/peticionesPendientesResponse")]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: MessageParameter(Name="return")]
        peticionesPendientesResponse peticionesPendientes(peticionesPendientesRequest request);
        
        [FaultContract(typeof(braladorServiceFault), Action="http://service.bralador.cancelacion/Cancelacion/procesarRespuesta/Fault/BraladorException", Name="BraladorException")]
        [OperationContract(Action="http://service.bralador.cancelacion/Cancelacion/procesarRespuestaRequest", ReplyAction="http://service.bralador.cancelacion/Cancelacion/procesarRespuestaResponse")]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: MessageParameter(Name="return")]
        procesarRespuestaResponse procesarRespuesta(procesarRespuestaRequest request);
        
        [FaultContract(typeof(braladorServiceFault), Action="http://service.bralador.cancelacion/Cancelacion/cfdiRelacionado/Fault/BraladorException", Name="BraladorException")]
        [OperationContract(Action="http://service.bralador.cancelacion/Cancelacion/cfdiRelacionadoRequest", ReplyAction="http://service.bralador.cancelacion/Cancelacion/cfdiRelacionadoResponse")]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: MessageParameter(Name="return")]
        cfdiRelacionadoResponse cfdiRelacionado(cfdiRelacionadoRequest request);
        
        [FaultContract(typeof(braladorServiceFault), Action="http://service.bralador.cancelacion/Cancelacion/consultaSATCFDI/Fault/BraladorException", Name="BraladorException")]
        [OperationContract(Action="http://service.bralador.cancelacion/Cancelacion/consultaSATCFDIRequest", ReplyAction="http://service.bralador.cancelacion/Cancelacion/consultaSATCFDIResponse")]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: MessageParameter(Name="return")]
        consultaSATCFDIResponse consultaSATCFDI(consultaSATCFDIRequest request);
        
        [FaultContract(typeof(braladorServiceFault), Action="http://service.bralador.cancelacion/Cancelacion/cancelaCFDI/Fault/BraladorException", Name="BraladorException")]
        [OperationContract(Action="http://service.bralador.cancelacion/Cancelacion/cancelaCFDIRequest", ReplyAction="http://service.bralador.cancelacion/Cancelacion/cancelaCFDIResponse")]
        [XmlSerializerFormat(SupportFaults=true)]
        [return: MessageParameter(Name="return")]
        cancelaCFDIResponse cancelaCFDI(cancelaCFDIRequest request);
    }
}
