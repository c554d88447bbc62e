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
		private enum ValidationMode
		{
			Standard,
			Legacy
		}

		private void ValidateSettings()
		{
			List<string> list = new List<string>();
			list.Add(StringPool.GetString(367812));
			list.Add(StringPool.GetString(367843));
			list.Add(StringPool.GetString(367864));
			list.Add(StringPool.GetString(367899));
			list.Add(StringPool.GetString(367940));
			list.Add(StringPool.GetString(367981));
			List<string> list2 = list;
			string title = null;
			string currency = null;
			string countryOfOrigin = null;
			string symbol = document.DocumentElement.HasAttribute(StringPool.GetString(66841)) ? document.DocumentElement.Attributes[StringPool.GetString(66841)].Value : null;
			string privilege = null;
			decimal amount = 0m;
			decimal? incomeTax = null;
			decimal vat = 0m;
			string totalString = "";
			string amountInWritten = null;
			string symbol2 = null;
			switch (mode)
			{
			case ValidationMode.Standard:
				totalString = document.DocumentElement.Attributes[StringPool.GetString(291652)].Value;
				title = document.DocumentElement.Attributes[StringPool.GetString(276197)].Value;
				currency = document.DocumentElement.Attributes[StringPool.GetString(368022)].Value;
				countryOfOrigin = document.DocumentElement.Attributes[StringPool.GetString(368047)].Value;
				privilege = (document.DocumentElement.HasAttribute(StringPool.GetString(62084)) ? document.DocumentElement.Attributes[StringPool.GetString(62084)].Value : null);
				amount = Convert.ToDecimal(document.DocumentElement.Attributes[StringPool.GetString(329017)].Value, CultureInfo.InvariantCulture);
				incomeTax = ((!document.DocumentElement.HasAttribute(StringPool.GetString(276269))) ? default(decimal?) : new decimal?(Convert.ToDecimal(document.DocumentElement.Attributes[StringPool.GetString(276269)].Value, CultureInfo.InvariantCulture)));
				vat = Convert.ToDecimal(document.DocumentElement.Attributes[StringPool.GetString(329034)].Value, CultureInfo.InvariantCulture);
				amountInWritten = document.DocumentElement.Attributes[StringPool.GetString(82255)].Value;
				symbol2 = document.DocumentElement.Attributes[StringPool.GetString(368074)].Value;
				break;
			case ValidationMode.Legacy:
				totalString = document.DocumentElement.Attributes[StringPool.GetString(15523)].Value;
				if (document.DocumentElement.HasAttribute(StringPool.GetString(82234)))
				{
					currency = document.DocumentElement.Attributes[StringPool.GetString(82234)].Value;
				}
				break;
			}
			string legacySymbol = (document.DocumentElement.HasAttribute(StringPool.GetString(82117)) ? document.DocumentElement.Attributes[StringPool.GetString(82117)].Value : null);
			switch (mode)
			{
			case ValidationMode.Standard:
				if (!StringValidators.IsFechaCfdi(title))
				{
					errors += FormatError(StringPool.GetString(368097), string.Format(StringPool.GetString(329277), StringPool.GetString(368110), title));
				}
				if (!currency.Equals(StringPool.GetString(368308)))
				{
					errors += FormatError(StringPool.GetString(368313), string.Format(StringPool.GetString(368326), currency));
				}
				if (!StringValidators.IsNoCertificado(countryOfOrigin))
				{
					errors += FormatError(StringPool.GetString(368437), string.Format(StringPool.GetString(368450), countryOfOrigin, StringPool.GetString(368594)));
				}
				if (privilege != null && privilege != StringPool.GetString(152653))
				{
					errors += FormatError(StringPool.GetString(368613), string.Format(StringPool.GetString(368626), privilege));
				}
				if (amount != BaseValue + Adjustment)
				{
					errors += FormatError(StringPool.GetString(368735), string.Format(StringPool.GetString(368748), amount, BaseValue + Adjustment));
				}
				if (incomeTax != OptionalLimit)
				{
					errors += FormatError(StringPool.GetString(369000), string.Format(StringPool.GetString(369013), incomeTax, OptionalLimit));
				}
				if (StringValidators.IsTotal(vat.ToString()))
				{
					if (vat != BaseValue + Adjustment - (OptionalLimit ?? 0m))
					{
						errors = errors + FormatError(StringPool.GetString(369161), string.Format(StringPool.GetString(369174), vat, BaseValue + Adjustment - (OptionalLimit ?? 0m)));
					}
				}
				else
				{
					errors += FormatError(StringPool.GetString(369478), string.Format(StringPool.GetString(369491), vat, StringPool.GetString(369614)));
				}
				if (totalString != StringPool.GetString(330909))
				{
					errors += FormatError(StringPool.GetString(369665), string.Format(StringPool.GetString(369678), totalString));
				}
				if (!StringValidators.IsCodigoPostal(amountInWritten))
				{
					errors += FormatError(StringPool.GetString(369808), string.Format(StringPool.GetString(369821), StringPool.GetString(370011), amountInWritten));
				}
				if (symbol2 != StringPool.GetString(370028))
				{
					errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(370073), symbol2));
				}
				foreach (string current in list2)
				{
					if (!document.DocumentElement.HasAttribute(current))
					{
						errors += FormatError(StringPool.GetString(370239), string.Format(StringPool.GetString(364833), current));
					}
				}
				break;
			case ValidationMode.Legacy:
				if (legacySymbol != StringPool.GetString(273121))
				{
					errors += FormatError(StringPool.GetString(370252), string.Format(StringPool.GetString(370265), legacySymbol));
				}
				if (totalString != StringPool.GetString(237471))
				{
					errors += FormatError(StringPool.GetString(370366), string.Format(StringPool.GetString(370379), totalString));
				}
				if (currency == null || !currency.Equals(StringPool.GetString(272756)))
				{
					errors = errors + FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(370521), currency ?? StringPool.GetString(186630)));
				}
				break;
			}
			if (symbol == null || !symbol.Equals(StringPool.GetString(268407)))
			{
				errors = errors + FormatError((mode == ValidationMode.Standard) ? StringPool.GetString(370688) : StringPool.GetString(370675), string.Format(StringPool.GetString(370701), symbol ?? StringPool.GetString(186630)));
			}
		}

		private void LoadXPathValues()
		{
			XDocument xDocument = XDocument.Load(new XmlNodeReader(document));
			object obj = xDocument.XPathEvaluate(StringPool.GetString(370802), namespaceManager);
			this.BaseValue = ((obj == null) ? 0m : Convert.ToDecimal(obj));
			this.OptionalLimit = default(decimal?);
			obj = xDocument.XPathEvaluate(StringPool.GetString(370952), namespaceManager);
			if (obj != null && Convert.ToInt16(obj) > 0)
			{
				obj = xDocument.XPathEvaluate(StringPool.GetString(371106), namespaceManager);
				this.OptionalLimit = ((obj == null) ? default(decimal?) : new decimal?(Convert.ToDecimal(obj)));
			}
			obj = xDocument.XPathEvaluate(StringPool.GetString(371254), namespaceManager);
			this.Adjustment = ((obj == null) ? 0m : Convert.ToDecimal(obj));
		}

		private string FormatError(string title, string message)
		{
			return string.Format(StringPool.GetString(91639), title, message, InvoiceValidator.LineBreak);
		}
	}
}
