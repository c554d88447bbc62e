using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace MiteRia.srvBraladorCancelacion2018
{
    [Serializable]
    [XmlType(Namespace = "http://service.bralador.cancelacion/")]
    [GeneratedCode("System.Xml", "4.7.3056.0")]
    public enum respuesta
    {
        Aceptacion = 0,
        Rechazo = 1,
    }
}
