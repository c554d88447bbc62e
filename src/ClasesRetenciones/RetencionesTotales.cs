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
    public partial class RetencionesTotales {
        
        private RetencionesTotalesImpRetenidos[] impRetenidosField;
        
        private decimal montoTotOperacionField;
        
        private decimal montoTotGravField;
        
        private decimal montoTotExentField;
        
        private decimal montoTotRetField;
        
        [XmlElementAttribute("ImpRetenidos")]
        public RetencionesTotalesImpRetenidos[] ImpRetenidos {
            get {
                return this.impRetenidosField;
            }
            set {
                this.impRetenidosField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal montoTotOperacion {
            get {
                return this.montoTotOperacionField;
            }
            set {
                this.montoTotOperacionField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal montoTotGrav {
            get {
                return this.montoTotGravField;
            }
            set {
                this.montoTotGravField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal montoTotExent {
            get {
                return this.montoTotExentField;
            }
            set {
                this.montoTotExentField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal montoTotRet {
            get {
                return this.montoTotRetField;
            }
            set {
                this.montoTotRetField = value;
            }
        }
    }
}
