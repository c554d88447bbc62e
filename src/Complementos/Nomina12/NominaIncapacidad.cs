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
    public partial class NominaIncapacidad {
        
        private int diasIncapacidadField;
        
        private string tipoIncapacidadField;
        
        private decimal importeMonetarioField;
        
        private bool importeMonetarioFieldSpecified;
        
        [XmlAttributeAttribute()]
        public int DiasIncapacidad {
            get {
                return this.diasIncapacidadField;
            }
            set {
                this.diasIncapacidadField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string TipoIncapacidad {
            get {
                return this.tipoIncapacidadField;
            }
            set {
                this.tipoIncapacidadField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal ImporteMonetario {
            get {
                return this.importeMonetarioField;
            }
            set {
                this.importeMonetarioField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ImporteMonetarioSpecified {
            get {
                return this.importeMonetarioFieldSpecified;
            }
            set {
                this.importeMonetarioFieldSpecified = value;
            }
        }
    }
}
