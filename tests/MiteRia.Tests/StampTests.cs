/*
 * Runs the stamper against a local PAC stub and checks its results. SealedInvoice builds,
 * generates and seals a fresh two-concept invoice for each test. The tests then check the stamp,
 * the SAT seal and the QR image, that stamping the same invoice again returns the first stamp, and
 * the two-step global invoice flow. They also check that stamping errors come back as codes and
 * messages with no stamp, and that a response that is not a zip gives a message and no exception.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Xsl;
using App.Validation;
using MiteRia.Returns;
using MiteRia.Version3_3;
using Xunit;

namespace MiteRia.Tests
{
    /// <summary>
    /// xUnit supplies the constructor's fixtures from this named collection and does not run these
    /// tests in parallel with other tests of the same collection.
    /// </summary>
    [Collection("catalogos")]
    public class StampTests
    {
        private const ServiceEndpoints.EndpointTarget Local = ServiceEndpoints.EndpointTarget.Local;
        private static int folio = 5000;
        private readonly CatalogDatabase db;
        private readonly PacStub pac;

        public StampTests(CatalogDatabase db, PacStub pac) { this.db = db; this.pac = pac; }

        /// <summary>The two-concept invoice dated now (the PAC stamps only the last 72 hours) with a folio of its own, generated and sealed by the SDK.</summary>
        private XmlDocument SealedInvoice()
        {
            Comprobante cfdi = Invoices.TwoConcepts(db.ConnectionString);
            cfdi.Folio = Interlocked.Increment(ref folio).ToString();
            // Formatting and parsing back drops the fraction of a second, for example 12:30:45.678
            // becomes 12:30:45.
            cfdi.Fecha = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
            ReturnXML generated = cfdi.GenerateXml(db.ConnectionString);
            Assert.True(generated.IsXMLCreated, generated.ErrorDetalle);
            // The lambda seals generated.XML with the certificate and key that WithCsdCopy passes
            // in; EstaSellado must then be true.
            ReturnXML sealed_ = Invoices.WithCsdCopy(Invoices.Cer, Invoices.Key,
                (cer, key) => cfdi.ValidateXmlDocument(generated.XML, cer, key, Invoices.KeyPassword, true, true, ref cfdi));
            Assert.True(sealed_.EstaSellado, sealed_.ErrorDetalle);
            return sealed_.XML;
        }

        [Fact]
        public void TimbraCfdiConTimbreFiscalSelloSatYCodigoQr()
        {
            XmlDocument cfdi = SealedInvoice();
            string sello = cfdi.DocumentElement.GetAttribute("Sello");
            string error = "";

            // The sixth argument is the terminal id; ErroresDeTimbradoSeDevuelvenSinTimbre shows
            // that an empty one is refused.
            ReturnTimbre result = new BraladorStamper().StampCfdi(Local, cfdi, pac.User, pac.Password, "A", "EQ1", ref error);

            Assert.True(result.IsTimbrado, result.CodigoError + " " + result.ErrorDetalle);
            XmlNamespaceManager ns = new XmlNamespaceManager(result.Xml.NameTable);
            ns.AddNamespace("cfdi", "http://www.sat.gob.mx/cfd/3");
            ns.AddNamespace("tfd", "http://www.sat.gob.mx/TimbreFiscalDigital");
            // The stamped XML must carry no Addenda.
            Assert.Null(result.Xml.DocumentElement.SelectSingleNode("cfdi:Addenda", ns));
            XmlElement tfd = (XmlElement)result.Xml.DocumentElement.SelectSingleNode("cfdi:Complemento/tfd:TimbreFiscalDigital", ns);
            Assert.Equal(tfd.GetAttribute("UUID"), result.Timbre.UUID);
            Assert.Equal(sello, tfd.GetAttribute("SelloCFD"));
            Assert.Equal(sello, result.Timbre.SelloCFD);

            // The stamp is moved into a document of its own, so the XSLT builds the original
            // string from the stamp alone and the result can be compared with CadenaOriginal.
            XmlDocument timbre = new XmlDocument();
            timbre.AppendChild(timbre.ImportNode(tfd, true));
            XslCompiledTransform xslt = new XslCompiledTransform();
            xslt.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SAT", "xslt", "cadenaoriginal_TFD_1_1.xslt"));
            StringWriter cadena = new StringWriter();
            xslt.Transform(timbre, null, cadena);
            Assert.Equal(cadena.ToString(), result.Timbre.CadenaOriginal);
            // SelloSAT must be an RSA PKCS#1 SHA-256 signature over the UTF-8 original string, and
            // it is checked with the public key of the stub's certificate.
            Assert.True(pac.Certificate.GetRSAPublicKey().VerifyData(Encoding.UTF8.GetBytes(cadena.ToString()),
                Convert.FromBase64String(result.Timbre.SelloSAT), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));

            // Cbb holds image bytes, which ZXing decodes to the verification URL.
            ZXing.Result qr = new ZXing.BarcodeReader().Decode(new Bitmap(new MemoryStream(result.Cbb)));
            // fe is the last eight characters of the seal, so a seal ending in "…ABCDEFGH" gives
            // fe=ABCDEFGH.
            Assert.Equal("https://verificacfdi.facturaelectronica.sat.gob.mx/default.aspx?&id=" + result.Timbre.UUID
                + "&re=EKU9003173C9&rr=AAA010101AAA&tt=000000000000001740.000000&fe=" + sello.Substring(sello.Length - 8), qr.Text);
        }

        [Fact]
        public void TimbrarDeNuevoRecuperaElMismoTimbre()
        {
            XmlDocument cfdi = SealedInvoice();
            string error = "";
            BraladorStamper stamper = new BraladorStamper();
            // Each call gets its own clone, so all three requests send the same sealed content.
            ReturnTimbre first = stamper.StampCfdi(Local, (XmlDocument)cfdi.Clone(), pac.User, pac.Password, "A", "EQ1", ref error);
            Assert.True(first.IsTimbrado, first.CodigoError + " " + first.ErrorDetalle);

            ReturnTimbre again = stamper.StampCfdi(Local, (XmlDocument)cfdi.Clone(), pac.User, pac.Password, "A", "EQ1", ref error);
            // Stamping from the document must also return the UUID of the first stamp.
            ReturnTimbre fromDocument = stamper.StampFromXmlDocument(Local, (XmlDocument)cfdi.Clone(), pac.User, pac.Password, ref error);

            Assert.True(again.IsTimbrado, again.CodigoError + " " + again.ErrorDetalle);
            Assert.Equal(first.Timbre.UUID, again.Timbre.UUID);
            Assert.Equal(first.Timbre.SelloSAT, again.Timbre.SelloSAT);
            Assert.True(fromDocument.IsTimbrado, error + " " + fromDocument.ErrorDetalle);
            Assert.Equal(first.Timbre.UUID, fromDocument.Timbre.UUID);
        }

        [Fact]
        public void FacturaGlobalSeTimbraConElIdDePeticion()
        {
            XmlDocument cfdi = SealedInvoice();
            string error = "";
            BraladorStamper stamper = new BraladorStamper();

            // The global invoice is first deposited and returns a request id, and
            // StampProcessedXml fetches the stamp with that id. Depositing the same invoice a
            // second time must fail with a message that starts with "307 - ".
            ReturnTimbre sent = stamper.StampGlobalInvoice(Local, (XmlDocument)cfdi.Clone(), pac.User, pac.Password, "G", "EQ1", ref error);
            Assert.True(sent.EsFacturaGlobalDepositada, sent.CodigoError + " " + sent.ErrorDetalle);
            ReturnTimbre stamped = stamper.StampProcessedXml(Local, sent.IdPeticionFacturaGlobal, pac.User, pac.Password, ref error, (XmlDocument)cfdi.Clone());
            ReturnTimbre resent = stamper.StampGlobalInvoice(Local, (XmlDocument)cfdi.Clone(), pac.User, pac.Password, "G", "EQ1", ref error);

            Assert.True(stamped.IsTimbrado, stamped.CodigoError + " " + stamped.ErrorDetalle);
            Assert.Equal(cfdi.DocumentElement.GetAttribute("Sello"), stamped.Timbre.SelloCFD);
            // Only one invoice was deposited, so exactly one folio is consumed.
            Assert.Equal(1, stamped.FoliosConsumidosFacturaGlobal);
            Assert.False(resent.EsFacturaGlobalDepositada);
            Assert.StartsWith("307 - ", resent.ErrorDetalle);
        }

        [Fact]
        public void ErroresDeTimbradoSeDevuelvenSinTimbre()
        {
            BraladorStamper stamper = new BraladorStamper();
            string error = "";
            ReturnTimbre badPassword = stamper.StampCfdi(Local, SealedInvoice(), pac.User, "otra-clave", "A", "EQ1", ref error);
            XmlDocument altered = SealedInvoice();
            // Changing Total after sealing makes the seal stop matching, which the stub reports as
            // 302.
            altered.DocumentElement.SetAttribute("Total", "1741");
            ReturnTimbre badSeal = stamper.StampCfdi(Local, altered, pac.User, pac.Password, "A", "EQ1", ref error);
            // With an empty terminal id, the message comes back through both the ref error and
            // ErrorDetalle, and Timbre is null.
            ReturnTimbre noTerminal = stamper.StampCfdi(Local, SealedInvoice(), pac.User, pac.Password, "A", "", ref error);

            Assert.False(badPassword.IsTimbrado);
            Assert.Equal("300", badPassword.CodigoError);
            Assert.False(badSeal.IsTimbrado);
            Assert.Equal("302", badSeal.CodigoError);
            Assert.False(noTerminal.IsTimbrado);
            Assert.Equal("Falta el Id de equipo", error);
            Assert.Equal(error, noTerminal.ErrorDetalle);
            Assert.Null(noTerminal.Timbre);
        }

        [Fact]
        public void RespuestaQueNoEsZipDaMensajeYNoExcepcion()
        {
            object[] arguments = { Encoding.UTF8.GetBytes("<cfdi:Comprobante/>"), "" };

            // Decompress is static, so Invoke gets a null target.
            object document = typeof(BraladorStamper).Assembly.GetType("App.Validation.XmlZipArchive").GetMethod("Decompress").Invoke(null, arguments);

            // Plain XML bytes are not a zip archive, so Decompress returns null and a message
            // instead of throwing.
            Assert.Null(document);
            Assert.StartsWith("No se pudo descomprimir la información: ", (string)arguments[1]);
        }
    }
}
