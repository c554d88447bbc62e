using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Collections.Generic;

namespace App.Validation
{
	internal sealed partial class InvoiceValidator
	{
		private enum CfdiVersion
		{
			Standard,
			Legacy
		}

		/// <summary>
		/// Reads root attributes for the active version and appends errors. In Standard, required
		/// attributes are read without presence checks, and amounts are parsed with
		/// InvariantCulture.
		/// </summary>
		private void ValidateComprobanteAttributes()
		{
			// Each listed attribute must be present on the root. Its absence is reported, once per
			// attribute.
			List<string> forbiddenAttributes = new List<string>();
			forbiddenAttributes.Add(StringPool.GetString(367812));
			forbiddenAttributes.Add(StringPool.GetString(367843));
			forbiddenAttributes.Add(StringPool.GetString(367864));
			forbiddenAttributes.Add(StringPool.GetString(367899));
			forbiddenAttributes.Add(StringPool.GetString(367940));
			forbiddenAttributes.Add(StringPool.GetString(367981));
			string fecha = null;
			string metodoPago = null;
			string noCertificado = null;
			string moneda = document.DocumentElement.HasAttribute(StringPool.GetString(66841)) ? document.DocumentElement.Attributes[StringPool.GetString(66841)].Value : null;
			string tipoCambio = null;
			decimal subTotal = 0m;
			decimal? descuento = null;
			decimal total = 0m;
			string tipoDeComprobante = "";
			string lugarExpedicion = null;
			string formaDePago = null;
			switch (cfdiVersion)
			{
			case CfdiVersion.Standard:
				tipoDeComprobante = document.DocumentElement.Attributes[StringPool.GetString(291652)].Value;
				fecha = document.DocumentElement.Attributes[StringPool.GetString(276197)].Value;
				metodoPago = document.DocumentElement.Attributes[StringPool.GetString(368022)].Value;
				noCertificado = document.DocumentElement.Attributes[StringPool.GetString(368047)].Value;
				tipoCambio = (document.DocumentElement.HasAttribute(StringPool.GetString(62084)) ? document.DocumentElement.Attributes[StringPool.GetString(62084)].Value : null);
				subTotal = Convert.ToDecimal(document.DocumentElement.Attributes[StringPool.GetString(329017)].Value, CultureInfo.InvariantCulture);
				descuento = ((!document.DocumentElement.HasAttribute(StringPool.GetString(276269))) ? default(decimal?) : new decimal?(Convert.ToDecimal(document.DocumentElement.Attributes[StringPool.GetString(276269)].Value, CultureInfo.InvariantCulture)));
				total = Convert.ToDecimal(document.DocumentElement.Attributes[StringPool.GetString(329034)].Value, CultureInfo.InvariantCulture);
				lugarExpedicion = document.DocumentElement.Attributes[StringPool.GetString(82255)].Value;
				formaDePago = document.DocumentElement.Attributes[StringPool.GetString(368074)].Value;
				break;
			case CfdiVersion.Legacy:
				tipoDeComprobante = document.DocumentElement.Attributes[StringPool.GetString(15523)].Value;
				if (document.DocumentElement.HasAttribute(StringPool.GetString(82234)))
				{
					metodoPago = document.DocumentElement.Attributes[StringPool.GetString(82234)].Value;
				}
				break;
			}
			// Read for both versions but only checked for Legacy.
			string formaPago = (document.DocumentElement.HasAttribute(StringPool.GetString(82117)) ? document.DocumentElement.Attributes[StringPool.GetString(82117)].Value : null);
			switch (cfdiVersion)
			{
			case CfdiVersion.Standard:
				if (!StringValidators.IsFechaCfdi(fecha))
				{
					errors += FormatError(StringPool.GetString(368097), string.Format(StringPool.GetString(329277), StringPool.GetString(368110), fecha));
				}
				if (!metodoPago.Equals(StringPool.GetString(368308)))
				{
					errors += FormatError(StringPool.GetString(368313), string.Format(StringPool.GetString(368326), metodoPago));
				}
				if (!StringValidators.IsNoCertificado(noCertificado))
				{
					errors += FormatError(StringPool.GetString(368437), string.Format(StringPool.GetString(368450), noCertificado, StringPool.GetString(368594)));
				}
				if (tipoCambio != null && tipoCambio != StringPool.GetString(152653))
				{
					errors += FormatError(StringPool.GetString(368613), string.Format(StringPool.GetString(368626), tipoCambio));
				}
				// Exact decimal equality with no tolerance. 1000.00 + 50.00 matches 1050, because
				// scale is ignored, but 1050.01 is reported.
				if (subTotal != sumaTotalPercepciones + sumaTotalOtrosPagos)
				{
					errors += FormatError(StringPool.GetString(368735), string.Format(StringPool.GetString(368748), subTotal, sumaTotalPercepciones + sumaTotalOtrosPagos));
				}
				// Both are nullable. Both absent compares equal, while one absent and the other
				// present compares unequal and is reported.
				if (descuento != sumaTotalDeducciones)
				{
					errors += FormatError(StringPool.GetString(369000), string.Format(StringPool.GetString(369013), descuento, sumaTotalDeducciones));
				}
				// ToString() uses the current culture, so the decimal separator handed to IsTotal
				// follows that culture.
				if (StringValidators.IsTotal(total.ToString()))
				{
					// Missing deductions count as zero. For example, 1000 + 50 − 200 must give
					// total 850.
					if (total != sumaTotalPercepciones + sumaTotalOtrosPagos - (sumaTotalDeducciones ?? 0m))
					{
						errors = errors + FormatError(StringPool.GetString(369161), string.Format(StringPool.GetString(369174), total, sumaTotalPercepciones + sumaTotalOtrosPagos - (sumaTotalDeducciones ?? 0m)));
					}
				}
				else
				{
					errors += FormatError(StringPool.GetString(369478), string.Format(StringPool.GetString(369491), total, StringPool.GetString(369614)));
				}
				if (tipoDeComprobante != StringPool.GetString(330909))
				{
					errors += FormatError(StringPool.GetString(369665), string.Format(StringPool.GetString(369678), tipoDeComprobante));
				}
				if (!StringValidators.IsCodigoPostal(lugarExpedicion))
				{
					errors += FormatError(StringPool.GetString(369808), string.Format(StringPool.GetString(369821), StringPool.GetString(370011), lugarExpedicion));
				}
				if (formaDePago != StringPool.GetString(370028))
				{
					errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(370073), formaDePago));
				}
				foreach (string attribute in forbiddenAttributes)
				{
					if (!document.DocumentElement.HasAttribute(attribute))
					{
						errors += FormatError(StringPool.GetString(370239), string.Format(StringPool.GetString(364833), attribute));
					}
				}
				break;
			case CfdiVersion.Legacy:
				if (formaPago != StringPool.GetString(273121))
				{
					errors += FormatError(StringPool.GetString(370252), string.Format(StringPool.GetString(370265), formaPago));
				}
				if (tipoDeComprobante != StringPool.GetString(237471))
				{
					errors += FormatError(StringPool.GetString(370366), string.Format(StringPool.GetString(370379), tipoDeComprobante));
				}
				// Optional when read in Legacy, but it must be present and match here.
				if (metodoPago == null || !metodoPago.Equals(StringPool.GetString(272756)))
				{
					errors = errors + FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(370521), metodoPago ?? StringPool.GetString(186630)));
				}
				break;
			}
			// Checked for both versions. Only the error code differs by version.
			if (moneda == null || !moneda.Equals(StringPool.GetString(268407)))
			{
				errors = errors + FormatError((cfdiVersion == CfdiVersion.Standard) ? StringPool.GetString(370688) : StringPool.GetString(370675), string.Format(StringPool.GetString(370701), moneda ?? StringPool.GetString(186630)));
			}
		}

		/// <summary>
		/// ValidateComprobanteAttributes compares against these three fields, so they must be
		/// loaded before it runs.
		/// </summary>
		private void LoadNominaTotals()
		{
			XDocument xDocument = XDocument.Load(new XmlNodeReader(document));
			// A null result becomes 0 here. Numeric XPath results arrive as double and are
			// converted.
			object obj = xDocument.XPathEvaluate(StringPool.GetString(370802), namespaceManager);
			this.sumaTotalPercepciones = ((obj == null) ? 0m : Convert.ToDecimal(obj));
			this.sumaTotalDeducciones = default(decimal?);
			obj = xDocument.XPathEvaluate(StringPool.GetString(370952), namespaceManager);
			// Deductions stay null unless the count query is positive, so "no deductions" stays
			// distinct from a zero total.
			if (obj != null && Convert.ToInt16(obj) > 0)
			{
				obj = xDocument.XPathEvaluate(StringPool.GetString(371106), namespaceManager);
				this.sumaTotalDeducciones = ((obj == null) ? default(decimal?) : new decimal?(Convert.ToDecimal(obj)));
			}
			obj = xDocument.XPathEvaluate(StringPool.GetString(371254), namespaceManager);
			this.sumaTotalOtrosPagos = ((obj == null) ? 0m : Convert.ToDecimal(obj));
		}

		private string FormatError(string code, string message)
		{
			return string.Format(StringPool.GetString(91639), code, message, InvoiceValidator.LineBreak);
		}
	}
}
