namespace MiteRia.srvBraladorTimbradorRetenciones {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://MApeados/")]
    public sealed class BraladorException : System.ComponentModel.INotifyPropertyChanged {
        
        private string codigoField;
        
        private string errorField;
        
        private string messageField;
        
        public BraladorException() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
                this.RaisePropertyChanged("codigo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
                this.RaisePropertyChanged("error");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
                this.RaisePropertyChanged("message");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="cancelaRetencion", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class cancelaRetencionRequest {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string usuarioBRALADOR;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=1)]
        public string passUser;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=2)]
        public string rfc;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=3)]
        public byte[] pfx;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=4)]
        public string passPFX;
        
        [XmlElementAttribute("UUIDS", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=5)]
        public string[] UUIDS;
        
        public cancelaRetencionRequest() {
        }
        
        public cancelaRetencionRequest(string usuarioBRALADOR, string passUser, string rfc, byte[] pfx, string passPFX, string[] UUIDS) {
            this.usuarioBRALADOR = usuarioBRALADOR;
            this.passUser = passUser;
            this.rfc = rfc;
            this.pfx = pfx;
            this.passPFX = passPFX;
            this.UUIDS = UUIDS;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="cancelaRetencionResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class cancelaRetencionResponse {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string @return;
        
        public cancelaRetencionResponse() {
        }
        
        public cancelaRetencionResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getTimbrePorHash", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getTimbrePorHashRequest {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string rfc;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=1)]
        public string pass;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=2)]
        public string hash;
        
        public getTimbrePorHashRequest() {
        }
        
        public getTimbrePorHashRequest(string rfc, string pass, string hash) {
            this.rfc = rfc;
            this.pass = pass;
            this.hash = hash;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getTimbrePorHashResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getTimbrePorHashResponse {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string @return;
        
        public getTimbrePorHashResponse() {
        }
        
        public getTimbrePorHashResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getRetencion", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getRetencionRequest {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string Usuario;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=1)]
        public string Password;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=2)]
        public byte[] archivoXMLZip;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=3)]
        public string Serie;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=4)]
        public string IdEquipo;
        
        public getRetencionRequest() {
        }
        
        public getRetencionRequest(string Usuario, string Password, byte[] archivoXMLZip, string Serie, string IdEquipo) {
            this.Usuario = Usuario;
            this.Password = Password;
            this.archivoXMLZip = archivoXMLZip;
            this.Serie = Serie;
            this.IdEquipo = IdEquipo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getRetencionResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getRetencionResponse {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public byte[] @return;
        
        public getRetencionResponse() {
        }
        
        public getRetencionResponse(byte[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getTimbreRetenciones", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getTimbreRetencionesRequest {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string Usuario;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=1)]
        public string Password;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=2)]
        public byte[] archivoXMLZip;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=3)]
        public string Serie;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=4)]
        public string IdEquipo;
        
        public getTimbreRetencionesRequest() {
        }
        
        public getTimbreRetencionesRequest(string Usuario, string Password, byte[] archivoXMLZip, string Serie, string IdEquipo) {
            this.Usuario = Usuario;
            this.Password = Password;
            this.archivoXMLZip = archivoXMLZip;
            this.Serie = Serie;
            this.IdEquipo = IdEquipo;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getTimbreRetencionesResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getTimbreRetencionesResponse {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public byte[] @return;
        
        public getTimbreRetencionesResponse() {
        }
        
        public getTimbreRetencionesResponse(byte[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getCancelacionPorSeguimiento", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getCancelacionPorSeguimientoRequest {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string Usuario;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=1)]
        public string Password;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=2)]
        public string IdSeguimiento;
        
        public getCancelacionPorSeguimientoRequest() {
        }
        
        public getCancelacionPorSeguimientoRequest(string Usuario, string Password, string IdSeguimiento) {
            this.Usuario = Usuario;
            this.Password = Password;
            this.IdSeguimiento = IdSeguimiento;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getCancelacionPorSeguimientoResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getCancelacionPorSeguimientoResponse {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string @return;
        
        public getCancelacionPorSeguimientoResponse() {
        }
        
        public getCancelacionPorSeguimientoResponse(string @return) {
            this.@return = @return;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public sealed class BRALADORClient : System.ServiceModel.ClientBase<BRALADOR>, BRALADOR {
        public BRALADORClient() {
        }
        
        public BRALADORClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BRALADORClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BRALADORClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BRALADORClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cancelaRetencionResponse BRALADOR.cancelaRetencion(cancelaRetencionRequest request) {
            return base.Channel.cancelaRetencion(request);
        }
        
        public string cancelaRetencion(string usuarioBRALADOR, string passUser, string rfc, byte[] pfx, string passPFX, string[] UUIDS) {
            cancelaRetencionRequest inValue = new cancelaRetencionRequest();
            inValue.usuarioBRALADOR = usuarioBRALADOR;
            inValue.passUser = passUser;
            inValue.rfc = rfc;
            inValue.pfx = pfx;
            inValue.passPFX = passPFX;
            inValue.UUIDS = UUIDS;
            cancelaRetencionResponse retVal = ((BRALADOR)(this)).cancelaRetencion(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTimbrePorHashResponse BRALADOR.getTimbrePorHash(getTimbrePorHashRequest request) {
            return base.Channel.getTimbrePorHash(request);
        }
        
        public string getTimbrePorHash(string rfc, string pass, string hash) {
            getTimbrePorHashRequest inValue = new getTimbrePorHashRequest();
            inValue.rfc = rfc;
            inValue.pass = pass;
            inValue.hash = hash;
            getTimbrePorHashResponse retVal = ((BRALADOR)(this)).getTimbrePorHash(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getRetencionResponse BRALADOR.getRetencion(getRetencionRequest request) {
            return base.Channel.getRetencion(request);
        }
        
        public byte[] getRetencion(string Usuario, string Password, byte[] archivoXMLZip, string Serie, string IdEquipo) {
            getRetencionRequest inValue = new getRetencionRequest();
            inValue.Usuario = Usuario;
            inValue.Password = Password;
            inValue.archivoXMLZip = archivoXMLZip;
            inValue.Serie = Serie;
            inValue.IdEquipo = IdEquipo;
            getRetencionResponse retVal = ((BRALADOR)(this)).getRetencion(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTimbreRetencionesResponse BRALADOR.getTimbreRetenciones(getTimbreRetencionesRequest request) {
            return base.Channel.getTimbreRetenciones(request);
        }
        
        public byte[] getTimbreRetenciones(string Usuario, string Password, byte[] archivoXMLZip, string Serie, string IdEquipo) {
            getTimbreRetencionesRequest inValue = new getTimbreRetencionesRequest();
            inValue.Usuario = Usuario;
            inValue.Password = Password;
            inValue.archivoXMLZip = archivoXMLZip;
            inValue.Serie = Serie;
            inValue.IdEquipo = IdEquipo;
            getTimbreRetencionesResponse retVal = ((BRALADOR)(this)).getTimbreRetenciones(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCancelacionPorSeguimientoResponse BRALADOR.getCancelacionPorSeguimiento(getCancelacionPorSeguimientoRequest request) {
            return base.Channel.getCancelacionPorSeguimiento(request);
        }
        
        public string getCancelacionPorSeguimiento(string Usuario, string Password, string IdSeguimiento) {
            getCancelacionPorSeguimientoRequest inValue = new getCancelacionPorSeguimientoRequest();
            inValue.Usuario = Usuario;
            inValue.Password = Password;
            inValue.IdSeguimiento = IdSeguimiento;
            getCancelacionPorSeguimientoResponse retVal = ((BRALADOR)(this)).getCancelacionPorSeguimiento(inValue);
            return retVal.@return;
        }
    }
}
