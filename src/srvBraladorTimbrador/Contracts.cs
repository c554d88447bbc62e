namespace MiteRia.srvBraladorTimbrador {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Detalle del fault BraladorException del servicio de timbrado.
    /// Se implementa IXmlSerializable porque Mono lee el detalle del fault con el
    /// DataContractSerializer; así se lee el detalle JAX-WS real
    /// (&lt;ns2:BraladorException xmlns:ns2="http://MApeados/"&gt;&lt;codigo/&gt;&lt;error/&gt;&lt;message/&gt;).
    /// </summary>
    [System.SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [XmlRootAttribute("BraladorException", Namespace="http://MApeados/")]
    public sealed class BraladorException : IXmlSerializable {
        
        private string codigoField;
        
        private string errorField;
        
        private string messageField;
        
        public BraladorException() {
        }
        
        public string codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        public string error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema() {
            return null;
        }
        
        void IXmlSerializable.ReadXml(XmlReader reader) {
            reader.MoveToContent();
            if (reader.IsEmptyElement) {
                reader.Read();
                return;
            }
            reader.ReadStartElement();
            reader.MoveToContent();
            while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None) {
                if (reader.NodeType != XmlNodeType.Element) {
                    reader.Read();
                }
                else if (reader.LocalName == "codigo") {
                    this.codigoField = reader.ReadElementContentAsString();
                }
                else if (reader.LocalName == "error") {
                    this.errorField = reader.ReadElementContentAsString();
                }
                else if (reader.LocalName == "message") {
                    this.messageField = reader.ReadElementContentAsString();
                }
                else {
                    reader.Skip();
                }
                reader.MoveToContent();
            }
            if (reader.NodeType == XmlNodeType.EndElement) {
                reader.ReadEndElement();
            }
        }
        
        void IXmlSerializable.WriteXml(XmlWriter writer) {
            if (this.codigoField != null) {
                writer.WriteElementString("codigo", "", this.codigoField);
            }
            if (this.errorField != null) {
                writer.WriteElementString("error", "", this.errorField);
            }
            if (this.messageField != null) {
                writer.WriteElementString("message", "", this.messageField);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="cancelaCFDISectorPrimario", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class cancelaCFDISectorPrimarioRequest {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string usuarioBRALADOR;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=1)]
        public string passUser;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=2)]
        public string rfc;
        
        [XmlElementAttribute("UUIDS", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=3)]
        public string[] UUIDS;
        
        public cancelaCFDISectorPrimarioRequest() {
        }
        
        public cancelaCFDISectorPrimarioRequest(string usuarioBRALADOR, string passUser, string rfc, string[] UUIDS) {
            this.usuarioBRALADOR = usuarioBRALADOR;
            this.passUser = passUser;
            this.rfc = rfc;
            this.UUIDS = UUIDS;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="cancelaCFDISectorPrimarioResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class cancelaCFDISectorPrimarioResponse {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string @return;
        
        public cancelaCFDISectorPrimarioResponse() {
        }
        
        public cancelaCFDISectorPrimarioResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="cancelaCFDI", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class cancelaCFDIRequest {
        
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
        
        public cancelaCFDIRequest() {
        }
        
        public cancelaCFDIRequest(string usuarioBRALADOR, string passUser, string rfc, byte[] pfx, string passPFX, string[] UUIDS) {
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
    [MessageContractAttribute(WrapperName="cancelaCFDIResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class cancelaCFDIResponse {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string @return;
        
        public cancelaCFDIResponse() {
        }
        
        public cancelaCFDIResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="cancelaCFDISignature", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class cancelaCFDISignatureRequest {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string usuarioBRALADOR;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=1)]
        public string passUser;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=2)]
        public byte[] archivoZIP;
        
        public cancelaCFDISignatureRequest() {
        }
        
        public cancelaCFDISignatureRequest(string usuarioBRALADOR, string passUser, byte[] archivoZIP) {
            this.usuarioBRALADOR = usuarioBRALADOR;
            this.passUser = passUser;
            this.archivoZIP = archivoZIP;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="cancelaCFDISignatureResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class cancelaCFDISignatureResponse {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string @return;
        
        public cancelaCFDISignatureResponse() {
        }
        
        public cancelaCFDISignatureResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getXML", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getXMLRequest {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string rfc;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=1)]
        public string pass;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=2)]
        public string hash;
        
        public getXMLRequest() {
        }
        
        public getXMLRequest(string rfc, string pass, string hash) {
            this.rfc = rfc;
            this.pass = pass;
            this.hash = hash;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getXMLResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getXMLResponse {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string @return;
        
        public getXMLResponse() {
        }
        
        public getXMLResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getXMLProceso", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getXMLProcesoRequest {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string rfc;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=1)]
        public string pass;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=2)]
        public long idseguimiento;
        
        public getXMLProcesoRequest() {
        }
        
        public getXMLProcesoRequest(string rfc, string pass, long idseguimiento) {
            this.rfc = rfc;
            this.pass = pass;
            this.idseguimiento = idseguimiento;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getXMLProcesoResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getXMLProcesoResponse {
        
        [XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string[] @return;
        
        public getXMLProcesoResponse() {
        }
        
        public getXMLProcesoResponse(string[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getCFDI", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getCFDIRequest {
        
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
        
        public getCFDIRequest() {
        }
        
        public getCFDIRequest(string Usuario, string Password, byte[] archivoXMLZip, string Serie, string IdEquipo) {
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
    [MessageContractAttribute(WrapperName="getCFDIResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getCFDIResponse {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public byte[] @return;
        
        public getCFDIResponse() {
        }
        
        public getCFDIResponse(byte[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getCFDIProcesa", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getCFDIProcesaRequest {
        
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
        
        public getCFDIProcesaRequest() {
        }
        
        public getCFDIProcesaRequest(string Usuario, string Password, byte[] archivoXMLZip, string Serie, string IdEquipo) {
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
    [MessageContractAttribute(WrapperName="getCFDIProcesaResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getCFDIProcesaResponse {
        
        [XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string[] @return;
        
        public getCFDIProcesaResponse() {
        }
        
        public getCFDIProcesaResponse(string[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getCFDISign", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getCFDISignRequest {
        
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
        
        public getCFDISignRequest() {
        }
        
        public getCFDISignRequest(string Usuario, string Password, byte[] archivoXMLZip, string Serie, string IdEquipo) {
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
    [MessageContractAttribute(WrapperName="getCFDISignResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getCFDISignResponse {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public byte[] @return;
        
        public getCFDISignResponse() {
        }
        
        public getCFDISignResponse(byte[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getTimbreCFDI", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getTimbreCFDIRequest {
        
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
        
        public getTimbreCFDIRequest() {
        }
        
        public getTimbreCFDIRequest(string Usuario, string Password, byte[] archivoXMLZip, string Serie, string IdEquipo) {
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
    [MessageContractAttribute(WrapperName="getTimbreCFDIResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class getTimbreCFDIResponse {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary", IsNullable=true)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public byte[] @return;
        
        public getTimbreCFDIResponse() {
        }
        
        public getTimbreCFDIResponse(byte[] @return) {
            this.@return = @return;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="CambiaPassword", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class CambiaPasswordRequest {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public string Usuario;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=1)]
        public string Password;
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=2)]
        public string NewPassword;
        
        public CambiaPasswordRequest() {
        }
        
        public CambiaPasswordRequest(string Usuario, string Password, string NewPassword) {
            this.Usuario = Usuario;
            this.Password = Password;
            this.NewPassword = NewPassword;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="CambiaPasswordResponse", WrapperNamespace="http://MApeados/", IsWrapped=true)]
    public sealed class CambiaPasswordResponse {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="http://MApeados/", Order=0)]
        public bool @return;
        
        public CambiaPasswordResponse() {
        }
        
        public CambiaPasswordResponse(bool @return) {
            this.@return = @return;
        }
    }
}
