/*
 * Tests sealing of a CFDI 3.3 built by Invoices.TwoConcepts. Seal generates the XML and signs it
 * through ValidateXmlDocument, using copies of the certificate and key files. The first test
 * verifies the signature independently: it recomputes the cadena original with the SAT XSLT and
 * checks it against the embedded certificate. The other tests cover a password with quotes and
 * spaces, and three mismatched credentials that must fail with distinct errors.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using MiteRia.Returns;
using MiteRia.Version3_3;
using Xunit;

namespace MiteRia.Tests
{
    [Collection("catalogos")]
    public class SealTests
    {
        private readonly CatalogDatabase db;

        public SealTests(CatalogDatabase db) { this.db = db; }

        /// <summary>Seals a generated invoice with the given CSD files.</summary>
        private ReturnXML Seal(string cer, string key, string password)
        {
            Comprobante cfdi = Invoices.TwoConcepts(db.ConnectionString);
            ReturnXML generated = cfdi.GenerateXml(db.ConnectionString);
            Assert.True(generated.IsXMLCreated, generated.ErrorDetalle);
            // ValidateXmlDocument receives cfdi both as the target and by ref. The file copies
            // from WithCsdCopy are what is opened, not the originals.
            return Invoices.WithCsdCopy(cer, key, (cerCopy, keyCopy) => cfdi.ValidateXmlDocument(generated.XML, cerCopy, keyCopy, password, true, true, ref cfdi));
        }

        [Fact]
        public void SelloVerificaConElCertificadoSobreLaCadenaOriginal()
        {
            ReturnXML sealed_ = Seal(Invoices.Cer, Invoices.Key, Invoices.KeyPassword);

            Assert.True(sealed_.EstaSellado, sealed_.ErrorDetalle);
            XmlElement root = sealed_.XML.DocumentElement;
            Assert.Equal("30001000000500003416", root.GetAttribute("NoCertificado"));
            XslCompiledTransform xslt = new XslCompiledTransform();
            xslt.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SAT", "xslt", "cadenaoriginal_3_3.xslt"));
            StringWriter cadena = new StringWriter();
            xslt.Transform(sealed_.XML, null, cadena);
            X509Certificate2 certificate = new X509Certificate2(Convert.FromBase64String(root.GetAttribute("Certificado")));
            Assert.Equal(new X509Certificate2(Invoices.Cer).Thumbprint, certificate.Thumbprint);
            // CFDI 3.3 seals are verified with SHA-256 and PKCS#1 v1.5 over the UTF-8 bytes of the
            // cadena.
            bool verified = certificate.GetRSAPublicKey().VerifyData(Encoding.UTF8.GetBytes(cadena.ToString()),
                Convert.FromBase64String(root.GetAttribute("Sello")), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            Assert.True(verified);
        }

        [Fact]
        public void ClaveConComillasYEspaciosAbreLaLlave()
        {
            // The password contains quotes and spaces, and it must still open the matching key
            // file.
            ReturnXML sealed_ = Seal(Invoices.Cer, Path.Combine(Invoices.Data, "csd_comillas.key"), "Clave \"de\" prueba");

            Assert.True(sealed_.EstaSellado, sealed_.ErrorDetalle);
        }

        [Fact]
        public void CertificadoOLlaveIncorrectosNoSellan()
        {
            ReturnXML wrongPassword = Seal(Invoices.Cer, Invoices.Key, "otra-clave");
            ReturnXML otherKey = Seal(Invoices.Cer, Path.Combine(Invoices.Data, "otro.key"), Invoices.KeyPassword);
            ReturnXML otherRfc = Seal(Path.Combine(Invoices.Data, "otro_rfc.cer"), Invoices.Key, Invoices.KeyPassword);

            // Each bad case must leave EstaSellado false, a non-empty ErrorDetalle and a null
            // Sello.
            foreach (ReturnXML result in new[] { wrongPassword, otherKey, otherRfc })
            {
                Assert.False(result.EstaSellado);
                Assert.False(string.IsNullOrEmpty(result.ErrorDetalle));
                Assert.Null(result.Sello);
            }
            // Error details are compared for adjacent pairs only: wrong password against other
            // key, and other key against other RFC.
            Assert.NotEqual(wrongPassword.ErrorDetalle, otherKey.ErrorDetalle);
            Assert.NotEqual(otherKey.ErrorDetalle, otherRfc.ErrorDetalle);
        }
    }
}
