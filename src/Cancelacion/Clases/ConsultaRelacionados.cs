namespace MiteRia.Cancelacion.Clases {
    using System.Xml.Serialization;


    /// <summary>
    /// Respuesta de la consulta de documentos relacionados. El cliente quita los prefijos y la envuelve en
    /// &lt;acuse&gt; (sin espacio de nombres) antes de deserializar:
    /// &lt;acuse&gt;&lt;ProcesarRespuestaResult .../&gt;&lt;/acuse&gt;
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("acuse", Namespace="", IsNullable=false)]
    public sealed class ProcesarRespuestaResponse {
        
        private ConsultaRelacionados procesarRespuestaResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ConsultaRelacionados ProcesarRespuestaResult {
            get {
                return this.procesarRespuestaResultField;
            }
            set {
                this.procesarRespuestaResultField = value;
            }
        }
    }
    
    /// <summary>
    /// Resultado de la consulta de documentos relacionados (elemento ProcesarRespuestaResult).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute()]
    public sealed class ConsultaRelacionados {
        
        private ConsultaRelacionadosUuidRelacionado[] uuidsRelacionadosPadresField;
        
        private ConsultaRelacionadosUuidRelacionado[] uuidsRelacionadosHijosField;
        
        private string uuidConsultadoField;
        
        private string resultadoField;
        
        private string rfcSolicitanteField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("UuidRelacionado", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public ConsultaRelacionadosUuidRelacionado[] UuidsRelacionadosPadres {
            get {
                return this.uuidsRelacionadosPadresField;
            }
            set {
                this.uuidsRelacionadosPadresField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("UuidRelacionado", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public ConsultaRelacionadosUuidRelacionado[] UuidsRelacionadosHijos {
            get {
                return this.uuidsRelacionadosHijosField;
            }
            set {
                this.uuidsRelacionadosHijosField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UuidConsultado {
            get {
                return this.uuidConsultadoField;
            }
            set {
                this.uuidConsultadoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Resultado {
            get {
                return this.resultadoField;
            }
            set {
                this.resultadoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RfcSolicitante {
            get {
                return this.rfcSolicitanteField;
            }
            set {
                this.rfcSolicitanteField = value;
            }
        }
    }
    
    /// <summary>
    /// CFDI relacionado con el UUID consultado, con los RFC de su emisor y su receptor.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public sealed class ConsultaRelacionadosUuidRelacionado {
        
        private string uuidField;
        
        private string rfcEmisorField;
        
        private string rfcReceptorField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RfcEmisor {
            get {
                return this.rfcEmisorField;
            }
            set {
                this.rfcEmisorField = value;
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
    }
}
