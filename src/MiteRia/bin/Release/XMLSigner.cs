namespace App.Validation
{
	using System;
	using System.Xml;

	sealed internal partial class XmlRuleValidator
	{
		private void ValidateAttributes(System.Xml.XmlNode node)
		{
			string missingValue = StringPool.GetString(129821);

			System.Xml.XmlAttribute firstAttribute = node.Attributes[StringPool.GetString(225383)];
			System.Xml.XmlAttribute secondAttribute = node.Attributes[StringPool.GetString(225402)];
			string firstValue = firstAttribute != null ? firstAttribute.Value : missingValue;
			string secondValue = secondAttribute != null ? secondAttribute.Value : missingValue;
			if (firstAttribute != null && secondAttribute != null)
			{
				messages += FormatLine(StringPool.GetString(149693), string.Format(StringPool.GetString(225439), (object)firstValue, (object)secondValue));
			}

			string kind = node.Attributes[StringPool.GetString(225873)].Value;
			System.Xml.XmlAttribute formatAttribute = node.Attributes[StringPool.GetString(225894)];
			bool formatInvalid;
			if (kind == StringPool.GetString(50930))
			{
				formatInvalid = formatAttribute == null || !StringValidators.IsNumLicencia(formatAttribute.Value);
			}
			else
			{
				formatInvalid = formatAttribute != null;
			}
			if (formatInvalid)
			{
				string formatValue = formatAttribute != null ? formatAttribute.Value : missingValue;
				messages += FormatLine(StringPool.GetString(150033), string.Format(StringPool.GetString(225917), (object)formatValue, (object)kind));
			}

			if (firstAttribute == null && secondAttribute == null)
			{
				messages += FormatLine(StringPool.GetString(150380), string.Format(StringPool.GetString(226245), (object)firstValue, (object)secondValue));
			}

			System.Xml.XmlAttribute kindAttribute = node.Attributes[StringPool.GetString(226509)];
			bool kindInvalid;
			if (secondAttribute != null)
			{
				kindInvalid = kindAttribute == null
					|| kindAttribute.Value == StringPool.GetString(130227)
					|| !rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, kindAttribute.Value);
			}
			else
			{
				kindInvalid = kindAttribute != null;
			}
			if (kindInvalid)
			{
				string kindValue = kindAttribute != null ? kindAttribute.Value : missingValue;
				messages += FormatLine(StringPool.GetString(151187), string.Format(StringPool.GetString(226554), (object)kindValue, (object)secondValue));
			}

			System.Xml.XmlElement childElement = node[StringPool.GetString(227016)];
			if (kind == StringPool.GetString(50935) || kind == StringPool.GetString(50940))
			{
				if (childElement == null)
				{
					messages += FormatLine(StringPool.GetString(151780), string.Format(StringPool.GetString(227075), (object)kind));
				}
			}
			else if (childElement != null)
			{
				messages += FormatLine(StringPool.GetString(151780), string.Format(StringPool.GetString(227457), (object)kind));
			}

			foreach (System.Xml.XmlNode field in node.SelectNodes(StringPool.GetString(227833), namespaceManager))
			{
				ValidateField(field);
			}
		}

		private void ValidateField(System.Xml.XmlNode node)
		{
			System.Xml.XmlAttribute rangeAttribute = node.Attributes[StringPool.GetString(81966)];
			string rangeValue = rangeAttribute != null ? rangeAttribute.Value : null;
			AppendRangeError(node.Attributes[StringPool.GetString(66979)].Value, node.Attributes[StringPool.GetString(82002)].Value, rangeValue, StringPool.GetString(151995), StringPool.GetString(227882));

			System.Xml.XmlAttribute minimumAttribute = node.Attributes[StringPool.GetString(66805)];
			string minimumValue = minimumAttribute != null ? minimumAttribute.Value : null;
			AppendMinimumError(node.Attributes[StringPool.GetString(66979)].Value, node.Attributes[StringPool.GetString(66647)].Value, minimumValue, StringPool.GetString(152691), StringPool.GetString(228354));

			System.Xml.XmlAttribute maximumAttribute = node.Attributes[StringPool.GetString(66947)];
			string maximumValue = maximumAttribute != null ? maximumAttribute.Value : null;
			AppendMaximumError(node.Attributes[StringPool.GetString(66979)].Value, node.Attributes[StringPool.GetString(66647)].Value, maximumValue, StringPool.GetString(153730), StringPool.GetString(228806));

			AppendComparisonError(node.Attributes[StringPool.GetString(66979)].Value, node.Attributes[StringPool.GetString(66647)].Value, StringPool.GetString(154023), StringPool.GetString(229258));

			string name = node.Attributes[StringPool.GetString(66979)].Value;
			string kind = node.Attributes[StringPool.GetString(82002)].Value;
			string value = node.Attributes[StringPool.GetString(66647)].Value;
			System.Xml.XmlAttribute listMaximumAttribute = node.Attributes[StringPool.GetString(66947)];
			string listMaximum = listMaximumAttribute != null ? listMaximumAttribute.Value : null;
			System.Xml.XmlAttribute listMinimumAttribute = node.Attributes[StringPool.GetString(66805)];
			string listMinimum = listMinimumAttribute != null ? listMinimumAttribute.Value : null;
			AppendListError(name, kind, value, listMaximum, listMinimum, StringPool.GetString(154267), StringPool.GetString(229718));
		}

		private void ValidateIdNumber(string idNumber)
		{
			if (string.IsNullOrEmpty(idNumber))
			{
				messages += FormatLine(StringPool.GetString(137549), string.Format(StringPool.GetString(230268), (object)""));
				return;
			}
			string yearPart = idNumber.Substring(0, 2);
			string monthPart = idNumber.Substring(4, 2);
			string officePart = idNumber.Substring(8, 4);
			string sequencePart = idNumber.Substring(15, 6);
			short currentYear = System.Convert.ToInt16(System.DateTime.Now.ToString(StringPool.GetString(230494)));
			int lastSequence = 0;

			if (System.Convert.ToInt16(yearPart) > currentYear)
			{
				messages += FormatLine(StringPool.GetString(137549), string.Format(StringPool.GetString(230499), (object)idNumber));
			}
			if (!rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind24, monthPart))
			{
				messages += FormatLine(StringPool.GetString(137549), string.Format(StringPool.GetString(230713), (object)idNumber));
			}
			if (!rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind25, officePart))
			{
				messages += FormatLine(StringPool.GetString(137549), string.Format(StringPool.GetString(230933), (object)idNumber));
			}
			if (!rules.TryInsertWithId(monthPart, officePart, StringPool.GetString(231155) + yearPart, ref lastSequence)
				|| 1 > System.Convert.ToInt32(sequencePart)
				|| System.Convert.ToInt32(sequencePart) > lastSequence)
			{
				messages += FormatLine(StringPool.GetString(137549), string.Format(StringPool.GetString(231160), (object)idNumber));
			}
		}
	}
}
