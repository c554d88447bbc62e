using System;
using System.Xml;

namespace App.Validation
{
    internal sealed partial class XmlDocumentValidator
    {
		private void WriteNode(XmlNode current)
		{
			XmlNode node = document.DocumentElement.SelectSingleNode(StringPool.GetString(118891), namespaceManager);
			Int32 childCount = node.SelectNodes(StringPool.GetString(148421), namespaceManager).Count;
			String nodeKind = node.Attributes[StringPool.GetString(124251)].Value;
			XmlAttribute usageAttribute = node.Attributes[StringPool.GetString(123069)];
            String inuse = usageAttribute != null ? node.Attributes[StringPool.GetString(123069)].Value : null;

			if (identityKind == StringPool.GetString(18910))
			{
				Int32 rootCount = document.DocumentElement.SelectNodes(StringPool.GetString(148551), namespaceManager).Count;
				if (rootCount == 1)
				{
					if (current.Attributes[StringPool.GetString(148612)] != null)
					{
						Int32 matchCount = document.DocumentElement.SelectNodes(string.Format(StringPool.GetString(148637), current.Attributes[StringPool.GetString(148612)].Value), namespaceManager).Count;
						if (matchCount == 0)
						{
							errors += FormatLine(StringPool.GetString(148746), string.Format(StringPool.GetString(148757), current.Attributes[StringPool.GetString(148612)].Value));
						}
					}
				}
				else if (current.Attributes[StringPool.GetString(148612)] == null
					|| document.DocumentElement.SelectNodes(string.Format(StringPool.GetString(148637), current.Attributes[StringPool.GetString(148612)].Value), namespaceManager).Count == 0)
				{
                    errors += FormatLine(
                        StringPool.GetString(148746),
                        string.Format(
                            StringPool.GetString(149203),
                            current.Attributes[StringPool.GetString(148612)] != null
                                ? current.Attributes[StringPool.GetString(148612)].Value
                                : "",
                            current.Attributes[StringPool.GetString(148612)] != null
                                ? StringPool.GetString(149575)
                                : StringPool.GetString(149656)));
				}
			}
			if (identityKind == StringPool.GetString(119597))
			{
				if (current.Attributes[StringPool.GetString(148612)] == null
					|| !RuleChecker.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind51, current.Attributes[StringPool.GetString(148612)].Value))
				{
					errors += FormatLine(StringPool.GetString(149693), string.Format(StringPool.GetString(149704), current.Attributes[StringPool.GetString(148612)] != null ? current.Attributes[StringPool.GetString(148612)].Value : StringPool.GetString(150018)));
				}
			}
			if (identityKind == StringPool.GetString(18910))
			{
				if (current.Attributes[StringPool.GetString(148612)] == null && current.Attributes[StringPool.GetString(69593)] != null)
				{
					errors += FormatLine(StringPool.GetString(150033), string.Format(StringPool.GetString(150044), current.Attributes[StringPool.GetString(69593)].Value));
				}
			}
			if (identityKind == StringPool.GetString(18910))
			{
				if (current.Attributes[StringPool.GetString(148612)] == null && current.Attributes[StringPool.GetString(82584)] != null)
				{
					errors += FormatLine(StringPool.GetString(150380), string.Format(StringPool.GetString(150391), current.Attributes[StringPool.GetString(82584)].Value));
				}
				Int32 rootCount = document.DocumentElement.SelectNodes(StringPool.GetString(148551), namespaceManager).Count;
				if (rootCount > 1 && current.Attributes[StringPool.GetString(82584)] == null)
				{
					errors += FormatLine(StringPool.GetString(150380), string.Format(StringPool.GetString(150735), ""));
				}
			}
			if (identityKind == StringPool.GetString(119597))
			{
				if (current.Attributes[StringPool.GetString(82584)] == null)
				{
					errors += FormatLine(StringPool.GetString(151187), string.Format(StringPool.GetString(151198), identityKind));
				}
				else if (current.Attributes[StringPool.GetString(148612)] == null)
				{
					errors += FormatLine(StringPool.GetString(151187), string.Format(StringPool.GetString(151456), identityKind));
				}
			}
			if (identityKind == StringPool.GetString(18910))
			{
				if (current.Attributes[StringPool.GetString(148612)] == null && current.Attributes[StringPool.GetString(82601)] != null)
				{
					errors += FormatLine(StringPool.GetString(151780), string.Format(StringPool.GetString(151791), current.Attributes[StringPool.GetString(82601)].Value));
				}
			}
			if (identityKind == StringPool.GetString(119597))
			{
				if (current.Attributes[StringPool.GetString(82601)] == null)
				{
					errors += FormatLine(StringPool.GetString(151995), string.Format(StringPool.GetString(152006), ""));
				}
				else if (current.Attributes[StringPool.GetString(148612)] == null)
				{
					errors += FormatLine(StringPool.GetString(151995), string.Format(StringPool.GetString(152304), identityKind, current.Attributes[StringPool.GetString(82601)].Value));
				}
			}
			if (current.Attributes[StringPool.GetString(148612)] != null)
			{
				String trimmedValue = RuleChecker.GetMaterialPeligroso(current.Attributes[StringPool.GetString(148612)].Value);
				if ((trimmedValue == StringPool.GetString(152646) || trimmedValue == StringPool.GetString(152653))
					&& current.Attributes[StringPool.GetString(152656)] == null)
				{
					errors += FormatLine(StringPool.GetString(152691), string.Format(StringPool.GetString(152702), current.Attributes[StringPool.GetString(148612)].Value, trimmedValue));
				}
				if (trimmedValue == StringPool.GetString(153026) && current.Attributes[StringPool.GetString(152656)] != null)
				{
					errors += FormatLine(StringPool.GetString(152691), string.Format(StringPool.GetString(153029), current.Attributes[StringPool.GetString(148612)].Value, trimmedValue));
				}
			}
			else if (current.Attributes[StringPool.GetString(152656)] != null)
			{
				errors += FormatLine(StringPool.GetString(152691), string.Format(StringPool.GetString(153335), current.Attributes[StringPool.GetString(152656)].Value));
			}
			if (current.Attributes[StringPool.GetString(152656)] != null && current.Attributes[StringPool.GetString(152656)].Value == StringPool.GetString(124280))
			{
				if (current.Attributes[StringPool.GetString(153689)] == null
					|| !RuleChecker.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind49, current.Attributes[StringPool.GetString(153689)].Value))
				{
					errors += FormatLine(StringPool.GetString(153730), string.Format(StringPool.GetString(153741), current.Attributes[StringPool.GetString(153689)] != null ? current.Attributes[StringPool.GetString(153689)].Value : StringPool.GetString(146138)));
				}
			}
			if ((current.Attributes[StringPool.GetString(152656)] == null || current.Attributes[StringPool.GetString(152656)].Value == StringPool.GetString(1))
				&& current.Attributes[StringPool.GetString(153689)] != null)
			{
				errors += FormatLine(StringPool.GetString(154023), string.Format(StringPool.GetString(154034), current.Attributes[StringPool.GetString(152656)] != null ? current.Attributes[StringPool.GetString(152656)].Value : StringPool.GetString(146138), current.Attributes[StringPool.GetString(153689)].Value));
			}
			if (current.Attributes[StringPool.GetString(153689)] != null)
			{
				if (current.Attributes[StringPool.GetString(154250)] == null
					|| !RuleChecker.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind52, current.Attributes[StringPool.GetString(154250)].Value))
				{
					errors += FormatLine(StringPool.GetString(154267), string.Format(StringPool.GetString(154278), current.Attributes[StringPool.GetString(153689)].Value, current.Attributes[StringPool.GetString(154250)] != null ? current.Attributes[StringPool.GetString(154250)].Value + StringPool.GetString(154566) : StringPool.GetString(146138)));
				}
			}
			if (current.Attributes[StringPool.GetString(153689)] == null && current.Attributes[StringPool.GetString(154250)] != null)
			{
				errors += FormatLine(StringPool.GetString(154267), string.Format(StringPool.GetString(154611), ""));
			}
			if (hasFooterNode && current.Attributes[StringPool.GetString(154809)] == null)
			{
				errors += FormatLine(StringPool.GetString(154838), string.Format(StringPool.GetString(154849), ""));
			}
			if (hasFooterNode && current.Attributes[StringPool.GetString(66841)] == null)
			{
				errors += FormatLine(StringPool.GetString(155069), string.Format(StringPool.GetString(155080), ""));
			}
			if (nodeKind == StringPool.GetString(124280))
			{
				if (current.Attributes[StringPool.GetString(81581)] == null
					|| !RuleChecker.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind04, current.Attributes[StringPool.GetString(81581)].Value))
				{
					errors += FormatLine(StringPool.GetString(155304), string.Format(StringPool.GetString(155315), current.Attributes[StringPool.GetString(81581)] != null ? current.Attributes[StringPool.GetString(81581)].Value : StringPool.GetString(129821)));
				}
			}
			else if (nodeKind == StringPool.GetString(1))
			{
				if (current.Attributes[StringPool.GetString(81581)] != null)
				{
					errors += FormatLine(StringPool.GetString(155304), string.Format(StringPool.GetString(155661), current.Attributes[StringPool.GetString(81581)].Value));
				}
			}
			if (nodeKind != StringPool.GetString(124280) || inuse != StringPool.GetString(156097))
			{
				if (current.Attributes[StringPool.GetString(156110)] != null)
				{
					errors += FormatLine(StringPool.GetString(156141), string.Format(StringPool.GetString(156152), inuse));
				}
			}
			if (childCount > 1 && current[StringPool.GetString(156382)] == null)
			{
				errors += FormatLine(StringPool.GetString(156441), string.Format(StringPool.GetString(156452), ""));
			}
			if (childCount == 1 && current[StringPool.GetString(156382)] != null)
			{
				errors += FormatLine(StringPool.GetString(156814), string.Format(StringPool.GetString(156825), ""));
			}
			foreach (XmlNode childNode in current.SelectNodes(StringPool.GetString(157201), namespaceManager))
			{
				CheckChildRules(childNode, node);
			}
			if (checkAttributes)
			{
				if (current[StringPool.GetString(157264)] == null)
				{
					errors += FormatLine(StringPool.GetString(157319), string.Format(StringPool.GetString(157330), ""));
				}
			}
			else if (current[StringPool.GetString(157264)] != null)
			{
				errors += FormatLine(StringPool.GetString(157319), string.Format(StringPool.GetString(157562), ""));
			}
		}
    }
}
