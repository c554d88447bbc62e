using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace MiteRia.Complementos.Iedu10
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/iedu")]
    public enum instEducativasNivelEducativo {
        
        Preescolar,
        
        Primaria,
        
        Secundaria,
        
        [XmlEnumAttribute("Profesional técnico")]
        Profesionaltécnico,
        
        [XmlEnumAttribute("Bachillerato o su equivalente")]
        Bachilleratoosuequivalente,
    }
}
