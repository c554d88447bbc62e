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
    public partial class NominaEmisorEntidadSNCF {
        
        private string origenRecursoField;
        
        private decimal montoRecursoPropioField;
        
        private bool montoRecursoPropioFieldSpecified;
        
        [XmlAttributeAttribute()]
        public string OrigenRecurso {
            get {
                return this.origenRecursoField;
            }
            set {
                this.origenRecursoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal MontoRecursoPropio {
            get {
                return this.montoRecursoPropioField;
            }
            set {
                this.montoRecursoPropioField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool MontoRecursoPropioSpecified {
            get {
                return this.montoRecursoPropioFieldSpecified;
            }
            set {
                this.montoRecursoPropioFieldSpecified = value;
            }
        }
    }
}
