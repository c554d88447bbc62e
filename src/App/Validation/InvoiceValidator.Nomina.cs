using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace App.Validation
{
	internal sealed partial class InvoiceValidator
	{
		private void ValidateNominaEmisor(XmlNode node, int position)
		{
			XmlNode headerNode = node[StringPool.GetString(352707)];
			XmlNode detailNode = node[StringPool.GetString(359208)];
			XmlNode subNode = null;
			if (detailNode != null)
			{
				subNode = detailNode[StringPool.GetString(359239)];
			}
			decimal firstAmount = ((XmlElement)node).HasAttribute(StringPool.GetString(359280)) ? Convert.ToDecimal(node.Attributes[StringPool.GetString(359280)].Value) : default(decimal);
			decimal secondAmount = ((XmlElement)node).HasAttribute(StringPool.GetString(359315)) ? Convert.ToDecimal(node.Attributes[StringPool.GetString(359315)].Value) : default(decimal);
			decimal totalAmount = firstAmount + secondAmount;
			string[] primaryCodes = new string[8]
			{
				StringPool.GetString(50930),
				StringPool.GetString(50935),
				StringPool.GetString(50940),
				StringPool.GetString(71184),
				StringPool.GetString(112391),
				StringPool.GetString(352742),
				StringPool.GetString(352747),
				StringPool.GetString(352752)
			};
			string[] secondaryCodes = new string[3]
			{
				StringPool.GetString(104413),
				StringPool.GetString(352757),
				StringPool.GetString(273121)
			};
			List<string> requiredAttributes = new List<string>();
			requiredAttributes.Add(StringPool.GetString(359346));
			requiredAttributes.Add(StringPool.GetString(353704));
			requiredAttributes.Add(StringPool.GetString(354031));
			requiredAttributes.Add(StringPool.GetString(356924));
			requiredAttributes.Add(StringPool.GetString(359383));
			int primaryIndex = Array.IndexOf<string>(primaryCodes, headerNode.Attributes[StringPool.GetString(353202)].Value);
			if (primaryIndex > -1)
			{
				if (detailNode != null)
				{
					if (((XmlElement)detailNode).HasAttribute(StringPool.GetString(359428)))
					{
						foreach (string attributeName in requiredAttributes)
						{
							if (!((XmlElement)headerNode).HasAttribute(attributeName))
							{
								errors += FormatError(StringPool.GetString(359461), string.Format(StringPool.GetString(359474), attributeName));
							}
						}
					}
					else
					{
						errors += FormatError(StringPool.GetString(359567), string.Format(StringPool.GetString(359580), new object[0]));
					}
				}
				else
				{
					errors += FormatError(StringPool.GetString(359567), string.Format(StringPool.GetString(359580), new object[0]));
				}
			}
			else
			{
				int secondaryIndex = Array.IndexOf<string>(secondaryCodes, headerNode.Attributes[StringPool.GetString(353202)].Value);
				if (secondaryIndex > -1 && detailNode != null && ((XmlElement)detailNode).HasAttribute(StringPool.GetString(359428)))
				{
					errors += FormatError(StringPool.GetString(359760), string.Format(StringPool.GetString(359773), new object[0]));
				}
			}
			if (subNode != null)
			{
				if (catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind27, subNode.Attributes[StringPool.GetString(359959)].Value))
				{
					if (subNode.Attributes[StringPool.GetString(359959)].Value == StringPool.GetString(359986))
					{
						if (!((XmlElement)subNode).HasAttribute(StringPool.GetString(359991)))
						{
							errors += FormatError(StringPool.GetString(360028), string.Format(StringPool.GetString(360041), new object[0]));
						}
					}
					else if (((XmlElement)subNode).HasAttribute(StringPool.GetString(359991)))
					{
						errors += FormatError(StringPool.GetString(360181), string.Format(StringPool.GetString(360194), new object[0]));
					}
				}
				else
				{
					errors += FormatError(StringPool.GetString(360340), string.Format(StringPool.GetString(360353), subNode.Attributes[StringPool.GetString(359959)].Value));
				}
				if (((XmlElement)subNode).HasAttribute(StringPool.GetString(359991)) && Convert.ToDecimal(subNode.Attributes[StringPool.GetString(359991)].Value) >= totalAmount)
				{
					errors += FormatError(StringPool.GetString(360593), string.Format(StringPool.GetString(360606), subNode.Attributes[StringPool.GetString(359991)].Value, totalAmount));
				}
			}
			if (detailNode == null || !((XmlElement)detailNode).HasAttribute(StringPool.GetString(359428)))
			{
				foreach (string attributeName in requiredAttributes)
				{
					if (((XmlElement)headerNode).HasAttribute(attributeName))
					{
						errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(360944), attributeName));
					}
				}
			}
		}

		private void ValidateNominaTotals(XmlNode node, int position)
		{
			decimal sum = default(decimal);
			XmlNode headerNode = node[StringPool.GetString(352707)];
			XmlNode firstGroup = node[StringPool.GetString(339641)];
			XmlNode secondGroup = node[StringPool.GetString(337202)];
			XmlNode thirdGroup = node[StringPool.GetString(352878)];
			if (node.ParentNode.Name == StringPool.GetString(361088))
			{
				errors += string.Format(StringPool.GetString(361137), position, LineBreak);
			}
			if (node.ParentNode.Name != StringPool.GetString(78030))
			{
				errors += string.Format(StringPool.GetString(361327), position, node.ParentNode.Name, LineBreak);
			}
			if (!((XmlElement)node).HasAttribute(StringPool.GetString(359280)) && !((XmlElement)node).HasAttribute(StringPool.GetString(359315)))
			{
				errors += FormatError(StringPool.GetString(361487), string.Format(StringPool.GetString(361500), position));
			}
			string kind = node.Attributes[StringPool.GetString(361636)].Value;
			if (kind == StringPool.GetString(361657))
			{
				if (headerNode.Attributes[StringPool.GetString(357178)].Value.ToString() == StringPool.GetString(273121))
				{
					errors += FormatError(StringPool.GetString(361660), string.Format(StringPool.GetString(361673), headerNode.Attributes[StringPool.GetString(357178)].Value));
				}
			}
			else if (kind == StringPool.GetString(249277))
			{
				if (headerNode.Attributes[StringPool.GetString(357178)].Value != StringPool.GetString(273121))
				{
					errors += FormatError(StringPool.GetString(361770), string.Format(StringPool.GetString(361783), headerNode.Attributes[StringPool.GetString(357178)].Value));
				}
			}
			else
			{
				errors += FormatError(StringPool.GetString(361898), string.Format(StringPool.GetString(361911), node.Attributes[StringPool.GetString(361636)].Value));
			}
			if (Convert.ToDateTime(node.Attributes[StringPool.GetString(362103)].Value) > Convert.ToDateTime(node.Attributes[StringPool.GetString(353747)].Value))
			{
				errors += FormatError(StringPool.GetString(362136), string.Format(StringPool.GetString(362149), node.Attributes[StringPool.GetString(362103)].Value, node.Attributes[StringPool.GetString(353747)].Value));
			}
			if (firstGroup == null && ((XmlElement)node).HasAttribute(StringPool.GetString(359280)))
			{
				errors += FormatError(StringPool.GetString(362367), string.Format(StringPool.GetString(362380), new object[0]));
			}
			if (firstGroup != null)
			{
				sum = default(decimal);
				if (((XmlElement)firstGroup).HasAttribute(StringPool.GetString(339684)))
				{
					sum += Convert.ToDecimal(firstGroup.Attributes[StringPool.GetString(339684)].Value);
				}
				if (((XmlElement)firstGroup).HasAttribute(StringPool.GetString(339709)))
				{
					sum += Convert.ToDecimal(firstGroup.Attributes[StringPool.GetString(339709)].Value);
				}
				if (((XmlElement)firstGroup).HasAttribute(StringPool.GetString(339766)))
				{
					sum += Convert.ToDecimal(firstGroup.Attributes[StringPool.GetString(339766)].Value);
				}
				if (((XmlElement)node).HasAttribute(StringPool.GetString(359280)))
				{
					if (Convert.ToDecimal(node.Attributes[StringPool.GetString(359280)].Value) != sum)
					{
						errors += FormatError(StringPool.GetString(362548), string.Format(StringPool.GetString(362561), node.Attributes[StringPool.GetString(359280)].Value, sum));
					}
				}
				else
				{
					errors += FormatError(StringPool.GetString(362548), string.Format(StringPool.GetString(362561), StringPool.GetString(186630), sum));
				}
			}
			if (secondGroup == null && ((XmlElement)node).HasAttribute(StringPool.GetString(362917)))
			{
				errors += FormatError(StringPool.GetString(362950), string.Format(StringPool.GetString(362963), new object[0]));
			}
			if (secondGroup != null)
			{
				sum = default(decimal);
				if (((XmlElement)secondGroup).HasAttribute(StringPool.GetString(363127)))
				{
					sum += Convert.ToDecimal(secondGroup.Attributes[StringPool.GetString(363127)].Value);
				}
				if (((XmlElement)secondGroup).HasAttribute(StringPool.GetString(82349)))
				{
					sum += Convert.ToDecimal(secondGroup.Attributes[StringPool.GetString(82349)].Value);
				}
				if (((XmlElement)node).HasAttribute(StringPool.GetString(362917)))
				{
					if (Convert.ToDecimal(node.Attributes[StringPool.GetString(362917)].Value) != sum)
					{
						errors += FormatError(StringPool.GetString(363170), string.Format(StringPool.GetString(363183), node.Attributes[StringPool.GetString(362917)].Value, sum));
					}
				}
				else
				{
					errors += FormatError(StringPool.GetString(363170), string.Format(StringPool.GetString(363183), StringPool.GetString(186630), sum));
				}
			}
			if (thirdGroup != null && !((XmlElement)node).HasAttribute(StringPool.GetString(359315)))
			{
				errors += FormatError(StringPool.GetString(363531), StringPool.GetString(363544));
			}
			if (thirdGroup != null && ((XmlElement)node).HasAttribute(StringPool.GetString(359315)))
			{
				sum = 0m;
				XPathNavigator navigator = node.CreateNavigator();
				object evaluated = navigator.Evaluate(StringPool.GetString(363858), namespaceManager);
				sum = ((evaluated != null) ? Convert.ToDecimal(evaluated) : default(decimal));
				if (Convert.ToDecimal(node.Attributes[StringPool.GetString(359315)].Value) != sum)
				{
					errors += FormatError(StringPool.GetString(363531), string.Format(StringPool.GetString(363967), node.Attributes[StringPool.GetString(359315)].Value, sum));
				}
			}
		}

		private void ValidateComprobanteImpuestos()
		{
			XmlNode node = document.DocumentElement.SelectSingleNode(StringPool.GetString(237474), namespaceManager);
			switch (mode)
			{
			case ValidationMode.Standard:
				if (node == null || node.HasChildNodes || node.Attributes.Count > 0 || node.InnerText.Length > 0)
				{
					errors += FormatError(StringPool.GetString(364263), string.Format(StringPool.GetString(364276), LineBreak));
				}
				break;
			case ValidationMode.Legacy:
				if (node != null)
				{
					errors += FormatError(StringPool.GetString(364393), string.Format(StringPool.GetString(364406), new object[0]));
				}
				break;
			}
		}
	}
}
