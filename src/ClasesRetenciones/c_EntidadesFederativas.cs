using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace MiteRia.ClasesRetenciones
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.sat.gob.mx/esquemas/retencionpago/1/catalogos")]
    public enum c_EntidadesFederativas {
        
        [XmlEnumAttribute("01")]
        Item01,
        
        [XmlEnumAttribute("02")]
        Item02,
        
        [XmlEnumAttribute("03")]
        Item03,
        
        [XmlEnumAttribute("04")]
        Item04,
        
        [XmlEnumAttribute("05")]
        Item05,
        
        [XmlEnumAttribute("06")]
        Item06,
        
        [XmlEnumAttribute("07")]
        Item07,
        
        [XmlEnumAttribute("08")]
        Item08,
        
        [XmlEnumAttribute("09")]
        Item09,
        
        [XmlEnumAttribute("10")]
        Item10,
        
        [XmlEnumAttribute("11")]
        Item11,
        
        [XmlEnumAttribute("12")]
        Item12,
        
        [XmlEnumAttribute("13")]
        Item13,
        
        [XmlEnumAttribute("14")]
        Item14,
        
        [XmlEnumAttribute("15")]
        Item15,
        
        [XmlEnumAttribute("16")]
        Item16,
        
        [XmlEnumAttribute("17")]
        Item17,
        
        [XmlEnumAttribute("18")]
        Item18,
        
        [XmlEnumAttribute("19")]
        Item19,
        
        [XmlEnumAttribute("20")]
        Item20,
        
        [XmlEnumAttribute("21")]
        Item21,
        
        [XmlEnumAttribute("22")]
        Item22,
        
        [XmlEnumAttribute("23")]
        Item23,
        
        [XmlEnumAttribute("24")]
        Item24,
        
        [XmlEnumAttribute("25")]
        Item25,
        
        [XmlEnumAttribute("26")]
        Item26,
        
        [XmlEnumAttribute("27")]
        Item27,
        
        [XmlEnumAttribute("28")]
        Item28,
        
        [XmlEnumAttribute("29")]
        Item29,
        
        [XmlEnumAttribute("30")]
        Item30,
        
        [XmlEnumAttribute("31")]
        Item31,
        
        [XmlEnumAttribute("32")]
        Item32,
    }
}
