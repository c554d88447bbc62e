/*
 * Checks traslado invoices that carry a hand-written Carta Porte 1.0 complement. A consistent
 * document must generate with the cartaporte prefix and its vehicle configuration. Each broken
 * variant must fail with the codes of its own rule only. Traslado builds a type T comprobante with
 * zero amounts and currency XXX, inserts the caller's attribute text into the complement XML, and
 * registers the namespace with its schema location; GenerateXml is where the validation results
 * appear.
 */
using System;
using System.Xml;
using MiteRia.Returns;
using MiteRia.Utils;
using MiteRia.Version3_3;
using Xunit;

namespace MiteRia.Tests
{
    [Collection("catalogos")]
    public class CartaPorte10Tests
    {
        private const string Ns = "http://www.sat.gob.mx/CartaPorte";
        private readonly CatalogDatabase db;

        public CartaPorte10Tests(CatalogDatabase db) { this.db = db; }

        [Fact]
        public void TrasladoConCartaPorte10PorAutotransporteSeValidaYAcepta()
        {
            // A TotalDistRec of 1500 equals the DistanciaRecorrida of the only destination, and
            // the operator has only an RFC, so no rule fails.
            ReturnXML result = Traslado("1500", "RFCOperador=\"VAAM130719H60\"").GenerateXml(db.ConnectionString);

            Assert.True(result.IsXMLCreated, result.ErrorDetalle);
            XmlNamespaceManager ns = new XmlNamespaceManager(result.XML.NameTable);
            ns.AddNamespace("cfdi", "http://www.sat.gob.mx/cfd/3");
            ns.AddNamespace("cartaporte", Ns);
            XmlElement cp = (XmlElement)result.XML.SelectSingleNode("/cfdi:Comprobante/cfdi:Complemento/cartaporte:CartaPorte[@Version='1.0']", ns);
            Assert.NotNull(cp);
            Assert.Equal("cartaporte", cp.Prefix);
            Assert.Equal("C2", ((XmlElement)cp.SelectSingleNode("cartaporte:Mercancias/cartaporte:AutotransporteFederal/cartaporte:IdentificacionVehicular", ns)).GetAttribute("ConfigVehicular"));
        }

        [Fact]
        public void ReglasDeDistanciaYDeOperadorSeReportanConSuCodigo()
        {
            // 1400 differs from the destination's 1500, so the test expects CP119 quoting '1400',
            // and no operator rule.
            ReturnXML distancia = Traslado("1400", "RFCOperador=\"VAAM130719H60\"").GenerateXml(db.ConnectionString);
            Assert.False(distancia.IsXMLCreated);
            Assert.Contains("CP119 - ", distancia.ErrorDetalle);
            Assert.Contains("'1400'", distancia.ErrorDetalle);
            Assert.DoesNotContain("CP195", distancia.ErrorDetalle);

            // Giving the operator both an RFC and a NumRegIdTribOperador is expected to raise
            // CP195 and CP198, while the correct distance keeps CP119 out.
            ReturnXML operador = Traslado("1500", "RFCOperador=\"VAAM130719H60\" NumRegIdTribOperador=\"123456789\"").GenerateXml(db.ConnectionString);
            Assert.False(operador.IsXMLCreated);
            Assert.Contains("CP195 - ", operador.ErrorDetalle);
            Assert.Contains("CP198 - ", operador.ErrorDetalle);
            Assert.DoesNotContain("CP119", operador.ErrorDetalle);
        }

        /// <summary>Traslado (T) of computers by road (Carta Porte 1.0 built by the caller); destination distance 1500 km.</summary>
        private Comprobante Traslado(string totalDistRec, string operador)
        {
            string conn = db.ConnectionString;
            // The fixed date precedes the departure and arrival times written inside the
            // complement below.
            Comprobante cfdi = new Comprobante(conn, "CP", "10", new DateTime(2023, 5, 10, 12, 0, 0), null, null, 0m, null, "XXX", null, 0m, "T", null, "06600", null, Invoices.Cer);
            cfdi.SetEmisor(Invoices.Rfc, "ESCUELA KEMPER URGATE", "601");
            cfdi.SetReceptor(Invoices.Rfc, "ESCUELA KEMPER URGATE", null, null, "P01");
            cfdi.AddConcepto("43211500", "PC-1", 2m, "H87", "Pieza", "Computadoras", 0m, 0m, null, null);

            XmlDocument doc = new XmlDocument();
            // operador is pasted raw into the Operador element, so callers pass a complete
            // attribute fragment such as RFCOperador="...", optionally with more attributes.
            doc.LoadXml(
                "<cartaporte:CartaPorte xmlns:cartaporte=\"" + Ns + "\" Version=\"1.0\" TranspInternac=\"No\" TotalDistRec=\"" + totalDistRec + "\">" +
                "<cartaporte:Ubicaciones>" +
                "<cartaporte:Ubicacion><cartaporte:Origen FechaHoraSalida=\"2023-05-10T13:00:00\"/></cartaporte:Ubicacion>" +
                "<cartaporte:Ubicacion DistanciaRecorrida=\"1500\"><cartaporte:Destino FechaHoraProgLlegada=\"2023-05-12T12:00:00\"/></cartaporte:Ubicacion>" +
                "</cartaporte:Ubicaciones>" +
                "<cartaporte:Mercancias NumTotalMercancias=\"1\">" +
                "<cartaporte:Mercancia BienesTransp=\"43211500\" Descripcion=\"Computadoras\" Cantidad=\"2\" ClaveUnidad=\"H87\" PesoEnKg=\"20.5\"/>" +
                "<cartaporte:AutotransporteFederal PermSCT=\"TPAF01\" NumPermisoSCT=\"0X2XTXZ0X5X0X3X2X1X0\" NombreAseg=\"SEGUROS DEL NORTE\" NumPolizaSeguro=\"154647\">" +
                "<cartaporte:IdentificacionVehicular ConfigVehicular=\"C2\" PlacaVM=\"501AAA\" AnioModeloVM=\"2020\"/>" +
                "</cartaporte:AutotransporteFederal>" +
                "</cartaporte:Mercancias>" +
                "<cartaporte:FiguraTransporte CveTransporte=\"01\"><cartaporte:Operadores>" +
                "<cartaporte:Operador " + operador + " NumLicencia=\"a234567890\" NombreOperador=\"JUAN PEREZ\"/>" +
                "</cartaporte:Operadores></cartaporte:FiguraTransporte>" +
                "</cartaporte:CartaPorte>");
            cfdi.AddComplemento(doc.DocumentElement);
            // The third value pairs the namespace with its XSD location, in the form used in
            // xsi:schemaLocation.
            cfdi.AddNamespace(new namespaces("cartaporte", Ns, Ns + " http://www.sat.gob.mx/sitio_internet/cfd/CartaPorte/CartaPorte.xsd"));
            return cfdi;
        }
    }
}
