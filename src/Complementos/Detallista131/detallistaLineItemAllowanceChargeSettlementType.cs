using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace MiteRia.Complementos.Detallista131
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/detallista")]
    public enum detallistaLineItemAllowanceChargeSettlementType {
        
        OFF_INVOICE,
        
        CHARGE_TO_BE_PAID_BY_VENDOR,
        
        CHARGE_TO_BE_PAID_BY_CUSTOMER,
    }
}
