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
    public partial class ServiciosPlataformasTecnologicasDetallesDelServicioComisionDelServicio {
        
        private decimal baseField;
        
        private bool baseFieldSpecified;
        
        private decimal porcentajeField;
        
        private bool porcentajeFieldSpecified;
        
        private decimal importeField;
        
        [XmlAttributeAttribute()]
        public decimal Base {
            get {
                return this.baseField;
            }
            set {
                this.baseField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool BaseSpecified {
            get {
                return this.baseFieldSpecified;
            }
            set {
                this.baseFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal Porcentaje {
            get {
                return this.porcentajeField;
            }
            set {
                this.porcentajeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool PorcentajeSpecified {
            get {
                return this.porcentajeFieldSpecified;
            }
            set {
                this.porcentajeFieldSpecified = value;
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
