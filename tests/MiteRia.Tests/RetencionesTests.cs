/*
 * Tests the retenciones document: XML generation, the plataformas tecnológicas complement,
 * sealing, stamping against the local PAC stub and rule validation. Intereses and Plataforma build
 * two fixed documents. Both register the stub credentials with setIdentificacionBralador, which
 * generation requires. Sealed generates the XML and signs it with copies of the test CSD files.
 * Stamping and recovery go through the PacStub, whose settings point the library at the local
 * server.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Xsl;
using MiteRia.ClasesRetenciones;
using MiteRia.Returns;
using Xunit;

namespace MiteRia.Tests
{
    [Collection("catalogos")]
    public class RetencionesTests
    {
        private const string Ret = "http://www.sat.gob.mx/esquemas/retencionpago/1";
        private const string Plat = "http://www.sat.gob.mx/esquemas/retencionpago/1/PlataformasTecnologicas10";
        /// <summary>
        /// Shared across instances and raised with Interlocked.Increment, so each Intereses
        /// document gets a distinct folio (first call "R-7001") even if tests run concurrently.
        /// </summary>
        private static int folio = 7000;
        private readonly CatalogDatabase db;
        private readonly PacStub pac;

        /// <summary>
        /// xUnit supplies both the catalog database and the running stub through the shared
        /// collection.
        /// </summary>
        public RetencionesTests(CatalogDatabase db, PacStub pac) { this.db = db; this.pac = pac; }

        /// <summary>A retención by intereses (CveRetenc 16) to a national receiver with ISR and IVA withheld, dated now, with a folio of its own.</summary>
        private retencion Intereses()
        {
            retencion r = new retencion(db.ConnectionString, DateTime.Now);
            r.setIdentificacionBralador(pac.User, pac.Password, retencion.tipoTimbrado.PruebasInternas);
            r.Reten_Define_Retenciones(Invoices.Cer, "R-" + Interlocked.Increment(ref folio), DateTime.Now, "16", "Intereses");
            r.Reten_Set_Emisor(Invoices.Rfc, "ESCUELA KEMPER URGATE", null);
            r.Reten_Set_ReceptorNacional("XOJI740919U48", "INGRID XODAR JIMENEZ", null);
            r.Reten_Set_Periodo(1, 3, 2023);
            // Totals: operation 10000, all gravado, 0 exento, withheld 300 = ISR 140 + IVA 160
            // from the two ImpRetenidos below.
            r.Reten_Set_Totales(10000.00m, 10000.00m, 0.00m, 300.00m);
            r.Reten_Add_ImpRetenidos(10000.00m, "01", 140.00m, retencion.tipoPago.Definitivo);
            r.Reten_Add_ImpRetenidos(10000.00m, "02", 160.00m, retencion.tipoPago.Provisional);
            return r;
        }

        /// <summary>
        /// A retención by plataformas tecnológicas (CveRetenc 26, May 2022, monthly) of one service of 1000 plus IVA 160 paid by
        /// transfer, commission 50, a contribution of 5 paid in Ciudad de México (09): ISR 1 % of 1000 = 10, IVA half of 160 = 80.
        /// <paramref name="isr"/> and <paramref name="totServ"/> break it.
        /// </summary>
        private retencion Plataforma(decimal isr = 10.00m, decimal totServ = 1000.00m)
        {
            // Dated 31 May 2022 to fall in the May 2022 period set below.
            retencion r = new retencion(db.ConnectionString, new DateTime(2022, 5, 31));
            r.setIdentificacionBralador(pac.User, pac.Password, retencion.tipoTimbrado.PruebasInternas);
            r.Reten_Define_Retenciones(Invoices.Cer, null, new DateTime(2022, 5, 31, 12, 0, 0), "26", null);
            r.Reten_Set_Emisor(Invoices.Rfc, "ESCUELA KEMPER URGATE", null);
            r.Reten_Set_ReceptorNacional("XOJI740919U48", "INGRID XODAR JIMENEZ", null);
            r.Reten_Set_Periodo(5, 5, 2022);
            // Total withheld is ISR plus the 80 of IVA. With the default, 10 + 80 = 90, so
            // changing isr keeps this total consistent with the ImpRetenidos.
            r.Reten_Set_Totales(1000.00m, 1000.00m, 0.00m, isr + 80.00m);
            r.Reten_Add_ImpRetenidos(1000.00m, "01", isr, retencion.tipoPago.Definitivo);
            r.Reten_Add_ImpRetenidos(160.00m, "02", 80.00m, retencion.tipoPago.Definitivo);
            // Periodicidad "04" with one service. Total services is totServ, IVA 160, IVA withheld
            // 80, ISR isr, difference 80, commission 50 and contribution 5. Only isr and totServ
            // vary between tests.
            r.Plat_Define_ServiciosPlataformasTecnologicas("04", 1, totServ, 160.00m, 80.00m, isr, 80.00m, 50.00m, 5.00m);
            r.Plat_Add_DetallesDelServicio("03", "03", null, null, new DateTime(2022, 5, 15), 1000.00m,
                true, 1000.00m, "02", retencion.tipoTasaOCuota.IVA_16, 160.00m, true, null, null, 50.00m, true, 5.00m, "09");
            // The complement is generated and asserted first, then added together with its
            // namespace, before Reten_GeneraXML runs.
            ReturnXmlComplemento complemento = r.Plat_generaComplemento();
            Assert.True(complemento.IsXmlComplementoCreated, complemento.ErrorDetalle);
            r.Reten_AddComplementoComprobante(complemento.XMLComplemento);
            r.Reten_AddNamespace(r.getNsPlataformasTecnologicas10());
            return r;
        }

        private static XmlNamespaceManager Namespaces(XmlDocument xml)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(xml.NameTable);
            ns.AddNamespace("retenciones", Ret);
            ns.AddNamespace("plataformasTecnologicas", Plat);
            ns.AddNamespace("tfd", "http://www.sat.gob.mx/TimbreFiscalDigital");
            return ns;
        }

        /// <summary>Generates and seals with the test CSD.</summary>
        private static ReturnXML Sealed(retencion r)
        {
            ReturnXML generated = r.Reten_GeneraXML();
            Assert.True(generated.IsXMLCreated, generated.ErrorDetalle);
            // WithCsdCopy passes copies of the certificate and key files to the sealing call. The
            // last two true flags are the same ones SealTests passes when sealing a CFDI.
            return Invoices.WithCsdCopy(Invoices.Cer, Invoices.Key,
                (cer, key) => r.sellaRetencion(generated.XML, cer, key, Invoices.KeyPassword, true, true));
        }

        [Fact]
        public void GeneraRetencionConReceptorNacionalYDosImpuestosRetenidos()
        {
            retencion r = Intereses();
            // Calling Reten_Set_Periodo again replaces the earlier period, so the output shows
            // Ejerc 2025 and not 2023.
            r.Reten_Set_Periodo(1, 3, 2025);
            ReturnXML result = r.Reten_GeneraXML();

            Assert.True(result.IsXMLCreated, result.ErrorDetalle);
            XmlElement root = result.XML.DocumentElement;
            XmlNamespaceManager ns = Namespaces(result.XML);
            Assert.Equal(Ret, root.NamespaceURI);
            Assert.Equal("Retenciones", root.LocalName);
            Assert.Equal("16", root.GetAttribute("CveRetenc"));
            Assert.Equal("Nacional", ((XmlElement)root.SelectSingleNode("retenciones:Receptor", ns)).GetAttribute("Nacionalidad"));
            Assert.Equal("2025", ((XmlElement)root.SelectSingleNode("retenciones:Periodo", ns)).GetAttribute("Ejerc"));
            XmlElement totales = (XmlElement)root.SelectSingleNode("retenciones:Totales", ns);
            Assert.Equal("10000.00", totales.GetAttribute("montoTotOperacion"));
            Assert.Equal("300.00", totales.GetAttribute("montoTotRet"));
            Assert.Equal(2, totales.SelectNodes("retenciones:ImpRetenidos", ns).Count);
        }

        [Fact]
        public void ComplementoDePlataformasSeSerializaConSusDetalles()
        {
            ReturnXML result = Plataforma().Reten_GeneraXML();

            Assert.True(result.IsXMLCreated, result.ErrorDetalle);
            XmlNamespaceManager ns = Namespaces(result.XML);
            XmlElement servicios = (XmlElement)result.XML.DocumentElement.SelectSingleNode(
                "retenciones:Complemento/plataformasTecnologicas:ServiciosPlataformasTecnologicas", ns);
            Assert.Equal("1.0", servicios.GetAttribute("Version"));
            Assert.Equal("04", servicios.GetAttribute("Periodicidad"));
            Assert.Equal("80.00", servicios.GetAttribute("DifIVAEntregadoPrestServ"));
            XmlElement detalle = (XmlElement)servicios.SelectSingleNode("plataformasTecnologicas:Servicios/plataformasTecnologicas:DetallesDelServicio", ns);
            Assert.Equal("2022-05-15", detalle.GetAttribute("FechaServ"));
            Assert.Equal("160.00", ((XmlElement)detalle.SelectSingleNode("plataformasTecnologicas:ImpuestosTrasladadosdelServicio", ns)).GetAttribute("Importe"));
            Assert.Equal("50.00", ((XmlElement)detalle.SelectSingleNode("plataformasTecnologicas:ComisionDelServicio", ns)).GetAttribute("Importe"));
            Assert.Equal("09", ((XmlElement)detalle.SelectSingleNode("plataformasTecnologicas:ContribucionGubernamental", ns)).GetAttribute("EntidadDondePagaLaContribucion"));
            Assert.Contains(Plat + "/ServiciosPlataformasTecnologicas10.xsd", result.XML.DocumentElement.GetAttribute("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance"));
        }

        [Fact]
        public void SelloVerificaConElCertificadoSobreLaCadenaDeRetenciones()
        {
            ReturnXML sealed_ = Sealed(Intereses());

            Assert.True(sealed_.EstaSellado, sealed_.ErrorDetalle);
            XmlElement root = sealed_.XML.DocumentElement;
            Assert.Equal("30001000000500003416", root.GetAttribute("NumCert"));
            // Recomputes the cadena original from the sealed XML with the retenciones XSLT, to
            // verify the seal on its own.
            XslCompiledTransform xslt = new XslCompiledTransform();
            xslt.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SAT", "xslt", "cadenaoriginal_ret_1_0.xslt"));
            StringWriter cadena = new StringWriter();
            xslt.Transform(sealed_.XML, null, cadena);
            Assert.StartsWith("||1.0|", cadena.ToString());
            X509Certificate2 certificate = new X509Certificate2(Convert.FromBase64String(root.GetAttribute("Cert")));
            Assert.Equal(new X509Certificate2(Invoices.Cer).Thumbprint, certificate.Thumbprint);
            // Retenciones seals are checked with SHA-1 and PKCS#1 v1.5, while SealTests verifies
            // CFDI 3.3 with SHA-256.
            Assert.True(certificate.GetRSAPublicKey().VerifyData(Encoding.UTF8.GetBytes(cadena.ToString()),
                Convert.FromBase64String(root.GetAttribute("Sello")), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));
        }

        [Fact]
        public void TimbrarDevuelveUuidYTimbreYRecuperarDaElMismoUuid()
        {
            retencion r = Intereses();
            XmlDocument xml = Sealed(r).XML;
            string sello = xml.DocumentElement.GetAttribute("Sello");
            // The clone keeps the sealed, unstamped document, which is then used for the recovery
            // call.
            XmlDocument copy = (XmlDocument)xml.Clone();

            ReturnTimbre stamped = r.timbraRetencion("A", "EQ1", xml);

            Assert.True(stamped.IsTimbrado, stamped.CodigoError + " " + stamped.ErrorDetalle);
            XmlElement tfd = (XmlElement)stamped.Xml.DocumentElement.SelectSingleNode("retenciones:Complemento/tfd:TimbreFiscalDigital", Namespaces(stamped.Xml));
            Assert.Equal(stamped.Timbre.UUID, tfd.GetAttribute("UUID"));
            // The stamp's selloCFD must equal the seal of the submitted document.
            Assert.Equal(sello, tfd.GetAttribute("selloCFD"));
            // The stub's UUID must be in uppercase hexadecimal 8-4-4-4-12 form.
            Assert.Matches("^[0-9A-F]{8}-([0-9A-F]{4}-){3}[0-9A-F]{12}$", stamped.Timbre.UUID);

            // Recovery sends the unstamped copy and must return the same UUID as the first
            // stamping.
            ReturnTimbre recovered = retencion.recuperaTimbreRetencion(pac.User, pac.Password, copy, retencion.tipoTimbrado.PruebasInternas);

            Assert.True(recovered.IsTimbrado, recovered.CodigoError + " " + recovered.ErrorDetalle);
            Assert.Equal(stamped.Timbre.UUID, recovered.Timbre.UUID);
        }

        [Fact]
        public void TotalesQueNoCuadranSeReportanConSuCodigo()
        {
            // ISR 12 breaks the 1 % of 1000 = 10 relation and is expected to give SPT136. Total
            // services 1100 against a single 1000 service is expected to give both SPT104 and
            // SPT122.
            ReturnXML isr = Plataforma(isr: 12.00m).Reten_GeneraXML();
            ReturnXML totServ = Plataforma(totServ: 1100.00m).Reten_GeneraXML();

            Assert.False(isr.IsXMLCreated);
            Assert.Contains("SPT136", isr.ErrorDetalle);
            Assert.False(totServ.IsXMLCreated);
            Assert.Contains("SPT104", totServ.ErrorDetalle);
            Assert.Contains("SPT122", totServ.ErrorDetalle);
        }

        [Fact]
        public void CveRetencFueraDeCatalogoSeRechaza()
        {
            retencion r = new retencion(db.ConnectionString, DateTime.Now);
            // Clave "99" is rejected at definition time, with ParamName "pCveRetenc".
            ArgumentException error = Assert.Throws<ArgumentException>(() => r.Reten_Define_Retenciones(Invoices.Cer, null, DateTime.Now, "99", null));
            Assert.Equal("pCveRetenc", error.ParamName);
        }

        [Fact]
        public void GenerarSinIdentificacionBraladorSeRechaza()
        {
            retencion r = new retencion(db.ConnectionString, DateTime.Now);
            r.Reten_Define_Retenciones(Invoices.Cer, null, DateTime.Now, "16", null);
            // Throws<Exception> matches only the exact Exception type, and its message must name
            // setIdentificacionBralador.
            Exception error = Assert.Throws<Exception>(() => r.Reten_GeneraXML());
            Assert.Contains("setIdentificacionBralador", error.Message);
        }
    }
}
