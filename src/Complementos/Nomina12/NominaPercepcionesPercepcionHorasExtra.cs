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
    public partial class NominaPercepcionesPercepcionHorasExtra {
        
        private int diasField;
        
        private string tipoHorasField;
        
        private int horasExtraField;
        
        private decimal importePagadoField;
        
        [XmlAttributeAttribute()]
        public int Dias {
            get {
                return this.diasField;
            }
            set {
                this.diasField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string TipoHoras {
            get {
                return this.tipoHorasField;
            }
            set {
                this.tipoHorasField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public int HorasExtra {
            get {
                return this.horasExtraField;
            }
            set {
                this.horasExtraField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public decimal ImportePagado {
            get {
                return this.importePagadoField;
            }
            set {
                this.importePagadoField = value;
            }
        }
    }
}
