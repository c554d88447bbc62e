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
        
        private NominaOtroPagoCompensacionSaldosAFavor compensacionSaldosAFavorField;
        
        public NominaOtroPagoCompensacionSaldosAFavor CompensacionSaldosAFavor {
            get {
                return this.compensacionSaldosAFavorField;
            }
            set {
                this.compensacionSaldosAFavorField = value;
            }
        }
    }
}
