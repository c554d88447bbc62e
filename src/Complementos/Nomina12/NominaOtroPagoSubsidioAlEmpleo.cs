using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace MiteRia.Complementos.Nomina12
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/nomina12")]
    public partial class NominaOtroPagoSubsidioAlEmpleo {
        
        private decimal subsidioCausadoField;
        
        [XmlAttributeAttribute()]
        public decimal SubsidioCausado {
            get {
                return this.subsidioCausadoField;
            }
            set {
                this.subsidioCausadoField = value;
            }
        }
    }
}
