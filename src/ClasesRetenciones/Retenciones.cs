using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace MiteRia.ClasesRetenciones
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/esquemas/retencionpago/1")]
    [XmlRootAttribute(Namespace="http://www.sat.gob.mx/esquemas/retencionpago/1", IsNullable=false)]
    public partial class Retenciones {
        
        private RetencionesEmisor emisorField;
        
        private RetencionesReceptor receptorField;
        
        private RetencionesPeriodo periodoField;
        
        private RetencionesTotales totalesField;
        
        private RetencionesComplemento complementoField;
        
        private string versionField;
        
        private string folioIntField;
        
        private string selloField;
        
        private string numCertField;
        
        private string certField;
        
        private DateTime fechaExpField;
        
        private string cveRetencField;
        
        private string descRetencField;
        
        [XmlAttributeAttribute("schemaLocation", Namespace="http://www.w3.org/2001/XMLSchema-instance")]
        public string schemaLocation = "http://www.sat.gob.mx/esquemas/retencionpago/1 http://www.sat.gob.mx/esquemas/retencionpago/1/retencionpagov1.xsd";
        
        public Retenciones() {
            this.versionField = "1.0";
        }
        
        public RetencionesEmisor Emisor {
            get {
                return this.emisorField;
            }
            set {
                this.emisorField = value;
            }
        }
        
        public RetencionesReceptor Receptor {
            get {
                return this.receptorField;
            }
            set {
                this.receptorField = value;
            }
        }
        
        public RetencionesPeriodo Periodo {
            get {
                return this.periodoField;
            }
            set {
                this.periodoField = value;
            }
        }
        
        public RetencionesTotales Totales {
            get {
                return this.totalesField;
            }
            set {
                this.totalesField = value;
            }
        }
        
        public RetencionesComplemento Complemento {
            get {
                return this.complementoField;
            }
            set {
                this.complementoField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string FolioInt {
            get {
                return this.folioIntField;
            }
            set {
                this.folioIntField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Sello {
            get {
                return this.selloField;
            }
            set {
                this.selloField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string NumCert {
            get {
                return this.numCertField;
            }
            set {
                this.numCertField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string Cert {
            get {
                return this.certField;
            }
            set {
                this.certField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public DateTime FechaExp {
            get {
                return this.fechaExpField;
            }
            set {
                this.fechaExpField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string CveRetenc {
            get {
                return this.cveRetencField;
            }
            set {
                this.cveRetencField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string DescRetenc {
            get {
                return this.descRetencField;
            }
            set {
                this.descRetencField = value;
            }
        }
    }
}
