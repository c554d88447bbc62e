/*
 * Tests the payroll complement (nomina12) by building one fixed employee payment and embedding it
 * in a CFDI 3.3 of type N. Nomina builds the complement, and Genera wraps it in a comprobante and
 * calls GenerateXml. The tests then read the resulting XML or the SAT rule codes it reports. The
 * default arguments give a payment whose totals and seniority agree. Each rule test changes one
 * argument and expects the matching NOM code in ErrorDetalle. Catalog checks happen earlier, as
 * ArgumentException from the builder calls themselves.
 */
using System;
using System.Xml;
using MiteRia.Complementos;
using MiteRia.Complementos.Nomina12;
using MiteRia.Returns;
using MiteRia.Version3_3;
using Xunit;

namespace MiteRia.Tests
{
    /// <summary>
    /// Sharing the "catalogos" collection gives every class in it the same CatalogDatabase
    /// instance, and xUnit does not run those classes in parallel with each other.
    /// </summary>
    [Collection("catalogos")]
    public class NominaTests
    {
        /// <summary>
        /// Serves as the comprobante date, the complement's issue date and the payment date
        /// (Fecha.Date), and also as the last day of the 1–15 May period.
        /// </summary>
        private static readonly DateTime Fecha = new DateTime(2023, 5, 15, 12, 0, 0);
        private readonly CatalogDatabase db;

        public NominaTests(CatalogDatabase db) { this.db = db; }

        /// <summary>One employee paid 01-15 May 2023, hired 1 March 2015, with a sick leave: sueldo and a premio, ISR and IMSS withheld, subsidio para el empleo.
        /// The builders set header, emisor, receptor and incapacidades; the rest goes through Nomina12Document.</summary>
        private Complemento Nomina(string antiguedad = "P8Y2M15D", decimal totalPercepciones = 4500.00m)
        {
            Complemento nomina = new Complemento(db.ConnectionString, Fecha);
            // The totals passed here are the ones the assertions read back: percepciones 4500,
            // deducciones 460, otros pagos 50. The 15 matches the 1–15 May period.
            nomina.Nomina12_DefineNomina("O", Fecha.Date, new DateTime(2023, 5, 1), new DateTime(2023, 5, 15), 15m, totalPercepciones, 460.00m, 50.00m);
            nomina.Nomina12_setEmisor(null, "B5510768108", null);
            // The default antigüedad "P8Y2M15D" is measured from the 1 March 2015 start date and
            // passes. AntiguedadSeComparaConLaFechaFinalDePago shows that one day less fails.
            nomina.Nomina12_setReceptor("XOJI740919HDFRRL05", "12345678901", new DateTime(2015, 3, 1), antiguedad, "01",
                Nomina12_pSiNoNoEspecificado.NO, "01", "02", "120", null, null, "1", "04", null, null, 300m, 320m, "DIF");
            nomina.Nomina12_addIncapacidad(2, "02", 600m);
            // Sueldo 4000 gravado, plus the premio with 300 gravado and 200 exento, gives
            // TotalGravado 4300 and TotalExento 200. Their sum, 4500, must agree with the
            // TotalPercepciones given to DefineNomina, otherwise NOM138 follows.
            nomina.Nomina12Document.Percepciones = new NominaPercepciones
            {
                TotalSueldos = 4500.00m, TotalSueldosSpecified = true, TotalGravado = 4300.00m, TotalExento = 200.00m,
                Percepcion = new[]
                {
                    new NominaPercepcionesPercepcion { TipoPercepcion = "001", Clave = "001", Concepto = "Sueldo", ImporteGravado = 4000.00m, ImporteExento = 0.00m },
                    new NominaPercepcionesPercepcion { TipoPercepcion = "010", Clave = "010", Concepto = "Premio por puntualidad", ImporteGravado = 300.00m, ImporteExento = 200.00m },
                },
            };
            // ISR 350 goes into TotalImpuestosRetenidos and IMSS 110 into TotalOtrasDeducciones.
            // Together they make the 460 passed to DefineNomina.
            nomina.Nomina12Document.Deducciones = new NominaDeducciones
            {
                TotalOtrasDeducciones = 110.00m, TotalOtrasDeduccionesSpecified = true, TotalImpuestosRetenidos = 350.00m, TotalImpuestosRetenidosSpecified = true,
                Deduccion = new[]
                {
                    new NominaDeduccionesDeduccion { TipoDeduccion = "002", Clave = "002", Concepto = "ISR", Importe = 350.00m },
                    new NominaDeduccionesDeduccion { TipoDeduccion = "001", Clave = "001", Concepto = "IMSS", Importe = 110.00m },
                },
            };
            nomina.Nomina12Document.OtrosPagos = new[]
            {
                new NominaOtroPago { TipoOtroPago = "002", Clave = "002", Concepto = "Subsidio para el empleo", Importe = 50.00m,
                    SubsidioAlEmpleo = new NominaOtroPagoSubsidioAlEmpleo { SubsidioCausado = 50.00m } },
            };
            return nomina;
        }

