// BraladorStub replaces the PAC (Bralador) and SAT web services for local runs.
// The stamping engine: its own PAC certificate, seal verification with the SDK's stylesheets,
// the TimbreFiscalDigital (1.1 for CFDI 3.3, 1.0 for retenciones) and the shared store.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using App.Validation;

namespace BraladorStub
{
    internal sealed class Pac
    {
        public const string Rfc = "BST200101AB1";
        private const string TfdNamespace = "http://www.sat.gob.mx/TimbreFiscalDigital";
        private const string XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";

        public readonly Store Store = new Store();
        public readonly X509Certificate2 Certificate;
        public readonly string CertificateNumber;
        private readonly string user;
        private readonly string password;
        private readonly string folder;

        public Pac(string user, string password, string folder)
        {
            this.user = user;
            this.password = password;
            this.folder = folder;
            Random random = new Random();
            // The certificate number is drawn at random on each construction, so each run of the
            // stub stamps with a different NoCertificadoSAT. A real PAC stamps with the number of
            // a certificate that SAT issued to it.
            CertificateNumber = "20001000000" + random.Next(100000000, 999999999).ToString(CultureInfo.InvariantCulture);
            // A real PAC's stamping certificate comes from SAT. This one is self-signed with
            // openssl at startup, so openssl must be on the path, and a SelloSAT made with it will
            // not verify against SAT's certificates.
            Certificate = CreateCertificate(CertificateNumber);
        }

        public void Authenticate(string givenUser, string givenPassword)
        {
            if (givenUser != user || givenPassword != password)
            {
                throw new PacError("300", "Usuario no válido", "Usuario o contraseña incorrectos.");
            }
        }

        /// <summary>Verifies and stamps a zipped CFDI 3.3 or Retenciones 1.0 and stores it; returns the stamped document.</summary>
        public XmlDocument Stamp(DocumentKind kind, byte[] zip, long requestId, out StampRecord record)
        {
            Layout layout = Layout.Of(kind);
            string message = "";
            XmlDocument document = zip == null ? null : XmlZipArchive.Decompress(zip, ref message);
            if (document == null)
            {
                throw new PacError("301", "XML mal formado", message);
            }
            XmlElement root = document.DocumentElement;
            if (root.LocalName != layout.Root || root.NamespaceURI != layout.Namespace || root.GetAttribute("Version") != layout.Version)
            {
                throw new PacError("301", "XML mal formado", "Se esperaba " + layout.Prefix + ":" + layout.Root + " versión " + layout.Version + ".");
            }
            string sello = root.GetAttribute("Sello");
            string certificate = root.GetAttribute(layout.CertificateAttribute);
            if (sello.Length == 0 || certificate.Length == 0)
            {
                throw new PacError("302", "Sello mal formado o inválido", "Faltan los atributos Sello o " + layout.CertificateAttribute + ".");
            }
            // The document is not checked against the SAT schemas here. Only the checks below are
            // made (root and version, seal, issuer RFC, dates and duplicates), which are fewer
            // than a real PAC applies.
            string cadena = Transform(layout.Stylesheet, document);
            if (cadena.Trim('|').Length == 0)
            {
                throw new PacError("301", "XML mal formado", "No se pudo generar la cadena original del documento.");
            }

            X509Certificate2 issuer;
            bool verified;
            try
            {
                issuer = new X509Certificate2(Convert.FromBase64String(certificate));
                verified = issuer.GetRSAPublicKey().VerifyData(Encoding.UTF8.GetBytes(cadena), Convert.FromBase64String(sello),
                  layout.Hash, RSASignaturePadding.Pkcs1);
            }
            catch (Exception exception)
            {
                throw new PacError("302", "Sello mal formado o inválido", exception.Message);
            }
            if (!verified)
            {
                throw new PacError("302", "Sello mal formado o inválido", "El sello no corresponde a la cadena original y al certificado del documento.");
            }
            string issuerRfc = Attribute(document, layout, "Emisor", layout.IssuerRfc);
            if (issuerRfc.Length == 0 || !issuer.Subject.Contains(issuerRfc))
            {
                throw new PacError("303", "Sello no corresponde a emisor", "El certificado no pertenece al RFC " + issuerRfc + ".");
            }
            DateTime fecha;
            if (!DateTime.TryParse(root.GetAttribute(layout.DateAttribute), CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha))
            {
                throw new PacError("301", "XML mal formado", "Falta el atributo " + layout.DateAttribute + " o no es una fecha.");
            }
            // Only the certificate's validity window is checked here. A real PAC would also check
            // whether SAT issued the certificate and whether it has been revoked; this stub checks
            // neither.
            if (fecha < issuer.NotBefore || fecha > issuer.NotAfter)
            {
                throw new PacError("305", "La fecha de emisión no está dentro de la vigencia del CSD del Emisor", null);
            }
            if (kind == DocumentKind.Cfdi && DateTime.Now - fecha > TimeSpan.FromHours(72))
            {
                throw new PacError("401", "Fecha y hora de generación fuera de rango", null);
            }
            string hash = Hex(layout.Hash == HashAlgorithmName.SHA1 ? (HashAlgorithm)SHA1.Create() : SHA256.Create(), cadena);
            StampRecord previous = Store.ByHash(hash);
            if (previous != null)
            {
                throw new PacError("307", "CFDI previamente timbrado", "El comprobante ya contiene el timbre " + previous.Uuid + ".");
            }

            record = new StampRecord
            {
                Uuid = Guid.NewGuid().ToString().ToUpperInvariant(),
                Kind = kind,
                Hash = hash,
                IssuerRfc = issuerRfc,
                ReceiverRfc = kind == DocumentKind.Cfdi ? Attribute(document, layout, "Receptor", "Rfc")
                  : Attribute(document, layout, "Nacional", "RFCRecep") + Attribute(document, layout, "Extranjero", "NumRegIdTrib"),
                Total = kind == DocumentKind.Cfdi ? root.GetAttribute("Total") : Attribute(document, layout, "Totales", "montoTotOperacion"),
                Sello = sello,
                FechaTimbrado = DateTime.Now,
                RequestId = requestId,
                Related = document.GetElementsByTagName("CfdiRelacionado", layout.Namespace).Cast<XmlElement>().Select(e => e.GetAttribute("UUID")).ToArray()
            };
            XmlElement tfd = AddTimbre(document, layout, record);
            record.Tfd = tfd.OuterXml;
            Store.Add(record);
            return document;
        }

