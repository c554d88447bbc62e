using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace MiteRia.Complementos.Nomina12
{
    [GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/nomina12")]
    public partial class NominaPercepcionesSeparacionIndemnizacion {
        
        private decimal totalPagadoField;
        
        private int numAñosServicioField;
        
        private decimal ultimoSueldoMensOrdField;
        
        private decimal ingresoAcumulableField;
        
        private decimal ingresoNoAcumulableField;
        
        [XmlAttributeAttribute()]
        public decimal TotalPagado {
            get {
                return this.totalPagadoField;
            }
            set {
                this.totalPagadoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int NumAñosServicio {
            get {
                return this.numAñosServicioField;
            }
            set {
                this.numAñosServicioField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal UltimoSueldoMensOrd {
            get {
                return this.ultimoSueldoMensOrdField;
            }
            set {
                this.ultimoSueldoMensOrdField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal IngresoAcumulable {
            get {
                return this.ingresoAcumulableField;
            }
            set {
                this.ingresoAcumulableField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal IngresoNoAcumulable {
            get {
                return this.ingresoNoAcumulableField;
            }
            set {
                this.ingresoNoAcumulableField = value;
            }
        }
    }
}
