/*
 * Converts between the two .NET XML models: a node is written into a new XDocument and its root
 * returned, and an element is read into a new XmlDocument.
 */
namespace App.Validation
{
    static class XmlConversionExtensions
    {
        public static System.Xml.Linq.XElement ToXElement( this System.Xml.XmlNode xmlNode)
        {
            System.Xml.Linq.XDocument xDocument = new System.Xml.Linq.XDocument();
            // The writer is disposed before Root is read so the written content is flushed into
            // the document.
            using (System.Xml.XmlWriter xmlWriter = xDocument.CreateWriter())
                xmlNode.WriteTo( xmlWriter);
            return xDocument.Root;
        }
        public static System.Xml.XmlNode ToXmlNode( this System.Xml.Linq.XElement xElement)
        {
            using (System.Xml.XmlReader xmlReader = xElement.CreateReader())
            {
                System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                xmlDocument.Load(xmlReader);
                // Returns the whole XmlDocument, not its DocumentElement.
                return xmlDocument;
            }
        }
    }
}
