/*
 * Validates a figure-type XML node and its address children, plus a fixed-layout customs reference
 * string. It reports each broken rule by appending a formatted line to the shared messages string
 * instead of throwing, and keeps checking after the first failure. ValidateTiposFigura checks
 * which attributes must or must not appear together, based on the type value or on another
 * attribute. It then passes each address node selected through namespaceManager to
 * ValidateFiguraDomicilio, which delegates every field check to the Check helpers.
 * ValidatePedimento splits its input at fixed positions and checks the pieces against the current
 * year and the repository catalogs.
 */
namespace App.Validation
{
	using System;
	using System.Xml;

	sealed internal partial class XmlRuleValidator
	{
		private void ValidateTiposFigura(System.Xml.XmlNode tiposFigura)
		{
			// Absent attributes are shown in messages through this value, so every format
			// placeholder still receives an argument.
			string missingValue = StringPool.GetString(129821);

			System.Xml.XmlAttribute rfcFiguraAttribute = tiposFigura.Attributes[StringPool.GetString(225383)];
			System.Xml.XmlAttribute numRegIdTribFiguraAttribute = tiposFigura.Attributes[StringPool.GetString(225402)];
			string rfcFigura = rfcFiguraAttribute != null ? rfcFiguraAttribute.Value : missingValue;
			string numRegIdTribFigura = numRegIdTribFiguraAttribute != null ? numRegIdTribFiguraAttribute.Value : missingValue;
			// Having both identifiers present is reported here.
			if (rfcFiguraAttribute != null && numRegIdTribFiguraAttribute != null)
			{
				messages += FormatLine(StringPool.GetString(149693), string.Format(StringPool.GetString(225439), rfcFigura, numRegIdTribFigura));
			}

			// The type attribute is read without a null check, so a node lacking it throws
			// NullReferenceException.
			string tipoFigura = tiposFigura.Attributes[StringPool.GetString(225873)].Value;
			System.Xml.XmlAttribute numLicenciaAttribute = tiposFigura.Attributes[StringPool.GetString(225894)];
			bool numLicenciaInvalid;
			// For one type value the license attribute is required and must pass IsNumLicencia;
			// for every other type its mere presence is an error.
			if (tipoFigura == StringPool.GetString(50930))
			{
				numLicenciaInvalid = numLicenciaAttribute == null || !StringValidators.IsNumLicencia(numLicenciaAttribute.Value);
			}
			else
			{
				numLicenciaInvalid = numLicenciaAttribute != null;
			}
			if (numLicenciaInvalid)
			{
				string numLicencia = numLicenciaAttribute != null ? numLicenciaAttribute.Value : missingValue;
				messages += FormatLine(StringPool.GetString(150033), string.Format(StringPool.GetString(225917), numLicencia, tipoFigura));
			}

			// Having neither identifier is also reported, so only a node with exactly one of the
			// two passes both checks.
			if (rfcFiguraAttribute == null && numRegIdTribFiguraAttribute == null)
			{
				messages += FormatLine(StringPool.GetString(150380), string.Format(StringPool.GetString(226245), rfcFigura, numRegIdTribFigura));
			}

			System.Xml.XmlAttribute residenciaFiscalAttribute = tiposFigura.Attributes[StringPool.GetString(226509)];
			bool residenciaFiscalInvalid;
			// Residence depends on the tax-id attribute: with the id, residence must exist, differ
			// from one excluded value and be found in the Kind10 catalog; without the id,
			// residence must be absent.
			if (numRegIdTribFiguraAttribute != null)
			{
				residenciaFiscalInvalid = residenciaFiscalAttribute == null
					|| residenciaFiscalAttribute.Value == StringPool.GetString(130227)
					|| !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, residenciaFiscalAttribute.Value);
			}
			else
			{
				residenciaFiscalInvalid = residenciaFiscalAttribute != null;
			}
			if (residenciaFiscalInvalid)
			{
				string residenciaFiscal = residenciaFiscalAttribute != null ? residenciaFiscalAttribute.Value : missingValue;
				messages += FormatLine(StringPool.GetString(151187), string.Format(StringPool.GetString(226554), residenciaFiscal, numRegIdTribFigura));
			}

			System.Xml.XmlElement partesTransporte = tiposFigura[StringPool.GetString(227016)];
			// For two type values the child element is required; for any other type it must be
			// absent. Both cases share one message key but use different formats.
			if (tipoFigura == StringPool.GetString(50935) || tipoFigura == StringPool.GetString(50940))
			{
				if (partesTransporte == null)
				{
					messages += FormatLine(StringPool.GetString(151780), string.Format(StringPool.GetString(227075), tipoFigura));
				}
			}
			else if (partesTransporte != null)
			{
				messages += FormatLine(StringPool.GetString(151780), string.Format(StringPool.GetString(227457), tipoFigura));
			}

