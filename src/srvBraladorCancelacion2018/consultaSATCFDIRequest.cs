namespace MiteRia.srvBraladorCancelacion2018 {
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=true, WrapperName="consultaSATCFDI", WrapperNamespace="http://service.bralador.cancelacion/")]
    public sealed class consultaSATCFDIRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=0)]
        public string usuarioBRALADOR;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=1)]
        public string passwordBRALADOR;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://service.bralador.cancelacion/", Order=2)]
        public string id;
        
        [System.Xml.Serialization.XmlElementAttribute("re", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="re", Namespace="http://service.bralador.cancelacion/", Order=3)]
        public string RfcEmisor;
        
        [System.Xml.Serialization.XmlElementAttribute("rr", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="rr", Namespace="http://service.bralador.cancelacion/", Order=4)]
        public string RfcReceptor;
        
        [System.Xml.Serialization.XmlElementAttribute("tt", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="tt", Namespace="http://service.bralador.cancelacion/", Order=5)]
        public string Total;
        
        [System.Xml.Serialization.XmlElementAttribute("fe", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Name="fe", Namespace="http://service.bralador.cancelacion/", Order=6)]
        public string Fecha;
        
        public consultaSATCFDIRequest() {
        }
        
        public consultaSATCFDIRequest(string usuarioBRALADOR, string passwordBRALADOR, string id, string re, string rr, string tt, string fe) {
            this.usuarioBRALADOR = usuarioBRALADOR;
            this.passwordBRALADOR = passwordBRALADOR;
            this.id = id;
            this.RfcEmisor = re;
            this.RfcReceptor = rr;
            this.Total = tt;
            this.Fecha = fe;
        }
    }
}
