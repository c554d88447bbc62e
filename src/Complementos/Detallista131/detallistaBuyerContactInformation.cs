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
    public partial class detallistaBuyerContactInformation {
        
        private detallistaBuyerContactInformationPersonOrDepartmentName personOrDepartmentNameField;
        
        [XmlElementAttribute()]
        public detallistaBuyerContactInformationPersonOrDepartmentName personOrDepartmentName {
            get {
                return this.personOrDepartmentNameField;
            }
            set {
                this.personOrDepartmentNameField = value;
            }
        }
    }
}
