using System;
using System.Collections.Generic;
using System.Xml;

namespace App.Validation
{
    internal sealed partial class XmlDocumentValidator
    {
        private void ValidatePage(XmlNode node, int count)
        {
            string xmlAttType = node?.Attributes[StringPool.GetString(134369)]?.Value;
            string xmlAttName = node?.Attributes[StringPool.GetString(79425)]?.Value;
            string xmlAttId = node?.Attributes[StringPool.GetString(82050)]?.Value;
            string xmlAttType2 = node?.Attributes[StringPool.GetString(131937)]?.Value;
            string xmlAttState = node?.Attributes[StringPool.GetString(131989)]?.Value;
            ReportAttribute(count, node, StringPool.GetString(134400), XmlDocumentValidator.MessageLevel.On);
            Dictionary<string, string> dictView = new Dictionary<string, string>
            {
                {
                    StringPool.GetString(18910),
                    StringPool.GetString(134419)
                },
                {
                    StringPool.GetString(119597),
                    StringPool.GetString(134713)
                },
                {
                    StringPool.GetString(79425),
                    StringPool.GetString(135007)
                }
            };
            CheckLinkTarget(StringPool.GetString(134369), xmlAttType, xmlAttName, dictView);
            if (node?.Attributes[StringPool.GetString(82050)] != null && node?.Attributes[StringPool.GetString(82050)]?.Value != StringPool.GetString(130227) && string.IsNullOrEmpty(node?.Attributes[StringPool.GetString(79425)]?.Value))
            {
                errors += FormatLine(StringPool.GetString(135281), string.Format(StringPool.GetString(135292), node?.Attributes[StringPool.GetString(82050)]?.Value));
            }
            else if (node?.Attributes[StringPool.GetString(82050)] != null && node?.Attributes[StringPool.GetString(82050)]?.Value != StringPool.GetString(130227))
            {
                AppendLookup(node?.Attributes[StringPool.GetString(82050)]?.Value, node?.Attributes[StringPool.GetString(79425)]?.Value, StringPool.GetString(135552), StringPool.GetString(135563));
            }
            else if (node?.Attributes[StringPool.GetString(82050)]?.Value == StringPool.GetString(130227) && !string.IsNullOrEmpty(node?.Attributes[StringPool.GetString(79425)]?.Value))
            {
                errors += FormatLine(StringPool.GetString(135281), string.Format(StringPool.GetString(135931), ""));
            }
            if (node != null)
            {
                CheckRequiredValue(xmlAttName, xmlAttId, StringPool.GetString(136173), StringPool.GetString(136184));
                WriteNotice(xmlAttType2, XmlDocumentValidator.MessageLevel.On);
            }
            if (node?.Attributes[StringPool.GetString(131937)] != null)
            {
                string defaultXmlValue = RuleChecker.GetEstacionDescripcion(xmlAttType2);
                string xmlValue = node?.Attributes[StringPool.GetString(131960)]?.Value ?? "";
                if (string.IsNullOrEmpty(xmlValue) || string.IsNullOrEmpty(defaultXmlValue) || xmlValue != defaultXmlValue)
                {
                    errors += FormatLine(StringPool.GetString(136346), string.Format(StringPool.GetString(136357), xmlValue, defaultXmlValue));
                }
                if (xmlValue == StringPool.GetString(136589) || (RuleChecker.TryGetValue(xmlAttType2, ref defaultXmlValue) && defaultXmlValue != xmlValue))
                {
                    errors += FormatLine(StringPool.GetString(136610), string.Format(StringPool.GetString(136621), defaultXmlValue));
                }
            }
            if (node?.Attributes[StringPool.GetString(131937)] == null && node?.Attributes[StringPool.GetString(131960)] != null)
            {
                errors += FormatLine(StringPool.GetString(136346), string.Format(StringPool.GetString(136847), node?.Attributes[StringPool.GetString(131960)]?.Value));
            }
            if (node != null)
            {
                WriteStatus(xmlAttState, XmlDocumentValidator.MessageLevel.On);
            }
        }
        private void ValidateSection(XmlNode node, string version)
        {
            if (version == StringPool.GetString(50935) && hasDetailNode && node != null)
            {
                errors += FormatLine(StringPool.GetString(137131), string.Format(StringPool.GetString(137142), ""));
            }
            if ((version == StringPool.GetString(50930) || version == StringPool.GetString(50940)) && node == null)
            {
                errors += FormatLine(StringPool.GetString(137334), string.Format(StringPool.GetString(137345), version));
            }
            if (node != null)
            {
                string xmlTable = node.Attributes[StringPool.GetString(66979)].Value;
                string xmlAttName = node.Attributes[StringPool.GetString(82002)].Value;
                string xmlAttState = node.Attributes[StringPool.GetString(81966)]?.Value;
                AppendPrefixed(xmlTable, xmlAttName, xmlAttState, StringPool.GetString(137549), StringPool.GetString(137560));
                string xmlShortTable = node.Attributes[StringPool.GetString(66979)].Value;
                string xmlShortAttName = node.Attributes[StringPool.GetString(66647)].Value;
                string xmlShortTable2 = node.Attributes[StringPool.GetString(66805)]?.Value;
                AppendGuarded(xmlShortTable, xmlShortAttName, xmlShortTable2, StringPool.GetString(137934), StringPool.GetString(137945), StringPool.GetString(138119), StringPool.GetString(138130));
                string xmlShortTable3 = node.Attributes[StringPool.GetString(66979)].Value;
                string xmlShortAttName2 = node.Attributes[StringPool.GetString(66647)].Value;
                string xmlNodeFilter = node.Attributes[StringPool.GetString(66947)]?.Value;
                AppendSimpleValue(xmlShortTable3, xmlShortAttName2, xmlNodeFilter, StringPool.GetString(138588), StringPool.GetString(138599));
                AppendChoice(node.Attributes[StringPool.GetString(66979)].Value, node.Attributes[StringPool.GetString(66647)].Value, StringPool.GetString(139055), StringPool.GetString(139066));
                AppendStatement(node.Attributes[StringPool.GetString(66979)].Value, StringPool.GetString(139278), StringPool.GetString(139289));
                string xmlShortTable4 = node.Attributes[StringPool.GetString(66979)].Value;
                string xmlShortDesc = node.Attributes[StringPool.GetString(82002)].Value;
                string xmlShortValue = node.Attributes[StringPool.GetString(66647)].Value;
                string xmlShortFilter = node.Attributes[StringPool.GetString(66947)]?.Value;
                string xmlShortTable5 = node.Attributes[StringPool.GetString(66805)]?.Value;
                AppendCall(xmlShortTable4, xmlShortDesc, xmlShortValue, xmlShortFilter, xmlShortTable5, StringPool.GetString(139400), StringPool.GetString(139411));
            }
        }
        private void ReportAttribute(int count, XmlNode node, string attributeName, XmlDocumentValidator.MessageLevel level)
        {
            string errMsg = "";
            string validText = "";
            switch (level)
            {
                case XmlDocumentValidator.MessageLevel.Off:
                    errMsg = StringPool.GetString(140337);
                    validText = StringPool.GetString(140348);
                    break;
                case XmlDocumentValidator.MessageLevel.On:
                    errMsg = StringPool.GetString(140558);
                    validText = StringPool.GetString(140569);
                    break;
            }
            if (count > 0)
            {
                if (node != null && (node.Attributes[attributeName] == null || string.IsNullOrEmpty(node.Attributes[attributeName].Value)))
                {
                    errors += FormatLine(errMsg, string.Format(validText + StringPool.GetString(140783), attributeName));
                }
            }
            else if (node != null && node.Attributes[attributeName] != null && !string.IsNullOrEmpty(node.Attributes[attributeName].Value))
            {
                errors += FormatLine(errMsg, string.Format(validText + StringPool.GetString(140919), attributeName, node.Attributes[attributeName].Value));
            }
        }
        private void CheckLinkTarget(string attributeName, string value, string name, Dictionary<string, string> messages)
        {
            if (identityKind == StringPool.GetString(18910) && !string.IsNullOrEmpty(value) && value == document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value)
            {
                string[] tArr = messages[StringPool.GetString(18910)].Split('|');
                errors += FormatLine(tArr[0], string.Format(tArr[1] + StringPool.GetString(141079), attributeName, document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value));
            }
            if (identityKind == StringPool.GetString(119597) && !string.IsNullOrEmpty(value) && value == document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager).Attributes[StringPool.GetString(77394)].Value)
            {
                string[] tArr = messages[StringPool.GetString(119597)].Split('|');
                errors += FormatLine(tArr[0], string.Format(tArr[1] + StringPool.GetString(141219), attributeName, document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager).Attributes[StringPool.GetString(77394)].Value));
            }
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
            {
                string[] tArr2 = messages[StringPool.GetString(79425)].Split('|');
                errors += FormatLine(tArr2[0], string.Format(tArr2[1] + StringPool.GetString(141367), name, attributeName, value));
            }
        }
        private void CheckRequiredValue(string primaryValue, string dependentValue, string caption, string messageText)
        {
            if (!string.IsNullOrEmpty(primaryValue) && string.IsNullOrEmpty(dependentValue))
            {
                errors += FormatLine(caption, string.Format(messageText + StringPool.GetString(141434), primaryValue));
            }
            if (string.IsNullOrEmpty(primaryValue) && !string.IsNullOrEmpty(dependentValue))
            {
                errors += FormatLine(caption, string.Format(messageText + StringPool.GetString(141566), dependentValue));
            }
            if (!string.IsNullOrEmpty(dependentValue) && !RuleChecker.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, dependentValue))
            {
                errors += FormatLine(caption, string.Format(messageText + StringPool.GetString(141698), dependentValue));
            }
        }
    }
}
