using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace MiteRia.Complementos.Detallista131
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/detallista")]
    public partial class detallistaShipToNameAndAddress {
        
        private string[] nameField;
        
        private string[] streetAddressOneField;
        
        private string[] cityField;
        
        private string[] postalCodeField;
        
        [XmlElementAttribute("name")]
        public string[] name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [XmlElementAttribute("streetAddressOne")]
        public string[] streetAddressOne {
            get {
                return this.streetAddressOneField;
            }
            set {
                this.streetAddressOneField = value;
            }
        }
        
        [XmlElementAttribute("city")]
        public string[] city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        [XmlElementAttribute("postalCode")]
        public string[] postalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
    }
}
