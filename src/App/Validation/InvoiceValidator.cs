/*
 * Validates an XML invoice and its nested nodes against fixed rules and catalog lookups,
 * collecting each failed rule as text in the errors field rather than stopping at the first one.
 * The constructor reads a version attribute and a date from the root element, picks a CfdiVersion
 * and builds the namespace manager that every XPath query here needs. TryBuildReport clears the
 * buffer, runs the checks in a fixed order and hands back the text. Several checks branch on
 * whether the document date falls before cutoffDate.
 */
using System;
using System.Xml;

namespace App.Validation
{
	internal sealed partial class InvoiceValidator
	{
		private XmlDocument document;
		private CfdiVersion cfdiVersion;
		private XmlNamespaceManager namespaceManager;
		private decimal sumaTotalPercepciones;
		private decimal sumaTotalOtrosPagos;
		private CfdiRepository catalogs;
		private DateTime comprobanteDate;
		/// <summary>
		/// Nullable, so having no value stays distinct from a total of zero.
		/// </summary>
		private decimal? sumaTotalDeducciones = null;
		/// <summary>
		/// An empty string means no rule failed, and TryBuildReport compares against it to get its
		/// result.
		/// </summary>
		private string errors = "";
		/// <summary>
		/// Only the Date part is compared, in ValidateOtroPago and ValidateSubsidioAlEmpleo, to
		/// choose between two rule sets.
		/// </summary>
		private DateTime cutoffDate = new DateTime(2020, 1, 1);

		internal static readonly string LineBreak = Environment.NewLine;

		public InvoiceValidator(XmlDocument xml, string connectionString)
		{
			string version = "";
			errors = "";
			// The null check comes first so InnerXml is never read on a null document.
			if (xml == null || xml.InnerXml.Length == 0 || string.IsNullOrEmpty(connectionString))
			{
				throw new Exception(StringPool.GetString(275385));
			}
			// The first attribute wins when both are present; catalogs is created only when the
			// second attribute is the one found.
			if (xml.DocumentElement.HasAttribute(StringPool.GetString(79523)))
			{
				version = xml.DocumentElement.Attributes[StringPool.GetString(79523)].Value;
			}
			else if (xml.DocumentElement.HasAttribute(StringPool.GetString(29256)))
			{
				version = xml.DocumentElement.Attributes[StringPool.GetString(29256)].Value;
				catalogs = new CfdiRepository(connectionString, Convert.ToDateTime(xml.DocumentElement.Attributes[StringPool.GetString(1619)].Value));
			}
			else
			{
				throw new Exception(StringPool.GetString(275490));
			}
			// A missing attribute makes the indexer return null and throw, and an unparseable
			// value makes Convert.ToDateTime throw.
			comprobanteDate = Convert.ToDateTime(xml.DocumentElement.Attributes[StringPool.GetString(1619)].Value);
			// The document is stored before InitializeNamespaces runs, because that method reads
			// document.NameTable.
			document = xml;
			// The version text must match one of two values exactly, or construction fails.
			if (version == StringPool.GetString(333125))
			{
				cfdiVersion = CfdiVersion.Standard;
			}
			else if (version == StringPool.GetString(16052))
			{
				cfdiVersion = CfdiVersion.Legacy;
			}
			else
			{
				throw new Exception(StringPool.GetString(186746));
			}
			InitializeNamespaces();
		}

		private void InitializeNamespaces()
		{
			// Every SelectNodes call passes this manager, so prefixed XPath queries resolve only
			// after these two prefix registrations.
			namespaceManager = new XmlNamespaceManager(document.NameTable);
			namespaceManager.AddNamespace(StringPool.GetString(13408), StringPool.GetString(13417));
			namespaceManager.AddNamespace(StringPool.GetString(14006), StringPool.GetString(14023));
		}

		public bool TryBuildReport(ref string report)
		{
			// Clearing first keeps repeated calls from piling up messages from earlier runs.
			errors = "";
			LoadNominaTotals();
			ValidateComprobanteAttributes();
			ValidateComprobanteEmisor();
			ValidateComprobanteReceptor();
			ValidateComprobanteConcepto();
			ValidateComprobanteImpuestos();
			ValidateNominas();
			// The ref parameter receives the full text even when it is empty.
			report = errors;
			return errors == "";
		}

