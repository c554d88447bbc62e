/*
 * Checks the station and goods parts of an XML document against transport-mode flags already set
 * on the validator. Failures are appended as formatted lines to the shared errors string instead
 * of being thrown. Each check picks its code and message text from StringPool according to the
 * MessageLevel. It then tests whether values are present, absent or in agreement with the
 * repository catalog. ValidateMercancias compares declared totals and counts with XPath sums and
 * node counts, then passes each goods node and the air or rail child node to their own validators.
 */
using System;
using System.Xml;
using System.Xml.XPath;
namespace App.Validation
{
	internal sealed partial class XmlDocumentValidator
	{
		/// <summary>
		/// Can report up to two lines for one station number. The first is when only the federal
		/// road flag is set and a number is still given. The second is when any of the maritime,
		/// air or rail flags is set and the number is missing, not in the repository, or tied to a
		/// transport key whose flag is not set.
		/// </summary>
		private void CheckNumEstacion(string numEstacion, XmlDocumentValidator.MessageLevel level)
		{
			string code = "";
			string message = "";
			switch (level)
			{
				case XmlDocumentValidator.MessageLevel.Off:
					code = StringPool.GetString(141832);
					message = StringPool.GetString(141843);
					break;
				case XmlDocumentValidator.MessageLevel.On:
					code = StringPool.GetString(142081);
					message = StringPool.GetString(142092);
					break;
			}
			if (this.hasAutotransporteFederal && !this.hasTransporteMaritimo && !this.hasTransporteAereo && !this.hasTransporteFerroviario && !string.IsNullOrEmpty(numEstacion))
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(142332), numEstacion));
			}
			// Code and message are reassigned here, so the first pair is used only by the
			// road-only check above.
			switch (level)
			{
				case XmlDocumentValidator.MessageLevel.Off:
					code = StringPool.GetString(142373);
					message = StringPool.GetString(142384);
					break;
				case XmlDocumentValidator.MessageLevel.On:
					code = StringPool.GetString(142503);
					message = StringPool.GetString(142514);
					break;
			}
			// With none of the maritime, air or rail flags set, no station number is required and
			// no catalog check runs.
			if (!this.hasTransporteMaritimo && !this.hasTransporteAereo && !this.hasTransporteFerroviario)
			{
				return;
			}
			if (string.IsNullOrEmpty(numEstacion))
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(142635), ""));
				return;
			}
			// An empty transport key from the repository means the number is not in the catalog,
			// and that is reported as its own case.
			string claveTransporte = this.repository.GetEstacionClaveTransporte(numEstacion);
			if (string.IsNullOrEmpty(claveTransporte))
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(142696), numEstacion));
				return;
			}
			// The number is accepted only when its key equals one of the three pooled keys and the
			// matching flag is set. For example, a key equal to the second pooled value with only
			// the maritime flag set stays unaccepted. A key that matches none of the three is also
			// unaccepted, and both values are reported.
			bool accepted = false;
			if (claveTransporte == StringPool.GetString(50935))
			{
				if (this.hasTransporteMaritimo)
				{
					accepted = true;
				}
			}
			else if (claveTransporte == StringPool.GetString(50940))
			{
				if (this.hasTransporteAereo)
				{
					accepted = true;
				}
			}
			else if (claveTransporte == StringPool.GetString(71184))
			{
				if (this.hasTransporteFerroviario)
				{
					accepted = true;
				}
			}
			if (!accepted)
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(142777), numEstacion, claveTransporte));
			}
		}

		/// <summary>
		/// Number and name must be given together, and a lone value of either is reported. When
		/// both are present, the name is also checked against a pooled reject value and against the
		/// catalog entry for the number.
		/// </summary>
		private void CheckNombreEstacion(string numEstacion, string nombreEstacion, XmlDocumentValidator.MessageLevel level)
		{
			string code = "";
			string message = "";
			if (level == XmlDocumentValidator.MessageLevel.Off)
			{
				code = StringPool.GetString(142973);
				message = StringPool.GetString(142984);
			}
			if (!string.IsNullOrEmpty(numEstacion) && string.IsNullOrEmpty(nombreEstacion))
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(143107), numEstacion));
			}
			if (string.IsNullOrEmpty(numEstacion) && !string.IsNullOrEmpty(nombreEstacion))
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(143218), nombreEstacion));
			}
			// The second code and message pair is only taken for the Off level.
			if (level == XmlDocumentValidator.MessageLevel.Off)
			{
				code = StringPool.GetString(143343);
				message = StringPool.GetString(143354);
			}
			if (string.IsNullOrEmpty(numEstacion) || string.IsNullOrEmpty(nombreEstacion))
			{
				return;
			}
			// The pooled default stays in catalogValue when the name equals the reject value,
			// because the || skips TryGetValue. That default text is then what appears in the
			// message.
			string catalogValue = StringPool.GetString(143516);
			if (nombreEstacion == StringPool.GetString(136589) || (this.repository.TryGetValue(numEstacion, ref catalogValue) && catalogValue != nombreEstacion))
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(143561), nombreEstacion, catalogValue));
			}
		}

		/// <summary>
		/// With the maritime flag set a value is required, and without it any value is reported.
		/// Both messages take an empty format argument.
		/// </summary>
		private void CheckNavegacionTrafico(string navegacionTrafico, XmlDocumentValidator.MessageLevel level)
		{
			string code = "";
			string message = "";
			switch (level)
			{
				case XmlDocumentValidator.MessageLevel.Off:
					code = StringPool.GetString(143638);
					message = StringPool.GetString(143649);
					break;
				case XmlDocumentValidator.MessageLevel.On:
					code = StringPool.GetString(143879);
					message = StringPool.GetString(143890);
					break;
			}
			if (this.hasTransporteMaritimo)
			{
				if (string.IsNullOrEmpty(navegacionTrafico))
				{
					this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(144122), ""));
				}
			}
			else if (!string.IsNullOrEmpty(navegacionTrafico))
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(144243), ""));
			}
		}

		private void ValidateMercancias()
		{
			XmlNode mercancias = this.document.DocumentElement.SelectSingleNode(StringPool.GetString(144377), this.namespaceManager);
			// Totals are nullable so that a missing attribute differs from zero. Convert.ToDecimal
			// parses with the current culture and throws FormatException out of this method on
			// text it cannot parse.
			Decimal? pesoBrutoTotal;
			if (mercancias.Attributes[StringPool.GetString(144535)] != null)
			{
				pesoBrutoTotal = new decimal?(Convert.ToDecimal(mercancias.Attributes[StringPool.GetString(144535)].Value));
			}
			else
			{
				pesoBrutoTotal = null;
			}
			decimal? pesoNetoTotal;
			if (mercancias.Attributes[StringPool.GetString(144564)] != null)
			{
				pesoNetoTotal = new decimal?(Convert.ToDecimal(mercancias.Attributes[StringPool.GetString(144564)].Value));
			}
			else
			{
				pesoNetoTotal = null;
			}
			// A document with none of the four transport flags set gets one error, and checking
			// continues.
			if (!this.hasAutotransporteFederal && !this.hasTransporteMaritimo && !this.hasTransporteAereo && !this.hasTransporteFerroviario)
			{
				this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(144591), string.Format(StringPool.GetString(144602), StringPool.GetString(536)));
			}
			// Rail or air requires a gross total, and under any other mode a present gross total
			// is itself reported. With the air flag and no gross total, two lines are added, one
			// from each code.
			if (this.hasTransporteFerroviario || this.hasTransporteAereo)
			{
				if (pesoBrutoTotal == null)
				{
					this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(145028), string.Format(StringPool.GetString(145039), StringPool.GetString(536)));
				}
				if (this.hasTransporteFerroviario)
				{
					// The XPath runs on an XElement built from the node, and a null result counts
					// as 0. For example, a sum of 1500.5 against a gross total of 1500 is reported
					// with both numbers. A missing gross total prints the pooled placeholder
					// instead.
					object result = Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(mercancias), StringPool.GetString(145307), this.namespaceManager);
					decimal pesoContenedores = (result != null) ? Convert.ToDecimal(result) : 0m;
					if (pesoBrutoTotal == null || pesoBrutoTotal.Value != pesoContenedores)
					{
						this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(145707), string.Format(StringPool.GetString(145718), pesoContenedores, (pesoBrutoTotal != null) ? pesoBrutoTotal.Value.ToString() : StringPool.GetString(146138)));
					}
				}
				if (this.hasTransporteAereo && pesoBrutoTotal == null)
				{
					this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(146169), string.Format(StringPool.GetString(146180), StringPool.GetString(536)));
				}
			}
			else if (pesoBrutoTotal != null)
			{
				this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(145028), string.Format(StringPool.GetString(146532), StringPool.GetString(536)));
			}
			if (this.hasTransporteFerroviario || this.hasTransporteAereo)
			{
				// Under rail or air this attribute is required and must pass the Kind48 catalog
				// check. Otherwise it is only checked when present.
				if (mercancias.Attributes[StringPool.GetString(146812)] == null || !this.repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind48, mercancias.Attributes[StringPool.GetString(146812)].Value))
				{
					this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(146833), string.Format(StringPool.GetString(146844), (mercancias.Attributes[StringPool.GetString(146812)] != null) ? mercancias.Attributes[StringPool.GetString(146812)].Value : StringPool.GetString(146138)));
				}
			}
			else if (mercancias.Attributes[StringPool.GetString(146812)] != null && !this.repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind48, mercancias.Attributes[StringPool.GetString(146812)].Value))
			{
				this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(146833), string.Format(StringPool.GetString(146844), mercancias.Attributes[StringPool.GetString(146812)].Value));
			}
			// The maritime net total must equal this XPath sum exactly, as a decimal comparison.
			if (this.hasTransporteMaritimo)
			{
				object result = Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(mercancias), StringPool.GetString(147072), this.namespaceManager);
				decimal sumPesoNeto = (result != null) ? Convert.ToDecimal(result) : 0m;
				if (pesoNetoTotal == null || pesoNetoTotal.Value != sumPesoNeto)
				{
					this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(147204), string.Format(StringPool.GetString(147215), sumPesoNeto, (pesoNetoTotal != null) ? pesoNetoTotal.Value.ToString() : StringPool.GetString(146138)));
				}
			}
			// If both the maritime and rail flags are set, the same net total must equal both
			// sums, so the two checks can each add a line.
			if (this.hasTransporteFerroviario)
			{
				object result = Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(mercancias), StringPool.GetString(147477), this.namespaceManager);
				decimal sumToneladasNetasCarro = (result != null) ? Convert.ToDecimal(result) : 0m;
				if (pesoNetoTotal == null || pesoNetoTotal.Value != sumToneladasNetasCarro)
				{
					this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(147633), string.Format(StringPool.GetString(147644), sumToneladasNetasCarro, (pesoNetoTotal != null) ? pesoNetoTotal.Value.ToString() : StringPool.GetString(146138)));
				}
			}
			// Convert.ToInt32(null) returns 0, so a missing count attribute only passes when there
			// are no goods nodes. For example, an attribute of "3" with 2 nodes reports 2 and "3".
			int numTotalMercancias = Convert.ToInt32(mercancias.Attributes[StringPool.GetString(147930)]?.Value);
			int mercanciaCount = mercancias.SelectNodes(StringPool.GetString(147967), this.namespaceManager).Count;
			if (numTotalMercancias != mercanciaCount)
			{
				this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(148012), string.Format(StringPool.GetString(148023), mercancias.SelectNodes(StringPool.GetString(147967), this.namespaceManager).Count, (mercancias.Attributes[StringPool.GetString(147930)] != null) ? mercancias.Attributes[StringPool.GetString(147930)].Value : StringPool.GetString(146138)));
			}
			// Each goods node is validated individually after the totals checks, whether or not
			// those checks failed.
			foreach (XmlNode mercancia in mercancias.SelectNodes(StringPool.GetString(147967), this.namespaceManager))
			{
				this.ValidateMercancia(mercancia);
			}
			if (this.hasTransporteAereo)
			{
				// The XmlNode indexer returns the first child element with that name, or null if
				// there is none, and that value is passed on unchanged.
				this.ValidateTransporteAereo(mercancias[StringPool.GetString(148303)]);
			}
			if (this.hasTransporteFerroviario)
			{
				this.ValidateTransporteFerroviario(mercancias[StringPool.GetString(148356)]);
			}
		}
	}
}
