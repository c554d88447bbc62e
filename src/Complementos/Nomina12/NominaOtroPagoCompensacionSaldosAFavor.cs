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
    public partial class NominaOtroPagoCompensacionSaldosAFavor {
        
        private decimal saldoAFavorField;
        
        private short añoField;
        
        private decimal remanenteSalFavField;
        
        [XmlAttributeAttribute()]
        public decimal SaldoAFavor {
            get {
                return this.saldoAFavorField;
            }
            set {
                this.saldoAFavorField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public short Año {
            get {
                return this.añoField;
            }
            set {
                this.añoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal RemanenteSalFav {
            get {
                return this.remanenteSalFavField;
            }
            set {
                this.remanenteSalFavField = value;
            }
        }
    }
}