		private void ValidateNominas()
		{
			XmlNodeList nominas = document.DocumentElement.SelectNodes(StringPool.GetString(333132), namespaceManager);
			int index = 0;
			// When no node matches, one message is recorded and none of the per-node checks run.
			if (nominas == null || nominas.Count == 0)
			{
				errors += string.Format(StringPool.GetString(333167), LineBreak);
				return;
			}
			foreach (XmlNode nomina in nominas)
			{
				// The payment date is read before any check, so a missing or bad attribute throws
				// instead of being reported.
				DateTime fechaPago = Convert.ToDateTime(nomina.Attributes[StringPool.GetString(333307)].Value);
				// The index is 1-based: the first node is passed as 1.
				index++;
				ValidateNominaTotals(nomina, index);
				ValidateNominaEmisor(nomina, index);
				ValidateNominaReceptor(nomina, index);
				// A count of exactly one is required, so zero or duplicate child nodes skip this
				// check without a message.
				if (nomina.SelectNodes(StringPool.GetString(333326), namespaceManager).Count == 1)
				{
					ValidatePercepciones(nomina, index);
				}
				if (nomina.SelectNodes(StringPool.GetString(333373), namespaceManager).Count == 1)
				{
					ValidateDeducciones(nomina, index);
				}
				if (nomina.SelectNodes(StringPool.GetString(333418), namespaceManager).Count >= 1)
				{
					foreach (XmlNode otroPago in nomina.SelectNodes(StringPool.GetString(333418), namespaceManager))
					{
						// A decimal read from the parent node is passed along as numDiasPagados
						// for the day-based limit.
						ValidateOtroPago(otroPago, fechaPago, Convert.ToDecimal(nomina.Attributes[StringPool.GetString(333497)].Value));
					}
				}
				if (nomina.SelectNodes(StringPool.GetString(333526), namespaceManager).Count >= 1)
				{
					foreach (XmlNode incapacidad in nomina.SelectNodes(StringPool.GetString(333526), namespaceManager))
					{
						ValidateIncapacidad(incapacidad);
					}
				}
			}
		}

		private void ValidateIncapacidad(XmlNode incapacidad)
		{
			// The catalog check uses Kind38, and a failure message quotes the rejected value.
			if (!catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind38, incapacidad.Attributes[StringPool.GetString(333617)].Value))
			{
				errors += FormatError(StringPool.GetString(333648), string.Format(StringPool.GetString(333661), incapacidad.Attributes[StringPool.GetString(333617)].Value));
			}
		}

		private void ValidateOtroPago(XmlNode otroPago, DateTime fechaPago, decimal numDiasPagados)
		{
			// An unknown type only skips the type-specific child checks; the amount checks below
			// still run.
			if (!catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind37, otroPago.Attributes[StringPool.GetString(333885)].Value))
			{
				errors += FormatError(StringPool.GetString(333910), string.Format(StringPool.GetString(333923), otroPago.Attributes[StringPool.GetString(333885)].Value));
			}
			else
			{
				string tipoOtroPago = otroPago.Attributes[StringPool.GetString(333885)].Value;
				if (tipoOtroPago == StringPool.GetString(334123))
				{
					// The element indexer returns the first child element with that name, or null
					// when there is none.
					if (otroPago[StringPool.GetString(334137)] == null)
					{
						errors += FormatError(StringPool.GetString(334204), string.Format(StringPool.GetString(334217), new object[0]));
					}
				}
				else if (tipoOtroPago == StringPool.GetString(334130))
				{
					if (otroPago[StringPool.GetString(334443)] == null)
					{
						errors += FormatError(StringPool.GetString(334494), string.Format(StringPool.GetString(334507), new object[0]));
					}
				}
			}

			// Before the cutoff, any amount of zero or less fails; from the cutoff on, one type is
			// held to its child's limit instead.
			if (comprobanteDate.Date < cutoffDate.Date)
			{
				if (Convert.ToDecimal(otroPago.Attributes[StringPool.GetString(82525)].Value) <= 0m)
				{
					errors += FormatError(StringPool.GetString(334717), string.Format(StringPool.GetString(334730), otroPago.Attributes[StringPool.GetString(82525)].Value));
				}
			}
			else
			{
				decimal importe = Convert.ToDecimal(otroPago.Attributes[StringPool.GetString(82525)].Value);
				if (otroPago.Attributes[StringPool.GetString(333885)].Value.ToString() == StringPool.GetString(334130))
				{
					XmlElement subsidioAlEmpleo = otroPago[StringPool.GetString(334443)];
					// With an amount of 500 and a child attribute of 400 this fails; a missing
					// child also fails, and a pool string stands in for the value in the message.
					if (subsidioAlEmpleo == null || importe > Convert.ToDecimal(subsidioAlEmpleo.Attributes[StringPool.GetString(334853)].Value))
					{
						string subsidioCausado = subsidioAlEmpleo != null
							? subsidioAlEmpleo.Attributes[StringPool.GetString(334853)].Value
							: StringPool.GetString(129821);
						errors += FormatError(StringPool.GetString(334884), string.Format(StringPool.GetString(334897), importe, subsidioCausado));
					}
				}
				else if (importe <= 0m)
				{
					errors += FormatError(StringPool.GetString(334717), string.Format(StringPool.GetString(335169), otroPago.Attributes[StringPool.GetString(333885)].Value, importe));
				}
			}

