using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace MiteRia.Complementos.Detallista131
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/detallista")]
    public enum detallistaPaymentTermsPaymentTermsEvent {
        
        DATE_OF_INVOICE,

        EFFECTIVE_DATE,
    }
}
