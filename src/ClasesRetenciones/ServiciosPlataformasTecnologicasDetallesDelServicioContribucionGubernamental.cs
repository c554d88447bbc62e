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
    public partial class ServiciosPlataformasTecnologicasDetallesDelServicioContribucionGubernamental {
        
        private decimal impContribField;
        
        private string entidadDondePagaLaContribucionField;
        
        [XmlAttributeAttribute()]
        public decimal ImpContrib {
            get {
                return this.impContribField;
            }
            set {
                this.impContribField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string EntidadDondePagaLaContribucion {
            get {
                return this.entidadDondePagaLaContribucionField;
            }
            set {
                this.entidadDondePagaLaContribucionField = value;
            }
        }
    }
}
