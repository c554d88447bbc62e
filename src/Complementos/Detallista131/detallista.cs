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
    [XmlRootAttribute(Namespace="http://www.sat.gob.mx/detallista", IsNullable=false)]
    public partial class detallista {
        
        private detallistaRequestForPaymentIdentification requestForPaymentIdentificationField;
        
        private detallistaSpecialInstruction[] specialInstructionField;
        
        private detallistaOrderIdentification orderIdentificationField;
        
        private detallistaReferenceIdentification[] additionalInformationField;
        
        private detallistaDeliveryNote deliveryNoteField;
        
        private detallistaBuyer buyerField;
        
        private detallistaSeller sellerField;
        
        private detallistaShipTo shipToField;
        
        private string typeField;
        
        private string contentVersionField;
        
        private string documentStructureVersionField;
        
        private detallistaDocumentStatus documentStatusField;
        
        public detallista() {
            this.typeField = "SimpleInvoiceType";
            this.contentVersionField = "1.3.1";
            this.documentStructureVersionField = "AMC8.1";
        }
        
        [XmlElementAttribute()]
        public detallistaRequestForPaymentIdentification requestForPaymentIdentification {
            get {
                return this.requestForPaymentIdentificationField;
            }
            set {
                this.requestForPaymentIdentificationField = value;
            }
        }
        
        [XmlElementAttribute("specialInstruction")]
        public detallistaSpecialInstruction[] specialInstruction {
            get {
                return this.specialInstructionField;
            }
            set {
                this.specialInstructionField = value;
            }
        }
        
        [XmlElementAttribute()]
        public detallistaOrderIdentification orderIdentification {
            get {
                return this.orderIdentificationField;
            }
            set {
                this.orderIdentificationField = value;
            }
        }
        
        [XmlArrayItemAttribute("referenceIdentification", IsNullable=false)]
        public detallistaReferenceIdentification[] AdditionalInformation {
            get {
                return this.additionalInformationField;
            }
            set {
                this.additionalInformationField = value;
            }
        }
        
        [XmlElementAttribute()]
        public detallistaDeliveryNote DeliveryNote {
            get {
                return this.deliveryNoteField;
            }
            set {
                this.deliveryNoteField = value;
            }
        }
        
        [XmlElementAttribute()]
        public detallistaBuyer buyer {
            get {
                return this.buyerField;
            }
            set {
                this.buyerField = value;
            }
        }
        
        [XmlElementAttribute()]
        public detallistaSeller seller {
            get {
                return this.sellerField;
            }
            set {
                this.sellerField = value;
            }
        }
        
        [XmlElementAttribute()]
        public detallistaShipTo shipTo {
            get {
                return this.shipToField;
            }
            set {
                this.shipToField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string contentVersion {
            get {
                return this.contentVersionField;
            }
            set {
                this.contentVersionField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string documentStructureVersion {
            get {
                return this.documentStructureVersionField;
            }
            set {
                this.documentStructureVersionField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public detallistaDocumentStatus documentStatus {
            get {
                return this.documentStatusField;
            }
            set {
                this.documentStatusField = value;
            }
        }
    }
}
