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
    public partial class NominaOtroPago {
        
        private NominaOtroPagoSubsidioAlEmpleo subsidioAlEmpleoField;
        
        private NominaOtroPagoCompensacionSaldosAFavor compensacionSaldosAFavorField;
        
        private string tipoOtroPagoField;
        
        private string claveField;
        
        private string conceptoField;
        
        private decimal importeField;
        
        public NominaOtroPagoSubsidioAlEmpleo SubsidioAlEmpleo {
            get {
                return this.subsidioAlEmpleoField;
            }
            set {
                this.subsidioAlEmpleoField = value;
            }
        }
        
        public NominaOtroPagoCompensacionSaldosAFavor CompensacionSaldosAFavor {
            get {
                return this.compensacionSaldosAFavorField;
            }
            set {
                this.compensacionSaldosAFavorField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string TipoOtroPago {
            get {
                return this.tipoOtroPagoField;
            }
            set {
                this.tipoOtroPagoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Clave {
            get {
                return this.claveField;
            }
            set {
                this.claveField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Concepto {
            get {
                return this.conceptoField;
            }
            set {
                this.conceptoField = value;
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
