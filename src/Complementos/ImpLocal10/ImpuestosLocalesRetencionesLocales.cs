using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace MiteRia.Complementos.ImpLocal10
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/implocal")]
    public partial class ImpuestosLocalesRetencionesLocales {
        
        private string impLocRetenidoField;
        
        private decimal tasadeRetencionField;
        
        private decimal importeField;
        
        [XmlAttributeAttribute()]
        public string ImpLocRetenido {
            get {
                return this.impLocRetenidoField;
            }
            set {
                this.impLocRetenidoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal TasadeRetencion {
            get {
                return this.tasadeRetencionField;
            }
            set {
                this.tasadeRetencionField = value;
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
