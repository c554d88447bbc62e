using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace MiteRia.Complementos.Detallista131
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/detallista")]
    public enum detallistaTotalAllowanceChargeSpecialServicesType {
        
        AA,
        
        ADS,
        
        ADO,
        
        ABZ,
        
        DA,
        
        EAA,
        
        PI,
        
        TAE,
        
        SAB,
        
        RAA,
        
        PAD,
        
        FG,
        
        FA,
        
        TD,
        
        TS,
        
        TX,
        
        ZZZ,
        
        VAB,
        
        UM,
        
        DI,
        
        ADT,
        
        AJ,
        
        CAC,
        
        COD,
        
        EAB,
        
        FC,
        
        FI,
        
        HD,
        
        QD,
    }
}
