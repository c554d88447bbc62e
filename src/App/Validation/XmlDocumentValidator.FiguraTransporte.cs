/*
 * Checks the figuraTransporte element under the node selected as cartaPorte and adds one formatted
 * line to the shared errors string for each rule it breaks, carrying on after each error instead
 * of stopping. ValidateFiguraTransporte reads two fields set elsewhere in the class,
 * hasAutotransporteFederal and tipoDeComprobante, to decide which child elements must or must not
 * appear. It also compares RFC attributes on child nodes with the issuer's RFC, then passes each
 * operador, propietario, arrendatario and notificado node to its own validator.
 */
using System.Xml;
namespace App.Validation
{
	internal sealed partial class XmlDocumentValidator
	{
		
		// Methods
		private void ValidateFiguraTransporte()
		{
			System.Xml.XmlNode cartaPorte = this.document.DocumentElement.SelectSingleNode(StringPool.GetString(118891), this.namespaceManager);
			
			// If this child element is absent, the method returns before any rule below runs, so
			// such a document adds no errors here.
			if (cartaPorte[StringPool.GetString(162853)] == null)
			{
				return;
			}
			
			System.Xml.XmlElement figuraTransporte = cartaPorte[StringPool.GetString(162853)];
			
			// The same child element is required when hasAutotransporteFederal is true and not
			// allowed when it is false, and each case adds its own message.
			if (this.hasAutotransporteFederal == true)
			{
				if (figuraTransporte[StringPool.GetString(162908)] == null)
				{
					this.errors = this.errors + FormatLine(StringPool.GetString(162951), string.Format(StringPool.GetString(162962), ""));
				}
			}
			
			if (this.hasAutotransporteFederal == false)
			{
				if (figuraTransporte[StringPool.GetString(162908)] != null)
				{
					this.errors = this.errors + FormatLine(StringPool.GetString(162951), string.Format(StringPool.GetString(163236), ""));
				}
			}
			
			// Operador nodes are validated only when their parent element exists.
			if (figuraTransporte[StringPool.GetString(162908)] != null)
			{
				foreach (System.Xml.XmlNode operador in figuraTransporte.SelectNodes(StringPool.GetString(163516), this.namespaceManager))
				{
					this.ValidateOperador(operador);
				}
			}
			
			// Only for this one tipoDeComprobante are the propietario nodes compared with the
			// issuer's RFC. For any other type, the element merely being present adds an error.
			if (this.tipoDeComprobante == StringPool.GetString(119597))
			{
				if (figuraTransporte[StringPool.GetString(163603)] != null)
				{
					// emisorRfc is read once before the loop. The comparison below is exact,
					// case-sensitive string equality, so an RFC that differs only in letter case
					// does not match.
					string emisorRfc = this.document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), this.namespaceManager).Attributes[StringPool.GetString(77394)].Value;
					
					foreach (System.Xml.XmlNode propietario in figuraTransporte.SelectNodes(StringPool.GetString(163648), this.namespaceManager))
					{
						// A node without the RFC attribute is skipped here without an error.
						if (propietario.Attributes[StringPool.GetString(163697)] != null)
						{
							if (emisorRfc == propietario.Attributes[StringPool.GetString(163697)].Value)
							{
								this.errors = this.errors + FormatLine(StringPool.GetString(163726), string.Format(StringPool.GetString(163737), emisorRfc, propietario.Attributes[StringPool.GetString(163697)].Value));
							}
						}
					}
				}
			}
			else
			{
				if (figuraTransporte[StringPool.GetString(163603)] != null)
				{
					this.errors = this.errors + FormatLine(StringPool.GetString(163726), string.Format(StringPool.GetString(164027), ""));
				}
			}
			
			// This loop runs whichever branch was taken above, so each propietario is still
			// validated even after an error was added for it.
			foreach (System.Xml.XmlNode propietario in figuraTransporte.SelectNodes(StringPool.GetString(163648), this.namespaceManager))
			{
				this.ValidatePropietario(propietario);
			}
			
			// This block follows the propietario block above, applied to arrendatario nodes and
			// their own attribute and messages.
			if (this.tipoDeComprobante == StringPool.GetString(119597))
			{
				if (figuraTransporte[StringPool.GetString(164341)] != null)
				{
					string emisorRfc = this.document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), this.namespaceManager).Attributes[StringPool.GetString(77394)].Value;
					
