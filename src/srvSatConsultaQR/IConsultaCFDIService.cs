using System.CodeDom.Compiler;
using System.ServiceModel;

namespace MiteRia.srvSatConsultaQR
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName="srvSatConsultaQR.IConsultaCFDIService")]
    public interface IConsultaCFDIService
    {
        [OperationContract(Action="http://tempuri.org/IConsultaCFDIService/Consulta", ReplyAction="http://tempuri.org/IConsultaCFDIService/ConsultaResponse")]
        Acuse Consulta(string expresionImpresa);
    }
}