        private ReturnXML Genera(Complemento nomina)
        {
            // Comprobante amounts: subtotal 4550 is percepciones 4500 plus subsidio 50, descuento
            // 460 is the deducciones, and total 4090 = 4550 − 460. The single concepto repeats
            // 4550 and the 460 discount.
            Comprobante cfdi = new Comprobante(db.ConnectionString, "N", "1", Fecha, "99", null, 4550.00m, 460.00m, "MXN", null, 4090.00m, "N", "PUE", "06600", null, Invoices.Cer);
            cfdi.SetEmisor(Invoices.Rfc, "ESCUELA KEMPER URGATE", "601");
            cfdi.SetReceptor("XOJI740919U48", "EMPLEADO DE PRUEBA", null, null, "P01");
            cfdi.AddConcepto("84111505", null, 1m, "ACT", null, "Pago de nómina", 4550.00m, 4550.00m, 460.00m, null);
            // Registers the nomina12 prefix and schema location on the comprobante, which the
            // schemaLocation assertion in the first test reads back.
            cfdi.AddNamespace(nomina.NsNomina12);
            cfdi.AddComplemento(nomina.Nomina12_generaComplemento().XMLComplemento);
            return cfdi.GenerateXml(db.ConnectionString);
        }

        [Fact]
        public void GeneraCfdiDeNominaConPercepcionesDeduccionesYSubsidio()
        {
            ReturnXML result = Genera(Nomina());

            Assert.True(result.IsXMLCreated, result.ErrorDetalle);
            XmlNamespaceManager ns = new XmlNamespaceManager(result.XML.NameTable);
            ns.AddNamespace("cfdi", "http://www.sat.gob.mx/cfd/3");
            ns.AddNamespace("nomina12", "http://www.sat.gob.mx/nomina12");
            // The namespace manager is needed because every element is prefixed. A failed lookup
            // would return null and surface later as a NullReferenceException, not an assertion
            // message.
            XmlElement nomina = (XmlElement)result.XML.SelectSingleNode("/cfdi:Comprobante/cfdi:Complemento/nomina12:Nomina", ns);
            Assert.Equal("nomina12:Nomina", nomina.Name);
            Assert.Equal("1.2", nomina.GetAttribute("Version"));
            Assert.Equal("4500.00", nomina.GetAttribute("TotalPercepciones"));
            Assert.Equal("460.00", nomina.GetAttribute("TotalDeducciones"));
            Assert.Equal("50.00", nomina.GetAttribute("TotalOtrosPagos"));
            XmlElement percepciones = (XmlElement)nomina.SelectSingleNode("nomina12:Percepciones", ns);
            Assert.Equal("4500.00", percepciones.GetAttribute("TotalSueldos"));
            Assert.Equal("4300.00", percepciones.GetAttribute("TotalGravado"));
            Assert.Equal("200.00", percepciones.GetAttribute("TotalExento"));
            Assert.Equal(2, percepciones.SelectNodes("nomina12:Percepcion", ns).Count);
            XmlElement deducciones = (XmlElement)nomina.SelectSingleNode("nomina12:Deducciones", ns);
            Assert.Equal("350.00", deducciones.GetAttribute("TotalImpuestosRetenidos"));
            Assert.Equal("110.00", deducciones.GetAttribute("TotalOtrasDeducciones"));
            Assert.Equal(2, deducciones.SelectNodes("nomina12:Deduccion", ns).Count);
            Assert.Equal("50.00", ((XmlElement)nomina.SelectSingleNode("nomina12:OtrosPagos/nomina12:OtroPago[@TipoOtroPago='002']/nomina12:SubsidioAlEmpleo", ns)).GetAttribute("SubsidioCausado"));
            Assert.Equal("P8Y2M15D", ((XmlElement)nomina.SelectSingleNode("nomina12:Receptor", ns)).GetAttribute("Antigüedad"));
            Assert.Equal("02", ((XmlElement)nomina.SelectSingleNode("nomina12:Incapacidades/nomina12:Incapacidad", ns)).GetAttribute("TipoIncapacidad"));
            // The nomina12 pair must be appended after the cfdi 3.3 schema entry, so the test
            // checks only the end of xsi:schemaLocation.
            Assert.EndsWith(".xsd http://www.sat.gob.mx/nomina12 http://www.sat.gob.mx/sitio_internet/cfd/nomina/nomina12.xsd",
                result.XML.DocumentElement.GetAttribute("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance"));
        }

