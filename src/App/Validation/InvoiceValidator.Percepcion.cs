/*
 * Validates XML nodes against catalog lookups and rules about which attributes and child elements
 * may appear together. Each broken rule appends a FormatError message to this.errors instead of
 * throwing, so one pass can gather several messages. ValidatePercepcion checks one percepcion node
 * together with the percepciones node: first its amounts, then its type code against the Kind34
 * catalog, then code-specific requirements on both nodes. ValidateJubilacionPensionRetiro and
 * ValidateHorasExtra each check a single node on their own.
 */
using System;
using System.Xml;

namespace App.Validation
{
	internal sealed partial class InvoiceValidator
	{
		private void ValidateJubilacionPensionRetiro(XmlNode jubilacionPensionRetiro)
		{
			// Attribute 348749 excludes both of the other attributes. For example, 348749 together
			// with 348786 adds this error.
			if (jubilacionPensionRetiro.Attributes[StringPool.GetString(348749)] != null && (jubilacionPensionRetiro.Attributes[StringPool.GetString(348786)] != null || jubilacionPensionRetiro.Attributes[StringPool.GetString(348809)] != null))
			{
				this.errors += FormatError(StringPool.GetString(348842), string.Format(StringPool.GetString(348855), new object[0]));
			}
			// Attribute 348809 needs 348786 and excludes 348749. If 348749 and 348809 are both
			// present, this rule and the one above both fire, giving two messages.
			if (jubilacionPensionRetiro.Attributes[StringPool.GetString(348809)] != null && (jubilacionPensionRetiro.Attributes[StringPool.GetString(348786)] == null || jubilacionPensionRetiro.Attributes[StringPool.GetString(348749)] != null))
			{
				this.errors += FormatError(StringPool.GetString(349063), string.Format(StringPool.GetString(349076), new object[0]));
			}
		}

		private void ValidateHorasExtra(XmlNode horasExtra)
		{
			// The code attribute is read through .Value directly, so a node without attribute
			// 349408 throws NullReferenceException rather than adding an error.
			if (!this.catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind35, horasExtra.Attributes[StringPool.GetString(349408)].Value))
			{
				this.errors += FormatError(StringPool.GetString(349427), string.Format(StringPool.GetString(349440), horasExtra.Attributes[StringPool.GetString(349408)].Value));
			}
		}

