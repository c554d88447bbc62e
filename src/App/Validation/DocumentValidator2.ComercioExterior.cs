/*
 * Validates a foreign-trade complement in the loaded XML and appends one formatted message to
 * report for each rule it breaks. ValidateComercioExterior reads the complement's attributes and
 * the receptor and destinatario country values, then runs its checks in sequence. Only the two
 * structural checks at its start stop it early. Its later checks reference the version-dependent
 * branches, the catalogs lookups, and a comparison of the declared USD total with a summed value.
 * ValidateCfdi33 runs four sub-validations in a fixed order, all sharing xmlDocument,
 * namespaceManager and report with the rest of the class.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace App.Validation {
	internal sealed partial class DocumentValidator2 {

		/// <summary>
		/// Each lookup below uses xmlDocument and namespaceManager, so both must be loaded before
		/// this runs; only the two structural checks at the top return early.
		/// </summary>
		private void ValidateComercioExterior() {
			object evaluated;
			string prefixes = "";
			string motivoTraslado = null;
			string tipoOperacion;
			string certificadoOrigen = null;
			string receptorPais = null;
			string destinatarioPais = null;
			XmlNode anyComercioExterior = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(275692), namespaceManager);
			XmlNode comercioExterior = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(14390), namespaceManager);
			XmlNode cfdiRelacionados05 = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(308195), namespaceManager);
			XmlNode mercancias = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(276047), namespaceManager);
			string totalUsdText;
			decimal? totalUsd;
			decimal? valorDolaresSum;
			XmlNode receptorPaisNode;
			XmlNode cceReceptorPaisNode;
			XmlNode destinatarioPaisNode;
			// The two lists overlap: six names are checked both ways, three are only forbidden and
			// one is only required, depending on the branch taken further down.
			List<string> forbiddenAttributes = new List<string>();
			forbiddenAttributes.Add(StringPool.GetString(81181));
			forbiddenAttributes.Add(StringPool.GetString(81237));
			forbiddenAttributes.Add(StringPool.GetString(81270));
			forbiddenAttributes.Add(StringPool.GetString(81305));
			forbiddenAttributes.Add(StringPool.GetString(308318));
			forbiddenAttributes.Add(StringPool.GetString(81397));
			forbiddenAttributes.Add(StringPool.GetString(308363));
			forbiddenAttributes.Add(StringPool.GetString(81464));
			forbiddenAttributes.Add(StringPool.GetString(81491));
			List<string> requiredAttributes = new List<string>();
			requiredAttributes.Add(StringPool.GetString(81237));
			requiredAttributes.Add(StringPool.GetString(81270));
			requiredAttributes.Add(StringPool.GetString(81397));
			requiredAttributes.Add(StringPool.GetString(81414));
			requiredAttributes.Add(StringPool.GetString(81464));
			requiredAttributes.Add(StringPool.GetString(81491));
			totalUsdText = null;
			totalUsd = default(decimal?);
			valorDolaresSum = default(decimal?);
			// Zero matches and duplicates are reported alike and stop validation. Passing this
			// check also keeps the ParentNode access on anyComercioExterior below from hitting
			// null.
			if (xmlDocument.DocumentElement.SelectNodes(StringPool.GetString(275692), namespaceManager).Count != 1) {
				report += FormatMessage(StringPool.GetString(308386), string.Format(StringPool.GetString(308399), ""));
				return;
			}
			// The message includes the actual parent name, so a misplaced complement is reported
			// with where it was found.
			if (anyComercioExterior.ParentNode.Name != StringPool.GetString(78030)) {
				report += FormatMessage(StringPool.GetString(308533), string.Format(StringPool.GetString(308546), anyComercioExterior.ParentNode.Name));
				return;
			}
			if (comercioExterior.Attributes[StringPool.GetString(81181)] != null) {
				motivoTraslado = comercioExterior.Attributes[StringPool.GetString(81181)].Value;
			}
			// Unlike the neighbouring reads, this one has no null check, so it expects the
			// attribute to be present.
			tipoOperacion = comercioExterior.Attributes[StringPool.GetString(81210)].Value;
			if (comercioExterior.Attributes[StringPool.GetString(81270)] != null) {
				certificadoOrigen = comercioExterior.Attributes[StringPool.GetString(81270)].Value;
			}
			// Only the two listed versions set receptorPais here; any other value leaves it null,
			// which later makes the country check skip it.
			switch (cfdiVersion) {
			case CfdiVersion.Disabled:
				receptorPaisNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(296799), namespaceManager);
				if (receptorPaisNode != null) {
					receptorPais = receptorPaisNode.Value;
				}
				break;
			case CfdiVersion.Enabled:
				cceReceptorPaisNode = comercioExterior.SelectSingleNode(StringPool.GetString(308778), namespaceManager);
				if (cceReceptorPaisNode != null) {
					receptorPais = cceReceptorPaisNode.Value;
				}
				break;
			}
			destinatarioPaisNode = comercioExterior.SelectSingleNode(StringPool.GetString(308778), namespaceManager);
			if (destinatarioPaisNode != null) {
				destinatarioPais = destinatarioPaisNode.Value;
			}
			totalUsdText = ((comercioExterior.Attributes[StringPool.GetString(81491)] != null) ? comercioExterior.Attributes[StringPool.GetString(81491)].Value : null);
			// Parsing uses the invariant culture, so a value such as "1234.50" reads the dot as
			// the decimal separator; non-numeric text makes Convert.ToDecimal throw a
			// FormatException out of this method.
			totalUsd = ((comercioExterior.Attributes[StringPool.GetString(81491)] != null) ? new decimal?(Convert.ToDecimal(comercioExterior.Attributes[StringPool.GetString(81491)].Value, CultureInfo.InvariantCulture)) : null);
			if (comercioExterior[StringPool.GetString(308855)] != null) {
				// XPathEvaluate is converted with the current culture, unlike the invariant parse
				// of the declared total above; a missing child node leaves the sum null.
				evaluated = linqDocument.XPathEvaluate(StringPool.GetString(308888), namespaceManager);
				valorDolaresSum = ((evaluated != null) ? new decimal?(Convert.ToDecimal(evaluated)) : null);
			} else {
				valorDolaresSum = null;
			}
			// Children whose prefix is one of the six listed values are accepted; every other
			// prefix is appended with a separator and reported together below.
			foreach (XmlNode complemento in xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(122687), namespaceManager).ChildNodes) {
				if (complemento.Prefix == StringPool.GetString(77491) || complemento.Prefix == StringPool.GetString(45799) || complemento.Prefix == StringPool.GetString(84672) || complemento.Prefix == StringPool.GetString(14142) || complemento.Prefix == StringPool.GetString(309108) || complemento.Prefix == StringPool.GetString(13914)) {
					continue;
				}
				prefixes = prefixes + complemento.Prefix + StringPool.GetString(122756);
			}
			if (prefixes != "") {
				// The final two characters of the joined list are dropped before it goes into the
				// message.
				prefixes = prefixes.Remove(prefixes.Length - 2);
				report += FormatMessage(StringPool.GetString(309137), string.Format(StringPool.GetString(309150), prefixes));
			}
			if (cfdiVersion == CfdiVersion.Enabled && !string.IsNullOrEmpty(motivoTraslado)) {
				if (xmlDocument.DocumentElement.Attributes[StringPool.GetString(15523)].Value != StringPool.GetString(18910)) {
					report += FormatMessage(StringPool.GetString(297046), string.Format(StringPool.GetString(309552), ""));
				}
			}
			// For the same motivoTraslado value the two versions check different things: Disabled
			// needs a root attribute, Enabled needs the cfdiRelacionados05 node.
			if (cfdiVersion == CfdiVersion.Disabled && motivoTraslado == StringPool.GetString(50930) && !xmlDocument.DocumentElement.HasAttribute(StringPool.GetString(309792))) {
				report += FormatMessage(StringPool.GetString(309823), string.Format(StringPool.GetString(309836), ""));
			}
			if (cfdiVersion == CfdiVersion.Enabled && motivoTraslado == StringPool.GetString(50930) && cfdiRelacionados05 == null) {
				report += FormatMessage(StringPool.GetString(310060), string.Format(StringPool.GetString(310073), ""));
			}
			// One operation type forbids the listed attributes and the mercancias node; two others
			// require them. Any other value skips both checks.
			if (tipoOperacion == StringPool.GetString(310399)) {
				foreach (string attributeName in forbiddenAttributes) {
					if (((XmlElement)comercioExterior).HasAttribute(attributeName)) {
						report += FormatMessage(StringPool.GetString(310405), string.Format(StringPool.GetString(310418), attributeName));
					}
				}
				if (mercancias != null) {
					report += FormatMessage(StringPool.GetString(310405), string.Format(StringPool.GetString(310604), StringPool.GetString(81508)));
				}
			} else if (tipoOperacion == StringPool.GetString(152653) || tipoOperacion == StringPool.GetString(310402)) {
				foreach (string attributeName in requiredAttributes) {
					if (!((XmlElement)comercioExterior).HasAttribute(attributeName)) {
						report += FormatMessage(StringPool.GetString(310782), string.Format(StringPool.GetString(310795), attributeName));
					}
				}
				if (mercancias == null) {
					report += FormatMessage(StringPool.GetString(310782), string.Format(StringPool.GetString(311017), StringPool.GetString(81508)));
				}
			}
			if (certificadoOrigen == StringPool.GetString(153026) && comercioExterior.Attributes[StringPool.GetString(81305)] != null) {
				report += FormatMessage(StringPool.GetString(311201), string.Format(StringPool.GetString(311214), ""));
			}
			// A country is only tested when it is non-empty and not found by
			// catalogs.IsPaisUnionEuropea. In the message, an empty country is replaced by a fixed
			// text.
			if (comercioExterior.Attributes[StringPool.GetString(81346)] != null && ((!string.IsNullOrEmpty(receptorPais) && !catalogs.IsPaisUnionEuropea(receptorPais)) || (!string.IsNullOrEmpty(destinatarioPais) && !catalogs.IsPaisUnionEuropea(destinatarioPais)))) {
				report += FormatMessage(StringPool.GetString(311494), string.Format(StringPool.GetString(311507), comercioExterior.Attributes[StringPool.GetString(81346)].Value, string.IsNullOrEmpty(receptorPais) ? StringPool.GetString(257497) : receptorPais, string.IsNullOrEmpty(destinatarioPais) ? StringPool.GetString(257497) : destinatarioPais));
			}
			if (comercioExterior.Attributes[StringPool.GetString(81397)] != null && !catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind05, comercioExterior.Attributes[StringPool.GetString(81397)].Value)) {
				report += FormatMessage(StringPool.GetString(297046), string.Format(StringPool.GetString(312025), comercioExterior.Attributes[StringPool.GetString(81397)].Value));
			}
			// Comparison of nullable decimals: both null counts as equal, one null as unequal, and
			// scale is ignored, so a declared 100.00 matches a sum of 100.
			if (totalUsd != valorDolaresSum) {
				report += FormatMessage(StringPool.GetString(312221), string.Format(StringPool.GetString(312234), totalUsd, valorDolaresSum));
			}
			// The raw text is checked, not the parsed decimal, so the written digits are what
			// count; any result other than exactly two is reported.
			if (totalUsdText != null && CountDecimalPlaces(totalUsdText) != 2) {
				report += FormatMessage(StringPool.GetString(312462), string.Format(StringPool.GetString(312475), totalUsdText));
			}
		}

		/// <summary>
		/// Runs the version-specific checks in this order, each appending to the shared report.
		/// </summary>
		private void ValidateCfdi33() {
			ValidateTipoDeComprobante33();
			ValidateEmisor33();
			ValidateReceptor33();
			ValidateConceptos33();
			CountImpuestos();
		}

		private void CountImpuestos() {
			int impuestosCount = xmlDocument.DocumentElement.SelectNodes(StringPool.GetString(237474), namespaceManager).Count;
		}

		private void ValidateConceptos33() {
			// The node set is selected from the whole document. Each matched node is checked for
			// two child elements, and each one present adds its own message.
			foreach (XmlNode concepto in xmlDocument.SelectNodes(StringPool.GetString(235224), namespaceManager)) {
				if (concepto[StringPool.GetString(125453)] != null) {
					report += FormatMessage(StringPool.GetString(297046), string.Format(StringPool.GetString(312645), ""));
				}
				if (concepto[StringPool.GetString(312797)] != null) {
					report += FormatMessage(StringPool.GetString(297046), string.Format(StringPool.GetString(312834), ""));
				}
			}
		}
	}
}
