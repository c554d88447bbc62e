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
    public partial class RetencionesEmisor {
        
        private string rFCEmisorField;
        
        private string nomDenRazSocEField;
        
        private string cURPEField;
        
        [XmlAttributeAttribute()]
        public string RFCEmisor {
            get {
                return this.rFCEmisorField;
            }
            set {
                this.rFCEmisorField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string NomDenRazSocE {
            get {
                return this.nomDenRazSocEField;
            }
            set {
                this.nomDenRazSocEField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string CURPE {
            get {
                return this.cURPEField;
            }
            set {
                this.cURPEField = value;
            }
        }
    }
}
