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
    [XmlRootAttribute(Namespace="http://www.sat.gob.mx/esquemas/retencionpago/1/PlataformasTecnologicas10", IsNullable=false)]
    public partial class ServiciosPlataformasTecnologicas {
        
        private ServiciosPlataformasTecnologicasDetallesDelServicio[] serviciosField;
        
        private string versionField;
        
        private string periodicidadField;
        
        private string numServField;
        
        private decimal monTotServSIVAField;
        
        private decimal totalIVATrasladadoField;
        
        private decimal totalIVARetenidoField;
        
        private decimal totalISRRetenidoField;
        
        private decimal difIVAEntregadoPrestServField;
        
        private decimal monTotalporUsoPlataformaField;
        
        private decimal monTotalContribucionGubernamentalField;
        
        private bool monTotalContribucionGubernamentalFieldSpecified;
        
        public ServiciosPlataformasTecnologicas() {
            this.versionField = "1.0";
        }
        
        [XmlArrayItemAttribute("DetallesDelServicio", IsNullable=false)]
        public ServiciosPlataformasTecnologicasDetallesDelServicio[] Servicios {
            get {
                return this.serviciosField;
            }
            set {
                this.serviciosField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Periodicidad {
            get {
                return this.periodicidadField;
            }
            set {
                this.periodicidadField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string NumServ {
            get {
                return this.numServField;
            }
            set {
                this.numServField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal MonTotServSIVA {
            get {
                return this.monTotServSIVAField;
            }
            set {
                this.monTotServSIVAField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal TotalIVATrasladado {
            get {
                return this.totalIVATrasladadoField;
            }
            set {
                this.totalIVATrasladadoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal TotalIVARetenido {
            get {
                return this.totalIVARetenidoField;
            }
            set {
                this.totalIVARetenidoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal TotalISRRetenido {
            get {
                return this.totalISRRetenidoField;
            }
            set {
                this.totalISRRetenidoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal DifIVAEntregadoPrestServ {
            get {
                return this.difIVAEntregadoPrestServField;
            }
            set {
                this.difIVAEntregadoPrestServField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal MonTotalporUsoPlataforma {
            get {
                return this.monTotalporUsoPlataformaField;
            }
            set {
                this.monTotalporUsoPlataformaField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal MonTotalContribucionGubernamental {
            get {
                return this.monTotalContribucionGubernamentalField;
            }
            set {
                this.monTotalContribucionGubernamentalField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool MonTotalContribucionGubernamentalSpecified {
            get {
                return this.monTotalContribucionGubernamentalFieldSpecified;
            }
            set {
                this.monTotalContribucionGubernamentalFieldSpecified = value;
            }
        }
    }
}
