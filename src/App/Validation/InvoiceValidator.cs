using System;
using System.Xml;

namespace App.Validation
{
	internal sealed partial class InvoiceValidator
	{
		private XmlDocument document;
		private ValidationMode mode;
		private XmlNamespaceManager namespaceManager;
		private decimal sumaTotalPercepciones;
		private decimal sumaTotalOtrosPagos;
		private CfdiRepository catalogs;
		private DateTime comprobanteDate;
		private decimal? sumaTotalDeducciones = null;
		private string errors = "";
		private DateTime cutoffDate = new DateTime(2020, 1, 1);

		internal static readonly string LineBreak = Environment.NewLine;

		public InvoiceValidator(XmlDocument xml, string rulesSource)
		{
			string version = "";
			errors = "";
			if (xml == null || xml.InnerXml.Length == 0 || string.IsNullOrEmpty(rulesSource))
			{
				throw new Exception(StringPool.GetString(275385));
			}
			if (xml.DocumentElement.HasAttribute(StringPool.GetString(79523)))
			{
				version = xml.DocumentElement.Attributes[StringPool.GetString(79523)].Value;
			}
			else if (xml.DocumentElement.HasAttribute(StringPool.GetString(29256)))
			{
				version = xml.DocumentElement.Attributes[StringPool.GetString(29256)].Value;
				catalogs = new CfdiRepository(rulesSource, Convert.ToDateTime(xml.DocumentElement.Attributes[StringPool.GetString(1619)].Value));
			}
			else
			{
				throw new Exception(StringPool.GetString(275490));
			}
			comprobanteDate = Convert.ToDateTime(xml.DocumentElement.Attributes[StringPool.GetString(1619)].Value);
			document = xml;
			if (version == StringPool.GetString(333125))
			{
				mode = ValidationMode.Standard;
			}
			else if (version == StringPool.GetString(16052))
			{
				mode = ValidationMode.Legacy;
			}
			else
			{
				throw new Exception(StringPool.GetString(186746));
			}
			InitializeNamespaces();
		}

		private void InitializeNamespaces()
		{
			namespaceManager = new XmlNamespaceManager(document.NameTable);
			namespaceManager.AddNamespace(StringPool.GetString(13408), StringPool.GetString(13417));
			namespaceManager.AddNamespace(StringPool.GetString(14006), StringPool.GetString(14023));
		}

		public bool TryBuildReport(ref string report)
		{
			errors = "";
			LoadNominaTotals();
			ValidateComprobanteAttributes();
			ValidateComprobanteEmisor();
			ValidateComprobanteReceptor();
			ValidateComprobanteConcepto();
			ValidateComprobanteImpuestos();
			ValidateNominas();
			report = errors;
			return errors == "";
		}

		private void ValidateNominas()
		{
			XmlNodeList records = document.DocumentElement.SelectNodes(StringPool.GetString(333132), namespaceManager);
			int index = 0;
			if (records == null || records.Count == 0)
			{
				errors += string.Format(StringPool.GetString(333167), LineBreak);
				return;
			}
			foreach (XmlNode record in records)
			{
				DateTime recordDate = Convert.ToDateTime(record.Attributes[StringPool.GetString(333307)].Value);
				index++;
				ValidateNominaTotals(record, index);
				ValidateNominaEmisor(record, index);
				ValidateNominaReceptor(record, index);
				if (record.SelectNodes(StringPool.GetString(333326), namespaceManager).Count == 1)
				{
					ValidatePercepciones(record, index);
				}
				if (record.SelectNodes(StringPool.GetString(333373), namespaceManager).Count == 1)
				{
					ValidateDeducciones(record, index);
				}
				if (record.SelectNodes(StringPool.GetString(333418), namespaceManager).Count >= 1)
				{
					foreach (XmlNode item in record.SelectNodes(StringPool.GetString(333418), namespaceManager))
					{
						ValidateOtroPago(item, recordDate, Convert.ToDecimal(record.Attributes[StringPool.GetString(333497)].Value));
					}
				}
				if (record.SelectNodes(StringPool.GetString(333526), namespaceManager).Count >= 1)
				{
					foreach (XmlNode identity in record.SelectNodes(StringPool.GetString(333526), namespaceManager))
					{
						ValidateIncapacidad(identity);
					}
				}
			}
		}

		private void ValidateIncapacidad(XmlNode node)
		{
			if (!catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind38, node.Attributes[StringPool.GetString(333617)].Value))
			{
				errors += FormatError(StringPool.GetString(333648), string.Format(StringPool.GetString(333661), node.Attributes[StringPool.GetString(333617)].Value));
			}
		}