			// Each selected node is validated on its own; an empty selection runs no address
			// checks.
			foreach (System.Xml.XmlNode domicilio in tiposFigura.SelectNodes(StringPool.GetString(227833), namespaceManager))
			{
				ValidateFiguraDomicilio(domicilio);
			}
		}

		private void ValidateFiguraDomicilio(System.Xml.XmlNode domicilio)
		{
			System.Xml.XmlAttribute coloniaAttribute = domicilio.Attributes[StringPool.GetString(81966)];
			string colonia = coloniaAttribute != null ? coloniaAttribute.Value : null;
			// The optional attributes become null when absent and go to the helpers that way,
			// while country, postal code and state are read directly and throw if missing.
			CheckColonia(domicilio.Attributes[StringPool.GetString(66979)].Value, domicilio.Attributes[StringPool.GetString(82002)].Value, colonia, StringPool.GetString(151995), StringPool.GetString(227882));

			System.Xml.XmlAttribute localidadAttribute = domicilio.Attributes[StringPool.GetString(66805)];
			string localidad = localidadAttribute != null ? localidadAttribute.Value : null;
			CheckLocalidad(domicilio.Attributes[StringPool.GetString(66979)].Value, domicilio.Attributes[StringPool.GetString(66647)].Value, localidad, StringPool.GetString(152691), StringPool.GetString(228354));

			System.Xml.XmlAttribute municipioAttribute = domicilio.Attributes[StringPool.GetString(66947)];
			string municipio = municipioAttribute != null ? municipioAttribute.Value : null;
			CheckMunicipio(domicilio.Attributes[StringPool.GetString(66979)].Value, domicilio.Attributes[StringPool.GetString(66647)].Value, municipio, StringPool.GetString(153730), StringPool.GetString(228806));

			CheckEstado(domicilio.Attributes[StringPool.GetString(66979)].Value, domicilio.Attributes[StringPool.GetString(66647)].Value, StringPool.GetString(154023), StringPool.GetString(229258));

			string pais = domicilio.Attributes[StringPool.GetString(66979)].Value;
			string codigoPostal = domicilio.Attributes[StringPool.GetString(82002)].Value;
			string estado = domicilio.Attributes[StringPool.GetString(66647)].Value;
			// The postal-code check receives the same municipio and localidad values gathered for
			// the earlier checks.
			CheckCodigoPostal(pais, codigoPostal, estado, municipio, localidad, StringPool.GetString(154267), StringPool.GetString(229718));
		}

		private void ValidatePedimento(string pedimento)
		{
			// Null or empty input yields one message with an empty argument and skips the
			// positional parsing, which would throw on it.
			if (string.IsNullOrEmpty(pedimento))
			{
				messages += FormatLine(StringPool.GetString(137549), string.Format(StringPool.GetString(230268), ""));
				return;
			}
			// The pieces sit at fixed offsets: characters 0–1, 4–5, 8–11 and 15–20. The characters
			// between them are never inspected, and input shorter than 21 characters throws
			// ArgumentOutOfRangeException.
			string yearPart = pedimento.Substring(0, 2);
			string customsOfficePart = pedimento.Substring(4, 2);
			string patentPart = pedimento.Substring(8, 4);
			string sequencePart = pedimento.Substring(15, 6);
			short currentYear = System.Convert.ToInt16(System.DateTime.Now.ToString(StringPool.GetString(230494)));
			int lastSequence = 0;

			if (System.Convert.ToInt16(yearPart) > currentYear)
			{
				messages += FormatLine(StringPool.GetString(137549), string.Format(StringPool.GetString(230499), pedimento));
			}
			if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind24, customsOfficePart))
			{
				messages += FormatLine(StringPool.GetString(137549), string.Format(StringPool.GetString(230713), pedimento));
			}
			if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind25, patentPart))
			{
				messages += FormatLine(StringPool.GetString(137549), string.Format(StringPool.GetString(230933), pedimento));
			}
			// The lookup fills lastSequence for this office, patent and prefixed year; when it
			// fails, short-circuiting skips the sequence tests. Otherwise the sequence must lie in
			// 1..lastSequence: with lastSequence 500, "000500" passes and "000501" fails.
			// Non-digit text makes Convert.ToInt32 throw.
			if (!repository.TryGetCantidadPedimento(customsOfficePart, patentPart, StringPool.GetString(231155) + yearPart, ref lastSequence)
				|| 1 > System.Convert.ToInt32(sequencePart)
				|| System.Convert.ToInt32(sequencePart) > lastSequence)
			{
				messages += FormatLine(StringPool.GetString(137549), string.Format(StringPool.GetString(231160), pedimento));
			}
		}
	}
}
