using System.Xml;
namespace App.Validation
{
	internal sealed partial class XmlDocumentValidator
	{
		
		// Methods
		private void ValidateFiguraTransporte()
		{
			System.Xml.XmlNode rootNode = this.document.DocumentElement.SelectSingleNode(StringPool.GetString(118891), this.namespaceManager);
			
			if (rootNode[StringPool.GetString(162853)] == null)
			{
				return;
			}
			
			System.Xml.XmlElement sectionElement = rootNode[StringPool.GetString(162853)];
			
			if (this.hasAutotransporteFederal == true)
			{
				if (sectionElement[StringPool.GetString(162908)] == null)
				{
					this.errors = this.errors + FormatLine(StringPool.GetString(162951), string.Format(StringPool.GetString(162962), ""));
				}
			}
			
			if (this.hasAutotransporteFederal == false)
			{
				if (sectionElement[StringPool.GetString(162908)] != null)
				{
					this.errors = this.errors + FormatLine(StringPool.GetString(162951), string.Format(StringPool.GetString(163236), ""));
				}
			}
			
			if (sectionElement[StringPool.GetString(162908)] != null)
			{
				foreach (System.Xml.XmlNode attributeNode in sectionElement.SelectNodes(StringPool.GetString(163516), this.namespaceManager))
				{
					this.ValidateOperador(attributeNode);
				}
			}
			
			if (this.tipoDeComprobante == StringPool.GetString(119597))
			{
				if (sectionElement[StringPool.GetString(163603)] != null)
				{
					string primaryIdentity = this.document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), this.namespaceManager).Attributes[StringPool.GetString(77394)].Value;
					
					foreach (System.Xml.XmlNode primaryNode in sectionElement.SelectNodes(StringPool.GetString(163648), this.namespaceManager))
					{
						if (primaryNode.Attributes[StringPool.GetString(163697)] != null)
						{
							if (primaryIdentity == primaryNode.Attributes[StringPool.GetString(163697)].Value)
							{
								this.errors = this.errors + FormatLine(StringPool.GetString(163726), string.Format(StringPool.GetString(163737), primaryIdentity, primaryNode.Attributes[StringPool.GetString(163697)].Value));
							}
						}
					}
				}
			}
			else
			{
				if (sectionElement[StringPool.GetString(163603)] != null)
				{
					this.errors = this.errors + FormatLine(StringPool.GetString(163726), string.Format(StringPool.GetString(164027), ""));
				}
			}
			
			foreach (System.Xml.XmlNode primaryNode in sectionElement.SelectNodes(StringPool.GetString(163648), this.namespaceManager))
			{
				this.ValidatePropietario(primaryNode);
			}
			
			if (this.tipoDeComprobante == StringPool.GetString(119597))
			{
				if (sectionElement[StringPool.GetString(164341)] != null)
				{
					string secondaryIdentity = this.document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), this.namespaceManager).Attributes[StringPool.GetString(77394)].Value;
					
