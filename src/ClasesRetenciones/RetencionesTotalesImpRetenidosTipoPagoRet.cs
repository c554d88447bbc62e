using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace MiteRia.ClasesRetenciones
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/retencionpago/1")]
    public enum RetencionesTotalesImpRetenidosTipoPagoRet {
        
        [XmlEnumAttribute("Pago definitivo")]
        Pagodefinitivo,
        
        [XmlEnumAttribute("Pago provisional")]
        Pagoprovisional,
    }
}
