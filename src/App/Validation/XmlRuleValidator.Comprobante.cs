/*
 * Checks address fields and header attributes of the loaded XML document and records each broken
 * rule as a line appended to the shared messages string through FormatLine, so checking continues
 * after a failure. The address checks compare the country against pooled constants and call
 * repository lookups only for the matching country values; other countries get only presence
 * checks. ReadTransportFlags sets tipoDeComprobante, which CheckComprobanteAttributes and
 * CheckReceptor branch on, so it must run before ValidateComprobante.
 */
using System;

namespace App.Validation
{
	/// <summary>
	/// A class that validates CFDI against a set a business rules and dynamically generates a report
	/// </summary>
	internal sealed partial class XmlRuleValidator
	{
		/// <summary>
		/// An empty colonia is accepted. For the country matching pooled value 130227, the colonia
		/// must exist in the repository for the given postal code. For any other country, a
		/// non-empty colonia is itself reported.
		/// </summary>
		private void CheckColonia(string pais, string codigoPostal, string colonia, string code, string message)
		{
			if (string.IsNullOrEmpty(colonia)) return;
			
			if (pais != StringPool.GetString(130227) && !string.IsNullOrEmpty(colonia))
				messages += FormatLine(code, string.Format(message + StringPool.GetString(185354), pais));
			
			if (pais == StringPool.GetString(130227) && (string.IsNullOrEmpty(colonia) || ! repository.ExistsColonia(colonia, codigoPostal)))
				messages += FormatLine(code, string.Format(message + StringPool.GetString(185504), colonia, codigoPostal));
		}
		
		/// <summary>
		/// Runs only for the 130227 country. An empty localidad passes, and a non-empty one must be
		/// known to the repository for the given estado.
		/// </summary>
		private void CheckLocalidad(string pais, string estado, string localidad, string code, string message)
		{
			if (pais != StringPool.GetString(130227)) return;
			if (!string.IsNullOrEmpty(localidad) && !repository.ExistsLocalidad(localidad, estado))
				messages += FormatLine(code, string.Format(message + StringPool.GetString(185822), localidad, estado));
		}

		/// <summary>
		/// An empty municipio passes. Otherwise it is looked up against the estado, but only for
		/// the 130227 country.
		/// </summary>
		private void CheckMunicipio(string pais, string estado, string municipio, string code, string message)
		{
			if (string.IsNullOrEmpty(municipio)) return;
			
			if (pais != StringPool.GetString(130227))
				return;
			if (!string.IsNullOrEmpty(municipio) && !repository.ExistsMunicipio(municipio, estado))
				messages += FormatLine(code, string.Format(message + StringPool.GetString(186071), municipio, estado));
		}
		
		/// <summary>
		/// For the three listed countries, the estado is passed to the repository as given, even if
		/// empty, and must belong to that country. Any other country only needs a non-empty estado.
		/// </summary>
		private void CheckEstado(string pais, string estado, string code, string message)
		{
			if (pais == StringPool.GetString(130227) || pais == StringPool.GetString(186198) || pais == StringPool.GetString(186205)) {
				if (!repository.ExistsEstadoDePais(estado, pais))
					messages += FormatLine(code, string.Format(message + StringPool.GetString(231390), pais, estado));
				return;
			}
			if (string.IsNullOrEmpty(estado))
				messages += FormatLine(code, string.Format(message + StringPool.GetString(186311), ""));
		}

		/// <summary>
		/// Outside the 130227 country, only a missing postal code is reported. Inside it, the
		/// repository must accept the postal code together with estado, municipio and localidad,
		/// and a null municipio or localidad is shown in the message as pooled placeholder text.
		/// </summary>
		private void CheckCodigoPostal(string pais, string codigoPostal, string estado, string municipio, string localidad, string code, string message)
		{
			if (pais != StringPool.GetString(130227)) {
				if (string.IsNullOrEmpty(codigoPostal))
					messages += FormatLine(code, string.Format(message + StringPool.GetString(186389), pais));
				return;
			}
			if (repository.ExistsCodigoPostal(codigoPostal, estado, municipio, localidad))
				return;
			messages += FormatLine(code, string.Format(message + StringPool.GetString(186490), codigoPostal, estado, (municipio == null? StringPool.GetString(186630): municipio), (localidad == null? StringPool.GetString(186630): localidad)));
		}
		