        [Fact]
        public void ValoresFueraDeCatalogoSeRechazanEnElConstructor()
        {
            Complemento nomina = Nomina();
            // Incapacidad type "09" is rejected at once with an ArgumentException. No XML has to
            // be generated for this.
            Assert.Throws<ArgumentException>(() => nomina.Nomina12_addIncapacidad(1, "09", null));
            ArgumentException tipoNomina = Assert.Throws<ArgumentException>(() => nomina.Nomina12_DefineNomina("X", Fecha.Date, Fecha.Date, Fecha.Date, 1m, null, null, 1m));
            // Only the ParamName is checked for the TipoNomina case, so the test does not depend
            // on the wording of the message.
            Assert.Equal("iTipoNomina", tipoNomina.ParamName);
        }

        [Fact]
        public void NominaCuyosTotalesNoCuadranSeReportaConSuRegla()
        {
            // Passing 4000 as TotalPercepciones while the percepciones still add to 4500 must stop
            // generation. The detail must contain NOM138 with both values, and also NOM112 and
            // NOM113.
            ReturnXML result = Genera(Nomina(totalPercepciones: 4000.00m));

            Assert.False(result.IsXMLCreated);
            Assert.Equal("Error Validación Reglas SAT", result.ErrorCodigo);
            Assert.Contains("NOM138 - El valor 4000.00 del atributo Nomina.TotalPercepciones no coincide con 4500", result.ErrorDetalle);
            Assert.Contains("NOM112 - ", result.ErrorDetalle);
            Assert.Contains("NOM113 - ", result.ErrorDetalle);
        }

        [Fact]
        public void SubContratacionCuyosPorcentajesNoSumanCienSeReportaConNOM170()
        {
            Complemento nomina = Nomina();
            // The working-time percentages 60 + 30 = 90 do not reach 100, so NOM170 is expected
            // with the sum 90 in its text.
            nomina.Nomina12Document.Receptor.SubContratacion = new[]
            {
                new NominaReceptorSubContratacion { RfcLabora = "AAA010101AAA", PorcentajeTiempo = 60m },
                new NominaReceptorSubContratacion { RfcLabora = "EKU9003173C9", PorcentajeTiempo = 30m },
            };

            ReturnXML result = Genera(nomina);

            Assert.False(result.IsXMLCreated);
            Assert.Contains("NOM170 - La suma 90 de los valores registrados en el atributo Nomina.Receptor.SubContratacion.PorcentajeTiempo no es igual al 100%", result.ErrorDetalle);
        }

        [Fact]
        public void AntiguedadSeComparaConLaFechaFinalDePago()
        {
            // One day short of the expected seniority ("P8Y2M14D") is reported as NOM157.
            ReturnXML unDiaDeMenos = Genera(Nomina(antiguedad: "P8Y2M14D"));
            Assert.False(unDiaDeMenos.IsXMLCreated);
            Assert.Contains("NOM157 - ", unDiaDeMenos.ErrorDetalle);

            // 430 weeks is 3010 days. That is more than the time from 1 March 2015 to the 15 May
            // 2023 period end, so NOM156 is reported instead.
            ReturnXML demasiadasSemanas = Genera(Nomina(antiguedad: "P430W"));
            Assert.False(demasiadasSemanas.IsXMLCreated);
            Assert.Contains("NOM156 - ", demasiadasSemanas.ErrorDetalle);
        }
    }
}
