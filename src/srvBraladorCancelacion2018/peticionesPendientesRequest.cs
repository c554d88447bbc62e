namespace MiteRia.srvBraladorCancelacion2018 {
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="peticionesPendientes", WrapperNamespace="http://service.bralador.cancelacion/")]
    public sealed class peticionesPendientesRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=0)]
        public string usuarioBRALADOR;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=1)]
        public string passwordBRALADOR;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=2)]
        public string rfcReceptor;
        
        public peticionesPendientesRequest() {
        }
        
        public peticionesPendientesRequest(string usuarioBRALADOR, string passwordBRALADOR, string rfcReceptor) {
            this.usuarioBRALADOR = usuarioBRALADOR;
            this.passwordBRALADOR = passwordBRALADOR;
            this.rfcReceptor = rfcReceptor;
        }
    }
}
