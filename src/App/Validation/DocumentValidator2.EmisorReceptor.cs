using System;
using System.Xml;

namespace App.Validation {
	internal sealed partial class DocumentValidator2 {
		private void ValidateReceptor33() {
			XmlNode targetNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager);
			string rootValue = xmlDocument.DocumentElement.Attributes[StringPool.GetString(15523)].Value;
			XmlNode referenceNode = null;
			string referenceValue = null;

			referenceNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(14390), namespaceManager);
			if(referenceNode != null && referenceNode.Attributes[StringPool.GetString(81181)] != null)
				referenceValue = referenceNode.Attributes[StringPool.GetString(81181)].Value;

			if ((rootValue != StringPool.GetString(18910) || referenceValue != StringPool.GetString(50935)) &&
				targetNode.Attributes[StringPool.GetString(77394)].Value != StringPool.GetString(121803)) {
				report += FormatMessage(StringPool.GetString(312974), string.Format(StringPool.GetString(312987), targetNode.Attributes[StringPool.GetString(77394)].Value, rootValue, referenceValue));
			}

			if (rootValue == StringPool.GetString(18910) && !string.IsNullOrEmpty(referenceValue) && referenceValue == StringPool.GetString(50935) && targetNode.Attributes[StringPool.GetString(77394)].Value == StringPool.GetString(111031)) {
				report += FormatMessage(StringPool.GetString(313367), string.Format(StringPool.GetString(313380), targetNode.Attributes[StringPool.GetString(77394)].Value));
			}

			if (targetNode.Attributes[StringPool.GetString(69641)] == null) {
				report += FormatMessage(StringPool.GetString(313756), string.Format(StringPool.GetString(313769), ""));
			}

			if (!targetNode.Attributes[StringPool.GetString(82809)].Value.Equals(StringPool.GetString(122133)))
				report += FormatMessage(StringPool.GetString(297046), string.Format(StringPool.GetString(313894), ""));
		}

		private void ValidateEmisor33() {
			XmlNode targetNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager);

			if (targetNode.Attributes[StringPool.GetString(69641)] == null) {
				report += FormatMessage(StringPool.GetString(314074), string.Format(StringPool.GetString(314087), ""));
			}
		}

		private void ValidateTipoDeComprobante33() {
			string rootValue = xmlDocument.DocumentElement.Attributes[StringPool.GetString(15523)].Value;
			XmlNode referenceNode = null;
			string referenceValue = null;
			referenceNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(14390), namespaceManager);
			if (referenceNode != null && referenceNode.Attributes[StringPool.GetString(81181)] != null)
				referenceValue = referenceNode.Attributes[StringPool.GetString(81181)].Value;
			if (rootValue != StringPool.GetString(119597) && rootValue != StringPool.GetString(249277) && rootValue != StringPool.GetString(18910)) {
				report += FormatMessage(StringPool.GetString(314208), string.Format(StringPool.GetString(314221), rootValue));
			}

			if (rootValue == StringPool.GetString(18910) && string.IsNullOrEmpty(referenceValue)) {
				report += FormatMessage(StringPool.GetString(314465), string.Format(StringPool.GetString(314478), ""));
			}

			if (rootValue == StringPool.GetString(18910) && !string.IsNullOrEmpty(referenceValue) && referenceValue == StringPool.GetString(112391) && referenceNode[StringPool.GetString(314714)] == null) {
				report += FormatMessage(StringPool.GetString(314749), string.Format(StringPool.GetString(314762), ""));
			}

			if (rootValue != StringPool.GetString(18910) || referenceValue != StringPool.GetString(112391)) {
				if (referenceNode != null && referenceNode[StringPool.GetString(314714)] != null)
					report = report + FormatMessage(StringPool.GetString(315058), string.Format(StringPool.GetString(315071), rootValue, string.IsNullOrEmpty(referenceValue) ? StringPool.GetString(257497) : referenceValue));
			}

			if (rootValue == StringPool.GetString(119597) && (!string.IsNullOrEmpty(referenceValue) || referenceNode != null && referenceNode[StringPool.GetString(314714)] != null)) {
				report += FormatMessage(StringPool.GetString(297046), string.Format(StringPool.GetString(315447), ""));
			}
		}

		private void ValidateCfdi32() {
			ValidateComprobante32();
			ValidateEmisor32();
			ValidateReceptor32();
		}

		private void ValidateReceptor32() {
			XmlNode targetNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager);
			XmlNode referenceNode = null;
			referenceNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(14390), namespaceManager);
			if (xmlDocument.DocumentElement.Attributes[StringPool.GetString(291652)].Value == StringPool.GetString(291726) && referenceNode != null && referenceNode.Attributes[StringPool.GetString(81181)] != null && referenceNode.Attributes[StringPool.GetString(81181)].Value == StringPool.GetString(50935) && targetNode.Attributes[StringPool.GetString(304037)].Value != StringPool.GetString(121803)) {
			} else {
				if (targetNode.Attributes[StringPool.GetString(304037)].Value != StringPool.GetString(121803)) {
					report += FormatMessage(StringPool.GetString(315719), string.Format(StringPool.GetString(315732), targetNode.Attributes[StringPool.GetString(304037)].Value, xmlDocument.DocumentElement.Attributes[StringPool.GetString(291652)].Value, (referenceNode == null || referenceNode.Attributes[StringPool.GetString(81181)] == null) ? StringPool.GetString(257497) : referenceNode.Attributes[StringPool.GetString(81181)].Value));
				}
			}

			if (targetNode.Attributes[StringPool.GetString(69677)] == null) {
				report += FormatMessage(StringPool.GetString(316128), string.Format(StringPool.GetString(316141), ""));
			}

			if (targetNode[StringPool.GetString(316266)] != null)
				ValidateReceptorDomicilio32(targetNode[StringPool.GetString(316266)]);
			else
				report += FormatMessage(StringPool.GetString(316295), string.Format(StringPool.GetString(316308), ""));
			return;
		}
	}
}
