/*
 * Tests the payment complement (Pagos 1.0) inside a CFDI 3.3 of type P. Pago builds one payment
 * with two related invoices from given amounts. Recibo generates that complement, checks it
 * succeeded and places it in a zero-amount receipt with the pago10 namespace. The tests then call
 * GenerateXml and assert either on the XML or on the CRP rule codes in ErrorDetalle. Catalog
 * values are rejected earlier, when the payment is built.
 */
using System;
using System.Xml;
using MiteRia.Complementos;
using MiteRia.Returns;
using MiteRia.Utils;
using MiteRia.Version3_3;
using Xunit;

namespace MiteRia.Tests
{
    [Collection("catalogos")]
    public class PagosTests
    {
        /// <summary>
        /// Fixed invoice UUIDs used as IdDocumento. The second one is checked in the output to show
        /// document order is kept.
        /// </summary>
        private const string Factura1 = "5FB2822E-396D-4725-8521-CDC4BDD20CCF";
        private const string Factura2 = "6E8A1E8B-2D5C-4F7A-9B1E-0C3D4E5F6A7B";
        private static readonly DateTime Fecha = new DateTime(2023, 5, 10, 12, 0, 0);
        private readonly CatalogDatabase db;

        public PagosTests(CatalogDatabase db) { this.db = db; }

        /// <summary>CFDI de tipo P con el concepto que piden las reglas CRP1xx y el complemento de pagos dado.</summary>
        private Comprobante Recibo(Complemento pagos)
        {
            // Amounts are zero and currency is "XXX" for type P, with a single concepto of value
            // 0, as the summary above describes.
            Comprobante cfdi = new Comprobante(db.ConnectionString, "P", "501", Fecha, null, null, 0m, null, "XXX", null, 0m, "P", null, "06600", null, Invoices.Cer);
            cfdi.SetEmisor(Invoices.Rfc, "ESCUELA KEMPER URGATE", "601");
            cfdi.SetReceptor("AAA010101AAA", "CLIENTE DE PRUEBA", null, null, "P01");
            cfdi.AddConcepto("84111506", null, 1m, "ACT", null, "Pago", 0m, 0m, null, null);
            // The complement is generated and asserted before it is added, so a builder failure
            // shows its own ErrorDetalle and not a later generation error.
            ReturnXmlComplemento complemento = pagos.Pagos10_generaComplemento();
            Assert.True(complemento.IsXmlComplementoCreated, complemento.ErrorDetalle);
            Assert.Equal("pago10:Pagos", complemento.XMLComplemento.Name);
            cfdi.AddComplemento(complemento.XMLComplemento);
            cfdi.AddNamespace(new namespaces("pago10", "http://www.sat.gob.mx/Pagos", "http://www.sat.gob.mx/Pagos http://www.sat.gob.mx/sitio_internet/cfd/Pagos/Pagos10.xsd"));
            return cfdi;
        }

        private Complemento Pago(string moneda, decimal monto, decimal pagado1, decimal pagado2)
        {
            Complemento pagos = new Complemento(db.ConnectionString, Fecha);
            // Each docto's saldo insoluto is computed as previous balance minus amount paid:
            // invoice 1 is 1000 − pagado1 and invoice 2 is 1740 − pagado2. This keeps balances
            // consistent whatever amounts a test picks.
            int pago = pagos.Pagos10_addPago(Fecha, "03", moneda, null, monto, null, null, null, null, null, null, null, null, null, null);
            pagos.Pagos10_addDoctoRelacionadoToPago(pago, Factura1, "A", "1001", moneda, null, "PPD", 1, 1000m, pagado1, 1000m - pagado1);
            pagos.Pagos10_addDoctoRelacionadoToPago(pago, Factura2, "A", "1002", moneda, null, "PPD", 1, 1740m, pagado2, 1740m - pagado2);
            return pagos;
        }