        /// <summary>Builds the TFD into the document's Complemento, signs its cadena original with the PAC key.</summary>
        private XmlElement AddTimbre(XmlDocument document, Layout layout, StampRecord record)
        {
            bool v11 = layout.Kind == DocumentKind.Cfdi;
            XmlElement tfd = document.CreateElement("tfd", "TimbreFiscalDigital", TfdNamespace);
            tfd.SetAttribute("xmlns:tfd", TfdNamespace);
            tfd.SetAttribute("xmlns:xsi", XsiNamespace);
            XmlAttribute schemaLocation = document.CreateAttribute("xsi", "schemaLocation", XsiNamespace);
            schemaLocation.Value = TfdNamespace + (v11
              ? " http://www.sat.gob.mx/sitio_internet/cfd/TimbreFiscalDigital/TimbreFiscalDigitalv11.xsd"
              : " http://www.sat.gob.mx/sitio_internet/TimbreFiscalDigital/TimbreFiscalDigital.xsd");
            tfd.Attributes.Append(schemaLocation);
            tfd.SetAttribute(v11 ? "Version" : "version", v11 ? "1.1" : "1.0");
            tfd.SetAttribute("UUID", record.Uuid);
            tfd.SetAttribute("FechaTimbrado", record.FechaTimbrado.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture));
            if (v11)
            {
                tfd.SetAttribute("RfcProvCertif", Rfc);
            }
            tfd.SetAttribute(v11 ? "SelloCFD" : "selloCFD", record.Sello);
            tfd.SetAttribute(v11 ? "NoCertificadoSAT" : "noCertificadoSAT", CertificateNumber);

            XmlElement complemento = document.DocumentElement["Complemento", layout.Namespace];
            if (complemento == null)
            {
                complemento = document.CreateElement(layout.Prefix, "Complemento", layout.Namespace);
                XmlElement addenda = document.DocumentElement["Addenda", layout.Namespace];
                document.DocumentElement.InsertBefore(complemento, addenda);
            }
            complemento.PrependChild(tfd);

