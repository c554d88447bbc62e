using System;
using System.Xml;
using System.Xml.XPath;
namespace App.Validation
{
	internal sealed partial class XmlDocumentValidator
	{
		private void WriteNotice(string value, XmlDocumentValidator.MessageLevel level)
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
			if (this.allowEmpty && !this.checkAttributes && !this.hasFooterNode && !this.hasDetailNode && !string.IsNullOrEmpty(value))
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(142332), value));
			}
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
			if (!this.checkAttributes && !this.hasFooterNode && !this.hasDetailNode)
			{
				return;
			}
			if (string.IsNullOrEmpty(value))
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(142635), ""));
				return;
			}
			string noteKind = this.RuleChecker.GetEstacionClaveTransporte(value);
			if (string.IsNullOrEmpty(noteKind))
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(142696), value));
				return;
			}
			bool accepted = false;
			if (noteKind == StringPool.GetString(50935))
			{
				if (this.checkAttributes)
				{
					accepted = true;
				}
			}
			else if (noteKind == StringPool.GetString(50940))
			{
				if (this.hasFooterNode)
				{
					accepted = true;
				}
			}
			else if (noteKind == StringPool.GetString(71184))
			{
				if (this.hasDetailNode)
				{
					accepted = true;
				}
			}
			if (!accepted)
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(142777), value, noteKind));
			}
		}

		private void WriteComparison(string key, string value, XmlDocumentValidator.MessageLevel level)
		{
			string code = "";
			string message = "";
			if (level == XmlDocumentValidator.MessageLevel.Off)
			{
				code = StringPool.GetString(142973);
				message = StringPool.GetString(142984);
			}
			if (!string.IsNullOrEmpty(key) && string.IsNullOrEmpty(value))
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(143107), key));
			}
			if (string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(143218), value));
			}
			if (level == XmlDocumentValidator.MessageLevel.Off)
			{
				code = StringPool.GetString(143343);
				message = StringPool.GetString(143354);
			}
			if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(value))
			{
				return;
			}
			string expected = StringPool.GetString(143516);
			if (value == StringPool.GetString(136589) || (this.RuleChecker.TryGetValue(key, ref expected) && expected != value))
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(143561), value, expected));
			}
		}

		private void WriteStatus(string value, XmlDocumentValidator.MessageLevel level)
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
			if (this.checkAttributes)
			{
				if (string.IsNullOrEmpty(value))
				{
					this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(144122), ""));
				}
			}
			else if (!string.IsNullOrEmpty(value))
			{
				this.errors += XmlDocumentValidator.FormatLine(code, string.Format(message + StringPool.GetString(144243), ""));
			}
		}

		private void ValidateNodeAttributes()
		{
			XmlNode rootNode = this.document.DocumentElement.SelectSingleNode(StringPool.GetString(144377), this.namespaceManager);
			Decimal? declaredAmount;
			if (rootNode.Attributes[StringPool.GetString(144535)] != null)
			{
				declaredAmount = new decimal?(Convert.ToDecimal(rootNode.Attributes[StringPool.GetString(144535)].Value));
			}
			else
			{
				declaredAmount = null;
			}
			decimal? declaredTotal;
			if (rootNode.Attributes[StringPool.GetString(144564)] != null)
			{
				declaredTotal = new decimal?(Convert.ToDecimal(rootNode.Attributes[StringPool.GetString(144564)].Value));
			}
			else
			{
				declaredTotal = null;
			}
			if (!this.allowEmpty && !this.checkAttributes && !this.hasFooterNode && !this.hasDetailNode)
			{
				this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(144591), string.Format(StringPool.GetString(144602), StringPool.GetString(536)));
			}
			if (this.hasDetailNode || this.hasFooterNode)
			{
				if (declaredAmount == null)
				{
					this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(145028), string.Format(StringPool.GetString(145039), StringPool.GetString(536)));
				}
				if (this.hasDetailNode)
				{
					object result = Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(rootNode), StringPool.GetString(145307), this.namespaceManager);
					decimal computedAmount = (result != null) ? Convert.ToDecimal(result) : 0m;
					if (declaredAmount == null || declaredAmount.Value != computedAmount)
					{
						this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(145707), string.Format(StringPool.GetString(145718), computedAmount, (declaredAmount != null) ? declaredAmount.Value.ToString() : StringPool.GetString(146138)));
					}
				}
				if (this.hasFooterNode && declaredAmount == null)
				{
					this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(146169), string.Format(StringPool.GetString(146180), StringPool.GetString(536)));
				}
			}
			else if (declaredAmount != null)
			{
				this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(145028), string.Format(StringPool.GetString(146532), StringPool.GetString(536)));
			}
			if (this.hasDetailNode || this.hasFooterNode)
			{
				if (rootNode.Attributes[StringPool.GetString(146812)] == null || !this.RuleChecker.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind48, rootNode.Attributes[StringPool.GetString(146812)].Value))
				{
					this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(146833), string.Format(StringPool.GetString(146844), (rootNode.Attributes[StringPool.GetString(146812)] != null) ? rootNode.Attributes[StringPool.GetString(146812)].Value : StringPool.GetString(146138)));
				}
			}
			else if (rootNode.Attributes[StringPool.GetString(146812)] != null && !this.RuleChecker.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind48, rootNode.Attributes[StringPool.GetString(146812)].Value))
			{
				this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(146833), string.Format(StringPool.GetString(146844), rootNode.Attributes[StringPool.GetString(146812)].Value));
			}
			if (this.checkAttributes)
			{
				object result = Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(rootNode), StringPool.GetString(147072), this.namespaceManager);
				decimal computedTotal = (result != null) ? Convert.ToDecimal(result) : 0m;
				if (declaredTotal == null || declaredTotal.Value != computedTotal)
				{
					this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(147204), string.Format(StringPool.GetString(147215), computedTotal, (declaredTotal != null) ? declaredTotal.Value.ToString() : StringPool.GetString(146138)));
				}
			}
			if (this.hasDetailNode)
			{
				object result = Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(rootNode), StringPool.GetString(147477), this.namespaceManager);
				decimal detailTotal = (result != null) ? Convert.ToDecimal(result) : 0m;
				if (declaredTotal == null || declaredTotal.Value != detailTotal)
				{
					this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(147633), string.Format(StringPool.GetString(147644), detailTotal, (declaredTotal != null) ? declaredTotal.Value.ToString() : StringPool.GetString(146138)));
				}
			}
			int declaredCount = Convert.ToInt32(rootNode.Attributes[StringPool.GetString(147930)]?.Value);
			int count = rootNode.SelectNodes(StringPool.GetString(147967), this.namespaceManager).Count;
			if (declaredCount != count)
			{
				this.errors += XmlDocumentValidator.FormatLine(StringPool.GetString(148012), string.Format(StringPool.GetString(148023), rootNode.SelectNodes(StringPool.GetString(147967), this.namespaceManager).Count, (rootNode.Attributes[StringPool.GetString(147930)] != null) ? rootNode.Attributes[StringPool.GetString(147930)].Value : StringPool.GetString(146138)));
			}
			foreach (XmlNode node in rootNode.SelectNodes(StringPool.GetString(147967), this.namespaceManager))
			{
				this.WriteNode(node);
			}
			if (this.hasFooterNode)
			{
				this.CheckRangeAttributes(rootNode[StringPool.GetString(148303)]);
			}
			if (this.hasDetailNode)
			{
				this.ValidateChildren(rootNode[StringPool.GetString(148356)]);
			}
		}
	}
}
