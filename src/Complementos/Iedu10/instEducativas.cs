using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace MiteRia.Complementos.Iedu10
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/iedu")]
    [XmlRootAttribute(Namespace="http://www.sat.gob.mx/iedu", IsNullable=false)]
    public partial class instEducativas {
        
        private string versionField;
        
        private string nombreAlumnoField;
        
        private string cURPField;
        
        private instEducativasNivelEducativo nivelEducativoField;
        
        private string autRVOEField;
        
        private string rfcPagoField;
        
        public instEducativas() {
            this.versionField = "1.0";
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
        public string nombreAlumno {
            get {
                return this.nombreAlumnoField;
            }
            set {
                this.nombreAlumnoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string CURP {
            get {
                return this.cURPField;
            }
            set {
                this.cURPField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public instEducativasNivelEducativo nivelEducativo {
            get {
                return this.nivelEducativoField;
            }
            set {
                this.nivelEducativoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string autRVOE {
            get {
                return this.autRVOEField;
            }
            set {
                this.autRVOEField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string rfcPago {
            get {
                return this.rfcPagoField;
            }
            set {
                this.rfcPagoField = value;
            }
        }
    }
}
