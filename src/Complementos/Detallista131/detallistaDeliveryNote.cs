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
    public partial class detallistaDeliveryNote {
        
        private string[] referenceIdentificationField;
        
        private System.DateTime referenceDateField;
        
        private bool referenceDateFieldSpecified;
        
        [XmlElementAttribute("referenceIdentification")]
        public string[] referenceIdentification {
            get {
                return this.referenceIdentificationField;
            }
            set {
                this.referenceIdentificationField = value;
            }
        }
        
        [XmlElementAttribute(DataType="date")]
        public System.DateTime ReferenceDate {
            get {
                return this.referenceDateField;
            }
            set {
                this.referenceDateField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ReferenceDateSpecified {
            get {
                return this.referenceDateFieldSpecified;
            }
            set {
                this.referenceDateFieldSpecified = value;
            }
        }
    }
}