			// The nested checks run whenever the child exists, whatever the type value is.
			if (otroPago[StringPool.GetString(334443)] != null)
			{
				ValidateSubsidioAlEmpleo(otroPago[StringPool.GetString(334443)], Convert.ToDecimal(otroPago.Attributes[StringPool.GetString(82525)].Value), numDiasPagados);
			}
			if (otroPago[StringPool.GetString(334137)] != null)
			{
				ValidateCompensacionSaldosAFavor(otroPago[StringPool.GetString(334137)], fechaPago);
			}
		}

		private void ValidateCompensacionSaldosAFavor(XmlNode compensacion, DateTime fechaPago)
		{
			// The first attribute must be at least the second, so 100 against 150 records an
			// error.
			if (!(Convert.ToDecimal(compensacion.Attributes[StringPool.GetString(335383)].Value) >= Convert.ToDecimal(compensacion.Attributes[StringPool.GetString(335406)].Value)))
			{
				errors += FormatError(StringPool.GetString(335437), string.Format(StringPool.GetString(335450), compensacion.Attributes[StringPool.GetString(335383)].Value, compensacion.Attributes[StringPool.GetString(335406)].Value));
			}
			// A payment in month 12 of year Y accepts Y or Y−1, while a payment in any other month
			// accepts only Y−1.
			if (fechaPago.Month == 12)
			{
				if (Convert.ToDecimal(compensacion.Attributes[StringPool.GetString(335776)].Value) != fechaPago.Year
					&& Convert.ToDecimal(compensacion.Attributes[StringPool.GetString(335776)].Value) != fechaPago.Year - 1)
				{
					errors += FormatError(StringPool.GetString(335783), string.Format(StringPool.GetString(335796), compensacion.Attributes[StringPool.GetString(335776)].Value, fechaPago));
				}
			}
			else if (Convert.ToDecimal(compensacion.Attributes[StringPool.GetString(335776)].Value) != fechaPago.Year - 1)
			{
				errors += FormatError(StringPool.GetString(335783), string.Format(StringPool.GetString(335796), compensacion.Attributes[StringPool.GetString(335776)].Value, fechaPago));
			}
		}

		private void ValidateSubsidioAlEmpleo(XmlNode subsidioAlEmpleo, decimal importe, decimal numDiasPagados)
		{
			// Before the cutoff, the attribute must cover the amount; from the cutoff on, the
			// limit depends on the number of days.
			if (comprobanteDate.Date < cutoffDate.Date)
			{
				if (!(Convert.ToDecimal(subsidioAlEmpleo.Attributes[StringPool.GetString(334853)].Value) >= importe))
				{
					errors += FormatError(StringPool.GetString(336172), string.Format(StringPool.GetString(336185), subsidioAlEmpleo.Attributes[StringPool.GetString(334853)].Value, importe));
				}
			}
			else if (numDiasPagados <= 31m)
			{
				if (!(Convert.ToDecimal(subsidioAlEmpleo.Attributes[StringPool.GetString(334853)].Value) <= 407.02m))
				{
					errors += FormatError(StringPool.GetString(336172), string.Format(StringPool.GetString(336473), subsidioAlEmpleo.Attributes[StringPool.GetString(334853)].Value, numDiasPagados));
				}
			}
			else
			{
				// The cap grows with the day count: 40 days gives 13.39 × 40 = 535.60.
				decimal maximum = 13.39m * numDiasPagados;
				if (Convert.ToDecimal(subsidioAlEmpleo.Attributes[StringPool.GetString(334853)].Value) > maximum)
				{
					errors += FormatError(StringPool.GetString(336745), string.Format(StringPool.GetString(336758), subsidioAlEmpleo.Attributes[StringPool.GetString(334853)].Value, maximum, numDiasPagados));
				}
			}
		}
	}
}
