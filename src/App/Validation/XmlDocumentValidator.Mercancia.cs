/*
 * Checks one mercancia element against the rest of the loaded document and appends a formatted
 * message to the shared errors string for each rule it breaks, so one call can add many messages
 * and never stops early. It first reads a node under the document root, counts its matching
 * descendants and reads two of its attributes. It then runs independent checks chosen by instance
 * state: tipoDeComprobante, hasTransporteAereo, hasTransporteMaritimo and catalog lookups through
 * repository. Each matching child node is then handed to ValidateCantidadTransporta together with
 * the same cartaPorte node.
 */
using System;
using System.Xml;

namespace App.Validation
{
    internal sealed partial class XmlDocumentValidator
    {
		private void ValidateMercancia(XmlNode mercancia)
		{
			// If the query matches nothing, SelectSingleNode returns null and the next line
			// throws, so the document root must contain this node.
			XmlNode cartaPorte = document.DocumentElement.SelectSingleNode(StringPool.GetString(118891), namespaceManager);
			// This count later decides whether the child element at pool index 156382 is required
			// (more than one), forbidden (exactly one) or unchecked (zero).
			Int32 destinoCount = cartaPorte.SelectNodes(StringPool.GetString(148421), namespaceManager).Count;
			// Value is read without a null check, so this attribute must be present on cartaPorte.
			String transpInternac = cartaPorte.Attributes[StringPool.GetString(124251)].Value;
			XmlAttribute entradaSalidaMercAttribute = cartaPorte.Attributes[StringPool.GetString(123069)];
            String entradaSalidaMerc = entradaSalidaMercAttribute != null ? cartaPorte.Attributes[StringPool.GetString(123069)].Value : null;

			if (tipoDeComprobante == StringPool.GetString(18910))
			{
				// An empty result (zero nodes) falls through to the else branch below, so the
				// attribute is then mandatory.
				Int32 conceptoCount = document.DocumentElement.SelectNodes(StringPool.GetString(148551), namespaceManager).Count;
				if (conceptoCount == 1)
				{
					if (mercancia.Attributes[StringPool.GetString(148612)] != null)
					{
						// The attribute value is inserted into the query template, so the count is
						// the number of nodes that match that specific value.
						Int32 matchingConceptoCount = document.DocumentElement.SelectNodes(string.Format(StringPool.GetString(148637), mercancia.Attributes[StringPool.GetString(148612)].Value), namespaceManager).Count;
						if (matchingConceptoCount == 0)
						{
							errors += FormatLine(StringPool.GetString(148746), string.Format(StringPool.GetString(148757), mercancia.Attributes[StringPool.GetString(148612)].Value));
						}
					}
				}
				else if (mercancia.Attributes[StringPool.GetString(148612)] == null
					|| document.DocumentElement.SelectNodes(string.Format(StringPool.GetString(148637), mercancia.Attributes[StringPool.GetString(148612)].Value), namespaceManager).Count == 0)
				{
                    // Zero or several nodes make the attribute mandatory; the message takes the
                    // value, or an empty string when it is absent, plus one of two texts that say
                    // whether it was missing or unmatched.
                    errors += FormatLine(
                        StringPool.GetString(148746),
                        string.Format(
                            StringPool.GetString(149203),
                            mercancia.Attributes[StringPool.GetString(148612)] != null
                                ? mercancia.Attributes[StringPool.GetString(148612)].Value
                                : "",
                            mercancia.Attributes[StringPool.GetString(148612)] != null
                                ? StringPool.GetString(149575)
                                : StringPool.GetString(149656)));
				}
			}
			if (tipoDeComprobante == StringPool.GetString(119597))
			{
				// Both a missing attribute and a value rejected by the Kind51 catalog check
				// produce the same message, and a pool placeholder stands in for the absent value.
				if (mercancia.Attributes[StringPool.GetString(148612)] == null
					|| !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind51, mercancia.Attributes[StringPool.GetString(148612)].Value))
				{
					errors += FormatLine(StringPool.GetString(149693), string.Format(StringPool.GetString(149704), mercancia.Attributes[StringPool.GetString(148612)] != null ? mercancia.Attributes[StringPool.GetString(148612)].Value : StringPool.GetString(150018)));
				}
			}
			if (tipoDeComprobante == StringPool.GetString(18910))
			{
				// Under this comprobante type the attribute at 69593 may only appear together with
				// the one at 148612.
				if (mercancia.Attributes[StringPool.GetString(148612)] == null && mercancia.Attributes[StringPool.GetString(69593)] != null)
				{
					errors += FormatLine(StringPool.GetString(150033), string.Format(StringPool.GetString(150044), mercancia.Attributes[StringPool.GetString(69593)].Value));
				}
			}
			if (tipoDeComprobante == StringPool.GetString(18910))
			{
				if (mercancia.Attributes[StringPool.GetString(148612)] == null && mercancia.Attributes[StringPool.GetString(82584)] != null)
				{
					errors += FormatLine(StringPool.GetString(150380), string.Format(StringPool.GetString(150391), mercancia.Attributes[StringPool.GetString(82584)].Value));
				}
				Int32 conceptoCount = document.DocumentElement.SelectNodes(StringPool.GetString(148551), namespaceManager).Count;
				// With two or more nodes the attribute at 82584 is mandatory, whether or not the
				// attribute at 148612 is present.
				if (conceptoCount > 1 && mercancia.Attributes[StringPool.GetString(82584)] == null)
				{
					errors += FormatLine(StringPool.GetString(150380), string.Format(StringPool.GetString(150735), ""));
				}
			}
			if (tipoDeComprobante == StringPool.GetString(119597))
			{
				// The else-if reports at most one message per mercancia: a missing 82584 is
				// reported first, and 148612 is checked only when 82584 is present.
				if (mercancia.Attributes[StringPool.GetString(82584)] == null)
				{
					errors += FormatLine(StringPool.GetString(151187), string.Format(StringPool.GetString(151198), tipoDeComprobante));
				}
				else if (mercancia.Attributes[StringPool.GetString(148612)] == null)
				{
					errors += FormatLine(StringPool.GetString(151187), string.Format(StringPool.GetString(151456), tipoDeComprobante));
				}
			}
			if (tipoDeComprobante == StringPool.GetString(18910))
			{
				if (mercancia.Attributes[StringPool.GetString(148612)] == null && mercancia.Attributes[StringPool.GetString(82601)] != null)
				{
					errors += FormatLine(StringPool.GetString(151780), string.Format(StringPool.GetString(151791), mercancia.Attributes[StringPool.GetString(82601)].Value));
				}
			}
			if (tipoDeComprobante == StringPool.GetString(119597))
			{
				// Follows the same pattern as the block above: a missing 82601 is reported first,
				// and only otherwise a missing 148612, with both the type and the 82601 value in
				// the message.
				if (mercancia.Attributes[StringPool.GetString(82601)] == null)
				{
					errors += FormatLine(StringPool.GetString(151995), string.Format(StringPool.GetString(152006), ""));
				}
				else if (mercancia.Attributes[StringPool.GetString(148612)] == null)
				{
					errors += FormatLine(StringPool.GetString(151995), string.Format(StringPool.GetString(152304), tipoDeComprobante, mercancia.Attributes[StringPool.GetString(82601)].Value));
				}
			}
			if (mercancia.Attributes[StringPool.GetString(148612)] != null)
			{
				// The catalog lookup maps the product attribute to a string, and three specific
				// results drive the rules below.
				String materialPeligrosoCatalogo = repository.GetMaterialPeligroso(mercancia.Attributes[StringPool.GetString(148612)].Value);
				// Either of two catalog results makes the attribute at 152656 mandatory, while any
				// other result not named below leaves it unchecked.
				if ((materialPeligrosoCatalogo == StringPool.GetString(152646) || materialPeligrosoCatalogo == StringPool.GetString(152653))
					&& mercancia.Attributes[StringPool.GetString(152656)] == null)
				{
					errors += FormatLine(StringPool.GetString(152691), string.Format(StringPool.GetString(152702), mercancia.Attributes[StringPool.GetString(148612)].Value, materialPeligrosoCatalogo));
				}
				if (materialPeligrosoCatalogo == StringPool.GetString(153026) && mercancia.Attributes[StringPool.GetString(152656)] != null)
				{
					errors += FormatLine(StringPool.GetString(152691), string.Format(StringPool.GetString(153029), mercancia.Attributes[StringPool.GetString(148612)].Value, materialPeligrosoCatalogo));
				}
			}
			else if (mercancia.Attributes[StringPool.GetString(152656)] != null)
			{
				// Without the product attribute there is no catalog result, so the presence of
				// 152656 alone is an error.
				errors += FormatLine(StringPool.GetString(152691), string.Format(StringPool.GetString(153335), mercancia.Attributes[StringPool.GetString(152656)].Value));
			}
			// Only one exact value of 152656 requires 153689, which must also pass the Kind49
			// check.
			if (mercancia.Attributes[StringPool.GetString(152656)] != null && mercancia.Attributes[StringPool.GetString(152656)].Value == StringPool.GetString(124280))
			{
				if (mercancia.Attributes[StringPool.GetString(153689)] == null
					|| !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind49, mercancia.Attributes[StringPool.GetString(153689)].Value))
				{
					errors += FormatLine(StringPool.GetString(153730), string.Format(StringPool.GetString(153741), mercancia.Attributes[StringPool.GetString(153689)] != null ? mercancia.Attributes[StringPool.GetString(153689)].Value : StringPool.GetString(146138)));
				}
			}
			if ((mercancia.Attributes[StringPool.GetString(152656)] == null || mercancia.Attributes[StringPool.GetString(152656)].Value == StringPool.GetString(1))
				&& mercancia.Attributes[StringPool.GetString(153689)] != null)
			{
				errors += FormatLine(StringPool.GetString(154023), string.Format(StringPool.GetString(154034), mercancia.Attributes[StringPool.GetString(152656)] != null ? mercancia.Attributes[StringPool.GetString(152656)].Value : StringPool.GetString(146138), mercancia.Attributes[StringPool.GetString(153689)].Value));
			}
			if (mercancia.Attributes[StringPool.GetString(153689)] != null)
			{
				// When 153689 is present, 154250 must be present and accepted by the Kind52 check;
				// the message appends a suffix to the value, or uses a placeholder when it is
				// absent.
				if (mercancia.Attributes[StringPool.GetString(154250)] == null
					|| !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind52, mercancia.Attributes[StringPool.GetString(154250)].Value))
				{
					errors += FormatLine(StringPool.GetString(154267), string.Format(StringPool.GetString(154278), mercancia.Attributes[StringPool.GetString(153689)].Value, mercancia.Attributes[StringPool.GetString(154250)] != null ? mercancia.Attributes[StringPool.GetString(154250)].Value + StringPool.GetString(154566) : StringPool.GetString(146138)));
				}
			}
			if (mercancia.Attributes[StringPool.GetString(153689)] == null && mercancia.Attributes[StringPool.GetString(154250)] != null)
			{
				errors += FormatLine(StringPool.GetString(154267), string.Format(StringPool.GetString(154611), ""));
			}
			// These two checks apply only while hasTransporteAereo is set.
			if (hasTransporteAereo && mercancia.Attributes[StringPool.GetString(154809)] == null)
			{
				errors += FormatLine(StringPool.GetString(154838), string.Format(StringPool.GetString(154849), ""));
			}
			if (hasTransporteAereo && mercancia.Attributes[StringPool.GetString(66841)] == null)
			{
				errors += FormatLine(StringPool.GetString(155069), string.Format(StringPool.GetString(155080), ""));
			}
			if (transpInternac == StringPool.GetString(124280))
			{
				// Under one transpInternac value the attribute at 81581 is required and must pass
				// the Kind04 check, under the pool-index-1 value it is forbidden, and any other
				// value leaves it unchecked.
				if (mercancia.Attributes[StringPool.GetString(81581)] == null
					|| !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind04, mercancia.Attributes[StringPool.GetString(81581)].Value))
				{
					errors += FormatLine(StringPool.GetString(155304), string.Format(StringPool.GetString(155315), mercancia.Attributes[StringPool.GetString(81581)] != null ? mercancia.Attributes[StringPool.GetString(81581)].Value : StringPool.GetString(129821)));
				}
			}
			else if (transpInternac == StringPool.GetString(1))
			{
				if (mercancia.Attributes[StringPool.GetString(81581)] != null)
				{
					errors += FormatLine(StringPool.GetString(155304), string.Format(StringPool.GetString(155661), mercancia.Attributes[StringPool.GetString(81581)].Value));
				}
			}
			// The attribute at 156110 is allowed only when both conditions hold, so a missing
			// entradaSalidaMerc forbids it, and the null is then formatted into the message as
			// empty.
			if (transpInternac != StringPool.GetString(124280) || entradaSalidaMerc != StringPool.GetString(156097))
			{
				if (mercancia.Attributes[StringPool.GetString(156110)] != null)
				{
					errors += FormatLine(StringPool.GetString(156141), string.Format(StringPool.GetString(156152), entradaSalidaMerc));
				}
			}
			// The XmlNode indexer returns the first child element with that name, so these two
			// checks test child elements, not attributes.
			if (destinoCount > 1 && mercancia[StringPool.GetString(156382)] == null)
			{
				errors += FormatLine(StringPool.GetString(156441), string.Format(StringPool.GetString(156452), ""));
			}
			if (destinoCount == 1 && mercancia[StringPool.GetString(156382)] != null)
			{
				errors += FormatLine(StringPool.GetString(156814), string.Format(StringPool.GetString(156825), ""));
			}
			// Each selected child is validated against the same cartaPorte node read at the start.
			foreach (XmlNode cantidadTransporta in mercancia.SelectNodes(StringPool.GetString(157201), namespaceManager))
			{
				ValidateCantidadTransporta(cantidadTransporta, cartaPorte);
			}
			// Under maritime transport the child element is required, and in every other case it
			// is forbidden.
			if (hasTransporteMaritimo)
			{
				if (mercancia[StringPool.GetString(157264)] == null)
				{
					errors += FormatLine(StringPool.GetString(157319), string.Format(StringPool.GetString(157330), ""));
				}
			}
			else if (mercancia[StringPool.GetString(157264)] != null)
			{
				errors += FormatLine(StringPool.GetString(157319), string.Format(StringPool.GetString(157562), ""));
			}
		}
    }
}
