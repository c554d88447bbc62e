using System;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace App.Validation
{
    internal sealed partial class ReportValidator
    {
        private XmlDocument document;

        private XmlNamespaceManager namespaceManager;

        private CfdiRepository rules;

        private XDocument linqDocument;

        private object xpathResult;

        private short decimalPlaces;

        private bool hasRows;

        private bool isDirty;

        private bool isLoaded;

        private string errors = "";

        private string reportName = "";

        private string operationType = "";

        private MidpointRounding roundingMode = MidpointRounding.AwayFromZero;

        public ReportValidator(XmlDocument xmlDocument, string source, MidpointRounding rounding = MidpointRounding.AwayFromZero)
        {
            roundingMode = rounding;
            errors = "";
            if (xmlDocument == null || xmlDocument.InnerXml.Length == 0 || string.IsNullOrEmpty(source))
            {
                throw new Exception(StringPool.GetString(275385));
            }
            if (!xmlDocument.DocumentElement.HasAttribute(StringPool.GetString(29256)))
            {
                throw new Exception(StringPool.GetString(275490));
            }
            if (xmlDocument.DocumentElement.Attributes[StringPool.GetString(29256)].Value != StringPool.GetString(16052))
            {
                throw new Exception(StringPool.GetString(275573) + xmlDocument.DocumentElement.Attributes[StringPool.GetString(79523)].Value + StringPool.GetString(187425));
            }
            rules = new CfdiRepository(source, Convert.ToDateTime(xmlDocument.DocumentElement.Attributes[StringPool.GetString(1619)].Value));
            document = xmlDocument;
            linqDocument = XDocument.Load(new XmlNodeReader(document));
            InitializeNamespaces();
        }

        internal static readonly string DefaultLabel = Environment.NewLine;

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
            hasRows = document.DocumentElement.SelectNodes(StringPool.GetString(237183), namespaceManager).Count > 0
                || document.DocumentElement.SelectNodes(StringPool.GetString(14390), namespaceManager).Count > 0;
        }

        public bool Validate(ref string message)
        {
            errors = "";
            ValidateLicense();
            CheckHeaderRecord();
            ValidateCode();
            ValidateRecord();
            ValidateInvoiceNodes();
            CheckRecordCounts();
            message = errors;
            return errors == "";
        }

        private void CheckHeaderRecord()
        {
            XmlNode node = document.DocumentElement.SelectSingleNode(StringPool.GetString(120614), namespaceManager);
            if (node != null && !rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind17, node.Attributes[StringPool.GetString(82884)].Value))
            {
                errors += FormatWithLabel(StringPool.GetString(237294), string.Format(StringPool.GetString(237313), (object)node.Attributes[StringPool.GetString(82884)].Value));
            }
        }

        private void CheckRecordCounts()
        {
            if (operationType == StringPool.GetString(18910) || operationType == StringPool.GetString(15558) || operationType == StringPool.GetString(237471))
            {
                if (document.DocumentElement.SelectNodes(StringPool.GetString(237474), namespaceManager).Count > 0
                    || document.DocumentElement.SelectNodes(StringPool.GetString(237539), namespaceManager).Count > 0)
                {
                    errors += FormatWithLabel(StringPool.GetString(237662), string.Format(StringPool.GetString(237681), (object)operationType));
                }
            }
            if (document.DocumentElement.SelectNodes(StringPool.GetString(237474), namespaceManager).Count != 1)
            {
                return;
            }
            XmlNode node = document.SelectSingleNode(StringPool.GetString(237474), namespaceManager);
            decimal firstTotal = new decimal(0);
            decimal secondTotal = new decimal(0);
            int secondCount = 0;
            int firstCount = 0;
            object result;
            XElement element = XmlConversionExtensions.ToXElement(node);
            if (node.Attributes[StringPool.GetString(82349)] != null)
            {
                if (!IsSecondSegmentWithinMaxLength(node.Attributes[StringPool.GetString(82349)].Value))
                {
                    errors += FormatWithLabel(StringPool.GetString(237863), string.Format(StringPool.GetString(237882), (object)node.Attributes[StringPool.GetString(82349)].Value, (object)reportName, (object)decimalPlaces));
                }
                result = System.Xml.XPath.Extensions.XPathEvaluate(element, StringPool.GetString(238134), namespaceManager);
                firstCount = result != null ? Convert.ToInt32(result) : 0;
                if (firstCount == 0)
                {
                    errors += FormatWithLabel(StringPool.GetString(238215), string.Format(StringPool.GetString(238234), (object)node.Attributes[StringPool.GetString(82349)].Value));
                }
                else
                {
                    result = System.Xml.XPath.Extensions.XPathEvaluate(element, StringPool.GetString(238518), namespaceManager);
                    firstTotal = result != null ? Convert.ToDecimal(result) : new decimal(0);
                    firstTotal = RoundAmount(firstTotal, decimalPlaces, roundingMode);
                    if (Convert.ToDecimal(node.Attributes[StringPool.GetString(82349)].Value) != firstTotal)
                    {
                        errors += FormatWithLabel(StringPool.GetString(238215), string.Format(StringPool.GetString(238613), (object)node.Attributes[StringPool.GetString(82349)].Value, (object)firstTotal));
                    }
                }
            }
            if (node.Attributes[StringPool.GetString(82396)] != null)
            {
                if (!IsSecondSegmentWithinMaxLength(node.Attributes[StringPool.GetString(82396)].Value))
                {
                    errors += FormatWithLabel(StringPool.GetString(238889), string.Format(StringPool.GetString(238908), (object)node.Attributes[StringPool.GetString(82396)].Value, (object)reportName, (object)decimalPlaces));
                }
                result = System.Xml.XPath.Extensions.XPathEvaluate(element, StringPool.GetString(239164), namespaceManager);
                secondCount = result != null ? Convert.ToInt32(result) : 0;
                if (secondCount == 0)
                {
                    errors += FormatWithLabel(StringPool.GetString(239239), string.Format(StringPool.GetString(239258), (object)node.Attributes[StringPool.GetString(82396)].Value));
                }
                else
                {
                    result = System.Xml.XPath.Extensions.XPathEvaluate(element, StringPool.GetString(239544), namespaceManager);
                    secondTotal = result != null ? Convert.ToDecimal(result) : new decimal(0);
                    secondTotal = RoundAmount(secondTotal, decimalPlaces, roundingMode);
                    if (Convert.ToDecimal(node.Attributes[StringPool.GetString(82396)].Value) != secondTotal)
                    {
                        errors += FormatWithLabel(StringPool.GetString(239239), string.Format(StringPool.GetString(239633), (object)node.Attributes[StringPool.GetString(82396)].Value, (object)secondTotal));
                    }
                }
            }
            ValidateGrid();
            ValidateEntries();
        }
    }
}
