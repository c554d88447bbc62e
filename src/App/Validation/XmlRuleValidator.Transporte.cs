using System;
using System.Xml;
using System.Xml.XPath;

namespace App.Validation
{
    internal sealed partial class XmlRuleValidator
    {
        private void ValidateTransporteAereo(XmlNode node)
        {
            XmlAttribute firstAttribute = node.Attributes[StringPool.GetString(160848)];
            XmlAttribute secondAttribute = node.Attributes[StringPool.GetString(160875)];
            XmlAttribute kindAttribute = node.Attributes[StringPool.GetString(160912)];

            string firstValue = firstAttribute != null ? firstAttribute.Value : "";
            string secondValue = secondAttribute != null ? secondAttribute.Value : "";
            string kindValue = kindAttribute != null ? kindAttribute.Value : "";

            if (firstAttribute != null && secondAttribute != null)
            {
                messages = messages + FormatLine(StringPool.GetString(145707), string.Format(StringPool.GetString(221696), firstValue, secondValue));
            }

            if (firstAttribute == null && secondAttribute == null)
            {
                messages = messages + FormatLine(StringPool.GetString(146169), string.Format(StringPool.GetString(222154), firstValue, secondValue));
            }

            if (secondAttribute != null)
            {
                if (kindAttribute == null
                    || kindAttribute.Value == StringPool.GetString(130227)
                    || !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, kindAttribute.Value))
                {
                    messages = messages + FormatLine(StringPool.GetString(146833), string.Format(StringPool.GetString(222442), kindValue, secondValue));
                }
            }
            else if (kindAttribute != null)
            {
                messages = messages + FormatLine(StringPool.GetString(146833), string.Format(StringPool.GetString(222442), kindValue, secondValue));
            }
        }

        private void ValidateCarro(XmlNode node, string value)
        {
            XmlAttribute amountAttribute = node.Attributes[StringPool.GetString(162497)];

            if (node[StringPool.GetString(222914)] != null)
            {
                object result = XmlConversionExtensions.ToXElement(node).XPathEvaluate(StringPool.GetString(222961), namespaceManager);
                decimal computed = result != null ? Convert.ToDecimal(result) : 0m;

                if (amountAttribute == null || Convert.ToDecimal(amountAttribute.Value) != computed)
                {
                    messages += FormatLine(StringPool.GetString(147204), string.Format(StringPool.GetString(223060), amountAttribute != null ? amountAttribute.Value : "", computed));
                }
            }
            else if (amountAttribute == null || string.IsNullOrEmpty(amountAttribute.Value))
            {
                string amountValue = amountAttribute != null ? amountAttribute.Value : "";
                messages = messages + FormatLine(StringPool.GetString(147204), string.Format(StringPool.GetString(223402), amountValue));
            }

            if (value == StringPool.GetString(152653))
            {
                if (node[StringPool.GetString(222914)] == null)
                {
                    messages += FormatLine(StringPool.GetString(147633), string.Format(StringPool.GetString(223732), value));
                }
            }
            else if (node[StringPool.GetString(222914)] != null)
            {
                messages += FormatLine(StringPool.GetString(147633), string.Format(StringPool.GetString(224246), value));
            }
        }

        private void ValidateFiguraTransporte()
        {
            XmlNode root = document.DocumentElement.SelectSingleNode(StringPool.GetString(186860), namespaceManager);

            if (hasAutotransporte && root[StringPool.GetString(224754)] == null)
            {
                messages += FormatLine(StringPool.GetString(148012), string.Format(StringPool.GetString(224813), ""));
            }

            if (root[StringPool.GetString(224754)] == null)
            {
                return;
            }

            XmlNode section = root[StringPool.GetString(224754)];

            if (hasAutotransporte)
            {
                object result = XmlConversionExtensions.ToXElement(root).XPathEvaluate(StringPool.GetString(224967), namespaceManager);
                short count = result != null ? Convert.ToInt16(result) : (short)0;

                if (count == 0)
                {
                    messages += FormatLine(StringPool.GetString(148746), string.Format(StringPool.GetString(225135), ""));
                }
            }

            foreach (XmlNode child in section.ChildNodes)
            {
                ValidateTiposFigura(child);
            }
        }
    }
}
