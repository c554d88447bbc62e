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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/retencionpago/1/PlataformasTecnologicas10")]
    public partial class ServiciosPlataformasTecnologicasDetallesDelServicioImpuestosTrasladadosdelServicio {
        
        private decimal baseField;
        
        private c_TipoImpuesto impuestoField;
        
        private string tipoFactorField;
        
        private decimal tasaCuotaField;
        
        private decimal importeField;
        
        public ServiciosPlataformasTecnologicasDetallesDelServicioImpuestosTrasladadosdelServicio() {
            this.tipoFactorField = "Tasa";
        }
        
        [XmlAttributeAttribute()]
        public decimal Base {
            get {
                return this.baseField;
            }
            set {
                this.baseField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public c_TipoImpuesto Impuesto {
            get {
                return this.impuestoField;
            }
            set {
                this.impuestoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string TipoFactor {
            get {
                return this.tipoFactorField;
            }
            set {
                this.tipoFactorField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal TasaCuota {
            get {
                return this.tasaCuotaField;
            }
            set {
                this.tasaCuotaField = value;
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
