using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
namespace App.Validation
{
    internal sealed partial class XmlRuleValidator
    {
        private void ValidateRecord(XmlNode record)
        {
            string rangeName = record.Attributes[StringPool.GetString(66979)].Value;
            string rangeCode = record.Attributes[StringPool.GetString(82002)].Value;
            string rangeLimit;
            XmlAttribute rangeLimitAttribute = record.Attributes[StringPool.GetString(81966)];
            if (rangeLimitAttribute != null)
            {
                rangeLimit = record.Attributes[StringPool.GetString(81966)].Value;
            }
            else
            {
                rangeLimit = null;
            }
            AppendRangeError(rangeName, rangeCode, rangeLimit, StringPool.GetString(142973), StringPool.GetString(203796));
            string minimumName = record.Attributes[StringPool.GetString(66979)].Value;
            string minimumValue = record.Attributes[StringPool.GetString(66647)].Value;
            string minimumLimit;
            XmlAttribute minimumLimitAttribute = record.Attributes[StringPool.GetString(66805)];
            if (minimumLimitAttribute != null)
            {
                minimumLimit = record.Attributes[StringPool.GetString(66805)].Value;
            }
            else
            {
                minimumLimit = null;
            }
            AppendMinimumError(minimumName, minimumValue, minimumLimit, StringPool.GetString(143343), StringPool.GetString(204244));
            string maximumName = record.Attributes[StringPool.GetString(66979)].Value;
            string maximumValue = record.Attributes[StringPool.GetString(66647)].Value;
            string maximumLimit;
            XmlAttribute maximumLimitAttribute = record.Attributes[StringPool.GetString(66947)];
            if (maximumLimitAttribute != null)
            {
                maximumLimit = record.Attributes[StringPool.GetString(66947)].Value;
            }
            else
            {
                maximumLimit = null;
            }
            AppendMaximumError(maximumName, maximumValue, maximumLimit, StringPool.GetString(143638), StringPool.GetString(204672));
            AppendComparisonError(record.Attributes[StringPool.GetString(66979)].Value, record.Attributes[StringPool.GetString(66647)].Value, StringPool.GetString(140558), StringPool.GetString(205084));
            string listName = record.Attributes[StringPool.GetString(66979)].Value;
            string listCode = record.Attributes[StringPool.GetString(82002)].Value;
            string listValue = record.Attributes[StringPool.GetString(66647)].Value;
            string listMaximum;
            XmlAttribute listMaximumAttribute = record.Attributes[StringPool.GetString(66947)];
            if (listMaximumAttribute != null)
            {
                listMaximum = record.Attributes[StringPool.GetString(66947)].Value;
            }
            else
            {
                listMaximum = null;
            }
            string listMinimum;
            XmlAttribute listMinimumAttribute = record.Attributes[StringPool.GetString(66805)];
            if (listMinimumAttribute != null)
            {
                listMinimum = record.Attributes[StringPool.GetString(66805)].Value;
            }
            else
            {
                listMinimum = null;
            }
            AppendListError(listName, listCode, listValue, listMaximum, listMinimum, StringPool.GetString(205528), StringPool.GetString(205539));
        }
        private void ValidateReport()
        {
            XmlNode headerNode = document.DocumentElement.SelectSingleNode(StringPool.GetString(186860), namespaceManager);
            XmlNode reportNode = document.DocumentElement.SelectSingleNode(StringPool.GetString(206065), namespaceManager);
            decimal total = Convert.ToDecimal(reportNode.Attributes[StringPool.GetString(144535)].Value);
            decimal? secondaryTotal;
            if (reportNode.Attributes[StringPool.GetString(144564)] != null)
            {
                secondaryTotal = new decimal?(Convert.ToDecimal(reportNode.Attributes[StringPool.GetString(144564)].Value));
            }
            else
            {
                secondaryTotal = null;
            }
            if ((reportNode[StringPool.GetString(206231)] == null) || !(HasHeader || SkipEmpty || AllowExtra || IsStrict))
            {
                messages += FormatLine(StringPool.GetString(206276), string.Format(StringPool.GetString(206287), ""));
            }
            if ((AllowExtra || IsStrict || HasHeader) && (Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(reportNode), StringPool.GetString(206823), namespaceManager) ?? 0.0M) != total))
            {
                messages += FormatLine(StringPool.GetString(206902), string.Format(StringPool.GetString(206913), total, Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(reportNode), StringPool.GetString(206823), namespaceManager) ?? 0.0M)));
            }
            if (SkipEmpty && (Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(reportNode), StringPool.GetString(207235), namespaceManager) ?? 0.0M) != total))
            {
                messages += FormatLine(StringPool.GetString(135281), string.Format(StringPool.GetString(207377), total, Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(reportNode), StringPool.GetString(207235), namespaceManager) ?? 0.0M)));
            }
            if (SkipEmpty && ((secondaryTotal.HasValue && (secondaryTotal.Value != (Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(reportNode), StringPool.GetString(207787), namespaceManager) ?? 0.0M)))) || !secondaryTotal.HasValue))
            {
                messages += FormatLine(StringPool.GetString(207927), string.Format(StringPool.GetString(207938), secondaryTotal.HasValue ? secondaryTotal.Value.ToString() : StringPool.GetString(146138), Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(reportNode), StringPool.GetString(207787), namespaceManager) ?? 0.0M)));
            }
            if (IsStrict && ((secondaryTotal.HasValue && (secondaryTotal.Value != (Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(reportNode), StringPool.GetString(208342), namespaceManager) ?? 0.0M)))) || !secondaryTotal.HasValue))
            {
                messages += FormatLine(StringPool.GetString(135552), string.Format(StringPool.GetString(208506), secondaryTotal.HasValue ? secondaryTotal.Value.ToString() : StringPool.GetString(146138), Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(reportNode), StringPool.GetString(208342), namespaceManager) ?? 0.0M)));
            }
            if (Convert.ToInt32(reportNode.Attributes[StringPool.GetString(147930)].Value) != reportNode.SelectNodes(StringPool.GetString(208928), namespaceManager).Count)
            {
                messages += FormatLine(StringPool.GetString(136173), string.Format(StringPool.GetString(208977), reportNode.Attributes[StringPool.GetString(147930)].Value, reportNode.SelectNodes(StringPool.GetString(208928), namespaceManager).Count));
            }
            foreach (XmlNode item in reportNode.SelectNodes(StringPool.GetString(208928), namespaceManager))
            {
                BuildFilter(item);
            }
            if (HasHeader)
            {
                AppendElementCheck(reportNode[StringPool.GetString(209235)], headerNode);
            }
            if (AllowExtra)
            {
                AppendRangeAttributes(reportNode[StringPool.GetString(209290)]);
            }
            if (IsStrict)
            {
                string label = rules.GetTipoDeServicioContenedor(reportNode[StringPool.GetString(209347)].Attributes[StringPool.GetString(209416)].Value);
                foreach (XmlNode entry in reportNode[StringPool.GetString(209347)].SelectNodes(StringPool.GetString(209445), namespaceManager))
                {
                    AppendNumericCheck(entry, label);
                }
            }
        }
    }
}