		private void ReadTransportFlags()
		{
			var cartaPorte = document.DocumentElement.SelectSingleNode(StringPool.GetString(186860), namespaceManager);
			// A missing attribute makes the indexer return null, so reading Value throws
			// NullReferenceException.
			tipoDeComprobante = document.DocumentElement.Attributes[StringPool.GetString(15523)].Value;
			// The transport flags are assigned only when the carta porte node is found; otherwise
			// they keep whatever values they already had.
			if (cartaPorte != null) {
				hasAutotransporte = cartaPorte.SelectSingleNode(StringPool.GetString(231489), namespaceManager) != null;
				hasTransporteFerroviario = cartaPorte.SelectSingleNode(StringPool.GetString(231596), namespaceManager) != null;
				hasTransporteMaritimo = cartaPorte.SelectSingleNode(StringPool.GetString(231717), namespaceManager) != null;
				hasTransporteAereo = cartaPorte.SelectSingleNode(StringPool.GetString(231832), namespaceManager) != null;
			}
		}

		/// <summary>
		/// Function to do deep validation tests to the CFD
		/// </summary>
		private void ValidateComprobante()
		{
			// All three append to messages, so lines appear in the report in this call order.
			CheckComprobanteAttributes();
			CheckReceptor();
			ValidateConceptos();
		}
		
		private void CheckComprobanteAttributes()
		{
			string moneda = document.DocumentElement.Attributes[StringPool.GetString(66841)].Value;
			// Convert.ToDecimal uses the current culture and throws FormatException on non-numeric
			// text.
			decimal total = Convert.ToDecimal(document.DocumentElement.Attributes[StringPool.GetString(77441)].Value);
			
			if (document.DocumentElement.Attributes[StringPool.GetString(29256)].Value != StringPool.GetString(16052))
				messages += FormatLine(StringPool.GetString(119438), string.Format(StringPool.GetString(119449), document.DocumentElement.Attributes[StringPool.GetString(29256)].Value));
			
			// For this type, attribute 82198 and the total must both be zero and the currency must
			// equal the pooled value. Decimal equality ignores scale, so "0.00" passes while "1.5"
			// adds a line.
			if (tipoDeComprobante == StringPool.GetString(18910)) {
				if (Convert.ToDecimal(document.DocumentElement.Attributes[StringPool.GetString(82198)].Value) != 0.0m)
					messages += FormatLine(StringPool.GetString(119600), string.Format(StringPool.GetString(231941), document.DocumentElement.Attributes[StringPool.GetString(82198)].Value));
				
				if (moneda != StringPool.GetString(119879))
					messages += FormatLine(StringPool.GetString(119886), string.Format(StringPool.GetString(232341), moneda));
				
				if (total != 0.00m)
					messages += FormatLine(StringPool.GetString(120039), string.Format(StringPool.GetString(232647), total));
			}
			else if (tipoDeComprobante == StringPool.GetString(119597)) {
				// For the other accepted type, that same currency is the one that gets rejected.
				if (moneda == StringPool.GetString(119879))
					messages += FormatLine(StringPool.GetString(120312), string.Format(StringPool.GetString(232963), moneda));
			}
			else {
				messages += FormatLine(StringPool.GetString(119600), string.Format(StringPool.GetString(233251), tipoDeComprobante));
			}
		}
		
		private void CheckReceptor()
		{
			var receptor = document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager);
			// The emisor node is assumed present; if it is missing, SelectSingleNode returns null
			// and this line throws.
			string rfcEmisor = document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value;
			// Receptor rules apply only to the first type: its RFC attribute must match the
			// emisor's and attribute 82809 must equal a pooled value. The second type has no
			// receptor rules, and every other type is reported.
			if (tipoDeComprobante == StringPool.GetString(18910)) {
				if (receptor.Attributes[StringPool.GetString(77394)].Value != rfcEmisor )
					messages += FormatLine(StringPool.GetString(120953), string.Format(StringPool.GetString(233579), receptor.Attributes[StringPool.GetString(77394)].Value, rfcEmisor));
				if (receptor.Attributes[StringPool.GetString(82809)].Value != StringPool.GetString(122133))
					messages += FormatLine(StringPool.GetString(122593), string.Format(StringPool.GetString(233977), receptor.Attributes[StringPool.GetString(82809)].Value));
			}
			else if (tipoDeComprobante != StringPool.GetString(119597)) {
				messages += FormatLine(StringPool.GetString(190539), string.Format(StringPool.GetString(234335), tipoDeComprobante));
			}
		}
	}
}
