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
    public partial class ServiciosPlataformasTecnologicasDetallesDelServicio {
        
        private ServiciosPlataformasTecnologicasDetallesDelServicioImpuestosTrasladadosdelServicio impuestosTrasladadosdelServicioField;
        
        private ServiciosPlataformasTecnologicasDetallesDelServicioContribucionGubernamental contribucionGubernamentalField;
        
        private ServiciosPlataformasTecnologicasDetallesDelServicioComisionDelServicio comisionDelServicioField;
        
        private string formaPagoServField;
        
        private string tipoDeServField;
        
        private string subTipServField;
        
        private bool subTipServFieldSpecified;
        
        private string rFCTerceroAutorizadoField;
        
        private DateTime fechaServField;
        
        private decimal precioServSinIVAField;
        
        public ServiciosPlataformasTecnologicasDetallesDelServicioImpuestosTrasladadosdelServicio ImpuestosTrasladadosdelServicio {
            get {
                return this.impuestosTrasladadosdelServicioField;
            }
            set {
                this.impuestosTrasladadosdelServicioField = value;
            }
        }
        
        public ServiciosPlataformasTecnologicasDetallesDelServicioContribucionGubernamental ContribucionGubernamental {
            get {
                return this.contribucionGubernamentalField;
            }
            set {
                this.contribucionGubernamentalField = value;
            }
        }
        
        public ServiciosPlataformasTecnologicasDetallesDelServicioComisionDelServicio ComisionDelServicio {
            get {
                return this.comisionDelServicioField;
            }
            set {
                this.comisionDelServicioField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string FormaPagoServ {
            get {
                return this.formaPagoServField;
            }
            set {
                this.formaPagoServField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string TipoDeServ {
            get {
                return this.tipoDeServField;
            }
            set {
                this.tipoDeServField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string SubTipServ {
            get {
                return this.subTipServField;
            }
            set {
                this.subTipServField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool SubTipServSpecified {
            get {
                return this.subTipServFieldSpecified;
            }
            set {
                this.subTipServFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string RFCTerceroAutorizado {
            get {
                return this.rFCTerceroAutorizadoField;
            }
            set {
                this.rFCTerceroAutorizadoField = value;
            }
        }
        
        [XmlAttributeAttribute(DataType="date")]
        public DateTime FechaServ {
            get {
                return this.fechaServField;
            }
            set {
                this.fechaServField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal PrecioServSinIVA {
            get {
                return this.precioServSinIVAField;
            }
            set {
                this.precioServSinIVAField = value;
            }
        }
    }
}
