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
    }
}