		private void ValidateOtroPago(XmlNode node, DateTime recordDate, decimal days)
		{
			if (!catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind37, node.Attributes[StringPool.GetString(333885)].Value))
			{
				errors += FormatError(StringPool.GetString(333910), string.Format(StringPool.GetString(333923), node.Attributes[StringPool.GetString(333885)].Value));
			}
			else
			{
				string kind = node.Attributes[StringPool.GetString(333885)].Value;
				if (kind == StringPool.GetString(334123))
				{
					if (node[StringPool.GetString(334137)] == null)
					{
						errors += FormatError(StringPool.GetString(334204), string.Format(StringPool.GetString(334217), new object[0]));
					}
				}
				else if (kind == StringPool.GetString(334130))
				{
					if (node[StringPool.GetString(334443)] == null)
					{
						errors += FormatError(StringPool.GetString(334494), string.Format(StringPool.GetString(334507), new object[0]));
					}
				}
			}

			if (comprobanteDate.Date < cutoffDate.Date)
			{
				if (Convert.ToDecimal(node.Attributes[StringPool.GetString(82525)].Value) <= 0m)
				{
					errors += FormatError(StringPool.GetString(334717), string.Format(StringPool.GetString(334730), node.Attributes[StringPool.GetString(82525)].Value));
				}
			}
			else
			{
				decimal amount = Convert.ToDecimal(node.Attributes[StringPool.GetString(82525)].Value);
				if (node.Attributes[StringPool.GetString(333885)].Value.ToString() == StringPool.GetString(334130))
				{
					XmlElement detail = node[StringPool.GetString(334443)];
					if (detail == null || amount > Convert.ToDecimal(detail.Attributes[StringPool.GetString(334853)].Value))
					{
						string limit = detail != null
							? detail.Attributes[StringPool.GetString(334853)].Value
							: StringPool.GetString(129821);
						errors += FormatError(StringPool.GetString(334884), string.Format(StringPool.GetString(334897), amount, limit));
					}
				}
				else if (amount <= 0m)
				{
					errors += FormatError(StringPool.GetString(334717), string.Format(StringPool.GetString(335169), node.Attributes[StringPool.GetString(333885)].Value, amount));
				}
			}

			if (node[StringPool.GetString(334443)] != null)
			{
				ValidateSubsidioAlEmpleo(node[StringPool.GetString(334443)], Convert.ToDecimal(node.Attributes[StringPool.GetString(82525)].Value), days);
			}
			if (node[StringPool.GetString(334137)] != null)
			{
				ValidateCompensacionSaldosAFavor(node[StringPool.GetString(334137)], recordDate);
			}
		}

		private void ValidateCompensacionSaldosAFavor(XmlNode node, DateTime recordDate)
		{
			if (!(Convert.ToDecimal(node.Attributes[StringPool.GetString(335383)].Value) >= Convert.ToDecimal(node.Attributes[StringPool.GetString(335406)].Value)))
			{
				errors += FormatError(StringPool.GetString(335437), string.Format(StringPool.GetString(335450), node.Attributes[StringPool.GetString(335383)].Value, node.Attributes[StringPool.GetString(335406)].Value));
			}
			if (recordDate.Month == 12)
			{
				if (Convert.ToDecimal(node.Attributes[StringPool.GetString(335776)].Value) != recordDate.Year
					&& Convert.ToDecimal(node.Attributes[StringPool.GetString(335776)].Value) != recordDate.Year - 1)
				{
					errors += FormatError(StringPool.GetString(335783), string.Format(StringPool.GetString(335796), node.Attributes[StringPool.GetString(335776)].Value, recordDate));
				}
			}
			else if (Convert.ToDecimal(node.Attributes[StringPool.GetString(335776)].Value) != recordDate.Year - 1)
			{
				errors += FormatError(StringPool.GetString(335783), string.Format(StringPool.GetString(335796), node.Attributes[StringPool.GetString(335776)].Value, recordDate));
			}
		}

		private void ValidateSubsidioAlEmpleo(XmlNode node, decimal amount, decimal days)
		{
			if (comprobanteDate.Date < cutoffDate.Date)
			{
				if (!(Convert.ToDecimal(node.Attributes[StringPool.GetString(334853)].Value) >= amount))
				{
					errors += FormatError(StringPool.GetString(336172), string.Format(StringPool.GetString(336185), node.Attributes[StringPool.GetString(334853)].Value, amount));
				}
			}
			else if (days <= 31m)
			{
				if (!(Convert.ToDecimal(node.Attributes[StringPool.GetString(334853)].Value) <= 407.02m))
				{
					errors += FormatError(StringPool.GetString(336172), string.Format(StringPool.GetString(336473), node.Attributes[StringPool.GetString(334853)].Value, days));
				}
			}
			else
			{
				decimal maximum = 13.39m * days;
				if (Convert.ToDecimal(node.Attributes[StringPool.GetString(334853)].Value) > maximum)
				{
					errors += FormatError(StringPool.GetString(336745), string.Format(StringPool.GetString(336758), node.Attributes[StringPool.GetString(334853)].Value, maximum, days));
				}
			}
		}
	}
}
