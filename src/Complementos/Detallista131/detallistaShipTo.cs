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
    public partial class detallistaShipTo {
        
        private string glnField;
        
        private detallistaShipToNameAndAddress nameAndAddressField;
        
        [XmlElementAttribute()]
        public string gln {
            get {
                return this.glnField;
            }
            set {
                this.glnField = value;
            }
        }
        
        [XmlElementAttribute()]
        public detallistaShipToNameAndAddress nameAndAddress {
            get {
                return this.nameAndAddressField;
            }
            set {
                this.nameAndAddressField = value;
            }
        }
    }
}
