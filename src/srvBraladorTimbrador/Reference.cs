namespace MiteRia.srvBraladorTimbrador {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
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
        cancelaCFDISectorPrimarioResponse BRALADOR.cancelaCFDISectorPrimario(cancelaCFDISectorPrimarioRequest request) {
            return base.Channel.cancelaCFDISectorPrimario(request);
        }
        
        public string cancelaCFDISectorPrimario(string usuarioBRALADOR, string passUser, string rfc, string[] UUIDS) {
            cancelaCFDISectorPrimarioRequest inValue = new cancelaCFDISectorPrimarioRequest();
            inValue.usuarioBRALADOR = usuarioBRALADOR;
            inValue.passUser = passUser;
            inValue.rfc = rfc;
            inValue.UUIDS = UUIDS;
            cancelaCFDISectorPrimarioResponse retVal = ((BRALADOR)(this)).cancelaCFDISectorPrimario(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cancelaCFDIResponse BRALADOR.cancelaCFDI(cancelaCFDIRequest request) {
            return base.Channel.cancelaCFDI(request);
        }
        
        public string cancelaCFDI(string usuarioBRALADOR, string passUser, string rfc, byte[] pfx, string passPFX, string[] UUIDS) {
            cancelaCFDIRequest inValue = new cancelaCFDIRequest();
            inValue.usuarioBRALADOR = usuarioBRALADOR;
            inValue.passUser = passUser;
            inValue.rfc = rfc;
            inValue.pfx = pfx;
            inValue.passPFX = passPFX;
            inValue.UUIDS = UUIDS;
            cancelaCFDIResponse retVal = ((BRALADOR)(this)).cancelaCFDI(inValue);
            return retVal.@return;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cancelaCFDISignatureResponse BRALADOR.cancelaCFDISignature(cancelaCFDISignatureRequest request) {
            return base.Channel.cancelaCFDISignature(request);
        }
        
        public string cancelaCFDISignature(string usuarioBRALADOR, string passUser, byte[] archivoZIP) {
            cancelaCFDISignatureRequest inValue = new cancelaCFDISignatureRequest();
            inValue.usuarioBRALADOR = usuarioBRALADOR;
            inValue.passUser = passUser;
            inValue.archivoZIP = archivoZIP;
            cancelaCFDISignatureResponse retVal = ((BRALADOR)(this)).cancelaCFDISignature(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getXMLResponse BRALADOR.getXML(getXMLRequest request) {
            return base.Channel.getXML(request);
        }
        
        public string getXML(string rfc, string pass, string hash) {
            getXMLRequest inValue = new getXMLRequest();
            inValue.rfc = rfc;
            inValue.pass = pass;
            inValue.hash = hash;
            getXMLResponse retVal = ((BRALADOR)(this)).getXML(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getXMLProcesoResponse BRALADOR.getXMLProceso(getXMLProcesoRequest request) {
            return base.Channel.getXMLProceso(request);
        }
        
        public string[] getXMLProceso(string rfc, string pass, long idseguimiento) {
            getXMLProcesoRequest inValue = new getXMLProcesoRequest();
            inValue.rfc = rfc;
            inValue.pass = pass;
            inValue.idseguimiento = idseguimiento;
            getXMLProcesoResponse retVal = ((BRALADOR)(this)).getXMLProceso(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCFDIResponse BRALADOR.getCFDI(getCFDIRequest request) {
            return base.Channel.getCFDI(request);
        }
        
        public byte[] getCFDI(string Usuario, string Password, byte[] archivoXMLZip, string Serie, string IdEquipo) {
            getCFDIRequest inValue = new getCFDIRequest();
            inValue.Usuario = Usuario;
            inValue.Password = Password;
            inValue.archivoXMLZip = archivoXMLZip;
            inValue.Serie = Serie;
            inValue.IdEquipo = IdEquipo;
            getCFDIResponse retVal = ((BRALADOR)(this)).getCFDI(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCFDIProcesaResponse BRALADOR.getCFDIProcesa(getCFDIProcesaRequest request) {
            return base.Channel.getCFDIProcesa(request);
        }
        
        public string[] getCFDIProcesa(string Usuario, string Password, byte[] archivoXMLZip, string Serie, string IdEquipo) {
            getCFDIProcesaRequest inValue = new getCFDIProcesaRequest();
            inValue.Usuario = Usuario;
            inValue.Password = Password;
            inValue.archivoXMLZip = archivoXMLZip;
            inValue.Serie = Serie;
            inValue.IdEquipo = IdEquipo;
            getCFDIProcesaResponse retVal = ((BRALADOR)(this)).getCFDIProcesa(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getCFDISignResponse BRALADOR.getCFDISign(getCFDISignRequest request) {
            return base.Channel.getCFDISign(request);
        }
        
        public byte[] getCFDISign(string Usuario, string Password, byte[] archivoXMLZip, string Serie, string IdEquipo) {
            getCFDISignRequest inValue = new getCFDISignRequest();
            inValue.Usuario = Usuario;
            inValue.Password = Password;
            inValue.archivoXMLZip = archivoXMLZip;
            inValue.Serie = Serie;
            inValue.IdEquipo = IdEquipo;
            getCFDISignResponse retVal = ((BRALADOR)(this)).getCFDISign(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTimbreCFDIResponse BRALADOR.getTimbreCFDI(getTimbreCFDIRequest request) {
            return base.Channel.getTimbreCFDI(request);
        }
        
        public byte[] getTimbreCFDI(string Usuario, string Password, byte[] archivoXMLZip, string Serie, string IdEquipo) {
            getTimbreCFDIRequest inValue = new getTimbreCFDIRequest();
            inValue.Usuario = Usuario;
            inValue.Password = Password;
            inValue.archivoXMLZip = archivoXMLZip;
            inValue.Serie = Serie;
            inValue.IdEquipo = IdEquipo;
            getTimbreCFDIResponse retVal = ((BRALADOR)(this)).getTimbreCFDI(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CambiaPasswordResponse BRALADOR.CambiaPassword(CambiaPasswordRequest request) {
            return base.Channel.CambiaPassword(request);
        }
        
        public bool CambiaPassword(string Usuario, string Password, string NewPassword) {
            CambiaPasswordRequest inValue = new CambiaPasswordRequest();
            inValue.Usuario = Usuario;
            inValue.Password = Password;
            inValue.NewPassword = NewPassword;
            CambiaPasswordResponse retVal = ((BRALADOR)(this)).CambiaPassword(inValue);
            return retVal.@return;
        }
    }
}
#pragma warning restore 1591
