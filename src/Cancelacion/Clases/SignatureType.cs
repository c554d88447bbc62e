namespace MiteRia.Cancelacion.Clases {
    using System.Xml.Serialization;


    /// <summary>
    /// Firma XMLDSig (http://www.w3.org/2000/09/xmldsig#) de los acuses de cancelación del SAT.
    /// Sólo se lee SignatureValue; SignedInfo y KeyInfo se ignoran al deserializar.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
    [System.Xml.Serialization.XmlRootAttribute("Signature", Namespace="http://www.w3.org/2000/09/xmldsig#", IsNullable=false)]
    public sealed class SignatureType {
        
        private byte[] signatureValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] SignatureValue {
            get {
                return this.signatureValueField;
            }
            set {
                this.signatureValueField = value;
            }
        }
    }
}
