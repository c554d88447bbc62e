namespace MiteRia.srvBraladorCancelacion2018 {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="cancelaCFDI", WrapperNamespace="http://service.bralador.cancelacion/", IsWrapped=true)]
    public sealed class cancelaCFDIRequest {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://service.bralador.cancelacion/", Order=0)]
        public string usuarioBRALADOR;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://service.bralador.cancelacion/", Order=1)]
        public string passwordBralador;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://service.bralador.cancelacion/", Order=2)]
        public string rfcEmisor;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [MessageBodyMember(Namespace="http://service.bralador.cancelacion/", Order=3)]
        public byte[] pfx;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://service.bralador.cancelacion/", Order=4)]
        public string passwordPfx;
        
        [XmlElementAttribute("uuids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        [MessageBodyMember(Namespace="http://service.bralador.cancelacion/", Order=5)]
        public string[] uuids;
        
        public cancelaCFDIRequest() {
        }
        
        public cancelaCFDIRequest(string usuarioBRALADOR, string passwordBralador, string rfcEmisor, byte[] pfx, string passwordPfx, string[] uuids) {
            this.usuarioBRALADOR = usuarioBRALADOR;
            this.passwordBralador = passwordBralador;
            this.rfcEmisor = rfcEmisor;
            this.pfx = pfx;
            this.passwordPfx = passwordPfx;
            this.uuids = uuids;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="cancelaCFDIResponse", WrapperNamespace="http://service.bralador.cancelacion/", IsWrapped=true)]
    public sealed class cancelaCFDIResponse {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://service.bralador.cancelacion/", Order=0)]
        public string @return;
        
        public cancelaCFDIResponse() {
        }
        
        public cancelaCFDIResponse(string @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public sealed class CancelacionClient : System.ServiceModel.ClientBase<Cancelacion>, Cancelacion {
        public CancelacionClient() {
        }
        
        public CancelacionClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CancelacionClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CancelacionClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CancelacionClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        peticionesPendientesResponse Cancelacion.peticionesPendientes(peticionesPendientesRequest request) {
            return base.Channel.peticionesPendientes(request);
        }

        public string peticionesPendientes(string usuarioBRALADOR, string passwordBRALADOR, string rfcReceptor) {
            peticionesPendientesRequest inValue = new peticionesPendientesRequest();
            inValue.usuarioBRALADOR = usuarioBRALADOR;
            inValue.passwordBRALADOR = passwordBRALADOR;
            inValue.rfcReceptor = rfcReceptor;
            peticionesPendientesResponse retVal = ((Cancelacion)(this)).peticionesPendientes(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        procesarRespuestaResponse Cancelacion.procesarRespuesta(procesarRespuestaRequest request) {
            return base.Channel.procesarRespuesta(request);
        }

        public string procesarRespuesta(string usuarioBRALADOR, string passwordBRALADOR, string rfcReceptor, folios[] folios, byte[] pfx, string passwordPfx) {
            procesarRespuestaRequest inValue = new procesarRespuestaRequest();
            inValue.usuarioBRALADOR = usuarioBRALADOR;
            inValue.passwordBRALADOR = passwordBRALADOR;
            inValue.rfcReceptor = rfcReceptor;
            inValue.folios = folios;
            inValue.pfx = pfx;
            inValue.passwordPfx = passwordPfx;
            procesarRespuestaResponse retVal = ((Cancelacion)(this)).procesarRespuesta(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cfdiRelacionadoResponse Cancelacion.cfdiRelacionado(cfdiRelacionadoRequest request) {
            return base.Channel.cfdiRelacionado(request);
        }

        public string cfdiRelacionado(string usuarioBRALADOR, string passwordBRALADOR, string rfcReceptor, string rfcEmisor, string uuid, byte[] pfx, string passwordPfx) {
            cfdiRelacionadoRequest inValue = new cfdiRelacionadoRequest();
            inValue.usuarioBRALADOR = usuarioBRALADOR;
            inValue.passwordBRALADOR = passwordBRALADOR;
            inValue.rfcReceptor = rfcReceptor;
            inValue.rfcEmisor = rfcEmisor;
            inValue.uuid = uuid;
            inValue.pfx = pfx;
            inValue.passwordPfx = passwordPfx;
            cfdiRelacionadoResponse retVal = ((Cancelacion)(this)).cfdiRelacionado(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        consultaSATCFDIResponse Cancelacion.consultaSATCFDI(consultaSATCFDIRequest request) {
            return base.Channel.consultaSATCFDI(request);
        }

        public string consultaSATCFDI(string usuarioBRALADOR, string passwordBRALADOR, string id, string re, string rr, string tt, string fe) {
            consultaSATCFDIRequest inValue = new consultaSATCFDIRequest();
            inValue.usuarioBRALADOR = usuarioBRALADOR;
            inValue.passwordBRALADOR = passwordBRALADOR;
            inValue.id = id;
            inValue.RfcEmisor = re;
            inValue.RfcReceptor = rr;
            inValue.Total = tt;
            inValue.Fecha = fe;
            consultaSATCFDIResponse retVal = ((Cancelacion)(this)).consultaSATCFDI(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cancelaCFDIResponse Cancelacion.cancelaCFDI(cancelaCFDIRequest request) {
            return base.Channel.cancelaCFDI(request);
        }
        
        public string cancelaCFDI(string usuarioBRALADOR, string passwordBralador, string rfcEmisor, byte[] pfx, string passwordPfx, string[] uuids) {
            cancelaCFDIRequest inValue = new cancelaCFDIRequest();
            inValue.usuarioBRALADOR = usuarioBRALADOR;
            inValue.passwordBralador = passwordBralador;
            inValue.rfcEmisor = rfcEmisor;
            inValue.pfx = pfx;
            inValue.passwordPfx = passwordPfx;
            inValue.uuids = uuids;
            cancelaCFDIResponse retVal = ((Cancelacion)(this)).cancelaCFDI(inValue);
            return retVal.@return;
        }
    }
}