					foreach (System.Xml.XmlNode arrendatario in figuraTransporte.SelectNodes(StringPool.GetString(164388), this.namespaceManager))
					{
						if (arrendatario.Attributes[StringPool.GetString(164439)] != null)
						{
							if (emisorRfc == arrendatario.Attributes[StringPool.GetString(164439)].Value)
							{
								this.errors = this.errors + FormatLine(StringPool.GetString(164470), string.Format(StringPool.GetString(164481), emisorRfc, arrendatario.Attributes[StringPool.GetString(164439)].Value));
							}
						}
					}
				}
			}
			else
			{
				if (figuraTransporte[StringPool.GetString(164341)] != null)
				{
					this.errors = this.errors + FormatLine(StringPool.GetString(164470), string.Format(StringPool.GetString(164779), ""));
				}
			}
			
			foreach (System.Xml.XmlNode arrendatario in figuraTransporte.SelectNodes(StringPool.GetString(164388), this.namespaceManager))
			{
				this.ValidateArrendatario(arrendatario);
			}
			// Notificado nodes have no presence rule and are only validated one by one.
			foreach (System.Xml.XmlNode notificado in figuraTransporte.SelectNodes(StringPool.GetString(165099), this.namespaceManager))
			{
				this.ValidateNotificado(notificado);
			}
		}
		
		private void ValidateOperador(System.Xml.XmlNode operador)
		{
			// Exactly one of the two identity attributes must be present. Both present adds one
			// message and both absent adds another. With only the first present, neither check
			// fires.
			if (operador.Attributes[StringPool.GetString(165146)] != null && operador.Attributes[StringPool.GetString(165169)] != null)
			{
				this.errors = this.errors + FormatLine(StringPool.GetString(165210), string.Format(StringPool.GetString(165221), operador.Attributes[StringPool.GetString(165146)].Value, operador.Attributes[StringPool.GetString(165169)].Value));
			}
			if (operador.Attributes[StringPool.GetString(165146)] == null && operador.Attributes[StringPool.GetString(165169)] == null)
			{
				this.errors = this.errors + FormatLine(StringPool.GetString(165210), string.Format(StringPool.GetString(165607), ""));
			}
			// An absent attribute becomes null, so the Check helpers below receive null and no
			// exception is thrown here.
			string rfc = (operador.Attributes[StringPool.GetString(165146)] != null ? operador.Attributes[StringPool.GetString(165146)].Value : null);
			string rfcName = StringPool.GetString(165146);
			string numRegIdTrib = (operador.Attributes[StringPool.GetString(165169)] != null ? operador.Attributes[StringPool.GetString(165169)].Value : null);
			string numRegIdTribName = StringPool.GetString(165169);
			string residenciaFiscal = (operador.Attributes[StringPool.GetString(166069)] != null ? operador.Attributes[StringPool.GetString(166069)].Value : null);
			// These three helpers take the same identity values and their attribute names, plus
			// further pooled strings that are passed straight through.
			this.CheckResidenciaFiscal(rfc, rfcName, numRegIdTrib, numRegIdTribName, residenciaFiscal, StringPool.GetString(166069), StringPool.GetString(166118), StringPool.GetString(166129));
			this.CheckNumRegIdTribPattern(residenciaFiscal, numRegIdTrib, StringPool.GetString(166569), StringPool.GetString(166580));
			this.CheckRfcOrNumRegIdTrib(rfc, rfcName, numRegIdTrib, numRegIdTribName, residenciaFiscal, StringPool.GetString(166069), StringPool.GetString(166984), StringPool.GetString(166995));
			// The address element is optional. Without it, checking of this operador ends here.
			if (operador[StringPool.GetString(130186)] == null)
			{
				return;
			}
			System.Xml.XmlNode domicilio = operador[StringPool.GetString(130186)];
			// pais, codigoPostal and estado are read without null checks, so a missing attribute
			// throws. colonia, localidad and municipio may be null.
			string pais = domicilio.Attributes[StringPool.GetString(66979)].Value;
			string codigoPostal = domicilio.Attributes[StringPool.GetString(82002)].Value;
			string colonia = (domicilio.Attributes[StringPool.GetString(81966)] != null ? domicilio.Attributes[StringPool.GetString(81966)].Value : null);
			this.CheckColonia(pais, codigoPostal, colonia, StringPool.GetString(167347), StringPool.GetString(167358));
			string estado = domicilio.Attributes[StringPool.GetString(66647)].Value;
			string localidad = (domicilio.Attributes[StringPool.GetString(66805)] != null ? domicilio.Attributes[StringPool.GetString(66805)].Value : null);
			this.CheckLocalidad(pais, estado, localidad, StringPool.GetString(167750), StringPool.GetString(167761), StringPool.GetString(167957), StringPool.GetString(167968));
			string municipio = (domicilio.Attributes[StringPool.GetString(66947)] != null ? domicilio.Attributes[StringPool.GetString(66947)].Value : null);
			this.CheckMunicipio(pais, estado, municipio, StringPool.GetString(168444), StringPool.GetString(168455));
			this.CheckEstado(pais, domicilio.Attributes[StringPool.GetString(66647)].Value, StringPool.GetString(168929), StringPool.GetString(168940));
			this.CheckPais(pais, StringPool.GetString(169190), StringPool.GetString(169201));
			// CheckCodigoPostal runs last and cross-checks the postal code against pais, estado,
			// municipio and localidad as read above.
			this.CheckCodigoPostal(pais, codigoPostal, estado, municipio, localidad, StringPool.GetString(169331), StringPool.GetString(169342));
		}
	}
}
