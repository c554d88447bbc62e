using System;
using System.ServiceModel;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml.Serialization;
namespace App.Validation
{
	internal sealed partial class InvoiceValidator
	{
		private void ValidateDeducciones(System.Xml.XmlNode document, int mode)
		{
			System.Xml.XmlNode section = document[StringPool.GetString(337202)];
			System.Xml.Linq.XElement sectionElement = XmlConversionExtensions.ToXElement(section);
			System.Xml.Linq.XElement documentElement = XmlConversionExtensions.ToXElement(document);
			object result;
			decimal expectedValue;
			int requiredCount = 0;
			decimal sectionAmount = (decimal)0;
			decimal documentAmount = (decimal)0;
			result = System.Xml.XPath.Extensions.XPathEvaluate(sectionElement, StringPool.GetString(337243), namespaceManager);
			if ((result != null))
			{
				requiredCount = System.Convert.ToInt16(result);
			}
			else
			{
				requiredCount = 0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(sectionElement, StringPool.GetString(337342), namespaceManager);
			if ((result != null))
			{
				sectionAmount = System.Convert.ToDecimal(result);
			}
			else
			{
				sectionAmount = (decimal)0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(documentElement, StringPool.GetString(337463), namespaceManager);
			if ((result != null))
			{
				documentAmount = System.Convert.ToDecimal(result);
			}
			else
			{
				documentAmount = (decimal)0;
			}
			if ((section.Attributes[StringPool.GetString(82349)] != null))
			{
				result = System.Xml.XPath.Extensions.XPathEvaluate(sectionElement, StringPool.GetString(337603), namespaceManager);
				if ((result != null))
				{
					expectedValue = System.Convert.ToDecimal(result);
				}
				else
				{
					expectedValue = (decimal)0;
				}


				if ((System.Convert.ToDecimal(section.Attributes[StringPool.GetString(82349)].Value) != expectedValue))
				{
					this.errors += FormatError(StringPool.GetString(337716), string.Format(StringPool.GetString(337729), section.Attributes[StringPool.GetString(82349)].Value, expectedValue));
				}
				if ((section.SelectNodes(StringPool.GetString(338145), namespaceManager).Count == 0))
				{
					this.errors += FormatError(StringPool.GetString(338230), string.Format(StringPool.GetString(338243)));
				}
			}
			if ((requiredCount > 0))
			{
				if ((document.SelectSingleNode(StringPool.GetString(338507), namespaceManager) == null))
				{
					this.errors += FormatError(StringPool.GetString(338556), string.Format(StringPool.GetString(338569), StringPool.GetString(338595)));
				}
				else if ((sectionAmount != documentAmount))
				{
					this.errors += FormatError(StringPool.GetString(338805), string.Format(StringPool.GetString(338818), sectionAmount, documentAmount));
				}
			}
			foreach (System.Xml.XmlNode item in section.SelectNodes(StringPool.GetString(339188), namespaceManager))
			{
				this.ValidateDeduccion(item);
			}
		}
		private void ValidateDeduccion(System.Xml.XmlNode item)
		{
			if ((!catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind36, item.Attributes[StringPool.GetString(339229)].Value)))
			{
				this.errors += FormatError(StringPool.GetString(339256), string.Format(StringPool.GetString(339269), item.Attributes[StringPool.GetString(339229)].Value));
			}
			if ((System.Convert.ToDecimal(item.Attributes[StringPool.GetString(82525)].Value) <= 0))
			{
				this.errors += FormatError(StringPool.GetString(339501), string.Format(StringPool.GetString(339514), item.Attributes[StringPool.GetString(82525)].Value));
			}
		}
		private void ValidatePercepciones(System.Xml.XmlNode document, int mode)
		{
			System.Xml.XmlNode section = document[StringPool.GetString(339641)];
			System.Xml.Linq.XElement sectionElement = XmlConversionExtensions.ToXElement(section);
			System.Xml.Linq.XElement documentElement = XmlConversionExtensions.ToXElement(document);
			decimal declaredSum = (decimal)0;
			decimal totalSum = (decimal)0;
			decimal firstComputed = (decimal)0;
			decimal secondComputed = (decimal)0;
			decimal thirdComputed = (decimal)0;
			decimal fourthComputed = (decimal)0;
			decimal fifthComputed = (decimal)0;
			object result;
			int firstCount = 0;
			int secondCount = 0;
			int thirdCount = 0;
			int documentCheckCount = 0;
			decimal documentAmount = (decimal)0;
			decimal sectionAmount = (decimal)0;
			declaredSum = ((decimal)0);
			if (((System.Xml.XmlElement)section).HasAttribute(StringPool.GetString(339684)))
			{
				declaredSum = (declaredSum + System.Convert.ToDecimal(section.Attributes[StringPool.GetString(339684)].Value));
			}
			if (((System.Xml.XmlElement)section).HasAttribute(StringPool.GetString(339709)))
			{
				declaredSum = (declaredSum + System.Convert.ToDecimal(section.Attributes[StringPool.GetString(339709)].Value));
			}
			if (((System.Xml.XmlElement)section).HasAttribute(StringPool.GetString(339766)))
			{
				declaredSum = (declaredSum + System.Convert.ToDecimal(section.Attributes[StringPool.GetString(339766)].Value));
			}
			totalSum = (System.Convert.ToDecimal(section.Attributes[StringPool.GetString(339823)].Value) + System.Convert.ToDecimal(section.Attributes[StringPool.GetString(339848)].Value));
			result = System.Xml.XPath.Extensions.XPathEvaluate(sectionElement, StringPool.GetString(339871), namespaceManager);
			if ((result != null))
			{
				firstComputed = System.Convert.ToDecimal(result);
			}
			else
			{
				firstComputed = (decimal)0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(sectionElement, StringPool.GetString(340657), namespaceManager);
			if ((result != null))
			{
				secondComputed = System.Convert.ToDecimal(result);
			}
			else
			{
				secondComputed = (decimal)0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(sectionElement, StringPool.GetString(341175), namespaceManager);
			if ((result != null))
			{
				thirdComputed = System.Convert.ToDecimal(result);
			}
			else
			{
				thirdComputed = (decimal)0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(sectionElement, StringPool.GetString(341577), namespaceManager);
			if ((result != null))
			{
				fourthComputed = System.Convert.ToDecimal(result);
			}
			else
			{
				fourthComputed = (decimal)0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(sectionElement, StringPool.GetString(341664), namespaceManager);
			if ((result != null))
			{
				fifthComputed = System.Convert.ToDecimal(result);
			}
			else
			{
				fifthComputed = (decimal)0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(sectionElement, StringPool.GetString(341749), namespaceManager);
			if ((result != null))
			{
				firstCount = System.Convert.ToInt16(result);
			}
			else
			{
				firstCount = 0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(sectionElement, StringPool.GetString(342113), namespaceManager);
			if ((result != null))
			{
				secondCount = System.Convert.ToInt16(result);
			}
			else
			{
				secondCount = 0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(sectionElement, StringPool.GetString(342343), namespaceManager);
			if ((result != null))
			{
				thirdCount = System.Convert.ToInt16(result);
			}
			else
			{
				thirdCount = 0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(sectionElement, StringPool.GetString(342515), namespaceManager);
			if ((result != null))
			{
				documentCheckCount = System.Convert.ToInt16(result);
			}
			else
			{
				documentCheckCount = 0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(sectionElement, StringPool.GetString(342628), namespaceManager);
			if ((result != null))
			{
				sectionAmount = System.Convert.ToDecimal(result);
			}
			else
			{
				sectionAmount = (decimal)0;
			}
			result = System.Xml.XPath.Extensions.XPathEvaluate(documentElement, StringPool.GetString(337463), namespaceManager);
			if ((result != null))
			{
				documentAmount = System.Convert.ToDecimal(result);
			}
			else
			{
				documentAmount = (decimal)0;
			}
			if ((declaredSum != totalSum))
			{
				this.errors += FormatError(StringPool.GetString(342914), string.Format(StringPool.GetString(342927), declaredSum, totalSum));
			}
			if ((section.Attributes[StringPool.GetString(339684)] != null))
			{
				if ((System.Convert.ToDecimal(section.Attributes[StringPool.GetString(339684)].Value) != firstComputed))
				{
					this.errors += FormatError(StringPool.GetString(343355), string.Format(StringPool.GetString(343368), section.Attributes[StringPool.GetString(339684)].Value, firstComputed));
				}
			}
			if ((section.Attributes[StringPool.GetString(339709)] != null))
			{
				if ((System.Convert.ToDecimal(section.Attributes[StringPool.GetString(339709)].Value) != secondComputed))
				{
					this.errors += FormatError(StringPool.GetString(344196), string.Format(StringPool.GetString(344209), section.Attributes[StringPool.GetString(339709)].Value, secondComputed));
				}
			}
			if ((section.Attributes[StringPool.GetString(339766)] != null))
			{
				if ((System.Convert.ToDecimal(section.Attributes[StringPool.GetString(339766)].Value) != thirdComputed))
				{
					this.errors += FormatError(StringPool.GetString(344775), string.Format(StringPool.GetString(344788), section.Attributes[StringPool.GetString(339766)].Value, thirdComputed));
				}
			}
			if ((System.Convert.ToDecimal(section.Attributes[StringPool.GetString(339823)].Value) != fourthComputed))
			{
				this.errors += FormatError(StringPool.GetString(345502), string.Format(StringPool.GetString(345515), section.Attributes[StringPool.GetString(339823)].Value, fourthComputed));
			}
			if ((System.Convert.ToDecimal(section.Attributes[StringPool.GetString(339848)].Value) != fifthComputed))
			{
				this.errors += FormatError(StringPool.GetString(345807), string.Format(StringPool.GetString(345820), section.Attributes[StringPool.GetString(339848)].Value, fifthComputed));
			}
			if ((firstCount > 0))
			{
				if ((section.Attributes[StringPool.GetString(339684)] == null))
				{
					this.errors += FormatError(StringPool.GetString(346108), string.Format(StringPool.GetString(346121), StringPool.GetString(346160)));
				}
			}
			else if ((section.Attributes[StringPool.GetString(339684)] != null))
			{
				this.errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(346358), StringPool.GetString(346389)));
			}
			if ((secondCount > 0))
			{
				if ((section.Attributes[StringPool.GetString(339709)] == null) || (section[StringPool.GetString(346598)] == null))
				{
					this.errors += FormatError(StringPool.GetString(346663), string.Format(StringPool.GetString(346676), StringPool.GetString(346716)));
				}
			}
			else if ((section.Attributes[StringPool.GetString(339709)] != null) || (section[StringPool.GetString(346598)] != null))
			{
				this.errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(346966), StringPool.GetString(347008)));
			}
			if ((thirdCount > 0))
			{
				if ((section.Attributes[StringPool.GetString(339766)] == null) || (section[StringPool.GetString(347274)] == null))
				{
					this.errors += FormatError(StringPool.GetString(347339), string.Format(StringPool.GetString(347352), StringPool.GetString(347381)));
				}
			}
			else if ((section.Attributes[StringPool.GetString(339766)] != null) || (section[StringPool.GetString(347274)] != null))
			{
				this.errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(347652), StringPool.GetString(347681)));
			}
			if ((documentCheckCount > 0))
			{
				if ((document.SelectSingleNode(StringPool.GetString(338507), namespaceManager) == null))
				{
					this.errors += FormatError(StringPool.GetString(347970), string.Format(StringPool.GetString(347983), StringPool.GetString(348008)));
				}
				else if ((sectionAmount != documentAmount))
				{
					this.errors += FormatError(StringPool.GetString(348179), string.Format(StringPool.GetString(348192), documentAmount, sectionAmount));
				}
			}
			foreach (System.Xml.XmlNode rule in section.SelectNodes(StringPool.GetString(348592), namespaceManager))
			{
				this.ValidatePercepcion(rule, section);
				foreach (System.Xml.XmlNode child in rule.SelectNodes(StringPool.GetString(348635), namespaceManager))
				{
					this.ValidateHorasExtra(child);
				}
			}
			if ((section.SelectSingleNode(StringPool.GetString(348678), namespaceManager) != null))
			{
				this.ValidateJubilacionPensionRetiro(section.SelectSingleNode(StringPool.GetString(348678), namespaceManager));
			}
		}
	}
}
