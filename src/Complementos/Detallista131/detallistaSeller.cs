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
    public partial class detallistaSeller {
        
        private string glnField;
        
        private detallistaSellerAlternatePartyIdentification alternatePartyIdentificationField;
        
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
        public detallistaSellerAlternatePartyIdentification alternatePartyIdentification {
            get {
                return this.alternatePartyIdentificationField;
            }
            set {
                this.alternatePartyIdentificationField = value;
            }
        }
    }
}
