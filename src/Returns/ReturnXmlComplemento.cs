/*
 * Holds the result of building an XML element: a creation flag, an error detail text and the
 * element itself. Each is a plain get/set property, and nothing keeps the three consistent.
 */
using System.Xml;

namespace MiteRia.Returns
{
    public sealed class ReturnXmlComplemento
    {
        private bool isXmlComplementoCreatedField;
        private string errorDetalleField;
        private XmlElement XMLComplementoField;
        /// <summary>
        /// A new instance has the flag false and both references null until a caller sets them.
        /// </summary>
        public ReturnXmlComplemento()
        {
        }

        public bool IsXmlComplementoCreated {
            get {
                return this.isXmlComplementoCreatedField;
            }
            set {
                this.isXmlComplementoCreatedField = value;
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
