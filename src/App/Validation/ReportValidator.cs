/*
 * Builds a validator around one parsed XML document and a repository opened with a connection
 * string, then runs a fixed sequence of section checks that add text to a shared errors string.
 * The constructor rejects missing input or a wrong value in a required root attribute by throwing,
 * and it sets the namespace prefixes that every later XPath query uses. Validate resets errors,
 * calls the section checks in order and reports success only when no message was added. The taxes
 * check compares the declared totals with XPath sums of the individual tax lines, rounded with the
 * mode given at construction.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace App.Validation
{
    internal sealed partial class ReportValidator
    {
        /// <summary>
        /// The DOM on which every SelectNodes and SelectSingleNode call runs.
        /// </summary>
        private XmlDocument document;

        /// <summary>
        /// Holds the prefixes registered in InitializeNamespaces; it must be passed with every
        /// XPath call, or prefixed names in the queries cannot be resolved.
        /// </summary>
        private XmlNamespaceManager namespaceManager;

        /// <summary>
        /// Catalog lookup service, created with the document's date so that lookups depend on that
        /// date.
        /// </summary>
        private CfdiRepository repository;

        private XDocument linqDocument;

        private object xpathResult;

        /// <summary>
        /// Number of decimals allowed for the document's currency; used for the truncate and
        /// ceiling bounds and for rounding the tax totals.
        /// </summary>
        private short currencyDecimals;

        private bool hasComercioExterior;

        private bool hasBorderIvaRate;

        private bool hasBorderIvaRetention;

        /// <summary>
        /// Accumulates every formatted error message; an empty string means no check has failed so
        /// far.
        /// </summary>
        private string errors = "";

        private string currencyCode = "";

        private string comprobanteType = "";

        /// <summary>
        /// Decides how RoundAmount settles midpoints when tax sums are rounded; the constructor
        /// argument overrides this default.
        /// </summary>
        private MidpointRounding roundingMode = MidpointRounding.AwayFromZero;

        public ReportValidator(XmlDocument xmlDocument, string connectionString, MidpointRounding rounding = MidpointRounding.AwayFromZero)
        {
            roundingMode = rounding;
            errors = "";
            // Any of these checks failing throws a plain Exception before any field except
            // roundingMode and errors is set, so no half-built validator is left usable.
            if (xmlDocument == null || xmlDocument.InnerXml.Length == 0 || string.IsNullOrEmpty(connectionString))
            {
                throw new Exception(StringPool.GetString(275385));
            }
            if (!xmlDocument.DocumentElement.HasAttribute(StringPool.GetString(29256)))
            {
                throw new Exception(StringPool.GetString(275490));
            }
            // The message for a wrong value reads a different root attribute, which must also
            // exist, or building the message throws.
            if (xmlDocument.DocumentElement.Attributes[StringPool.GetString(29256)].Value != StringPool.GetString(16052))
            {
                throw new Exception(StringPool.GetString(275573) + xmlDocument.DocumentElement.Attributes[StringPool.GetString(79523)].Value + StringPool.GetString(187425));
            }
            // Convert.ToDateTime parses the root attribute with the current culture and throws if
            // it is missing or not a date.
            repository = new CfdiRepository(connectionString, Convert.ToDateTime(xmlDocument.DocumentElement.Attributes[StringPool.GetString(1619)].Value));
            document = xmlDocument;
            // Loads a separate LINQ tree through XmlNodeReader; later edits to document are not
            // reflected in linqDocument.
            linqDocument = XDocument.Load(new XmlNodeReader(document));
            InitializeNamespaces();
        }

        internal static readonly string LineBreak = Environment.NewLine;

        /// <summary>
        /// Registers eleven prefix and URI pairs on a manager tied to the document's NameTable,
        /// then records whether either of two complement queries finds a node.
        /// </summary>
        private void InitializeNamespaces()
        {
            namespaceManager = new XmlNamespaceManager(document.NameTable);
            namespaceManager.AddNamespace(StringPool.GetString(13408), StringPool.GetString(13417));
            namespaceManager.AddNamespace(StringPool.GetString(14142), StringPool.GetString(14155));
            namespaceManager.AddNamespace(StringPool.GetString(46067), StringPool.GetString(46076));
            namespaceManager.AddNamespace(StringPool.GetString(14006), StringPool.GetString(14023));
            namespaceManager.AddNamespace(StringPool.GetString(236843), StringPool.GetString(236850));
            namespaceManager.AddNamespace(StringPool.GetString(13914), StringPool.GetString(13925));
            namespaceManager.AddNamespace(StringPool.GetString(84821), StringPool.GetString(236927));
            namespaceManager.AddNamespace(StringPool.GetString(60810), StringPool.GetString(236992));
            namespaceManager.AddNamespace(StringPool.GetString(60821), StringPool.GetString(237047));
            namespaceManager.AddNamespace(StringPool.GetString(60791), StringPool.GetString(237106));
            namespaceManager.AddNamespace(StringPool.GetString(45799), StringPool.GetString(45816));
            hasComercioExterior = document.DocumentElement.SelectNodes(StringPool.GetString(237183), namespaceManager).Count > 0
                || document.DocumentElement.SelectNodes(StringPool.GetString(14390), namespaceManager).Count > 0;
        }

        /// <summary>
        /// Checks run in a fixed order, and each appends to errors instead of stopping, so message
        /// receives every failure found in one pass. The method returns true only when errors is
        /// still empty; exceptions from parsing are not caught here.
        /// </summary>
        public bool Validate(ref string message)
        {
            errors = "";
            ValidateComprobante();
            ValidateCfdiRelacionados();
            ValidateEmisor();
            ValidateReceptor();
            ValidateConceptos();
            ValidateImpuestos();
            message = errors;
            return errors == "";
        }

        private void ValidateCfdiRelacionados()
        {
            // The node is optional; when it is present its attribute must exist and pass the
            // Kind17 catalog check.
            XmlNode node = document.DocumentElement.SelectSingleNode(StringPool.GetString(120614), namespaceManager);
            if (node != null && !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind17, node.Attributes[StringPool.GetString(82884)].Value))
            {
                errors += FormatError(StringPool.GetString(237294), string.Format(StringPool.GetString(237313), node.Attributes[StringPool.GetString(82884)].Value));
            }
        }

        private void ValidateImpuestos()
        {
            // For the three listed comprobanteType values, any match of either tax query is an
            // error, and the checks below still run.
            if (comprobanteType == StringPool.GetString(18910) || comprobanteType == StringPool.GetString(15558) || comprobanteType == StringPool.GetString(237471))
            {
                if (document.DocumentElement.SelectNodes(StringPool.GetString(237474), namespaceManager).Count > 0
                    || document.DocumentElement.SelectNodes(StringPool.GetString(237539), namespaceManager).Count > 0)
                {
                    errors += FormatError(StringPool.GetString(237662), string.Format(StringPool.GetString(237681), comprobanteType));
                }
            }
            // The total checks run only when exactly one matching node exists; zero or several
            // skip the method, including the ValidateRetenciones and ValidateTraslados calls.
            if (document.DocumentElement.SelectNodes(StringPool.GetString(237474), namespaceManager).Count != 1)
            {
                return;
            }
            XmlNode node = document.SelectSingleNode(StringPool.GetString(237474), namespaceManager);
            decimal withheldTotal = new decimal(0);
            decimal transferredTotal = new decimal(0);
            int trasladoCount = 0;
            int retencionCount = 0;
            object result;
            XElement element = XmlConversionExtensions.ToXElement(node);
            // Each declared total is checked on its own: first that its decimals fit the currency,
            // then that at least one line exists, then that the rounded sum of the lines equals it
            // exactly.
            if (node.Attributes[StringPool.GetString(82349)] != null)
            {
                if (!FitsCurrencyDecimals(node.Attributes[StringPool.GetString(82349)].Value))
                {
                    errors += FormatError(StringPool.GetString(237863), string.Format(StringPool.GetString(237882), node.Attributes[StringPool.GetString(82349)].Value, currencyCode, currencyDecimals));
                }
                result = System.Xml.XPath.Extensions.XPathEvaluate(element, StringPool.GetString(238134), namespaceManager);
                // A null XPath result is treated as zero lines, and that case gets its own message
                // instead of a sum comparison.
                retencionCount = result != null ? Convert.ToInt32(result) : 0;
                if (retencionCount == 0)
                {
                    errors += FormatError(StringPool.GetString(238215), string.Format(StringPool.GetString(238234), node.Attributes[StringPool.GetString(82349)].Value));
                }
                else
                {
                    result = System.Xml.XPath.Extensions.XPathEvaluate(element, StringPool.GetString(238518), namespaceManager);
                    withheldTotal = result != null ? Convert.ToDecimal(result) : new decimal(0);
                    // The sum is rounded to currencyDecimals with roundingMode before the exact
                    // comparison, so the caller chooses how a midpoint sum such as 10.125 at two
                    // decimals resolves.
                    withheldTotal = RoundAmount(withheldTotal, currencyDecimals, roundingMode);
                    if (Convert.ToDecimal(node.Attributes[StringPool.GetString(82349)].Value) != withheldTotal)
                    {
                        errors += FormatError(StringPool.GetString(238215), string.Format(StringPool.GetString(238613), node.Attributes[StringPool.GetString(82349)].Value, withheldTotal));
                    }
                }
            }
            if (node.Attributes[StringPool.GetString(82396)] != null)
            {
                if (!FitsCurrencyDecimals(node.Attributes[StringPool.GetString(82396)].Value))
                {
                    errors += FormatError(StringPool.GetString(238889), string.Format(StringPool.GetString(238908), node.Attributes[StringPool.GetString(82396)].Value, currencyCode, currencyDecimals));
                }
                // Mirrors the withheld branch for the transferred total and its own line query and
                // messages.
                result = System.Xml.XPath.Extensions.XPathEvaluate(element, StringPool.GetString(239164), namespaceManager);
                trasladoCount = result != null ? Convert.ToInt32(result) : 0;
                if (trasladoCount == 0)
                {
                    errors += FormatError(StringPool.GetString(239239), string.Format(StringPool.GetString(239258), node.Attributes[StringPool.GetString(82396)].Value));
                }
                else
                {
                    result = System.Xml.XPath.Extensions.XPathEvaluate(element, StringPool.GetString(239544), namespaceManager);
                    transferredTotal = result != null ? Convert.ToDecimal(result) : new decimal(0);
                    transferredTotal = RoundAmount(transferredTotal, currencyDecimals, roundingMode);
                    if (Convert.ToDecimal(node.Attributes[StringPool.GetString(82396)].Value) != transferredTotal)
                    {
                        errors += FormatError(StringPool.GetString(239239), string.Format(StringPool.GetString(239633), node.Attributes[StringPool.GetString(82396)].Value, transferredTotal));
                    }
                }
            }
            // Detailed line checks run only when the single node was found above.
            ValidateRetenciones();
            ValidateTraslados();
        }
    }
}
