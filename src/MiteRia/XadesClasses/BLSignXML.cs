namespace App.Validation
{
    using System;
    using System.Text;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml;
    using System.Xml.XPath;
    using System.Data;

    internal sealed partial class XmlRuleValidator
    {
        private void AppendCardinalityCheck(XmlNode node, XmlNode document)
        {
            object result = XmlConversionExtensions.ToXElement(document).XPathEvaluate(
                String.Format(StringPool.GetString(218139), node.Attributes[StringPool.GetString(132024)].Value),
                this.namespaceManager);
            int matchCount = result != null ? Convert.ToInt16(result) : 0;

            result = XmlConversionExtensions.ToXElement(document).XPathEvaluate(
                String.Format(StringPool.GetString(218357), node.Attributes[StringPool.GetString(134400)].Value),
                this.namespaceManager);
            int referenceCount = result != null ? Convert.ToInt16(result) : 0;

            int strictFlag = this.IsStrict ? 1 : 0;
            int headerFlag = this.HasHeader ? 1 : 0;
            int skipEmptyFlag = this.SkipEmpty ? 1 : 0;
            int allowExtraFlag = this.AllowExtra ? 1 : 0;
            int enabledOptions = strictFlag + headerFlag + skipEmptyFlag + allowExtraFlag;

            if (matchCount == 0)
            {
                this.messages +=
                    FormatLine(StringPool.GetString(138119),
                        String.Format(StringPool.GetString(218577), node.Attributes[StringPool.GetString(132024)].Value));
            }
            if (referenceCount == 0)
            {
                this.messages +=
                    FormatLine(StringPool.GetString(138588),
                        String.Format(StringPool.GetString(218865), node.Attributes[StringPool.GetString(134400)].Value));
            }

            XmlAttribute kindAttribute = node.Attributes[StringPool.GetString(158948)];
            if (enabledOptions > 1)
            {
                if (kindAttribute == null || !this.rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind50, kindAttribute.Value))
                {
                    this.messages +=
                        FormatLine(StringPool.GetString(139055),
                            String.Format(StringPool.GetString(219159),
                                kindAttribute != null
                                  ? kindAttribute.Value
                                  : StringPool.GetString(146138),
                                enabledOptions));
                }
            }
            else if (kindAttribute != null)
            {
                this.messages +=
                    FormatLine(StringPool.GetString(139055),
                        String.Format(StringPool.GetString(219159), kindAttribute.Value, enabledOptions));
            }
        }

        private void AppendElementCheck(XmlNode node, XmlNode document)
        {
            object result = XmlConversionExtensions.ToXElement(document).XPathEvaluate(
                StringPool.GetString(219753),
                this.namespaceManager);
            int matchCount = result != null ? Convert.ToInt16(result) : 0;

            XmlAttribute primaryAttribute = node[StringPool.GetString(219919)].Attributes[StringPool.GetString(219960)];
            if (matchCount > 0)
            {
                if (primaryAttribute == null || string.IsNullOrEmpty(primaryAttribute.Value))
                {
                    this.messages +=
                        FormatLine(StringPool.GetString(139400),
                            String.Format(StringPool.GetString(219997), ""));
                }
            }
            else if (primaryAttribute != null)
            {
                this.messages +=
                    FormatLine(StringPool.GetString(139400),
                        String.Format(StringPool.GetString(220333), primaryAttribute.Value));
            }

            XmlAttribute pairedAttribute = node[StringPool.GetString(219919)].Attributes[StringPool.GetString(220689)];
            if ((primaryAttribute == null) != (pairedAttribute == null))
            {
                this.messages +=
                    FormatLine(StringPool.GetString(144591),
                        String.Format(StringPool.GetString(220724),
                            pairedAttribute != null
                              ? pairedAttribute.Value
                              : StringPool.GetString(129821),
                            primaryAttribute != null
                              ? primaryAttribute.Value
                              : StringPool.GetString(129821)));
            }

            string displayText = this.rules.GetRemolque(node[StringPool.GetString(221006)].Attributes[StringPool.GetString(221079)].Value);
            XmlElement requiredElement = node[StringPool.GetString(221119)];

            if (displayText != null && displayText == StringPool.GetString(221110))
            {
                return;
            }

            if (displayText != null && displayText == StringPool.GetString(152653))
            {
                if (requiredElement == null)
                {
                    this.messages +=
                        FormatLine(StringPool.GetString(145028),
                            String.Format(StringPool.GetString(221164),
                                StringPool.GetString(129821),
                                node[StringPool.GetString(221006)].Attributes[StringPool.GetString(221079)].Value,
                                displayText));
                }
            }
            else if (requiredElement != null)
            {
                this.messages +=
                    FormatLine(StringPool.GetString(145028),
                        String.Format(StringPool.GetString(221164),
                            StringPool.GetString(202420),
                            node[StringPool.GetString(221006)].Attributes[StringPool.GetString(221079)].Value,
                            displayText));
            }
        }
    }
}
