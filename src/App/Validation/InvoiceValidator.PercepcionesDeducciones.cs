/*
 * Cross-checks the totals declared as attributes on a payroll node's deduction and perception
 * sections against values recomputed with XPath over the same XML, and appends a formatted error
 * for each mismatch or inconsistency instead of stopping at the first one. ValidateDeducciones and
 * ValidatePercepciones each read their child section, evaluate pooled XPath expressions into local
 * sums and counts, compare them, and then pass each item to a per-item validator. All queries
 * resolve prefixes through the shared namespaceManager, and every failure is added to the shared
 * errors field through FormatError, so one document can produce many errors.
 */
using System;
using System.ServiceModel;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml.Serialization;
namespace App.Validation
{
	internal sealed partial class InvoiceValidator
	{
		/// <summary>
		/// Checks the deductions section in a fixed order: the optional declared tax total, then
		/// the incapacity amounts, then each deduction item. Every check runs even after an earlier
		/// one fails.
		/// </summary>
		private void ValidateDeducciones(System.Xml.XmlNode nomina, int position)
		{
			// The section element is taken as the first child with the pooled name and is later
			// dereferenced without a null check, so callers must only invoke this when that child
			// exists.
			System.Xml.XmlNode deducciones = nomina[StringPool.GetString(337202)];
			System.Xml.Linq.XElement deduccionesElement = XmlConversionExtensions.ToXElement(deducciones);
			System.Xml.Linq.XElement nominaElement = XmlConversionExtensions.ToXElement(nomina);
			object result;
			decimal isrRetenido;
			int incapacidadDeduccionCount = 0;
			decimal incapacidadDeduccionImporte = 0m;
			decimal importeMonetarioSum = 0m;
			// When the expression yields an XPath number, the result is a double. Convert.ToInt16
			// rounds it and throws OverflowException above 32767, so a count never wraps.
			result = System.Xml.XPath.Extensions.XPathEvaluate(deduccionesElement, StringPool.GetString(337243), namespaceManager);
			if ((result != null))
			{
				incapacidadDeduccionCount = System.Convert.ToInt16(result);
			}
			else
			{
				incapacidadDeduccionCount = 0;
			}
			// Convert.ToDecimal on a double keeps 15 significant digits. For example, a double sum
			// of 0.1 and 0.2 (0.30000000000000004) becomes 0.3m, which then matches a declared
			// "0.30".
			result = System.Xml.XPath.Extensions.XPathEvaluate(deduccionesElement, StringPool.GetString(337342), namespaceManager);
			if ((result != null))
			{
				incapacidadDeduccionImporte = System.Convert.ToDecimal(result);
			}
			else
			{
				incapacidadDeduccionImporte = 0m;
			}
			// This expression is evaluated on the whole payroll node rather than the section, so
			// the same total is shared with ValidatePercepciones, which recomputes it with the
			// same pooled expression.
			result = System.Xml.XPath.Extensions.XPathEvaluate(nominaElement, StringPool.GetString(337463), namespaceManager);
			if ((result != null))
			{
				importeMonetarioSum = System.Convert.ToDecimal(result);
			}
			else
			{
				importeMonetarioSum = 0m;
			}
			// The declared-total checks apply only when this optional attribute is present. An
			// absent attribute skips both its sum comparison and the requirement below.
			if ((deducciones.Attributes[StringPool.GetString(82349)] != null))
			{
				result = System.Xml.XPath.Extensions.XPathEvaluate(deduccionesElement, StringPool.GetString(337603), namespaceManager);
				if ((result != null))
				{
					isrRetenido = System.Convert.ToDecimal(result);
				}
				else
				{
					isrRetenido = 0m;
				}


				// Convert.ToDecimal on a string parses with the current culture. Decimal equality
				// ignores trailing zeros, so "1500.50" equals a computed 1500.5 and raises no
				// error.
				if ((System.Convert.ToDecimal(deducciones.Attributes[StringPool.GetString(82349)].Value) != isrRetenido))
				{
					this.errors += FormatError(StringPool.GetString(337716), string.Format(StringPool.GetString(337729), deducciones.Attributes[StringPool.GetString(82349)].Value, isrRetenido));
				}
				// A declared value also requires at least one node matching this query, whatever
				// the amounts are.
				if ((deducciones.SelectNodes(StringPool.GetString(338145), namespaceManager).Count == 0))
				{
					this.errors += FormatError(StringPool.GetString(338230), string.Format(StringPool.GetString(338243)));
				}
			}
			// The amount comparison is an else-if, so when the required node is missing only the
			// missing-node error is reported and the amounts are never compared.
			if ((incapacidadDeduccionCount > 0))
			{
				if ((nomina.SelectSingleNode(StringPool.GetString(338507), namespaceManager) == null))
				{
					this.errors += FormatError(StringPool.GetString(338556), string.Format(StringPool.GetString(338569), StringPool.GetString(338595)));
				}
				else if ((incapacidadDeduccionImporte != importeMonetarioSum))
				{
					this.errors += FormatError(StringPool.GetString(338805), string.Format(StringPool.GetString(338818), incapacidadDeduccionImporte, importeMonetarioSum));
				}
			}
			// Item checks run after the section-level checks and append their own errors
			// independently.
			foreach (System.Xml.XmlNode deduccion in deducciones.SelectNodes(StringPool.GetString(339188), namespaceManager))
			{
				this.ValidateDeduccion(deduccion);
			}
		}
		/// <summary>
		/// Both attributes are read without null checks, so each deduction item must carry them.
		/// </summary>
		private void ValidateDeduccion(System.Xml.XmlNode deduccion)
		{
			if ((!catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind36, deduccion.Attributes[StringPool.GetString(339229)].Value)))
			{
				this.errors += FormatError(StringPool.GetString(339256), string.Format(StringPool.GetString(339269), deduccion.Attributes[StringPool.GetString(339229)].Value));
			}
			// The rule is strictly positive: "0.00" parses to 0 and is reported, just like a
			// negative amount.
			if ((System.Convert.ToDecimal(deduccion.Attributes[StringPool.GetString(82525)].Value) <= 0))
			{
				this.errors += FormatError(StringPool.GetString(339501), string.Format(StringPool.GetString(339514), deduccion.Attributes[StringPool.GetString(82525)].Value));
			}
		}
		/// <summary>
		/// Performs the same kind of reconciliation for the perceptions section: optional subtotals
		/// against required taxable and exempt totals, declared attributes against XPath sums,
		/// counts against the presence of attributes and child elements, and then per-item, nested
		/// and single-node validators.
		/// </summary>
		private void ValidatePercepciones(System.Xml.XmlNode nomina, int position)
		{
			System.Xml.XmlNode percepciones = nomina[StringPool.GetString(339641)];
			System.Xml.Linq.XElement percepcionesElement = XmlConversionExtensions.ToXElement(percepciones);
			System.Xml.Linq.XElement nominaElement = XmlConversionExtensions.ToXElement(nomina);
			decimal totalesSum = 0m;
			decimal gravadoMasExento = 0m;
			decimal sueldosSum = 0m;
			decimal separacionIndemnizacionSum = 0m;
			decimal jubilacionPensionRetiroSum = 0m;
			decimal importeGravadoSum = 0m;
			decimal importeExentoSum = 0m;
			object result;
			int sueldosCount = 0;
			int separacionIndemnizacionCount = 0;
			int jubilacionPensionRetiroCount = 0;
			int incapacidadPercepcionCount = 0;
			decimal importeMonetarioSum = 0m;
			decimal incapacidadPercepcionImporte = 0m;
			totalesSum = 0m;
			// Up to three optional subtotal attributes are added, and an absent one contributes
			// nothing. For example, with 1000 and 200 present and the third absent, totalesSum is
			// 1200.
			if (((System.Xml.XmlElement)percepciones).HasAttribute(StringPool.GetString(339684)))
			{
				totalesSum = (totalesSum + System.Convert.ToDecimal(percepciones.Attributes[StringPool.GetString(339684)].Value));
			}
			if (((System.Xml.XmlElement)percepciones).HasAttribute(StringPool.GetString(339709)))
			{
				totalesSum = (totalesSum + System.Convert.ToDecimal(percepciones.Attributes[StringPool.GetString(339709)].Value));
			}
			if (((System.Xml.XmlElement)percepciones).HasAttribute(StringPool.GetString(339766)))
			{
				totalesSum = (totalesSum + System.Convert.ToDecimal(percepciones.Attributes[StringPool.GetString(339766)].Value));
			}
			// These two attributes are required, because their values are read without a presence
			// check. In the example above, 900 and 300 give 1200, which matches totalesSum and
			// raises no error.
			gravadoMasExento = (System.Convert.ToDecimal(percepciones.Attributes[StringPool.GetString(339823)].Value) + System.Convert.ToDecimal(percepciones.Attributes[StringPool.GetString(339848)].Value));
			result = System.Xml.XPath.Extensions.XPathEvaluate(percepcionesElement, StringPool.GetString(339871), namespaceManager);
			if ((result != null))
			{
				sueldosSum = System.Convert.ToDecimal(result);
			}
			else
			{
				sueldosSum = 0m;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(percepcionesElement, StringPool.GetString(340657), namespaceManager);
			if ((result != null))
			{
				separacionIndemnizacionSum = System.Convert.ToDecimal(result);
			}
			else
			{
				separacionIndemnizacionSum = 0m;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(percepcionesElement, StringPool.GetString(341175), namespaceManager);
			if ((result != null))
			{
				jubilacionPensionRetiroSum = System.Convert.ToDecimal(result);
			}
			else
			{
				jubilacionPensionRetiroSum = 0m;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(percepcionesElement, StringPool.GetString(341577), namespaceManager);
			if ((result != null))
			{
				importeGravadoSum = System.Convert.ToDecimal(result);
			}
			else
			{
				importeGravadoSum = 0m;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(percepcionesElement, StringPool.GetString(341664), namespaceManager);
			if ((result != null))
			{
				importeExentoSum = System.Convert.ToDecimal(result);
			}
			else
			{
				importeExentoSum = 0m;
			}
			// Each count is converted with ToInt16 and compared with zero further down, where it
			// decides whether the matching attribute or child element must be present or must be
			// absent.
			result = System.Xml.XPath.Extensions.XPathEvaluate(percepcionesElement, StringPool.GetString(341749), namespaceManager);
			if ((result != null))
			{
				sueldosCount = System.Convert.ToInt16(result);
			}
			else
			{
				sueldosCount = 0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(percepcionesElement, StringPool.GetString(342113), namespaceManager);
			if ((result != null))
			{
				separacionIndemnizacionCount = System.Convert.ToInt16(result);
			}
			else
			{
				separacionIndemnizacionCount = 0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(percepcionesElement, StringPool.GetString(342343), namespaceManager);
			if ((result != null))
			{
				jubilacionPensionRetiroCount = System.Convert.ToInt16(result);
			}
			else
			{
				jubilacionPensionRetiroCount = 0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(percepcionesElement, StringPool.GetString(342515), namespaceManager);
			if ((result != null))
			{
				incapacidadPercepcionCount = System.Convert.ToInt16(result);
			}
			else
			{
				incapacidadPercepcionCount = 0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(percepcionesElement, StringPool.GetString(342628), namespaceManager);
			if ((result != null))
			{
				incapacidadPercepcionImporte = System.Convert.ToDecimal(result);
			}
			else
			{
				incapacidadPercepcionImporte = 0m;
			}
			// The same pooled expression as in ValidateDeducciones, evaluated on the payroll node,
			// so both sections compare their incapacity amounts against one total.
			result = System.Xml.XPath.Extensions.XPathEvaluate(nominaElement, StringPool.GetString(337463), namespaceManager);
			if ((result != null))
			{
				importeMonetarioSum = System.Convert.ToDecimal(result);
			}
			else
			{
				importeMonetarioSum = 0m;
			}
			if ((totalesSum != gravadoMasExento))
			{
				this.errors += FormatError(StringPool.GetString(342914), string.Format(StringPool.GetString(342927), totalesSum, gravadoMasExento));
			}
			// Each optional subtotal is compared only when it is declared. The pair checks that
			// follow cover whether it should have been declared at all.
			if ((percepciones.Attributes[StringPool.GetString(339684)] != null))
			{
				if ((System.Convert.ToDecimal(percepciones.Attributes[StringPool.GetString(339684)].Value) != sueldosSum))
				{
					this.errors += FormatError(StringPool.GetString(343355), string.Format(StringPool.GetString(343368), percepciones.Attributes[StringPool.GetString(339684)].Value, sueldosSum));
				}
			}
			if ((percepciones.Attributes[StringPool.GetString(339709)] != null))
			{
				if ((System.Convert.ToDecimal(percepciones.Attributes[StringPool.GetString(339709)].Value) != separacionIndemnizacionSum))
				{
					this.errors += FormatError(StringPool.GetString(344196), string.Format(StringPool.GetString(344209), percepciones.Attributes[StringPool.GetString(339709)].Value, separacionIndemnizacionSum));
				}
			}
			if ((percepciones.Attributes[StringPool.GetString(339766)] != null))
			{
				if ((System.Convert.ToDecimal(percepciones.Attributes[StringPool.GetString(339766)].Value) != jubilacionPensionRetiroSum))
				{
					this.errors += FormatError(StringPool.GetString(344775), string.Format(StringPool.GetString(344788), percepciones.Attributes[StringPool.GetString(339766)].Value, jubilacionPensionRetiroSum));
				}
			}
			if ((System.Convert.ToDecimal(percepciones.Attributes[StringPool.GetString(339823)].Value) != importeGravadoSum))
			{
				this.errors += FormatError(StringPool.GetString(345502), string.Format(StringPool.GetString(345515), percepciones.Attributes[StringPool.GetString(339823)].Value, importeGravadoSum));
			}
			if ((System.Convert.ToDecimal(percepciones.Attributes[StringPool.GetString(339848)].Value) != importeExentoSum))
			{
				this.errors += FormatError(StringPool.GetString(345807), string.Format(StringPool.GetString(345820), percepciones.Attributes[StringPool.GetString(339848)].Value, importeExentoSum));
			}
			// The rule holds in both directions: a positive count requires the subtotal attribute,
			// and a zero count with the attribute present is reported under the shared error code
			// 346345.
			if ((sueldosCount > 0))
			{
				if ((percepciones.Attributes[StringPool.GetString(339684)] == null))
				{
					this.errors += FormatError(StringPool.GetString(346108), string.Format(StringPool.GetString(346121), StringPool.GetString(346160)));
				}
			}
			else if ((percepciones.Attributes[StringPool.GetString(339684)] != null))
			{
				this.errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(346358), StringPool.GetString(346389)));
			}
			if ((separacionIndemnizacionCount > 0))
			{
				// Here a positive count requires both the attribute and a specific child element.
				// A zero count forbids either of them, so having one without the other fails under
				// whichever branch applies.
				if ((percepciones.Attributes[StringPool.GetString(339709)] == null) || (percepciones[StringPool.GetString(346598)] == null))
				{
					this.errors += FormatError(StringPool.GetString(346663), string.Format(StringPool.GetString(346676), StringPool.GetString(346716)));
				}
			}
			else if ((percepciones.Attributes[StringPool.GetString(339709)] != null) || (percepciones[StringPool.GetString(346598)] != null))
			{
				this.errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(346966), StringPool.GetString(347008)));
			}
			if ((jubilacionPensionRetiroCount > 0))
			{
				if ((percepciones.Attributes[StringPool.GetString(339766)] == null) || (percepciones[StringPool.GetString(347274)] == null))
				{
					this.errors += FormatError(StringPool.GetString(347339), string.Format(StringPool.GetString(347352), StringPool.GetString(347381)));
				}
			}
			else if ((percepciones.Attributes[StringPool.GetString(339766)] != null) || (percepciones[StringPool.GetString(347274)] != null))
			{
				this.errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(347652), StringPool.GetString(347681)));
			}
			// Follows the same shape as the incapacity check for deductions: a missing required
			// node suppresses the amount comparison.
			if ((incapacidadPercepcionCount > 0))
			{
				if ((nomina.SelectSingleNode(StringPool.GetString(338507), namespaceManager) == null))
				{
					this.errors += FormatError(StringPool.GetString(347970), string.Format(StringPool.GetString(347983), StringPool.GetString(348008)));
				}
				else if ((incapacidadPercepcionImporte != importeMonetarioSum))
				{
					this.errors += FormatError(StringPool.GetString(348179), string.Format(StringPool.GetString(348192), importeMonetarioSum, incapacidadPercepcionImporte));
				}
			}
			// Each perception item is validated against its parent section first, and then each
			// nested node the second query selects under that item is checked.
			foreach (System.Xml.XmlNode percepcion in percepciones.SelectNodes(StringPool.GetString(348592), namespaceManager))
			{
				this.ValidatePercepcion(percepcion, percepciones);
				foreach (System.Xml.XmlNode horasExtra in percepcion.SelectNodes(StringPool.GetString(348635), namespaceManager))
				{
					this.ValidateHorasExtra(horasExtra);
				}
			}
			// SelectSingleNode returns only the first match, so at most one node reaches this
			// validator even when several match the query.
			if ((percepciones.SelectSingleNode(StringPool.GetString(348678), namespaceManager) != null))
			{
				this.ValidateJubilacionPensionRetiro(percepciones.SelectSingleNode(StringPool.GetString(348678), namespaceManager));
			}
		}
	}
}
