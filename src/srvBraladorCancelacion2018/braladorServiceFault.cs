namespace MiteRia.srvBraladorCancelacion2018 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://service.bralador.cancelacion/")]
    public sealed class braladorServiceFault : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string codigoField;
        
        private string detalleField;
        
        private string errorField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public string detalle {
            get {
                return this.detalleField;
            }
            set {
                this.detalleField = value;
                this.RaisePropertyChanged("detalle");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=2)]
        public string error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
                this.RaisePropertyChanged("error");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler knownHandler;
                do {
                    knownHandler = handler;
                    System.ComponentModel.PropertyChangedEventHandler desired = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(knownHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, desired, knownHandler);
                }
                while ((object.ReferenceEquals(handler, knownHandler) != true));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler knownHandler;
                do {
                    knownHandler = handler;
                    System.ComponentModel.PropertyChangedEventHandler desired = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(knownHandler, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, desired, knownHandler);
                }
                while ((object.ReferenceEquals(handler, knownHandler) != true));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
