/*
 * Tests the Comercio Exterior 1.1 complement inside a CFDI. Exportacion builds a USD export
 * invoice of one concept, two units at 500. It builds a matching complement, generates it and
 * asserts success, then adds it and its namespace to the Comprobante. Its parameters let a test
 * break TotalUSD, move the emitter to another state, or change the exchange rate. The tests check
 * the generated XML, catalogue rejection of an Incoterm, building a complement with an empty
 * connection string, and the SAT rules CCE152 and CCE119 reported through ReturnXML.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Xml;
using MiteRia.Complementos;
using MiteRia.Returns;
using MiteRia.Version3_3;
using Xunit;

namespace MiteRia.Tests
{
    [Collection("catalogos")]
    public class ComercioExteriorTests
    {
        /// <summary>
        /// One fixed timestamp is used for both the Comprobante and every Complemento, so each run
        /// builds identical documents.
        /// </summary>
        private static readonly DateTime Fecha = new DateTime(2023, 5, 10, 12, 0, 0);
        private readonly CatalogDatabase db;

        public ComercioExteriorTests(CatalogDatabase db) { this.db = db; }

        /// <summary>Factura de exportación en USD a un receptor extranjero: dos laptops (fracción 84713001, UMT 06) por 1000 USD.</summary>
        private Comprobante Exportacion(decimal totalUsd, string estadoEmisor = "DIF", decimal tipoCambio = 19.4715m)
        {
            // SubTotal and Total are both 1000 because the concept carries no taxes. The amounts
            // are in USD, converted by tipoCambio.
            Comprobante cfdi = new Comprobante(db.ConnectionString, "E", "3001", Fecha, "03", null, 1000m, null, "USD", tipoCambio, 1000m, "I", "PUE", "06600", null, Invoices.Cer);
            cfdi.SetEmisor(Invoices.Rfc, "ESCUELA KEMPER URGATE", "601");
            cfdi.SetReceptor("XEXX010101000", "ACME COMPUTERS INC", "USA", "123456789", "P01");
            cfdi.AddConcepto("43211503", "LAP-01", 2m, "H87", "Pieza", "Computadora portátil", 500m, 1000m, null, null);

            Complemento cce = new Complemento(db.ConnectionString, Fecha);
            // totalUsd is the last argument. With a single mercancía worth 1000.00, any other
            // value breaks the CCE152 check.
            cce.Cce11_Define_ComercioExterior(null, "2", "A1", 0, null, null, "FOB", 0, null, tipoCambio, totalUsd);
            // Municipio "015" is paired with the default state "DIF". Passing another state keeps
            // the same municipio, which is what MunicipioDelEmisorDeOtroEstadoDaErrorDeRegla
            // relies on.
            cce.Cce11_setEmisor(null, "Avenida Juárez", "100", null, "0001", "01", null, "015", estadoEmisor, "MEX", "06600");
            cce.Cce11_setReceptor(null, "Congress Avenue", "200", null, "Downtown", null, null, "Austin", "TX", "USA", "73301");
            cce.Cce11_addDestinatario("123456789", "ACME DISTRIBUTION LLC", "Lamar Boulevard", "300", null, null, null, null, "Austin", "TX", "USA", "73301");
            // The returned index ties the specific description below to this mercancía. 2 × 500 =
            // 1000.00, the value that TotalUSD must match.
            int mercancia = cce.Cce11_addMercancia("LAP-01", "84713001", 2m, "06", 500m, 1000.00m);
            cce.Cce11_addDescripcionEspecifica(mercancia, "ACME", "X1", null, "SN-0001");
            // The complement must be generated successfully before its element can be added to the
            // CFDI.
            ReturnXmlComplemento complemento = cce.Cce11_generaComplemento();
            Assert.True(complemento.IsXmlComplementoCreated, complemento.ErrorDetalle);
            cfdi.AddComplemento(complemento.XMLComplemento);
            cfdi.AddNamespace(cce.NsComercioExterior1_1);
            return cfdi;
        }

        [Fact]
        public void GeneraFacturaDeExportacionConComercioExterior()
        {
            ReturnXML result = Exportacion(1000.00m).GenerateXml(db.ConnectionString);

            Assert.True(result.IsXMLCreated, result.ErrorDetalle);
            XmlNamespaceManager ns = new XmlNamespaceManager(result.XML.NameTable);
            ns.AddNamespace("cfdi", "http://www.sat.gob.mx/cfd/3");
            ns.AddNamespace("cce11", "http://www.sat.gob.mx/ComercioExterior11");
            // The XPath only matches when the complement sits under cfdi:Complemento with Version
            // 1.1.
            XmlElement cce = (XmlElement)result.XML.SelectSingleNode("/cfdi:Comprobante/cfdi:Complemento/cce11:ComercioExterior[@Version='1.1']", ns);
            Assert.NotNull(cce);
            Assert.Equal("cce11", result.XML.DocumentElement.GetPrefixOfNamespace("http://www.sat.gob.mx/ComercioExterior11"));
            // TotalUSD keeps the two decimals it was given, unlike the CFDI amounts checked in
            // CfdiTests.
            Assert.Equal("1000.00", cce.GetAttribute("TotalUSD"));
            Assert.Equal("FOB", cce.GetAttribute("Incoterm"));
            Assert.Equal("0001", ((XmlElement)cce.SelectSingleNode("cce11:Emisor/cce11:Domicilio", ns)).GetAttribute("Colonia"));
            Assert.Equal("TX", ((XmlElement)cce.SelectSingleNode("cce11:Receptor/cce11:Domicilio", ns)).GetAttribute("Estado"));
            Assert.Equal("ACME DISTRIBUTION LLC", ((XmlElement)cce.SelectSingleNode("cce11:Destinatario", ns)).GetAttribute("Nombre"));
            XmlElement mercancia = (XmlElement)cce.SelectSingleNode("cce11:Mercancias/cce11:Mercancia[@NoIdentificacion='LAP-01']", ns);
            Assert.Equal("84713001", mercancia.GetAttribute("FraccionArancelaria"));
            Assert.Equal("SN-0001", ((XmlElement)mercancia.SelectSingleNode("cce11:DescripcionesEspecificas", ns)).GetAttribute("NumeroSerie"));
        }

        [Fact]
        public void ImportesConPuntoSeLeenIgualEnUnaCulturaDeComaDecimal()
        {
            // The complement is built under the current culture; only generation runs under the
            // comma culture.
            Comprobante cfdi = Exportacion(1000.00m, tipoCambio: 20m);
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            // es-ES writes decimals with a comma. The test requires generation to succeed there
            // with the same amounts. The finally block restores the culture so it does not leak
            // into later tests on this thread.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            ReturnXML result;
            try { result = cfdi.GenerateXml(db.ConnectionString); }
            finally { Thread.CurrentThread.CurrentCulture = cultura; }

            Assert.True(result.IsXMLCreated, result.ErrorDetalle);
        }

        [Fact]
        public void IncotermFueraDeCatalogoSeRechaza()
        {
            Complemento cce = new Complemento(db.ConnectionString, Fecha);
            ArgumentException error = Assert.Throws<ArgumentException>(() =>
                cce.Cce11_Define_ComercioExterior(null, "2", "A1", 0, null, null, "XYZ", 0, null, 19.4715m, 1000.00m));
            Assert.Equal("Incoterm", error.ParamName);
        }

        [Fact]
        public void SinCadenaDeConexionSeArmaSinConsultarCatalogos()
        {
            // With an empty connection string the complement is still built and generated, and the
            // catalogue database is never read. This test also adds a Propietario, which
            // Exportacion does not.
            Complemento cce = new Complemento("", Fecha);
            cce.Cce11_Define_ComercioExterior(null, "2", "A1", 0, null, null, "FOB", 0, null, 19.4715m, 1000.00m);
            cce.Cce11_setEmisor(null, "Avenida Juárez", "100", null, "0001", "01", null, "015", "DIF", "MEX", "06600");
            cce.Cce11_setReceptor(null, "Congress Avenue", "200", null, "Downtown", null, null, "Austin", "TX", "USA", "73301");
            cce.Cce11_addPropietario("123456789", "USA");
            cce.Cce11_addDestinatario("123456789", "ACME DISTRIBUTION LLC", "Lamar Boulevard", "300", null, null, null, null, "Austin", "TX", "USA", "73301");
            cce.Cce11_addMercancia("LAP-01", "84713001", 2m, "06", 500m, 1000.00m);
            ReturnXmlComplemento complemento = cce.Cce11_generaComplemento();
            Assert.True(complemento.IsXmlComplementoCreated, complemento.ErrorDetalle);
            Assert.Equal("FOB", complemento.XMLComplemento.GetAttribute("Incoterm"));
        }

        [Fact]
        public void TotalUsdQueNoCuadraConLasMercanciasDaErrorDeRegla()
        {
            // A TotalUSD of 1500.00 against mercancías worth 1000.00 is reported as CCE152, and
            // the detail quotes the value.
            ReturnXML result = Exportacion(1500.00m).GenerateXml(db.ConnectionString);

            Assert.False(result.IsXMLCreated);
            Assert.Equal("Error Validación Reglas SAT", result.ErrorCodigo);
            Assert.Contains("CCE152 - El atributo TotalUSD (1500.00)", result.ErrorDetalle);
        }

        [Fact]
        public void MunicipioDelEmisorDeOtroEstadoDaErrorDeRegla()
        {
            // The state becomes "BCN" while municipio "015" stays the same, so CCE119 reports a
            // municipio that does not belong to the state.
            ReturnXML result = Exportacion(1000.00m, "BCN").GenerateXml(db.ConnectionString);

            Assert.False(result.IsXMLCreated);
            Assert.Contains("CCE119 - El atributo Municipio ('015') del nodo cce11:Emisor:Domicilio", result.ErrorDetalle);
        }
    }
}
