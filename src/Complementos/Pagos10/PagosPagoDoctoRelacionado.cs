using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace MiteRia.Complementos.Pagos10
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/Pagos")]
    public partial class PagosPagoDoctoRelacionado {
        
        private string idDocumentoField;
        
        private string serieField;
        
        private string folioField;
        
        private string monedaDRField;
        
        private decimal tipoCambioDRField;
        
        private bool tipoCambioDRFieldSpecified;
        
        private string metodoDePagoDRField;
        
        private string numParcialidadField;
        
        private decimal impSaldoAntField;
        
        private bool impSaldoAntFieldSpecified;
        
        private decimal impPagadoField;
        
        private bool impPagadoFieldSpecified;
        
        private decimal impSaldoInsolutoField;
        
        private bool impSaldoInsolutoFieldSpecified;
        
        [XmlAttributeAttribute()]
        public string IdDocumento {
            get {
                return this.idDocumentoField;
            }
            set {
                this.idDocumentoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Serie {
            get {
                return this.serieField;
            }
            set {
                this.serieField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Folio {
            get {
                return this.folioField;
            }
            set {
                this.folioField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string MonedaDR {
            get {
                return this.monedaDRField;
            }
            set {
                this.monedaDRField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal TipoCambioDR {
            get {
                return this.tipoCambioDRField;
            }
            set {
                this.tipoCambioDRField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool TipoCambioDRSpecified {
            get {
                return this.tipoCambioDRFieldSpecified;
            }
            set {
                this.tipoCambioDRFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string MetodoDePagoDR {
            get {
                return this.metodoDePagoDRField;
            }
            set {
                this.metodoDePagoDRField = value;
            }
        }
        
        [XmlAttributeAttribute(DataType="integer")]
        public string NumParcialidad {
            get {
                return this.numParcialidadField;
            }
            set {
                this.numParcialidadField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal ImpSaldoAnt {
            get {
                return this.impSaldoAntField;
            }
            set {
                this.impSaldoAntField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ImpSaldoAntSpecified {
            get {
                return this.impSaldoAntFieldSpecified;
            }
            set {
                this.impSaldoAntFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal ImpPagado {
            get {
                return this.impPagadoField;
            }
            set {
                this.impPagadoField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ImpPagadoSpecified {
            get {
                return this.impPagadoFieldSpecified;
            }
            set {
                this.impPagadoFieldSpecified = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal ImpSaldoInsoluto {
            get {
                return this.impSaldoInsolutoField;
            }
            set {
                this.impSaldoInsolutoField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ImpSaldoInsolutoSpecified {
            get {
                return this.impSaldoInsolutoFieldSpecified;
            }
            set {
                this.impSaldoInsolutoFieldSpecified = value;
            }
        }
    }
}
