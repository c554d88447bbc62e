using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace MiteRia.Complementos.Detallista131
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/detallista")]
    public enum detallistaRequestForPaymentIdentificationEntityType {
        
        INVOICE,
        
        DEBIT_NOTE,
        
        CREDIT_NOTE,
        
        LEASE_RECEIPT,
        
        HONORARY_RECEIPT,
        
        PARTIAL_INVOICE,
        
        TRANSPORT_DOCUMENT,
        
        AUTO_INVOICE,
    }
}
