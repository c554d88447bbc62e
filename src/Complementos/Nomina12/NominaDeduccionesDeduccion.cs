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
    public partial class NominaDeduccionesDeduccion {
        
        private string tipoDeduccionField;
        
        private string claveField;
        
        private string conceptoField;
        
        private decimal importeField;
        
        [XmlAttributeAttribute()]
        public string TipoDeduccion {
            get {
                return this.tipoDeduccionField;
            }
            set {
                this.tipoDeduccionField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Clave {
            get {
                return this.claveField;
            }
            set {
                this.claveField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Concepto {
            get {
                return this.conceptoField;
            }
            set {
                this.conceptoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal Importe {
            get {
                return this.importeField;
            }
            set {
                this.importeField = value;
            }
        }
    }
}
