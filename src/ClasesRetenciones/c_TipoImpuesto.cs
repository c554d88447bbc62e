using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace MiteRia.ClasesRetenciones
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.sat.gob.mx/esquemas/retencionpago/1/catalogos")]
    public enum c_TipoImpuesto {
        
        [XmlEnumAttribute("01")]
        Item01,
        
        [XmlEnumAttribute("02")]
        Item02,
        
        [XmlEnumAttribute("03")]
        Item03,
    }
}
