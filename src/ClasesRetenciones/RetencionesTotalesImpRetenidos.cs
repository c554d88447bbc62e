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
    public partial class RetencionesTotalesImpRetenidos {
        
        private decimal baseRetField;
        
        private bool baseRetFieldSpecified;
        
        private RetencionesTotalesImpRetenidosImpuesto impuestoField;
        
        private bool impuestoFieldSpecified;
        
        private decimal montoRetField;
        
        private RetencionesTotalesImpRetenidosTipoPagoRet tipoPagoRetField;
        
        [XmlAttributeAttribute()]
        public decimal BaseRet {
            get {
                return this.baseRetField;
            }
            set {
                this.baseRetField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool BaseRetSpecified {
            get {
                return this.baseRetFieldSpecified;
            }
            set {
                this.baseRetFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public RetencionesTotalesImpRetenidosImpuesto Impuesto {
            get {
                return this.impuestoField;
            }
            set {
                this.impuestoField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ImpuestoSpecified {
            get {
                return this.impuestoFieldSpecified;
            }
            set {
                this.impuestoFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal montoRet {
            get {
                return this.montoRetField;
            }
            set {
                this.montoRetField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public RetencionesTotalesImpRetenidosTipoPagoRet TipoPagoRet {
            get {
                return this.tipoPagoRetField;
            }
            set {
                this.tipoPagoRetField = value;
            }
        }
    }
}
