/*
 * Checks parts of the loaded XML document and appends a formatted message to the shared report
 * string for each rule that fails, without stopping at the first. Each method reads the root
 * element through xmlDocument and namespaceManager, and gets every element name, attribute name,
 * expected value and message text from StringPool. Several methods read the root's type attribute,
 * and some also read an attribute of the optional comercioExterior element into motivoTraslado.
 * ValidateCfdi32 runs three separate checks in a fixed order.
 */
using System;
using System.Xml;

namespace App.Validation {
	internal sealed partial class DocumentValidator2 {
		/// <summary>
		/// Checks the receptor node against the document type and motivoTraslado. Attributes read
		/// through .Value are expected to exist; only the attribute on the third rule is tested for
		/// absence.
		/// </summary>
		private void ValidateReceptor33() {
			XmlNode receptor = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager);
			string tipoDeComprobante = xmlDocument.DocumentElement.Attributes[StringPool.GetString(15523)].Value;
			XmlNode comercioExterior = null;
			string motivoTraslado = null;

			// motivoTraslado stays null when comercioExterior or its attribute is absent, so it
			// matches none of the pooled values compared below.
			comercioExterior = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(14390), namespaceManager);
			if(comercioExterior != null && comercioExterior.Attributes[StringPool.GetString(81181)] != null)
				motivoTraslado = comercioExterior.Attributes[StringPool.GetString(81181)].Value;

			// The receptor value must equal one expected string unless the type and motivoTraslado
			// both match one specific pair. For example, when both match, any receptor value
			// passes this rule and only the next rule applies.
			if ((tipoDeComprobante != StringPool.GetString(18910) || motivoTraslado != StringPool.GetString(50935)) &&
				receptor.Attributes[StringPool.GetString(77394)].Value != StringPool.GetString(121803)) {
				report += FormatMessage(StringPool.GetString(312974), string.Format(StringPool.GetString(312987), receptor.Attributes[StringPool.GetString(77394)].Value, tipoDeComprobante, motivoTraslado));
			}

			// Only for that same type and motivoTraslado pair, one other specific receptor value
			// is reported.
			if (tipoDeComprobante == StringPool.GetString(18910) && !string.IsNullOrEmpty(motivoTraslado) && motivoTraslado == StringPool.GetString(50935) && receptor.Attributes[StringPool.GetString(77394)].Value == StringPool.GetString(111031)) {
				report += FormatMessage(StringPool.GetString(313367), string.Format(StringPool.GetString(313380), receptor.Attributes[StringPool.GetString(77394)].Value));
			}

			// This is a presence check only, so an empty attribute value still passes.
			if (receptor.Attributes[StringPool.GetString(69641)] == null) {
				report += FormatMessage(StringPool.GetString(313756), string.Format(StringPool.GetString(313769), ""));
			}