        [Fact]
        public void GeneraReciboDePagoConDosDocumentosRelacionados()
        {
            // Payment 1500 covers invoice 1 fully (1000) and 500 of invoice 2, so the sum of paid
            // amounts equals Monto.
            ReturnXML result = Recibo(Pago("MXN", 1500m, 1000m, 500m)).GenerateXml(db.ConnectionString);

            Assert.True(result.IsXMLCreated, result.ErrorDetalle);
            XmlNamespaceManager ns = new XmlNamespaceManager(result.XML.NameTable);
            ns.AddNamespace("cfdi", "http://www.sat.gob.mx/cfd/3");
            ns.AddNamespace("pago10", "http://www.sat.gob.mx/Pagos");
            XmlElement pago = (XmlElement)result.XML.SelectSingleNode("/cfdi:Comprobante/cfdi:Complemento/pago10:Pagos[@Version='1.0']/pago10:Pago", ns);
            Assert.NotNull(pago);
            Assert.Equal("pago10", pago.Prefix);
            Assert.Equal("1500", pago.GetAttribute("Monto"));
            Assert.Equal("03", pago.GetAttribute("FormaDePagoP"));
            XmlNodeList doctos = pago.SelectNodes("pago10:DoctoRelacionado", ns);
            Assert.Equal(2, doctos.Count);
            Assert.Equal(Factura2, ((XmlElement)doctos[1]).GetAttribute("IdDocumento"));
            // 1740 − 500 = 1240, written without decimals as the test expects.
            Assert.Equal("1240", ((XmlElement)doctos[1]).GetAttribute("ImpSaldoInsoluto"));
            Assert.EndsWith("cfdv33.xsd http://www.sat.gob.mx/Pagos http://www.sat.gob.mx/sitio_internet/cfd/Pagos/Pagos10.xsd",
                result.XML.DocumentElement.GetAttribute("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance"));
            // The output must not contain any CartaPorte content.
            Assert.DoesNotContain("CartaPorte", result.XML.OuterXml);
        }

        [Fact]
        public void ValoresFueraDeCatalogoSeRechazanAlConstruirElPago()
        {
            Complemento pagos = new Complemento(db.ConnectionString, Fecha);
            // Forma de pago "98" is rejected, and the ParamName is "FormaDePago".
            ArgumentException error = Assert.Throws<ArgumentException>(() =>
                pagos.Pagos10_addPago(Fecha, "98", "MXN", null, 100m, null, null, null, null, null, null, null, null, null, null));
            Assert.Equal("FormaDePago", error.ParamName);

            int pago = pagos.Pagos10_addPago(Fecha, "03", "MXN", null, 100m, null, null, null, null, null, null, null, null, null, null);
            error = Assert.Throws<ArgumentException>(() =>
                pagos.Pagos10_addDoctoRelacionadoToPago(pago, Factura1, null, null, "MXN", null, "XYZ", 1, 100m, 100m, 0m));
            Assert.Equal("MetodoDePagoDR", error.ParamName);
        }

        [Fact]
        public void ReglasCrpDelComplementoDePagos()
        {
            // Paid 800 + 500 = 1300 exceeds the 1000 Monto, so CRP206 is expected. CRP203 must not
            // appear because the currency is MXN.
            ReturnXML excedido = Recibo(Pago("MXN", 1000m, 800m, 500m)).GenerateXml(db.ConnectionString);
            Assert.False(excedido.IsXMLCreated);
            Assert.Contains("CRP206", excedido.ErrorDetalle);
            Assert.DoesNotContain("CRP203", excedido.ErrorDetalle);

            // Same amounts as the passing case but in USD with no exchange rate, so only CRP203 is
            // expected.
            ReturnXML sinTipoCambio = Recibo(Pago("USD", 1500m, 1000m, 500m)).GenerateXml(db.ConnectionString);
            Assert.False(sinTipoCambio.IsXMLCreated);
            Assert.Contains("CRP203", sinTipoCambio.ErrorDetalle);
            Assert.DoesNotContain("CRP206", sinTipoCambio.ErrorDetalle);

            // A USD payment with exchange rate 19.4715 and a docto with no ImpPagado, where the
            // 1000 balance goes to 500, must generate without error.
            Complemento dolares = new Complemento(db.ConnectionString, Fecha);
            int pago = dolares.Pagos10_addPago(Fecha, "03", "USD", 19.4715m, 500m, null, null, null, null, null, null, null, null, null, null);
            dolares.Pagos10_addDoctoRelacionadoToPago(pago, Factura1, "A", "1001", "USD", null, "PPD", 1, 1000m, null, 500m);
            ReturnXML sinImpPagado = Recibo(dolares).GenerateXml(db.ConnectionString);
            Assert.True(sinImpPagado.IsXMLCreated, sinImpPagado.ErrorDetalle);
        }
    }
}
