using System.CodeDom.Compiler;
using System.ServiceModel;

namespace MiteRia.srvBraladorTimbradorRetenciones
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "srvBraladorTimbradorRetenciones.BRALADOR", Namespace = "http://MApeados/")]
    public interface BRALADOR
    {
        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/cancelaRetencion/Fault/BraladorException")]
        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/cancelaRetencionResponse", Action = "http://MApeados/BRALADOR/cancelaRetencionRequest")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "return")]
        cancelaRetencionResponse cancelaRetencion(cancelaRetencionRequest request);

        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/getTimbrePorHashResponse", Action = "http://MApeados/BRALADOR/getTimbrePorHashRequest")]
        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/getTimbrePorHash/Fault/BraladorException")]
        [return: MessageParameter(Name = "return")]
        getTimbrePorHashResponse getTimbrePorHash(getTimbrePorHashRequest request);

        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/getRetencion/Fault/BraladorException")]
        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/getRetencionResponse", Action = "http://MApeados/BRALADOR/getRetencionRequest")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "return")]
        getRetencionResponse getRetencion(getRetencionRequest request);

        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/getTimbreRetencionesResponse", Action = "http://MApeados/BRALADOR/getTimbreRetencionesRequest")]
        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/getTimbreRetenciones/Fault/BraladorException")]
        [XmlSerializerFormat(SupportFaults = true)]
        [return: MessageParameter(Name = "return")]
        getTimbreRetencionesResponse getTimbreRetenciones(getTimbreRetencionesRequest request);

        [XmlSerializerFormat(SupportFaults = true)]
        [OperationContract(ReplyAction = "http://MApeados/BRALADOR/getCancelacionPorSeguimientoResponse", Action = "http://MApeados/BRALADOR/getCancelacionPorSeguimientoRequest")]
        [FaultContract(typeof(BraladorException), Name = "BraladorException", Action = "http://MApeados/BRALADOR/getCancelacionPorSeguimiento/Fault/BraladorException")]
        [return: MessageParameter(Name = "return")]
        getCancelacionPorSeguimientoResponse getCancelacionPorSeguimiento(getCancelacionPorSeguimientoRequest request);
    }
}
