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
    public partial class ImpuestosLocalesTrasladosLocales {
        
        private string impLocTrasladadoField;
        
        private decimal tasadeTrasladoField;
        
        private decimal importeField;
        
        [XmlAttributeAttribute()]
        public string ImpLocTrasladado {
            get {
                return this.impLocTrasladadoField;
            }
            set {
                this.impLocTrasladadoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal TasadeTraslado {
            get {
                return this.tasadeTrasladoField;
            }
            set {
                this.tasadeTrasladoField = value;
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
