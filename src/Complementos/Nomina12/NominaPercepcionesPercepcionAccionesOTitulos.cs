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
    public partial class NominaPercepcionesPercepcionAccionesOTitulos {
        
        private decimal valorMercadoField;
        
        private decimal precioAlOtorgarseField;
        
        [XmlAttributeAttribute()]
        public decimal ValorMercado {
            get {
                return this.valorMercadoField;
            }
            set {
                this.valorMercadoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal PrecioAlOtorgarse {
            get {
                return this.precioAlOtorgarseField;
            }
            set {
                this.precioAlOtorgarseField = value;
            }
        }
    }
}
