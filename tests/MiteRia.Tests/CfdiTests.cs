/*
 * Tests CFDI 3.3 generation against the shared catalogue database. Each test builds the
 * two-concept invoice from Invoices.TwoConcepts, sometimes altered, then inspects the ReturnXML.
 * On success it checks the XML; on failure it checks ErrorCodigo and ErrorDetalle, which is how
 * SAT rule and XSD failures are reported here. Values outside a catalogue instead throw
 * ArgumentException as soon as they are set. One test renames a catalogue table temporarily,
 * touching state shared with the other classes in the collection.
 */
using System;
using System.Xml;
using MiteRia.Returns;
using MiteRia.Version3_3;
using Xunit;

namespace MiteRia.Tests
{
    [Collection("catalogos")]
    public class CfdiTests
    {
        private readonly CatalogDatabase db;

        public CfdiTests(CatalogDatabase db) { this.db = db; }

        [Fact]
        public void GeneraCfdiValidoConDosConceptosEImpuestos()
        {
            // The connection string is used twice: while building (catalogue checks inside the
            // Comprobante methods) and again by GenerateXml.
            ReturnXML result = Invoices.TwoConcepts(db.ConnectionString).GenerateXml(db.ConnectionString);

            // ErrorDetalle is the assertion message, so a failure shows why generation failed.
            Assert.True(result.IsXMLCreated, result.ErrorDetalle);
            XmlElement root = result.XML.DocumentElement;
            Assert.Equal("http://www.sat.gob.mx/cfd/3", root.NamespaceURI);
            Assert.Equal("Comprobante", root.LocalName);
            // 1740 = SubTotal 1500 + IVA 240. Amounts come out without trailing zeros.
            Assert.Equal("1740", root.GetAttribute("Total"));
            Assert.Equal("1500", root.GetAttribute("SubTotal"));
            XmlNamespaceManager ns = new XmlNamespaceManager(result.XML.NameTable);
            ns.AddNamespace("cfdi", "http://www.sat.gob.mx/cfd/3");
            Assert.Equal(2, root.SelectNodes("cfdi:Conceptos/cfdi:Concepto", ns).Count);
            // 240 = 160 on the 1000 concept + 80 on the 500 concept.
            Assert.Equal("240", ((XmlElement)root.SelectSingleNode("cfdi:Impuestos", ns)).GetAttribute("TotalImpuestosTrasladados"));
        }

        [Fact]
        public void TotalQueNoCuadraDaErrorDeReglaSat()
        {
            // 1750 is 10 more than 1500 + 240, so the total-consistency rule CFDI33118 rejects it.
            ReturnXML result = Invoices.TwoConcepts(db.ConnectionString, total: 1750m).GenerateXml(db.ConnectionString);

            Assert.False(result.IsXMLCreated);
            Assert.Equal("Error Validación Reglas SAT", result.ErrorCodigo);
            Assert.Contains("CFDI33118", result.ErrorDetalle);
        }

        [Fact]
        public void ValoresFueraDeCatalogoSeRechazan()
        {
            // "77" is rejected while the Comprobante is constructed, and ParamName names the
            // offending attribute.
            ArgumentException formaPago = Assert.Throws<ArgumentException>(() => Invoices.TwoConcepts(db.ConnectionString, formaPago: "77"));
            Assert.Equal("FormaPago", formaPago.ParamName);

            Comprobante cfdi = Invoices.TwoConcepts(db.ConnectionString);
            // The receptor's usage code is checked when SetReceptor runs, not at generation.
            ArgumentException usoCfdi = Assert.Throws<ArgumentException>(() => cfdi.SetReceptor("AAA010101AAA", "CLIENTE", null, null, "Z99"));
            Assert.Equal("UsoCFDI", usoCfdi.ParamName);
        }

        [Fact]
        public void ErrorDeLaBaseDeCatalogosNoSeTomaPorValorFueraDeCatalogo()
        {
            // Renaming the table makes the catalogue query fail. The test expects the driver's
            // MySqlException to surface rather than be turned into an out-of-catalogue
            // ArgumentException. The finally block restores the table even if the assertion fails,
            // because the database is shared by the whole collection.
            Sql("RENAME TABLE c_UsoCFDI TO c_UsoCFDI_anterior");
            try
            {
                Assert.Throws<MySqlConnector.MySqlException>(() => Invoices.TwoConcepts(db.ConnectionString));
            }
            finally { Sql("RENAME TABLE c_UsoCFDI_anterior TO c_UsoCFDI"); }
        }

        /// <summary>
        /// Each command gets its own connection, which is disposed afterwards.
        /// </summary>
        private void Sql(string command)
        {
            using (MySqlConnector.MySqlConnection connection = new MySqlConnector.MySqlConnection(db.ConnectionString))
            {
                connection.Open();
                new MySqlConnector.MySqlCommand(command, connection).ExecuteNonQuery();
            }
        }

        [Fact]
        public void DocumentoFueraDelEsquemaDaErrorXsd()
        {
            Comprobante cfdi = Invoices.TwoConcepts(db.ConnectionString);
            // A quantity with seven decimals is accepted when the concept is added; the test
            // expects generation to reject it at the schema stage.
            cfdi.AddConcepto("84111506", "S-03", 1.0000001m, "E48", "Servicio", "Cantidad con siete decimales", 1m, 1m, null, null);

            ReturnXML result = cfdi.GenerateXml(db.ConnectionString);

            Assert.False(result.IsXMLCreated);
            Assert.Equal("Error Validación XSD", result.ErrorCodigo);
        }
    }
}
