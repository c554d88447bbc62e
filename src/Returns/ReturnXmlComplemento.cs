using System.Xml;

namespace MiteRia.Returns
{
    public sealed class ReturnXmlComplemento
    {
        private bool itemField;
        private string errorDetalleField;
        private XmlElement XMLComplementoField;
        public ReturnXmlComplemento()
        {
        }

        public bool IsXmlComplementoCreated {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        public string ErrorDetalle {
            get {
                return this.errorDetalleField;
            }
            set {
                this.errorDetalleField = value;
            }
        }
        public XmlElement XMLComplemento {
            get {
                return this.XMLComplementoField;
            }
            set {
                this.XMLComplementoField = value;
            }
        }
    }
}
