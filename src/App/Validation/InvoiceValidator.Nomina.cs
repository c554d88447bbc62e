/*
 * Checks a nomina node of the loaded XML document against cross-field rules and appends a
 * formatted message to the shared errors string for each rule broken, so one pass can report many
 * problems. ValidateNominaEmisor compares the receptor child's contract code with whether the
 * emisor child carries a given attribute, then checks the entidadSNCF child's code and amount.
 * ValidateNominaTotals checks the node's parent, type and dates, and that declared totals equal
 * sums of child attributes. ValidateComprobanteImpuestos checks one taxes node according to
 * cfdiVersion. The methods only append to errors, so messages build up over successive calls.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace App.Validation
{
	internal sealed partial class InvoiceValidator
	{
		/// <summary>
		/// The receptor child and its contract-code attribute must exist, since both are read
		/// without a check; emisor and entidadSNCF may be absent and are tested for null.
		/// </summary>
		private void ValidateNominaEmisor(XmlNode nomina, int position)
		{
			XmlNode receptor = nomina[StringPool.GetString(352707)];
			XmlNode emisor = nomina[StringPool.GetString(359208)];
			XmlNode entidadSNCF = null;
			if (emisor != null)
			{
				entidadSNCF = emisor[StringPool.GetString(359239)];
			}
			// A missing total counts as zero; Convert.ToDecimal parses with the current culture.
			// Example: totalPercepciones "1000.00" and no other-payments attribute gives
			// percepcionesMasOtrosPagos 1000.00.
			decimal totalPercepciones = ((XmlElement)nomina).HasAttribute(StringPool.GetString(359280)) ? Convert.ToDecimal(nomina.Attributes[StringPool.GetString(359280)].Value) : default(decimal);
			decimal totalOtrosPagos = ((XmlElement)nomina).HasAttribute(StringPool.GetString(359315)) ? Convert.ToDecimal(nomina.Attributes[StringPool.GetString(359315)].Value) : default(decimal);
			decimal percepcionesMasOtrosPagos = totalPercepciones + totalOtrosPagos;
			string[] contratosLaborales = new string[8]
			{
				StringPool.GetString(50930),
				StringPool.GetString(50935),
				StringPool.GetString(50940),
				StringPool.GetString(71184),
				StringPool.GetString(112391),
				StringPool.GetString(352742),
				StringPool.GetString(352747),
				StringPool.GetString(352752)
			};
			string[] contratosNoLaborales = new string[3]
			{
				StringPool.GetString(104413),
				StringPool.GetString(352757),
				StringPool.GetString(273121)
			};
			// These names drive two opposite checks: they must all be on receptor for a contract
			// from contratosLaborales when emisor has the key attribute, and none may be on
			// receptor whenever emisor lacks it.
			List<string> registroPatronalAttributes = new List<string>();
			registroPatronalAttributes.Add(StringPool.GetString(359346));
			registroPatronalAttributes.Add(StringPool.GetString(353704));
			registroPatronalAttributes.Add(StringPool.GetString(354031));
			registroPatronalAttributes.Add(StringPool.GetString(356924));
			registroPatronalAttributes.Add(StringPool.GetString(359383));
			// Array.IndexOf needs an exact match and returns -1 when the code is not in the list.
			int contratoLaboralIndex = Array.IndexOf<string>(contratosLaborales, receptor.Attributes[StringPool.GetString(353202)].Value);
			if (contratoLaboralIndex > -1)
			{
				if (emisor != null)
				{
					if (((XmlElement)emisor).HasAttribute(StringPool.GetString(359428)))
					{
						foreach (string attributeName in registroPatronalAttributes)
						{
							if (!((XmlElement)receptor).HasAttribute(attributeName))
							{
								errors += FormatError(StringPool.GetString(359461), string.Format(StringPool.GetString(359474), attributeName));
							}
						}
					}
					else
					{
						// The same message is produced here and in the next branch, whether emisor
						// is missing or only lacks the attribute.
						errors += FormatError(StringPool.GetString(359567), string.Format(StringPool.GetString(359580), new object[0]));
					}
				}
				else
				{
					errors += FormatError(StringPool.GetString(359567), string.Format(StringPool.GetString(359580), new object[0]));
				}
			}
			else
			{
				int contratoNoLaboralIndex = Array.IndexOf<string>(contratosNoLaborales, receptor.Attributes[StringPool.GetString(353202)].Value);
				// A code in neither list passes with no message; a code from contratosNoLaborales
				// fails only when emisor carries the attribute.
				if (contratoNoLaboralIndex > -1 && emisor != null && ((XmlElement)emisor).HasAttribute(StringPool.GetString(359428)))
				{
					errors += FormatError(StringPool.GetString(359760), string.Format(StringPool.GetString(359773), new object[0]));
				}
			}
			if (entidadSNCF != null)
			{
				// Only a code accepted by the Kind27 catalog reaches the rule on the second
				// attribute: one specific code requires it, and every other accepted code forbids
				// it.
				if (catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind27, entidadSNCF.Attributes[StringPool.GetString(359959)].Value))
				{
					if (entidadSNCF.Attributes[StringPool.GetString(359959)].Value == StringPool.GetString(359986))
					{
						if (!((XmlElement)entidadSNCF).HasAttribute(StringPool.GetString(359991)))
						{
							errors += FormatError(StringPool.GetString(360028), string.Format(StringPool.GetString(360041), new object[0]));
						}
					}
					else if (((XmlElement)entidadSNCF).HasAttribute(StringPool.GetString(359991)))
					{
						errors += FormatError(StringPool.GetString(360181), string.Format(StringPool.GetString(360194), new object[0]));
					}
				}
				else
				{
					// The message includes the rejected code value.
					errors += FormatError(StringPool.GetString(360340), string.Format(StringPool.GetString(360353), entidadSNCF.Attributes[StringPool.GetString(359959)].Value));
				}
				// This runs whatever the catalog result, and an amount equal to the combined total
				// also fails. Example: 1000 against a total of 1000 is reported.
				if (((XmlElement)entidadSNCF).HasAttribute(StringPool.GetString(359991)) && Convert.ToDecimal(entidadSNCF.Attributes[StringPool.GetString(359991)].Value) >= percepcionesMasOtrosPagos)
				{
					errors += FormatError(StringPool.GetString(360593), string.Format(StringPool.GetString(360606), entidadSNCF.Attributes[StringPool.GetString(359991)].Value, percepcionesMasOtrosPagos));
				}
			}
			// This runs apart from the contract check above, so a laboral contract whose emisor
			// lacks the attribute gets both that error and one message for each listed attribute
			// found on receptor.
			if (emisor == null || !((XmlElement)emisor).HasAttribute(StringPool.GetString(359428)))
			{
				foreach (string attributeName in registroPatronalAttributes)
				{
					if (((XmlElement)receptor).HasAttribute(attributeName))
					{
						errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(360944), attributeName));
					}
				}
			}
		}

		/// <summary>
		/// Each section resets and reuses sum; position appears only in messages.
		/// </summary>
		private void ValidateNominaTotals(XmlNode nomina, int position)
		{
			decimal sum = default(decimal);
			XmlNode receptor = nomina[StringPool.GetString(352707)];
			XmlNode percepciones = nomina[StringPool.GetString(339641)];
			XmlNode deducciones = nomina[StringPool.GetString(337202)];
			XmlNode otrosPagos = nomina[StringPool.GetString(352878)];
			// Both parent checks run, so one parent name may produce two messages.
			if (nomina.ParentNode.Name == StringPool.GetString(361088))
			{
				// Unlike most messages, this one is built directly and ends with LineBreak instead
				// of going through FormatError.
				errors += string.Format(StringPool.GetString(361137), position, LineBreak);
			}
			if (nomina.ParentNode.Name != StringPool.GetString(78030))
			{
				errors += string.Format(StringPool.GetString(361327), position, nomina.ParentNode.Name, LineBreak);
			}
			// An error is reported only when both totals are missing; either one alone is enough.
			if (!((XmlElement)nomina).HasAttribute(StringPool.GetString(359280)) && !((XmlElement)nomina).HasAttribute(StringPool.GetString(359315)))
			{
				errors += FormatError(StringPool.GetString(361487), string.Format(StringPool.GetString(361500), position));
			}
			// The type attribute must exist. The first known type forbids a receptor code equal to
			// a value also listed in contratosNoLaborales, the second requires that value, and any
			// other type is reported.
			string tipoNomina = nomina.Attributes[StringPool.GetString(361636)].Value;
			if (tipoNomina == StringPool.GetString(361657))
			{
				if (receptor.Attributes[StringPool.GetString(357178)].Value.ToString() == StringPool.GetString(273121))
				{
					errors += FormatError(StringPool.GetString(361660), string.Format(StringPool.GetString(361673), receptor.Attributes[StringPool.GetString(357178)].Value));
				}
			}
			else if (tipoNomina == StringPool.GetString(249277))
			{
				if (receptor.Attributes[StringPool.GetString(357178)].Value != StringPool.GetString(273121))
				{
					errors += FormatError(StringPool.GetString(361770), string.Format(StringPool.GetString(361783), receptor.Attributes[StringPool.GetString(357178)].Value));
				}
			}
			else
			{
				errors += FormatError(StringPool.GetString(361898), string.Format(StringPool.GetString(361911), nomina.Attributes[StringPool.GetString(361636)].Value));
			}
			// Equal dates pass; only a first date later than the second is reported.
			if (Convert.ToDateTime(nomina.Attributes[StringPool.GetString(362103)].Value) > Convert.ToDateTime(nomina.Attributes[StringPool.GetString(353747)].Value))
			{
				errors += FormatError(StringPool.GetString(362136), string.Format(StringPool.GetString(362149), nomina.Attributes[StringPool.GetString(362103)].Value, nomina.Attributes[StringPool.GetString(353747)].Value));
			}
			// A declared total without its element is an error here; the reverse case is reported
			// below.
			if (percepciones == null && ((XmlElement)nomina).HasAttribute(StringPool.GetString(359280)))
			{
				errors += FormatError(StringPool.GetString(362367), string.Format(StringPool.GetString(362380), new object[0]));
			}
			if (percepciones != null)
			{
				sum = default(decimal);
				// Up to three attributes are added and missing ones count as zero. Example: 500
				// and 300 with the third absent give 800, and a declared "800.00" passes because
				// decimal equality ignores trailing zeros.
				if (((XmlElement)percepciones).HasAttribute(StringPool.GetString(339684)))
				{
					sum += Convert.ToDecimal(percepciones.Attributes[StringPool.GetString(339684)].Value);
				}
				if (((XmlElement)percepciones).HasAttribute(StringPool.GetString(339709)))
				{
					sum += Convert.ToDecimal(percepciones.Attributes[StringPool.GetString(339709)].Value);
				}
				if (((XmlElement)percepciones).HasAttribute(StringPool.GetString(339766)))
				{
					sum += Convert.ToDecimal(percepciones.Attributes[StringPool.GetString(339766)].Value);
				}
				if (((XmlElement)nomina).HasAttribute(StringPool.GetString(359280)))
				{
					if (Convert.ToDecimal(nomina.Attributes[StringPool.GetString(359280)].Value) != sum)
					{
						errors += FormatError(StringPool.GetString(362548), string.Format(StringPool.GetString(362561), nomina.Attributes[StringPool.GetString(359280)].Value, sum));
					}
				}
				else
				{
					// With no declared total, a fixed pooled string stands in for the declared
					// value in the message.
					errors += FormatError(StringPool.GetString(362548), string.Format(StringPool.GetString(362561), StringPool.GetString(186630), sum));
				}
			}
			if (deducciones == null && ((XmlElement)nomina).HasAttribute(StringPool.GetString(362917)))
			{
				errors += FormatError(StringPool.GetString(362950), string.Format(StringPool.GetString(362963), new object[0]));
			}
			if (deducciones != null)
			{
				// The deductions total uses only two attributes.
				sum = default(decimal);
				if (((XmlElement)deducciones).HasAttribute(StringPool.GetString(363127)))
				{
					sum += Convert.ToDecimal(deducciones.Attributes[StringPool.GetString(363127)].Value);
				}
				if (((XmlElement)deducciones).HasAttribute(StringPool.GetString(82349)))
				{
					sum += Convert.ToDecimal(deducciones.Attributes[StringPool.GetString(82349)].Value);
				}
				if (((XmlElement)nomina).HasAttribute(StringPool.GetString(362917)))
				{
					if (Convert.ToDecimal(nomina.Attributes[StringPool.GetString(362917)].Value) != sum)
					{
						errors += FormatError(StringPool.GetString(363170), string.Format(StringPool.GetString(363183), nomina.Attributes[StringPool.GetString(362917)].Value, sum));
					}
				}
				else
				{
					errors += FormatError(StringPool.GetString(363170), string.Format(StringPool.GetString(363183), StringPool.GetString(186630), sum));
				}
			}
			// An other-payments element without the declared total is an error; with both present
			// the block below compares them.
			if (otrosPagos != null && !((XmlElement)nomina).HasAttribute(StringPool.GetString(359315)))
			{
				errors += FormatError(StringPool.GetString(363531), StringPool.GetString(363544));
			}
			if (otrosPagos != null && ((XmlElement)nomina).HasAttribute(StringPool.GetString(359315)))
			{
				sum = 0m;
				XPathNavigator navigator = nomina.CreateNavigator();
				// The XPath is evaluated relative to the nomina node using namespaceManager, and a
				// null result becomes zero. Convert.ToDecimal takes numeric or string results but
				// throws on a node-set.
				object evaluated = navigator.Evaluate(StringPool.GetString(363858), namespaceManager);
				sum = ((evaluated != null) ? Convert.ToDecimal(evaluated) : default(decimal));
				if (Convert.ToDecimal(nomina.Attributes[StringPool.GetString(359315)].Value) != sum)
				{
					errors += FormatError(StringPool.GetString(363531), string.Format(StringPool.GetString(363967), nomina.Attributes[StringPool.GetString(359315)].Value, sum));
				}
			}
		}

		/// <summary>
		/// Only the Standard and Legacy versions are checked; any other cfdiVersion adds nothing.
		/// </summary>
		private void ValidateComprobanteImpuestos()
		{
			// The path is resolved from the document element with the shared namespaceManager.
			XmlNode impuestos = document.DocumentElement.SelectSingleNode(StringPool.GetString(237474), namespaceManager);
			switch (cfdiVersion)
			{
			case CfdiVersion.Standard:
				// Under Standard the node must exist and be completely empty: any child, attribute
				// or text fails.
				if (impuestos == null || impuestos.HasChildNodes || impuestos.Attributes.Count > 0 || impuestos.InnerText.Length > 0)
				{
					errors += FormatError(StringPool.GetString(364263), string.Format(StringPool.GetString(364276), LineBreak));
				}
				break;
			case CfdiVersion.Legacy:
				// Under Legacy the node must be absent.
				if (impuestos != null)
				{
					errors += FormatError(StringPool.GetString(364393), string.Format(StringPool.GetString(364406), new object[0]));
				}
				break;
			}
		}
	}
}