			// string.Equals here is ordinal and case-sensitive, so a value that differs only in
			// letter case is reported.
			if (!receptor.Attributes[StringPool.GetString(82809)].Value.Equals(StringPool.GetString(122133)))
				report += FormatMessage(StringPool.GetString(297046), string.Format(StringPool.GetString(313894), ""));
		}

		/// <summary>
		/// Only the presence of the attribute on emisor is checked; its value is not inspected.
		/// </summary>
		private void ValidateEmisor33() {
			XmlNode emisor = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager);

			if (emisor.Attributes[StringPool.GetString(69641)] == null) {
				report += FormatMessage(StringPool.GetString(314074), string.Format(StringPool.GetString(314087), ""));
			}
		}

		/// <summary>
		/// Checks the root type against three allowed values and checks that comercioExterior and
		/// motivoTraslado agree with it. Several rules can add messages for the same document.
		/// </summary>
		private void ValidateTipoDeComprobante33() {
			string tipoDeComprobante = xmlDocument.DocumentElement.Attributes[StringPool.GetString(15523)].Value;
			XmlNode comercioExterior = null;
			string motivoTraslado = null;
			comercioExterior = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(14390), namespaceManager);
			if (comercioExterior != null && comercioExterior.Attributes[StringPool.GetString(81181)] != null)
				motivoTraslado = comercioExterior.Attributes[StringPool.GetString(81181)].Value;
			if (tipoDeComprobante != StringPool.GetString(119597) && tipoDeComprobante != StringPool.GetString(249277) && tipoDeComprobante != StringPool.GetString(18910)) {
				report += FormatMessage(StringPool.GetString(314208), string.Format(StringPool.GetString(314221), tipoDeComprobante));
			}

			// For this one type, a non-empty motivoTraslado is required.
			if (tipoDeComprobante == StringPool.GetString(18910) && string.IsNullOrEmpty(motivoTraslado)) {
				report += FormatMessage(StringPool.GetString(314465), string.Format(StringPool.GetString(314478), ""));
			}

			// comercioExterior cannot be null here, because motivoTraslado is only ever set from
			// it.
			if (tipoDeComprobante == StringPool.GetString(18910) && !string.IsNullOrEmpty(motivoTraslado) && motivoTraslado == StringPool.GetString(112391) && comercioExterior[StringPool.GetString(314714)] == null) {
				report += FormatMessage(StringPool.GetString(314749), string.Format(StringPool.GetString(314762), ""));
			}

			// This is the reverse rule: the child element of comercioExterior is reported for any
			// type and motivoTraslado other than that one pair. The message puts a pooled
			// placeholder in place of a null or empty motivoTraslado.
			if (tipoDeComprobante != StringPool.GetString(18910) || motivoTraslado != StringPool.GetString(112391)) {
				if (comercioExterior != null && comercioExterior[StringPool.GetString(314714)] != null)
					report = report + FormatMessage(StringPool.GetString(315058), string.Format(StringPool.GetString(315071), tipoDeComprobante, string.IsNullOrEmpty(motivoTraslado) ? StringPool.GetString(257497) : motivoTraslado));
			}

			// Because && binds tighter than ||, the child element is only looked up when
			// comercioExterior exists.
			if (tipoDeComprobante == StringPool.GetString(119597) && (!string.IsNullOrEmpty(motivoTraslado) || comercioExterior != null && comercioExterior[StringPool.GetString(314714)] != null)) {
				report += FormatMessage(StringPool.GetString(297046), string.Format(StringPool.GetString(315447), ""));
			}
		}

		/// <summary>
		/// Each check appends to report on its own, so a failure in one does not skip the others.
		/// </summary>
		private void ValidateCfdi32() {
			ValidateComprobante32();
			ValidateEmisor32();
			ValidateReceptor32();
		}

		private void ValidateReceptor32() {
			XmlNode receptor = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager);
			XmlNode comercioExterior = null;
			comercioExterior = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(14390), namespaceManager);
			// Nothing is reported when the type, the motivo attribute and a receptor value other
			// than the expected one all match. Otherwise, the else branch reports any receptor
			// value other than the expected one.
			if (xmlDocument.DocumentElement.Attributes[StringPool.GetString(291652)].Value == StringPool.GetString(291726) && comercioExterior != null && comercioExterior.Attributes[StringPool.GetString(81181)] != null && comercioExterior.Attributes[StringPool.GetString(81181)].Value == StringPool.GetString(50935) && receptor.Attributes[StringPool.GetString(304037)].Value != StringPool.GetString(121803)) {
			} else {
				if (receptor.Attributes[StringPool.GetString(304037)].Value != StringPool.GetString(121803)) {
					// The message lists the receptor value and the type, plus either the motivo
					// attribute or a placeholder when it is missing.
					report += FormatMessage(StringPool.GetString(315719), string.Format(StringPool.GetString(315732), receptor.Attributes[StringPool.GetString(304037)].Value, xmlDocument.DocumentElement.Attributes[StringPool.GetString(291652)].Value, (comercioExterior == null || comercioExterior.Attributes[StringPool.GetString(81181)] == null) ? StringPool.GetString(257497) : comercioExterior.Attributes[StringPool.GetString(81181)].Value));
				}
			}

			if (receptor.Attributes[StringPool.GetString(69677)] == null) {
				report += FormatMessage(StringPool.GetString(316128), string.Format(StringPool.GetString(316141), ""));
			}

			// If the child element is present, it is passed to ValidateReceptorDomicilio32 for its
			// own checks. If it is missing, only that absence is reported.
			if (receptor[StringPool.GetString(316266)] != null)
				ValidateReceptorDomicilio32(receptor[StringPool.GetString(316266)]);
			else
				report += FormatMessage(StringPool.GetString(316295), string.Format(StringPool.GetString(316308), ""));
			return;
		}
	}
}