					foreach (System.Xml.XmlNode secondaryNode in sectionElement.SelectNodes(StringPool.GetString(164388), this.namespaceManager))
					{
						if (secondaryNode.Attributes[StringPool.GetString(164439)] != null)
						{
							if (secondaryIdentity == secondaryNode.Attributes[StringPool.GetString(164439)].Value)
							{
								this.errors = this.errors + FormatLine(StringPool.GetString(164470), string.Format(StringPool.GetString(164481), secondaryIdentity, secondaryNode.Attributes[StringPool.GetString(164439)].Value));
							}
						}
					}
				}
			}
			else
			{
				if (sectionElement[StringPool.GetString(164341)] != null)
				{
					this.errors = this.errors + FormatLine(StringPool.GetString(164470), string.Format(StringPool.GetString(164779), ""));
				}
			}
			
			foreach (System.Xml.XmlNode secondaryNode in sectionElement.SelectNodes(StringPool.GetString(164388), this.namespaceManager))
			{
				this.ValidateArrendatario(secondaryNode);
			}
			foreach (System.Xml.XmlNode elementNode in sectionElement.SelectNodes(StringPool.GetString(165099), this.namespaceManager))
			{
				this.ValidateNotificado(elementNode);
			}
		}
		
		private void ValidateOperador(System.Xml.XmlNode node)
		{
			if (node.Attributes[StringPool.GetString(165146)] != null && node.Attributes[StringPool.GetString(165169)] != null)
			{
				this.errors = this.errors + FormatLine(StringPool.GetString(165210), string.Format(StringPool.GetString(165221), node.Attributes[StringPool.GetString(165146)].Value, node.Attributes[StringPool.GetString(165169)].Value));
			}
			if (node.Attributes[StringPool.GetString(165146)] == null && node.Attributes[StringPool.GetString(165169)] == null)
			{
				this.errors = this.errors + FormatLine(StringPool.GetString(165210), string.Format(StringPool.GetString(165607), ""));
			}
			string firstValue = (node.Attributes[StringPool.GetString(165146)] != null ? node.Attributes[StringPool.GetString(165146)].Value : null);
			string firstName = StringPool.GetString(165146);
			string secondValue = (node.Attributes[StringPool.GetString(165169)] != null ? node.Attributes[StringPool.GetString(165169)].Value : null);
			string secondName = StringPool.GetString(165169);
			string thirdValue = (node.Attributes[StringPool.GetString(166069)] != null ? node.Attributes[StringPool.GetString(166069)].Value : null);
			this.CheckResidenciaFiscal(firstValue, firstName, secondValue, secondName, thirdValue, StringPool.GetString(166069), StringPool.GetString(166118), StringPool.GetString(166129));
			string lookupValue = (node.Attributes[StringPool.GetString(166069)] != null ? node.Attributes[StringPool.GetString(166069)].Value : null);
			string lookupKey = (node.Attributes[StringPool.GetString(165169)] != null ? node.Attributes[StringPool.GetString(165169)].Value : null);
			this.CheckNumRegIdTribPattern(lookupValue, lookupKey, StringPool.GetString(166569), StringPool.GetString(166580));
			string rowFirstValue = (node.Attributes[StringPool.GetString(165146)] != null ? node.Attributes[StringPool.GetString(165146)].Value : null);
			string rowSecondValue = (node.Attributes[StringPool.GetString(165169)] != null ? node.Attributes[StringPool.GetString(165169)].Value : null);
			string rowSecondName = StringPool.GetString(165169);
			string rowThirdValue = (node.Attributes[StringPool.GetString(166069)] != null ? node.Attributes[StringPool.GetString(166069)].Value : null);
			this.CheckRfcOrNumRegIdTrib(rowFirstValue, firstName, rowSecondValue, rowSecondName, rowThirdValue, StringPool.GetString(166069), StringPool.GetString(166984), StringPool.GetString(166995));
			if (node[StringPool.GetString(130186)] == null)
			{
				return;
			}
			System.Xml.XmlNode childNode = node[StringPool.GetString(130186)];
			string childKey = childNode.Attributes[StringPool.GetString(66979)].Value;
			string childType = childNode.Attributes[StringPool.GetString(82002)].Value;
			string childPrefix = (childNode.Attributes[StringPool.GetString(81966)] != null ? childNode.Attributes[StringPool.GetString(81966)].Value : null);
			this.CheckColonia(childKey, childType, childPrefix, StringPool.GetString(167347), StringPool.GetString(167358));
			string guardedName = childNode.Attributes[StringPool.GetString(66647)].Value;
			string guardedValue = (childNode.Attributes[StringPool.GetString(66805)] != null ? childNode.Attributes[StringPool.GetString(66805)].Value : null);
			this.CheckLocalidad(childKey, guardedName, guardedValue, StringPool.GetString(167750), StringPool.GetString(167761), StringPool.GetString(167957), StringPool.GetString(167968));
			string simpleName = childNode.Attributes[StringPool.GetString(66647)].Value;
			string simpleValue = (childNode.Attributes[StringPool.GetString(66947)] != null ? childNode.Attributes[StringPool.GetString(66947)].Value : null);
			this.CheckMunicipio(childKey, simpleName, simpleValue, StringPool.GetString(168444), StringPool.GetString(168455));
			this.CheckEstado(childKey, childNode.Attributes[StringPool.GetString(66647)].Value, StringPool.GetString(168929), StringPool.GetString(168940));
			this.CheckPais(childKey, StringPool.GetString(169190), StringPool.GetString(169201));
			string callName = childNode.Attributes[StringPool.GetString(66647)].Value;
			string callValue = (childNode.Attributes[StringPool.GetString(66947)] != null ? childNode.Attributes[StringPool.GetString(66947)].Value : null);
			string callDefault = (childNode.Attributes[StringPool.GetString(66805)] != null ? childNode.Attributes[StringPool.GetString(66805)].Value : null);
			this.CheckCodigoPostal(childKey, childType, callName, callValue, callDefault, StringPool.GetString(169331), StringPool.GetString(169342));
		}
	}
}
