/*
 * Checks an XML document against a set of business rules and returns the failures as one
 * accumulated string. The constructor sets the thread culture and rejects missing input or any
 * version other than the one it accepts. It then opens a CfdiRepository keyed by a date attribute
 * of the root, and builds the XDocument and namespace manager shared by every XPath query.
 * Validate clears errors and reads the document type and transport flags into fields. It then runs
 * the comprobante checks before the carta porte checks, each of which appends lines through
 * FormatLine.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Security.Cryptography;
using System.Data;

using System.Xml.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;


namespace App.Validation
{
    internal sealed partial class XmlDocumentValidator
    {
        private const string NoIdentityErrorCode = "ERR_NO_IDENT";
        internal static readonly string NewLine = Environment.NewLine;

        private bool isVersion33;
        private XmlDocument document;
        /// <summary>
        /// Built once in the constructor by reading the XmlDocument into a separate tree, so later
        /// edits to document are not seen by XPath queries on linqDocument.
        /// </summary>
        private XDocument linqDocument;
        /// <summary>
        /// Created on document's NameTable and used both for XmlNode.SelectSingleNode and for
        /// XPathEvaluate on linqDocument.
        /// </summary>
        private XmlNamespaceManager namespaceManager;
        private CfdiRepository repository;
        /// <summary>
        /// Every check appends to this string. Validate resets it and then copies it out, so it
        /// holds only the results of the latest run.
        /// </summary>
        private string errors = "";
        private string tipoDeComprobante = "";
        /// <summary>
        /// These flags stay false until ReadTransportFlags finds the matching child under the carta
        /// porte node. Later checks branch on them.
        /// </summary>
        private bool hasAutotransporteFederal;
        private bool hasTransporteFerroviario;
        private bool hasTransporteMaritimo;
        private bool hasTransporteAereo;
        MidpointRounding rounding = MidpointRounding.AwayFromZero;

        public XmlDocumentValidator(XmlDocument document, string connectionString, MidpointRounding rounding = MidpointRounding.AwayFromZero)
        {

            tipoDeComprobante = "";
            this.rounding = rounding;

            // Sets the culture of the calling thread with user overrides ignored. This culture
            // governs the later Convert.ToDateTime and Convert.ToDecimal parsing and the
            // string.Format output on that thread, so it must come before the repository date is
            // parsed.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(StringPool.GetString(16), false);
            errors = "";

            // A null document, a document with empty InnerXml, or a null or empty connection
            // string throws before any field is set.
            if (document == null || document.InnerXml.Length == 0 || string.IsNullOrEmpty(connectionString))
            {
                throw new Exception(StringPool.GetString(186639));
            }

            // Only an exact string match on the version attribute is accepted; any other value, or
            // a missing attribute, throws.
            if (document.DocumentElement.HasAttribute(StringPool.GetString(29256)) && document.DocumentElement.Attributes[StringPool.GetString(29256)].Value.Equals(StringPool.GetString(16052)))
            {
                isVersion33 = true;
            }
            else
            {
                throw new Exception(StringPool.GetString(186746));
            }

            // The date attribute is parsed with the culture set above. An unparsable value throws
            // from Convert.ToDateTime and the constructor fails.
            repository = new CfdiRepository(connectionString, Convert.ToDateTime(document.DocumentElement.Attributes[StringPool.GetString(1619)].Value));
            this.document = document;
            linqDocument = XDocument.Load(new XmlNodeReader(this.document));
            // Must run before any query, because every SelectSingleNode and XPathEvaluate call
            // passes namespaceManager.
            RegisterNamespaces();
        }

        private void RegisterNamespaces()
        {
            namespaceManager = new XmlNamespaceManager(document.NameTable);
            namespaceManager.AddNamespace(StringPool.GetString(13408), StringPool.GetString(13417));
            namespaceManager.AddNamespace(StringPool.GetString(77491), StringPool.GetString(77947));
            namespaceManager.AddNamespace(StringPool.GetString(14210), StringPool.GetString(14231));
            namespaceManager.AddNamespace(StringPool.GetString(118813), StringPool.GetString(118830));
        }

        public bool Validate(ref string validation)
        {
            errors = "";
            // ReadTransportFlags must run first, because ValidateComprobante and
            // ValidateCartaPorte branch on tipoDeComprobante and the transport flags it sets.
            ReadTransportFlags();
            ValidateComprobante();
            ValidateCartaPorte();
            validation = errors;
            // Returns true when errors is empty or whitespace only. The caller receives the full
            // text either way through the ref parameter.
            return string.IsNullOrEmpty(errors.Trim());
        }

        private void ReadTransportFlags()
        {
            XmlNode cartaPorte = document.DocumentElement.SelectSingleNode(StringPool.GetString(118891), namespaceManager);
            // Reads the type before the carta porte node is checked, so the type is set even when
            // that node is absent.
            tipoDeComprobante = document.DocumentElement.Attributes[StringPool.GetString(15523)].Value;

            if (cartaPorte != null)
            {
                hasAutotransporteFederal = (cartaPorte.SelectSingleNode(StringPool.GetString(119004), namespaceManager) != null);
                hasTransporteFerroviario = (cartaPorte.SelectSingleNode(StringPool.GetString(119117), namespaceManager) != null);
                hasTransporteMaritimo = (cartaPorte.SelectSingleNode(StringPool.GetString(119230), namespaceManager) != null);
                hasTransporteAereo = (cartaPorte.SelectSingleNode(StringPool.GetString(119337), namespaceManager) != null);
            }
        }

        private void ValidateComprobante()
        {
            CheckComprobanteAttributes();
            CheckCfdiRelacionados();
            CheckReceptor();
        }

        private void CheckComprobanteAttributes()
        {
            string moneda = document.DocumentElement.Attributes[StringPool.GetString(66841)].Value;
            // Parsed with the thread culture set in the constructor. The value is read once here
            // and used only for the zero check below.
            decimal total = Convert.ToDecimal(document.DocumentElement.Attributes[StringPool.GetString(77441)].Value);
            if (document.DocumentElement.Attributes[StringPool.GetString(29256)].Value != StringPool.GetString(16052))
            {
                errors += FormatLine(StringPool.GetString(119438), string.Format(StringPool.GetString(119449), document.DocumentElement.Attributes[StringPool.GetString(29256)].Value));
            }

            if (tipoDeComprobante == StringPool.GetString(18910))
            {
                // The comparison is decimal, so "0.00" and "0" both count as zero.
                if (Convert.ToDecimal(document.DocumentElement.Attributes[StringPool.GetString(82198)].Value) != 0m)
                {
                    errors += FormatLine(StringPool.GetString(119600), string.Format(StringPool.GetString(119611), document.DocumentElement.Attributes[StringPool.GetString(82198)].Value));
                }
                if (moneda != StringPool.GetString(119879))
                {
                    errors += FormatLine(StringPool.GetString(119886), string.Format(StringPool.GetString(119897), moneda));
                }
                if (total != 0m)
                {
                    errors += FormatLine(StringPool.GetString(120039), string.Format(StringPool.GetString(120050), total));
                }
            }
            else if (tipoDeComprobante == StringPool.GetString(119597))
            {
                // For the other accepted type the rule is reversed: that same pooled currency is
                // rejected.
                if (moneda == StringPool.GetString(119879))
                {
                    errors += FormatLine(StringPool.GetString(120312), string.Format(StringPool.GetString(120323), moneda));
                }
            }
            else
            {
                // Any type other than the two pooled values is reported here. CheckReceptor and
                // ValidateCartaPorteNode report the same code again.
                errors += FormatLine(StringPool.GetString(120455), string.Format(StringPool.GetString(120466), tipoDeComprobante));
            }
        }

        private void CheckCfdiRelacionados()
        {
            XmlNode cfdiRelacionados = document.DocumentElement.SelectSingleNode(StringPool.GetString(120614), namespaceManager);
            object obj = linqDocument.XPathEvaluate(StringPool.GetString(120693), namespaceManager);
            // The XPath result is rounded to Int16, and any positive count sets the flag. A null
            // result counts as absent.
            bool hasEstacionIntermedia = (obj != null) ? (Convert.ToInt16(obj) > 0) : false;
            // The relation type is checked only when all four conditions hold together:
            // relacionados present, the second type value, an estacion intermedia and rail
            // transport.
            if (cfdiRelacionados != null && tipoDeComprobante == StringPool.GetString(119597) && hasEstacionIntermedia && hasTransporteFerroviario)
            {
                if (cfdiRelacionados.Attributes[StringPool.GetString(82884)].Value != StringPool.GetString(112391))
                {
                    errors += FormatLine(StringPool.GetString(120953), string.Format(StringPool.GetString(120964), new object[]
                    {
                        tipoDeComprobante,
                        hasEstacionIntermedia ? "" : StringPool.GetString(121558),
                        hasTransporteFerroviario ? "" : StringPool.GetString(121661),
                        cfdiRelacionados.Attributes[StringPool.GetString(82884)].Value
                    }));
                }
            }
        }

        private void CheckReceptor()
        {
            XmlNode receptor = document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager);
            // Two receptor attributes are compared with pooled values for the first type. The
            // second accepted type passes with no receptor check.
            if (tipoDeComprobante == StringPool.GetString(18910))
            {
                if (receptor.Attributes[StringPool.GetString(77394)].Value == StringPool.GetString(121803))
                {
                    errors += FormatLine(StringPool.GetString(121830), string.Format(StringPool.GetString(121841), receptor.Attributes[StringPool.GetString(77394)].Value));
                }
                if (receptor.Attributes[StringPool.GetString(82809)].Value != StringPool.GetString(122133))
                {
                    errors += FormatLine(StringPool.GetString(122140), string.Format(StringPool.GetString(122151), receptor.Attributes[StringPool.GetString(82809)].Value));
                }
            }
            else if (tipoDeComprobante != StringPool.GetString(119597))
            {
                errors += FormatLine(StringPool.GetString(120455), string.Format(StringPool.GetString(120466), tipoDeComprobante));
            }
        }

        private void ValidateCartaPorte()
        {
            // Each of the four checks runs in turn. An early return inside ValidateCartaPorteNode
            // does not stop the three checks after it.
            ValidateCartaPorteNode();
            ValidateUbicaciones();
            ValidateMercancias();
            ValidateFiguraTransporte();
        }
    }
}
