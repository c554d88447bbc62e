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
    public partial class NominaReceptorSubContratacion {
        
        private string rfcLaboraField;
        
        private decimal porcentajeTiempoField;
        
        [XmlAttributeAttribute()]
        public string RfcLabora {
            get {
                return this.rfcLaboraField;
            }
            set {
                this.rfcLaboraField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal PorcentajeTiempo {
            get {
                return this.porcentajeTiempoField;
            }
            set {
                this.porcentajeTiempoField = value;
            }
        }
    }
}
