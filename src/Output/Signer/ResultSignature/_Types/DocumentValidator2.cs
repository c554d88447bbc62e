using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace App.Validation {
	internal sealed partial class DocumentValidator2 {

		private void ValidateSettings() {
			object evaluated;
			string prefixes = "";
			string firstValue = null;
			string documentType;
			string secondValue = null;
			string firstDate = null;
			string secondDate = null;
			XmlNode settingsNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(275692), namespaceManager);
			XmlNode headerNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(14390), namespaceManager);
			XmlNode relatedNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(308195), namespaceManager);
			XmlNode detailNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(276047), namespaceManager);
			List<string> forbiddenAttributes;
			List<string> requiredAttributes;
			string amountText;
			decimal? declaredAmount;
			decimal? computedAmount;
			XmlNode dateNode;
			XmlNode headerDateNode;
			XmlNode secondDateNode;
			List<string> forbidden = new List<string>();
			forbidden.Add(StringPool.GetString(81181));
			forbidden.Add(StringPool.GetString(81237));
			forbidden.Add(StringPool.GetString(81270));
			forbidden.Add(StringPool.GetString(81305));
			forbidden.Add(StringPool.GetString(308318));
			forbidden.Add(StringPool.GetString(81397));
			forbidden.Add(StringPool.GetString(308363));
			forbidden.Add(StringPool.GetString(81464));
			forbidden.Add(StringPool.GetString(81491));
			forbiddenAttributes = forbidden;
			List<string> required = new List<string>();
			required.Add(StringPool.GetString(81237));
			required.Add(StringPool.GetString(81270));
			required.Add(StringPool.GetString(81397));
			required.Add(StringPool.GetString(81414));
			required.Add(StringPool.GetString(81464));
			required.Add(StringPool.GetString(81491));
			requiredAttributes = required;
			amountText = null;
			declaredAmount = default(decimal?);
			computedAmount = default(decimal?);
			if (xmlDocument.DocumentElement.SelectNodes(StringPool.GetString(275692), namespaceManager).Count != 1) {
				report += FormatMessage(StringPool.GetString(308386), string.Format(StringPool.GetString(308399), ""));
				return;
			}
			if (settingsNode.ParentNode.Name != StringPool.GetString(78030)) {
				report += FormatMessage(StringPool.GetString(308533), string.Format(StringPool.GetString(308546), settingsNode.ParentNode.Name));
				return;
			}
			if (headerNode.Attributes[StringPool.GetString(81181)] != null) {
				firstValue = headerNode.Attributes[StringPool.GetString(81181)].Value;
			}
			documentType = headerNode.Attributes[StringPool.GetString(81210)].Value;
			if (headerNode.Attributes[StringPool.GetString(81270)] != null) {
				secondValue = headerNode.Attributes[StringPool.GetString(81270)].Value;
			}
			switch (kind) {
			case ValidationKind.Disabled:
				dateNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(296799), namespaceManager);
				if (dateNode != null) {
					firstDate = dateNode.Value;
				}
				break;
			case ValidationKind.Enabled:
				headerDateNode = headerNode.SelectSingleNode(StringPool.GetString(308778), namespaceManager);
				if (headerDateNode != null) {
					firstDate = headerDateNode.Value;
				}
				break;
			}
			secondDateNode = headerNode.SelectSingleNode(StringPool.GetString(308778), namespaceManager);
			if (secondDateNode != null) {
				secondDate = secondDateNode.Value;
			}
			amountText = ((headerNode.Attributes[StringPool.GetString(81491)] != null) ? headerNode.Attributes[StringPool.GetString(81491)].Value : null);
			declaredAmount = ((headerNode.Attributes[StringPool.GetString(81491)] != null) ? new decimal?(Convert.ToDecimal(headerNode.Attributes[StringPool.GetString(81491)].Value, CultureInfo.InvariantCulture)) : null);
			if (headerNode[StringPool.GetString(308855)] != null) {
				evaluated = linqDocument.XPathEvaluate(StringPool.GetString(308888), namespaceManager);
				computedAmount = ((evaluated != null) ? new decimal?(Convert.ToDecimal(evaluated)) : null);
			} else {
				computedAmount = null;
			}
			foreach (XmlNode child in xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(122687), namespaceManager).ChildNodes) {
				if (child.Prefix == StringPool.GetString(77491) || child.Prefix == StringPool.GetString(45799) || child.Prefix == StringPool.GetString(84672) || child.Prefix == StringPool.GetString(14142) || child.Prefix == StringPool.GetString(309108) || child.Prefix == StringPool.GetString(13914)) {
					continue;
				}
				prefixes = prefixes + child.Prefix + StringPool.GetString(122756);
			}
			if (prefixes != "") {
				prefixes = prefixes.Remove(prefixes.Length - 2);
				report += FormatMessage(StringPool.GetString(309137), string.Format(StringPool.GetString(309150), prefixes));
			}
			if (kind == ValidationKind.Enabled && !string.IsNullOrEmpty(firstValue)) {
				if (xmlDocument.DocumentElement.Attributes[StringPool.GetString(15523)].Value != StringPool.GetString(18910)) {
					report += FormatMessage(StringPool.GetString(297046), string.Format(StringPool.GetString(309552), ""));
				}
			}
			if (kind == ValidationKind.Disabled && firstValue == StringPool.GetString(50930) && !xmlDocument.DocumentElement.HasAttribute(StringPool.GetString(309792))) {
				report += FormatMessage(StringPool.GetString(309823), string.Format(StringPool.GetString(309836), ""));
			}
			if (kind == ValidationKind.Enabled && firstValue == StringPool.GetString(50930) && relatedNode == null) {
				report += FormatMessage(StringPool.GetString(310060), string.Format(StringPool.GetString(310073), ""));
			}
			if (documentType == StringPool.GetString(310399)) {
				foreach (string attributeName in forbiddenAttributes) {
					if (((XmlElement)headerNode).HasAttribute(attributeName)) {
						report += FormatMessage(StringPool.GetString(310405), string.Format(StringPool.GetString(310418), attributeName));
					}
				}
				if (detailNode != null) {
					report += FormatMessage(StringPool.GetString(310405), string.Format(StringPool.GetString(310604), StringPool.GetString(81508)));
				}
			} else if (documentType == StringPool.GetString(152653) || documentType == StringPool.GetString(310402)) {
				foreach (string attributeName in requiredAttributes) {
					if (!((XmlElement)headerNode).HasAttribute(attributeName)) {
						report += FormatMessage(StringPool.GetString(310782), string.Format(StringPool.GetString(310795), attributeName));
					}
				}
				if (detailNode == null) {
					report += FormatMessage(StringPool.GetString(310782), string.Format(StringPool.GetString(311017), StringPool.GetString(81508)));
				}
			}
			if (secondValue == StringPool.GetString(153026) && headerNode.Attributes[StringPool.GetString(81305)] != null) {
				report += FormatMessage(StringPool.GetString(311201), string.Format(StringPool.GetString(311214), ""));
			}
			if (headerNode.Attributes[StringPool.GetString(81346)] != null && ((!string.IsNullOrEmpty(firstDate) && !rules.IsPaisUnionEuropea(firstDate)) || (!string.IsNullOrEmpty(secondDate) && !rules.IsPaisUnionEuropea(secondDate)))) {
				report += FormatMessage(StringPool.GetString(311494), string.Format(StringPool.GetString(311507), headerNode.Attributes[StringPool.GetString(81346)].Value, string.IsNullOrEmpty(firstDate) ? StringPool.GetString(257497) : firstDate, string.IsNullOrEmpty(secondDate) ? StringPool.GetString(257497) : secondDate));
			}
			if (headerNode.Attributes[StringPool.GetString(81397)] != null && !rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind05, headerNode.Attributes[StringPool.GetString(81397)].Value)) {
				report += FormatMessage(StringPool.GetString(297046), string.Format(StringPool.GetString(312025), headerNode.Attributes[StringPool.GetString(81397)].Value));
			}
			if (declaredAmount != computedAmount) {
				report += FormatMessage(StringPool.GetString(312221), string.Format(StringPool.GetString(312234), declaredAmount, computedAmount));
			}
			if (amountText != null && CountDecimalPlaces(amountText) != 2) {
				report += FormatMessage(StringPool.GetString(312462), string.Format(StringPool.GetString(312475), amountText));
			}
		}

		private void ValidateAll() {
			ValidateNodeReferences();
			CheckRequiredNodeAttribute();
			ValidateRootElement();
			ValidateEntries();
			CountEntries();
		}

		private void CountEntries() {
			int count = xmlDocument.DocumentElement.SelectNodes(StringPool.GetString(237474), namespaceManager).Count;
		}

		private void ValidateEntries() {
			foreach (XmlNode entry in xmlDocument.SelectNodes(StringPool.GetString(235224), namespaceManager)) {
				if (entry[StringPool.GetString(125453)] != null) {
					report += FormatMessage(StringPool.GetString(297046), string.Format(StringPool.GetString(312645), ""));
				}
				if (entry[StringPool.GetString(312797)] != null) {
					report += FormatMessage(StringPool.GetString(297046), string.Format(StringPool.GetString(312834), ""));
				}
			}
		}
	}
}
