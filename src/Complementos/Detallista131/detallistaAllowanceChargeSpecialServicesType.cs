using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace MiteRia.Complementos.Detallista131
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/detallista")]
    public enum detallistaAllowanceChargeSpecialServicesType {
        
        AA,
        
        AJ,
        
        ADO,
        
        ADT,
        
        ADS,
        
        ABZ,
        
        DA,
        
        EAA,
        
        EAB,
        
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
        
        TZ,
        
        ZZZ,
        
        VAB,
        
        UM,
        
        DI,
        
        CAC,
        
        COD,
        
        [XmlEnumAttribute("EAB")]
        EABAlternate,
        
        FC,
        
        FI,
        
        HD,
        
        QD,
    }
}
