using System;

namespace App.Validation
{
	/// <summary>
	/// A class that validates CFDI against a set a business rules and dynamically generates a report
	/// </summary>
	internal sealed partial class XmlRuleValidator
	{
		private void AppendRangeError(string vt, string allowableNewlineValue, string msg, string icon, string cls)
		{
			if (string.IsNullOrEmpty(msg)) return;
			
			if (vt != StringPool.GetString(130227) && !string.IsNullOrEmpty(msg))
				messages += FormatLine(icon, string.Format(cls + StringPool.GetString(185354), vt));
			
			if (vt == StringPool.GetString(130227) && (string.IsNullOrEmpty(msg) || ! rules.ExistsColonia(msg, allowableNewlineValue)))
				messages += FormatLine(icon, string.Format(cls + StringPool.GetString(185504), msg, allowableNewlineValue));
		}
		
		private void AppendMinimumError(string vt, string allowableNewlineValue, string msg, string icon, string cls)
		{
			if (vt != StringPool.GetString(130227)) return;
			if (!string.IsNullOrEmpty(msg) && !rules.ExistsLocalidad(msg, allowableNewlineValue))
				messages += FormatLine(icon, string.Format(cls + StringPool.GetString(185822), msg, allowableNewlineValue));
		}

		private void AppendMaximumError(string vt, string allowableNewlineValue, string msg, string icon, string cls)
		{
			if (string.IsNullOrEmpty(msg)) return;
			
			if (vt != StringPool.GetString(130227))
				return;
			if (!string.IsNullOrEmpty(msg) && !rules.ExistsMunicipio(msg, allowableNewlineValue))
				messages += FormatLine(icon, string.Format(cls + StringPool.GetString(186071), msg, allowableNewlineValue));
		}
		
		private void AppendComparisonError(string vt, string msg, string icon, string cls)
		{
			if (vt == StringPool.GetString(130227) || vt == StringPool.GetString(186198) || vt == StringPool.GetString(186205)) {
				if (!rules.ExistsEstadoDePais(msg, vt))
					messages += FormatLine(icon, string.Format(cls + StringPool.GetString(231390), vt, msg));
				return;
			}
			if (string.IsNullOrEmpty(msg))
				messages += FormatLine(icon, string.Format(cls + StringPool.GetString(186311), ""));
		}

		private void AppendListError(string vt, string nodeName, string nodeOrigVal, string nodeName2, string nodeOrigVal2, string icon, string cls)
		{
			if (vt != StringPool.GetString(130227)) {
				if (string.IsNullOrEmpty(nodeName))
					messages += FormatLine(icon, string.Format(cls + StringPool.GetString(186389), vt));
				return;
			}
			if (rules.ExistsCodigoPostal(nodeName, nodeOrigVal, nodeName2, nodeOrigVal2))
				return;
			messages += FormatLine(icon, string.Format(cls + StringPool.GetString(186490), nodeName, nodeOrigVal, (nodeName2 == null? StringPool.GetString(186630): nodeName2), (nodeOrigVal2 == null? StringPool.GetString(186630): nodeOrigVal2)));
		}
		
		private void ReadSchemaFlags()
		{
			var organizacion = document.DocumentElement.SelectSingleNode(StringPool.GetString(186860), namespaceManager);
			Key = document.DocumentElement.Attributes[StringPool.GetString(15523)].Value;
			if (organizacion != null) {
				HasHeader = organizacion.SelectSingleNode(StringPool.GetString(231489), namespaceManager) != null;
				IsStrict = organizacion.SelectSingleNode(StringPool.GetString(231596), namespaceManager) != null;
				SkipEmpty = organizacion.SelectSingleNode(StringPool.GetString(231717), namespaceManager) != null;
				AllowExtra = organizacion.SelectSingleNode(StringPool.GetString(231832), namespaceManager) != null;
			}
		}

		/// <summary>
		/// Function to do deep validation tests to the CFD
		/// </summary>
		private void RunAllChecks()
		{
			CheckValueRules();
			CheckPatternRules();
			ValidateNodes();
		}
		
		private void CheckValueRules()
		{
			string formaPago = document.DocumentElement.Attributes[StringPool.GetString(66841)].Value;
			decimal descuento = Convert.ToDecimal(document.DocumentElement.Attributes[StringPool.GetString(77441)].Value);
			
			if (document.DocumentElement.Attributes[StringPool.GetString(29256)].Value != StringPool.GetString(16052))
				messages += FormatLine(StringPool.GetString(119438), string.Format(StringPool.GetString(119449), document.DocumentElement.Attributes[StringPool.GetString(29256)].Value));
			
			if (Key == StringPool.GetString(18910)) {
				if (Convert.ToDecimal(document.DocumentElement.Attributes[StringPool.GetString(82198)].Value) != 0.0m)
					messages += FormatLine(StringPool.GetString(119600), string.Format(StringPool.GetString(231941), document.DocumentElement.Attributes[StringPool.GetString(82198)].Value));
				
				if (formaPago != StringPool.GetString(119879))
					messages += FormatLine(StringPool.GetString(119886), string.Format(StringPool.GetString(232341), formaPago));
				
				if (descuento != 0.00m)
					messages += FormatLine(StringPool.GetString(120039), string.Format(StringPool.GetString(232647), descuento));
			}
			else if (Key == StringPool.GetString(119597)) {
				if (formaPago == StringPool.GetString(119879))
					messages += FormatLine(StringPool.GetString(120312), string.Format(StringPool.GetString(232963), formaPago));
			}
			else {
				messages += FormatLine(StringPool.GetString(119600), string.Format(StringPool.GetString(233251), Key));
			}
		}
		
		private void CheckPatternRules()
		{
			var emisor = document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager);
			string rfcEmisor = document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value;
			if (Key == StringPool.GetString(18910)) {
				if (emisor.Attributes[StringPool.GetString(77394)].Value != rfcEmisor )
					messages += FormatLine(StringPool.GetString(120953), string.Format(StringPool.GetString(233579), emisor.Attributes[StringPool.GetString(77394)].Value, rfcEmisor));
				if (emisor.Attributes[StringPool.GetString(82809)].Value != StringPool.GetString(122133))
					messages += FormatLine(StringPool.GetString(122593), string.Format(StringPool.GetString(233977), emisor.Attributes[StringPool.GetString(82809)].Value));
			}
			else if (Key != StringPool.GetString(119597)) {
				messages += FormatLine(StringPool.GetString(190539), string.Format(StringPool.GetString(234335), Key));
			}
		}
	}
}