		private void ValidatePercepcion(XmlNode percepcion, XmlNode percepciones)
		{
			// The two amounts must sum to more than zero. For example, 0 and 0 sum to 0 and add an
			// error, while 0 and 5 pass. Convert.ToDecimal throws on text that is not numeric.
			if (Convert.ToDecimal(percepcion.Attributes[StringPool.GetString(349692)].Value) + Convert.ToDecimal(percepcion.Attributes[StringPool.GetString(349721)].Value) <= 0m)
			{
				this.errors += FormatError(StringPool.GetString(349748), string.Format(StringPool.GetString(349761), Convert.ToDecimal(percepcion.Attributes[StringPool.GetString(349692)].Value) + Convert.ToDecimal(percepcion.Attributes[StringPool.GetString(349721)].Value)));
			}
			if (!this.catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind34, percepcion.Attributes[StringPool.GetString(349947)].Value))
			{
				this.errors += FormatError(StringPool.GetString(352434), string.Format(StringPool.GetString(352447), percepcion.Attributes[StringPool.GetString(349947)].Value));
				// An unknown code returns early, because the checks below compare the code with
				// known values and would only add follow-on errors.
				return;
			}
			// Five codes are exempt. Any other code requires attribute 339684 on percepciones.
			if (percepcion.Attributes[StringPool.GetString(349947)].Value != StringPool.GetString(349976) && percepcion.Attributes[StringPool.GetString(349947)].Value != StringPool.GetString(349983) && percepcion.Attributes[StringPool.GetString(349947)].Value != StringPool.GetString(349990) && percepcion.Attributes[StringPool.GetString(349947)].Value != StringPool.GetString(349997) && percepcion.Attributes[StringPool.GetString(349947)].Value != StringPool.GetString(350004) && percepciones.Attributes[StringPool.GetString(339684)] == null)
			{
				this.errors += FormatError(StringPool.GetString(346108), string.Format(StringPool.GetString(350011), percepcion.Attributes[StringPool.GetString(349947)].Value));
			}
			if (percepcion.Attributes[StringPool.GetString(349947)].Value == StringPool.GetString(349976) || percepcion.Attributes[StringPool.GetString(349947)].Value == StringPool.GetString(349983) || percepcion.Attributes[StringPool.GetString(349947)].Value == StringPool.GetString(349990))
			{
				// The first three of those codes need attribute 339709 and child element 346598 on
				// percepciones.
				if (percepciones.Attributes[StringPool.GetString(339709)] == null || percepciones[StringPool.GetString(346598)] == null)
				{
					this.errors += FormatError(StringPool.GetString(346663), string.Format(StringPool.GetString(350243), percepcion.Attributes[StringPool.GetString(349947)].Value));
				}
			}
			if (percepcion.Attributes[StringPool.GetString(349947)].Value == StringPool.GetString(349997) || percepcion.Attributes[StringPool.GetString(349947)].Value == StringPool.GetString(350004))
			{
				// The last two codes need attribute 339766 and child element 347274 on
				// percepciones.
				if (percepciones.Attributes[StringPool.GetString(339766)] == null || percepciones[StringPool.GetString(347274)] == null)
				{
					this.errors += FormatError(StringPool.GetString(347339), string.Format(StringPool.GetString(350541), percepcion.Attributes[StringPool.GetString(349947)].Value));
				}
				// This is tested separately so that a missing element, already reported above, is
				// never dereferenced.
				if (percepciones[StringPool.GetString(347274)] != null)
				{
					string tipoPercepcion = percepcion.Attributes[StringPool.GetString(349947)].Value;
					if (tipoPercepcion != null)
					{
						if (tipoPercepcion == StringPool.GetString(349997))
						{
							// For code 349997, the element must carry 348749 and neither 348809
							// nor 348786. The 350004 branch below requires the exact opposite.
							if (percepciones[StringPool.GetString(347274)].Attributes[StringPool.GetString(348749)] == null || percepciones[StringPool.GetString(347274)].Attributes[StringPool.GetString(348809)] != null || percepciones[StringPool.GetString(347274)].Attributes[StringPool.GetString(348786)] != null)
							{
								this.errors += FormatError(StringPool.GetString(350851), string.Format(StringPool.GetString(350864), new object[0]));
							}
						}
						else if (tipoPercepcion == StringPool.GetString(350004))
						{
							if (percepciones[StringPool.GetString(347274)].Attributes[StringPool.GetString(348749)] != null || percepciones[StringPool.GetString(347274)].Attributes[StringPool.GetString(348809)] == null || percepciones[StringPool.GetString(347274)].Attributes[StringPool.GetString(348786)] == null)
							{
								this.errors += FormatError(StringPool.GetString(351152), string.Format(StringPool.GetString(351165), new object[0]));
							}
						}
					}
				}
			}
			if (percepcion.Attributes[StringPool.GetString(349947)].Value == StringPool.GetString(351453))
			{
				// Child element 351460 is required for code 351453. For every other code it is
				// forbidden.
				if (percepcion[StringPool.GetString(351460)] == null)
				{
					this.errors += FormatError(StringPool.GetString(351511), string.Format(StringPool.GetString(351524), new object[0]));
				}
			}
			else if (percepcion[StringPool.GetString(351460)] != null)
			{
				this.errors += FormatError(StringPool.GetString(351734), string.Format(StringPool.GetString(351747), percepcion.Attributes[StringPool.GetString(349947)].Value));
			}
			if (percepcion.Attributes[StringPool.GetString(349947)].Value == StringPool.GetString(351981))
			{
				// The XPath 348635, resolved through this.namespaceManager, must match at least
				// once for code 351981.
				if (percepcion.SelectNodes(StringPool.GetString(348635), this.namespaceManager).Count == 0)
				{
					this.errors += FormatError(StringPool.GetString(351988), string.Format(StringPool.GetString(352001), new object[0]));
				}
			}
			else
			{
				// For any other code, a single match is already an error.
				int horasExtraCount = percepcion.SelectNodes(StringPool.GetString(348635), this.namespaceManager).Count;
				if (horasExtraCount > 0)
				{
					this.errors += FormatError(StringPool.GetString(352199), string.Format(StringPool.GetString(352212), percepcion.Attributes[StringPool.GetString(349947)].Value));
				}
			}
		}
	}
}
