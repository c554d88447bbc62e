namespace MiteRia.Cancelacion.Clases {
    using System.Xml.Serialization;


    /// <summary>
    /// Respuesta de peticiones pendientes (http://cancelacfd.sat.gob.mx). El servicio devuelve el elemento
    /// ListaRespuesta, que el cliente renombra a Acuse antes de deserializar:
    /// &lt;Acuse CodEstatus=""&gt;&lt;UUID/&gt;...&lt;/Acuse&gt;
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://cancelacfd.sat.gob.mx")]
    [System.Xml.Serialization.XmlRootAttribute("Acuse", Namespace="http://cancelacfd.sat.gob.mx", IsNullable=false)]
    public sealed class AcusePeticionesPendientes {
        
        private string[] uUIDField;
        
        private string codEstatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UUID")]
        public string[] UUID {
            get {
                return this.uUIDField;
            }
            set {
                this.uUIDField = value;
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
    }
}
