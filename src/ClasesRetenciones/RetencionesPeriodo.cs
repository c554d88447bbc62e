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
    public partial class RetencionesPeriodo {
        
        private int mesIniField;
        
        private int mesFinField;
        
        private int ejercField;
        
        [XmlAttributeAttribute()]
        public int MesIni {
            get {
                return this.mesIniField;
            }
            set {
                this.mesIniField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int MesFin {
            get {
                return this.mesFinField;
            }
            set {
                this.mesFinField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int Ejerc {
            get {
                return this.ejercField;
            }
            set {
                this.ejercField = value;
            }
        }
    }
}
