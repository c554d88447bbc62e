/*
 * Builds a receiving addenda with an owner, a label, an address and one extra field, then checks
 * that generaXml puts each value into the expected child of a braladorRecepcion element.
 */
using System.Xml;
using MiteRia.Addendas;
using Xunit;

namespace MiteRia.Tests
{
    public class AddendaTests
    {
        [Fact]
        public void GeneraXmlIncluyePropietarioCamposYAdicionales()
        {
            addendaBraladorRecepcion addenda = new addendaBraladorRecepcion();
            addenda.setOwner("AAA010101AAA");
            addenda.setEtiqueta("FACTURAS");
            addenda.setDireccion("MEX", "JAL", "44100", "Av. Juárez 10", "Centro", "Guadalajara");
            addenda.addCampoAdicional("pedido", "PO-123");

            XmlElement element = addenda.generaXml();

            Assert.Equal("braladorRecepcion", element.LocalName);
            Assert.Equal("AAA010101AAA", element["owner"].InnerText);
            Assert.Equal("FACTURAS", element["etiqueta"].InnerText);
            Assert.Equal("44100", element["direccion"]["cp"].InnerText);
            // The extra field is found by its name attribute under camposAdicionales, whatever its
            // element name is, so the check holds as long as "pedido" ends up on some child that
            // carries that attribute.
            XmlNode campo = element.SelectSingleNode("camposAdicionales/*[@name='pedido']");
            Assert.NotNull(campo);
            Assert.Equal("PO-123", campo.InnerText);
        }
    }
}
