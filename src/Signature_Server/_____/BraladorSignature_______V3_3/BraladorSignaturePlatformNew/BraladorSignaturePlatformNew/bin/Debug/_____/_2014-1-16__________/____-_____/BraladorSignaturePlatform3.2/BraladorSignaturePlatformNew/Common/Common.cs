using System;
using System.Xml;

namespace App.Validation
{
    internal sealed partial class XmlRuleValidator
    {
        private void BuildFilter(XmlNode fieldNode)
        {
            XmlNode ruleNode = this.document.DocumentElement.SelectSingleNode(StringPool.GetString(186860), this.namespaceManager);
            string ruleType = ruleNode.Attributes[StringPool.GetString(124251)].Value;
            string ruleVersion = (ruleNode.Attributes[StringPool.GetString(123069)] != null) ? ruleNode.Attributes[StringPool.GetString(123069)].Value : null;
            if (this.Key == StringPool.GetString(18910) && this.document.DocumentElement.SelectNodes(string.Format(StringPool.GetString(148637), fieldNode.Attributes[StringPool.GetString(148612)].Value), this.namespaceManager).Count <= 0)
            {
                this.messages += this.FormatLine(StringPool.GetString(190539), string.Format(StringPool.GetString(209628), (fieldNode.Attributes[StringPool.GetString(148612)] != null) ? fieldNode.Attributes[StringPool.GetString(148612)].Value : "", (fieldNode.Attributes[StringPool.GetString(148612)] != null) ? StringPool.GetString(149575) : StringPool.GetString(149656)));
            }
            if (this.Key == StringPool.GetString(119597) && !this.rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind51, fieldNode.Attributes[StringPool.GetString(148612)].Value))
            {
                this.messages += this.FormatLine(StringPool.GetString(190539), string.Format(StringPool.GetString(209918), fieldNode.Attributes[StringPool.GetString(148612)].Value));
            }
            string trimmedName = this.rules.GetMaterialPeligroso(fieldNode.Attributes[StringPool.GetString(148612)].Value);
            if (trimmedName == StringPool.GetString(152646) || trimmedName == StringPool.GetString(152653))
            {
                if (fieldNode.Attributes[StringPool.GetString(152656)] == null)
                {
                    this.messages += this.FormatLine(StringPool.GetString(142081), string.Format(StringPool.GetString(210208), fieldNode.Attributes[StringPool.GetString(148612)].Value, trimmedName));
                }
            }
            else if (trimmedName == StringPool.GetString(153026))
            {
                if (fieldNode.Attributes[StringPool.GetString(152656)] != null)
                {
                    this.messages += this.FormatLine(StringPool.GetString(142081), string.Format(StringPool.GetString(210956), fieldNode.Attributes[StringPool.GetString(152656)].Value, fieldNode.Attributes[StringPool.GetString(148612)].Value, trimmedName));
                }
            }
            else
            {
                this.messages += this.FormatLine(StringPool.GetString(190539), string.Format(StringPool.GetString(211642), fieldNode.Attributes[StringPool.GetString(148612)].Value));
            }
            if (fieldNode.Attributes[StringPool.GetString(152656)] != null && fieldNode.Attributes[StringPool.GetString(152656)].Value == StringPool.GetString(124280))
            {
                if (fieldNode.Attributes[StringPool.GetString(153689)] == null || !this.rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind49, fieldNode.Attributes[StringPool.GetString(153689)].Value))
                {
                    this.messages += this.FormatLine(StringPool.GetString(142503), string.Format(StringPool.GetString(211824), (fieldNode.Attributes[StringPool.GetString(153689)] != null) ? fieldNode.Attributes[StringPool.GetString(153689)].Value : StringPool.GetString(146138)));
                }
            }
            else if (fieldNode.Attributes[StringPool.GetString(153689)] != null)
            {
                this.messages += this.FormatLine(StringPool.GetString(142503), string.Format(StringPool.GetString(212186), (fieldNode.Attributes[StringPool.GetString(153689)] != null) ? fieldNode.Attributes[StringPool.GetString(153689)].Value : StringPool.GetString(146138)));
            }
            if (fieldNode.Attributes[StringPool.GetString(153689)] != null)
            {
                if (fieldNode.Attributes[StringPool.GetString(154250)] == null || !this.rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind52, fieldNode.Attributes[StringPool.GetString(154250)].Value))
                {
                    this.messages += this.FormatLine(StringPool.GetString(136346), string.Format(StringPool.GetString(212660), (fieldNode.Attributes[StringPool.GetString(154250)] != null) ? (fieldNode.Attributes[StringPool.GetString(154250)].Value + StringPool.GetString(154566)) : StringPool.GetString(146138), fieldNode.Attributes[StringPool.GetString(153689)].Value));
                }
            }
            else if (fieldNode.Attributes[StringPool.GetString(154250)] != null)
            {
                this.messages += this.FormatLine(StringPool.GetString(136346), string.Format(StringPool.GetString(213130), fieldNode.Attributes[StringPool.GetString(154250)].Value));
            }
            if (this.AllowExtra && fieldNode.Attributes[StringPool.GetString(154809)] == null)
            {
                this.messages += this.FormatLine(StringPool.GetString(136610), string.Format(StringPool.GetString(213710), ""));
            }
            if (fieldNode.Attributes[StringPool.GetString(154809)] != null)
            {
                if (fieldNode.Attributes[StringPool.GetString(66841)] == null)
                {
                    this.messages += this.FormatLine(StringPool.GetString(143879), string.Format(StringPool.GetString(213900), fieldNode.Attributes[StringPool.GetString(154809)].Value));
                }
            }
            else if (fieldNode.Attributes[StringPool.GetString(66841)] != null)
            {
                this.messages += this.FormatLine(StringPool.GetString(143879), string.Format(StringPool.GetString(214148), fieldNode.Attributes[StringPool.GetString(66841)].Value));
            }
            if (ruleType == StringPool.GetString(124280))
            {
                if (fieldNode.Attributes[StringPool.GetString(81581)] == null || !this.rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind04, fieldNode.Attributes[StringPool.GetString(81581)].Value))
                {
                    this.messages += this.FormatLine(StringPool.GetString(137131), string.Format(StringPool.GetString(214426), (fieldNode.Attributes[StringPool.GetString(81581)] != null) ? fieldNode.Attributes[StringPool.GetString(81581)].Value : StringPool.GetString(129821), ruleType));
                }
            }
            else if (ruleType == StringPool.GetString(1))
            {
                if (fieldNode.Attributes[StringPool.GetString(81581)] != null)
                {
                    this.messages += this.FormatLine(StringPool.GetString(137131), string.Format(StringPool.GetString(214426), (fieldNode.Attributes[StringPool.GetString(81581)] != null) ? fieldNode.Attributes[StringPool.GetString(81581)].Value : StringPool.GetString(129821), ruleType));
                }
            }
            if (ruleType == StringPool.GetString(124280))
            {
                if (ruleVersion == StringPool.GetString(214876) && fieldNode[StringPool.GetString(214891)] == null)
                {
                    this.messages += this.FormatLine(StringPool.GetString(137334), string.Format(StringPool.GetString(214938), ruleType, ruleVersion));
                }
            }
            else if (fieldNode[StringPool.GetString(214891)] != null)
            {
                this.messages += this.FormatLine(StringPool.GetString(137334), string.Format(StringPool.GetString(215298), ruleType));
            }
            foreach (XmlNode idNode in fieldNode.SelectNodes(StringPool.GetString(215578), this.namespaceManager))
            {
                this.ValidateIdNumber(idNode.Attributes[StringPool.GetString(215629)].Value);
            }
            if (this.Key == StringPool.GetString(18910))
            {
                if (fieldNode.Attributes[StringPool.GetString(148612)].Value == StringPool.GetString(215648) || fieldNode.Attributes[StringPool.GetString(148612)].Value == StringPool.GetString(215665))
                {
                    if (fieldNode[StringPool.GetString(215682)] == null)
                    {
                        this.messages += this.FormatLine(StringPool.GetString(137934), string.Format(StringPool.GetString(215747), this.Key));
                    }
                }
                else if (fieldNode[StringPool.GetString(215682)] != null)
                {
                    this.messages += this.FormatLine(StringPool.GetString(137934), string.Format(StringPool.GetString(216247), this.Key));
                }
            }
            else if (fieldNode[StringPool.GetString(215682)] != null)
            {
                this.messages += this.FormatLine(StringPool.GetString(137934), string.Format(StringPool.GetString(216747), this.Key));
            }
            foreach (XmlNode childNode in fieldNode.SelectNodes(StringPool.GetString(217221), this.namespaceManager))
            {
                this.AppendCardinalityCheck(childNode, ruleNode);
            }
            if (this.SkipEmpty)
            {
                if (fieldNode[StringPool.GetString(217288)] == null)
                {
                    this.messages += this.FormatLine(StringPool.GetString(139278), string.Format(StringPool.GetString(217347), ""));
                }
                return;
            }
            if (fieldNode[StringPool.GetString(217288)] != null)
            {
                this.messages += this.FormatLine(StringPool.GetString(139278), string.Format(StringPool.GetString(217737), ""));
            }
        }
    }
}
