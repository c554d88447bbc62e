namespace MiteRia.srvBraladorCancelacion2018 {
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="consultaSATCFDIResponse", WrapperNamespace="http://service.bralador.cancelacion/")]
    public sealed class consultaSATCFDIResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=0)]
        public string @return;
        
        public consultaSATCFDIResponse() {
        }
        
        public consultaSATCFDIResponse(string @return) {
            this.@return = @return;
        }
    }
}
