using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace MiteRia.ClasesRetenciones
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/retencionpago/1")]
    public partial class RetencionesReceptorNacional {
        
        private string rFCRecepField;
        
        private string nomDenRazSocRField;
        
        private string cURPRField;
        
        [XmlAttributeAttribute()]
        public string RFCRecep {
            get {
                return this.rFCRecepField;
            }
            set {
                this.rFCRecepField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string NomDenRazSocR {
            get {
                return this.nomDenRazSocRField;
            }
            set {
                this.nomDenRazSocRField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string CURPR {
            get {
                return this.cURPRField;
            }
            set {
                this.cURPRField = value;
            }
        }
    }
}