            XmlDocument timbre = new XmlDocument();
            timbre.AppendChild(timbre.ImportNode(tfd, true));
            string cadena = Transform(layout.TimbreStylesheet, timbre);
            if (cadena.Trim('|').Length == 0)
            {
                throw new PacError("301", "XML mal formado", "No se pudo generar la cadena original del timbre.");
            }
            byte[] signature = Certificate.GetRSAPrivateKey().SignData(Encoding.UTF8.GetBytes(cadena), layout.Hash, RSASignaturePadding.Pkcs1);
            tfd.SetAttribute(v11 ? "SelloSAT" : "selloSAT", Convert.ToBase64String(signature));
            return tfd;
        }

        /// <summary>Applies one of the SDK's stylesheets the way the SDK does (XmlSignatureHelper.TransformToString).</summary>
        private string Transform(string stylesheet, XmlNode node)
        {
            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load(new XPathDocument(Path.Combine(folder, stylesheet)));
            StringWriter writer = new StringWriter();
            transform.Transform(node, null, writer);
            return writer.ToString();
        }

        private static string Attribute(XmlDocument document, Layout layout, string element, string attribute)
        {
            XmlNodeList nodes = document.GetElementsByTagName(element, layout.Namespace);
            return nodes.Count == 0 ? "" : ((XmlElement)nodes[0]).GetAttribute(attribute);
        }

        private static string Hex(HashAlgorithm algorithm, string text)
        {
            using (algorithm)
            {
                return string.Concat(algorithm.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            }
        }

        /// <summary>A self-signed PAC certificate made with openssl; its serial is the certificate number in ASCII, as SAT's are.</summary>
        private static X509Certificate2 CreateCertificate(string number)
        {
            string work = Path.Combine(Path.GetTempPath(), "BraladorStub-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            try
            {
                string serial = "0x" + string.Concat(number.Select(c => ((int)c).ToString("x2")));
                OpenSsl(work, "req -x509 -newkey rsa:2048 -nodes -sha256 -days 3650 -keyout pac.key -out pac.cer -set_serial " + serial
                  + " -subj \"/CN=BraladorStub PAC/x500UniqueIdentifier=" + Rfc + "\"");
                OpenSsl(work, "pkcs12 -export -in pac.cer -inkey pac.key -out pac.pfx -passout pass:stub"
                  + " -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
                return new X509Certificate2(File.ReadAllBytes(Path.Combine(work, "pac.pfx")), "stub", X509KeyStorageFlags.Exportable);
            }
            finally
            {
                Directory.Delete(work, true);
            }
        }

        private static void OpenSsl(string work, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("openssl", arguments)
            {
                WorkingDirectory = work,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(start))
            {
                process.StandardOutput.ReadToEnd();
                string errors = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("openssl " + arguments + ": " + errors);
                }
            }
        }

        /// <summary>Names, stylesheets and digests of the two stamped document kinds.</summary>
        private sealed class Layout
        {
            public DocumentKind Kind;
            public string Namespace, Prefix, Root, Version, CertificateAttribute, DateAttribute, IssuerRfc, Stylesheet, TimbreStylesheet;
            public HashAlgorithmName Hash;

            private static readonly Layout Cfdi = new Layout
            {
                Kind = DocumentKind.Cfdi, Namespace = "http://www.sat.gob.mx/cfd/3", Prefix = "cfdi", Root = "Comprobante", Version = "3.3",
                CertificateAttribute = "Certificado", DateAttribute = "Fecha", IssuerRfc = "Rfc",
                Stylesheet = "SAT/xslt/cadenaoriginal_3_3.xslt", TimbreStylesheet = "SAT/xslt/cadenaoriginal_TFD_1_1.xslt", Hash = HashAlgorithmName.SHA256
            };

            private static readonly Layout Retencion = new Layout
            {
                Kind = DocumentKind.Retencion, Namespace = "http://www.sat.gob.mx/esquemas/retencionpago/1", Prefix = "retenciones", Root = "Retenciones",
                Version = "1.0", CertificateAttribute = "Cert", DateAttribute = "FechaExp", IssuerRfc = "RFCEmisor",
                Stylesheet = "SAT/xslt/cadenaoriginal_ret_1_0.xslt", TimbreStylesheet = "SAT/xslt/cadenaoriginal_TFD_1_0.xslt", Hash = HashAlgorithmName.SHA1
            };

            public static Layout Of(DocumentKind kind)
            {
                return kind == DocumentKind.Cfdi ? Cfdi : Retencion;
            }
        }
    }
}
