namespace MiteRia.Cancelacion.Clases {
    using System.Xml.Serialization;


    /// <summary>
    /// Acuse de aceptación/rechazo del SAT (http://cancelacfd.sat.gob.mx). El servicio devuelve el elemento
    /// ProcesarRespuestaResult, que el cliente renombra a Acuse antes de deserializar:
    /// &lt;Acuse Fecha="" RfcReceptor="" RfcPac="" CodEstatus=""&gt;&lt;Folios&gt;&lt;UUID/&gt;&lt;EstatusUUID/&gt;&lt;Respuesta/&gt;&lt;/Folios&gt;...&lt;Signature/&gt;&lt;/Acuse&gt;
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://cancelacfd.sat.gob.mx")]
    [System.Xml.Serialization.XmlRootAttribute("Acuse", Namespace="http://cancelacfd.sat.gob.mx", IsNullable=false)]
    public sealed class AcuseAceptacionRechazo {
        
        private AcuseAceptacionRechazoFolios[] foliosField;
        
        private SignatureType signatureField;
        
        private string rfcReceptorField;
        
        private string rfcPacField;
        
        private string codEstatusField;
        
        private System.DateTime fechaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Folios")]
        public AcuseAceptacionRechazoFolios[] Folios {
            get {
                return this.foliosField;
            }
            set {
                this.foliosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
        public SignatureType Signature {
            get {
                return this.signatureField;
            }
            set {
                this.signatureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RfcReceptor {
            get {
                return this.rfcReceptorField;
            }
            set {
                this.rfcReceptorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RfcPac {
            get {
                return this.rfcPacField;
            }
            set {
                this.rfcPacField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CodEstatus {
            get {
                return this.codEstatusField;
            }
            set {
                this.codEstatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime Fecha {
            get {
                return this.fechaField;
            }
            set {
                this.fechaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://cancelacfd.sat.gob.mx")]
    public sealed class AcuseAceptacionRechazoFolios {
        
        private string uUIDField;
        
        private string estatusUUIDField;
        
        private string respuestaField;
        
        /// <remarks/>
        public string UUID {
            get {
                return this.uUIDField;
            }
            set {
                this.uUIDField = value;
            }
        }
        
        /// <remarks/>
        public string EstatusUUID {
            get {
                return this.estatusUUIDField;
            }
            set {
                this.estatusUUIDField = value;
            }
        }
        
        /// <remarks/>
        public string Respuesta {
            get {
                return this.respuestaField;
            }
            set {
                this.respuestaField = value;
            }
        }
    }
}
