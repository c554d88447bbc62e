using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace MiteRia.ClasesRetenciones
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/retencionpago/1")]
    public partial class RetencionesReceptor {
        
        private object itemField;
        
        private RetencionesReceptorNacionalidad nacionalidadField;
        
        [XmlElementAttribute("Extranjero", typeof(RetencionesReceptorExtranjero))]
        [XmlElementAttribute("Nacional", typeof(RetencionesReceptorNacional))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public RetencionesReceptorNacionalidad Nacionalidad {
            get {
                return this.nacionalidadField;
            }
            set {
                this.nacionalidadField = value;
            }
        }
    }
}
