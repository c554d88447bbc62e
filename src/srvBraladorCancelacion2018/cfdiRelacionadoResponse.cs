namespace MiteRia.srvBraladorCancelacion2018 {
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="cfdiRelacionadoResponse", WrapperNamespace="http://service.bralador.cancelacion/")]
    public sealed class cfdiRelacionadoResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=0)]
        public string @return;
        
        public cfdiRelacionadoResponse() {
        }
        
        public cfdiRelacionadoResponse(string @return) {
            this.@return = @return;
        }
    }
}
