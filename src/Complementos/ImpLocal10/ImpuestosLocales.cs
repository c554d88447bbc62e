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
    [XmlRootAttribute(Namespace="http://www.sat.gob.mx/implocal", IsNullable=false)]
    public partial class ImpuestosLocales {
        
        private ImpuestosLocalesRetencionesLocales[] retencionesLocalesField;
        
        private ImpuestosLocalesTrasladosLocales[] trasladosLocalesField;
        
        private string versionField;
        
        private decimal totaldeRetencionesField;
        
        private decimal totaldeTrasladosField;
        
        public ImpuestosLocales() {
            this.versionField = "1.0";
        }
        
        [XmlElementAttribute("RetencionesLocales")]
        public ImpuestosLocalesRetencionesLocales[] RetencionesLocales {
            get {
                return this.retencionesLocalesField;
            }
            set {
                this.retencionesLocalesField = value;
            }
        }
        
        [XmlElementAttribute("TrasladosLocales")]
        public ImpuestosLocalesTrasladosLocales[] TrasladosLocales {
            get {
                return this.trasladosLocalesField;
            }
            set {
                this.trasladosLocalesField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal TotaldeRetenciones {
            get {
                return this.totaldeRetencionesField;
            }
            set {
                this.totaldeRetencionesField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal TotaldeTraslados {
            get {
                return this.totaldeTrasladosField;
            }
            set {
                this.totaldeTrasladosField = value;
            }
        }
    }
}
