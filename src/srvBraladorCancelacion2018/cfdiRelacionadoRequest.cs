namespace MiteRia.srvBraladorCancelacion2018 {
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="cfdiRelacionado", WrapperNamespace="http://service.bralador.cancelacion/")]
    public sealed class cfdiRelacionadoRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=0)]
        public string usuarioBRALADOR;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=1)]
        public string passwordBRALADOR;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=2)]
        public string rfcReceptor;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=3)]
        public string rfcEmisor;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=4)]
        public string uuid;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=5)]
        public byte[] pfx;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=6)]
        public string passwordPfx;
        
        public cfdiRelacionadoRequest() {
        }
        
        public cfdiRelacionadoRequest(string usuarioBRALADOR, string passwordBRALADOR, string rfcReceptor, string rfcEmisor, string uuid, byte[] pfx, string passwordPfx) {
            this.usuarioBRALADOR = usuarioBRALADOR;
            this.passwordBRALADOR = passwordBRALADOR;
            this.rfcReceptor = rfcReceptor;
            this.rfcEmisor = rfcEmisor;
            this.uuid = uuid;
            this.pfx = pfx;
            this.passwordPfx = passwordPfx;
        }
    }
}
