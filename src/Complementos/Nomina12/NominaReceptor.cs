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
    public partial class NominaReceptor {
        
        private NominaReceptorSubContratacion[] subContratacionField;
        
        private string curpField;
        
        private string numSeguridadSocialField;
        
        private DateTime fechaInicioRelLaboralField;
        
        private bool fechaInicioRelLaboralFieldSpecified;
        
        private string antigüedadField;
        
        private string tipoContratoField;
        
        private NominaReceptorSindicalizado sindicalizadoField;
        
        private bool sindicalizadoFieldSpecified;
        
        private string tipoJornadaField;
        
        private bool tipoJornadaFieldSpecified;
        
        private string tipoRegimenField;
        
        private string numEmpleadoField;
        
        private string departamentoField;
        
        private string puestoField;
        
        private string riesgoPuestoField;
        
        private bool riesgoPuestoFieldSpecified;
        
        private string periodicidadPagoField;
        
        private string bancoField;
        
        private bool bancoFieldSpecified;
        
        private string cuentaBancariaField;
        
        private decimal salarioBaseCotAporField;
        
        private bool salarioBaseCotAporFieldSpecified;
        
        private decimal salarioDiarioIntegradoField;
        
        private bool salarioDiarioIntegradoFieldSpecified;
        
        private string claveEntFedField;
        
        [XmlElementAttribute("SubContratacion")]
        public NominaReceptorSubContratacion[] SubContratacion {
            get {
                return this.subContratacionField;
            }
            set {
                this.subContratacionField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Curp {
            get {
                return this.curpField;
            }
            set {
                this.curpField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string NumSeguridadSocial {
            get {
                return this.numSeguridadSocialField;
            }
            set {
                this.numSeguridadSocialField = value;
            }
        }
        
        [XmlAttributeAttribute(DataType="date")]
        public DateTime FechaInicioRelLaboral {
            get {
                return this.fechaInicioRelLaboralField;
            }
            set {
                this.fechaInicioRelLaboralField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool FechaInicioRelLaboralSpecified {
            get {
                return this.fechaInicioRelLaboralFieldSpecified;
            }
            set {
                this.fechaInicioRelLaboralFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Antigüedad {
            get {
                return this.antigüedadField;
            }
            set {
                this.antigüedadField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string TipoContrato {
            get {
                return this.tipoContratoField;
            }
            set {
                this.tipoContratoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public NominaReceptorSindicalizado Sindicalizado {
            get {
                return this.sindicalizadoField;
            }
            set {
                this.sindicalizadoField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool SindicalizadoSpecified {
            get {
                return this.sindicalizadoFieldSpecified;
            }
            set {
                this.sindicalizadoFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string TipoJornada {
            get {
                return this.tipoJornadaField;
            }
            set {
                this.tipoJornadaField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool TipoJornadaSpecified {
            get {
                return this.tipoJornadaFieldSpecified;
            }
            set {
                this.tipoJornadaFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string TipoRegimen {
            get {
                return this.tipoRegimenField;
            }
            set {
                this.tipoRegimenField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string NumEmpleado {
            get {
                return this.numEmpleadoField;
            }
            set {
                this.numEmpleadoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Departamento {
            get {
                return this.departamentoField;
            }
            set {
                this.departamentoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Puesto {
            get {
                return this.puestoField;
            }
            set {
                this.puestoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string RiesgoPuesto {
            get {
                return this.riesgoPuestoField;
            }
            set {
                this.riesgoPuestoField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool RiesgoPuestoSpecified {
            get {
                return this.riesgoPuestoFieldSpecified;
            }
            set {
                this.riesgoPuestoFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string PeriodicidadPago {
            get {
                return this.periodicidadPagoField;
            }
            set {
                this.periodicidadPagoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Banco {
            get {
                return this.bancoField;
            }
            set {
                this.bancoField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool BancoSpecified {
            get {
                return this.bancoFieldSpecified;
            }
            set {
                this.bancoFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string CuentaBancaria {
            get {
                return this.cuentaBancariaField;
            }
            set {
                this.cuentaBancariaField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal SalarioBaseCotApor {
            get {
                return this.salarioBaseCotAporField;
            }
            set {
                this.salarioBaseCotAporField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool SalarioBaseCotAporSpecified {
            get {
                return this.salarioBaseCotAporFieldSpecified;
            }
            set {
                this.salarioBaseCotAporFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal SalarioDiarioIntegrado {
            get {
                return this.salarioDiarioIntegradoField;
            }
            set {
                this.salarioDiarioIntegradoField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool SalarioDiarioIntegradoSpecified {
            get {
                return this.salarioDiarioIntegradoFieldSpecified;
            }
            set {
                this.salarioDiarioIntegradoFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string ClaveEntFed {
            get {
                return this.claveEntFedField;
            }
            set {
                this.claveEntFedField = value;
            }
        }
    }
}
