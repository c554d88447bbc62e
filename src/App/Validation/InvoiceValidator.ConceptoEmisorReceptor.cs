using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace App.Validation
{
    internal sealed partial class InvoiceValidator
    {
        private void ValidateComprobanteConcepto()
        {
            List<string[]> expectedValues = new List<string[]>();
            List<string> forbiddenAttributes = new List<string>();
            string firstAmountAttribute = "";
            string secondAmountAttribute = "";

            XmlNodeList checkForValue = document.DocumentElement.SelectNodes(StringPool.GetString(235224), namespaceManager);

            decimal? Range;
            Range = null;

            switch (mode)
            {
                case ValidationMode.Standard:
                    expectedValues.Add(new string[] { StringPool.GetString(287925), StringPool.GetString(152653), StringPool.GetString(364507) });
                    expectedValues.Add(new string[] { StringPool.GetString(276256), StringPool.GetString(364520), StringPool.GetString(364527) });
                    expectedValues.Add(new string[] { StringPool.GetString(69654), StringPool.GetString(364540), StringPool.GetString(364569) });
                    forbiddenAttributes.Add(StringPool.GetString(276223));
                    firstAmountAttribute = StringPool.GetString(287942);
                    secondAmountAttribute = StringPool.GetString(276208);
                    break;
                case ValidationMode.Legacy:
                    expectedValues.Add(new string[] { StringPool.GetString(82557), StringPool.GetString(364582), StringPool.GetString(364599) });
                    expectedValues.Add(new string[] { StringPool.GetString(82584), StringPool.GetString(152653), StringPool.GetString(364612) });
                    expectedValues.Add(new string[] { StringPool.GetString(82601), StringPool.GetString(364520), StringPool.GetString(364625) });
                    expectedValues.Add(new string[] { StringPool.GetString(69593), StringPool.GetString(364540), StringPool.GetString(364638) });
                    forbiddenAttributes.Add(StringPool.GetString(81548));
                    forbiddenAttributes.Add(StringPool.GetString(67145));
                    firstAmountAttribute = StringPool.GetString(82624);
                    secondAmountAttribute = StringPool.GetString(82525);
                    break;
                default:
                    break;
            }

            if (checkForValue == null || checkForValue.Count == 0 || checkForValue.Count > 1 || checkForValue[0].HasChildNodes)
            {
                errors += FormatError(mode == ValidationMode.Standard ? StringPool.GetString(364664) : StringPool.GetString(364651),
                    string.Format(StringPool.GetString(364677)));
                return;
            }

            foreach (string attribute in forbiddenAttributes)
            {
                if ((checkForValue[0] as XmlElement).HasAttribute(attribute))
                {
                    string code;
                    if (attribute == StringPool.GetString(81548))
                    {
                        code = StringPool.GetString(364820);
                    }
                    else if (attribute == StringPool.GetString(67145))
                    {
                        code = StringPool.GetString(364807);
                    }
                    else
                    {
                        code = StringPool.GetString(364794);
                    }
                    errors += FormatError(code, string.Format(StringPool.GetString(364833), attribute));
                }
            }

            foreach (string[] defaultValues in expectedValues)
            {
                if (checkForValue[0].Attributes[defaultValues[0]]?.Value != defaultValues[1])
                {
                    errors += FormatError(defaultValues[2], string.Format(StringPool.GetString(364896),
                        defaultValues[0], defaultValues[1], checkForValue[0].Attributes[defaultValues[0]]?.Value ?? StringPool.GetString(186630)));
                }
            }

            if (Convert.ToDecimal(checkForValue[0].Attributes[firstAmountAttribute]?.Value, CultureInfo.InvariantCulture) != sumaTotalPercepciones + sumaTotalOtrosPagos)
            {
                errors += FormatError(mode == ValidationMode.Standard ? StringPool.GetString(365077) : StringPool.GetString(365064),
                    string.Format(StringPool.GetString(365090), LineBreak, firstAmountAttribute,
                        checkForValue[0].Attributes[firstAmountAttribute]?.Value ?? StringPool.GetString(186630), sumaTotalPercepciones + sumaTotalOtrosPagos));
            }
            if (Convert.ToDecimal(checkForValue[0].Attributes[secondAmountAttribute]?.Value, CultureInfo.InvariantCulture) != sumaTotalPercepciones + sumaTotalOtrosPagos)
            {
                errors += FormatError(mode == ValidationMode.Standard ? StringPool.GetString(365375) : StringPool.GetString(365362),
                    string.Format(StringPool.GetString(365090), LineBreak, secondAmountAttribute,
                        checkForValue[0].Attributes[secondAmountAttribute]?.Value ?? StringPool.GetString(186630), sumaTotalPercepciones + sumaTotalOtrosPagos));
            }

            if (mode == ValidationMode.Legacy)
            {
                if ((checkForValue[0] as XmlElement).HasAttribute(StringPool.GetString(82215)))
                {
                    Range = Convert.ToDecimal(checkForValue[0].Attributes[StringPool.GetString(82215)].Value, CultureInfo.InvariantCulture);
                }
                else
                {
                    Range = null;
                }
                if (Range != sumaTotalDeducciones)
                {
                    errors += FormatError(StringPool.GetString(365388), string.Format(StringPool.GetString(365401), Range, sumaTotalDeducciones));
                }
            }
        }

        private void ValidateComprobanteReceptor()
        {
            string secondaryValue = "";
            string attributeName = "";

            switch (mode)
            {
                case ValidationMode.Standard:
                    attributeName = StringPool.GetString(304037);
                    break;
                case ValidationMode.Legacy:
                    attributeName = StringPool.GetString(77394);
                    break;
                default:
                    break;
            }

            string headerValue = document.DocumentElement.SelectSingleNode(StringPool.GetString(365669), namespaceManager).Attributes[attributeName].Value;
            if (headerValue.Length != 13)
            {
                errors += FormatError(mode == ValidationMode.Standard ? StringPool.GetString(365747) : StringPool.GetString(365734),
                    string.Format(StringPool.GetString(365760), headerValue));
            }

            if (mode == ValidationMode.Standard)
            {
                if (document.DocumentElement.SelectSingleNode(StringPool.GetString(365936), namespaceManager) != null)
                {
                    errors += FormatError(StringPool.GetString(366029), string.Format(StringPool.GetString(366042)));
                }
            }

            if (mode == ValidationMode.Legacy)
            {
                XmlNode header = document.DocumentElement.SelectSingleNode(StringPool.GetString(365669), namespaceManager);
                secondaryValue = header.Attributes[StringPool.GetString(82809)].Value;
                if ((header as XmlElement).HasAttribute(StringPool.GetString(82050)))
                {
                    errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(366161), ""));
                }
                if ((header as XmlElement).HasAttribute(StringPool.GetString(79425)))
                {
                    errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(366347), ""));
                }
                if (!secondaryValue.Equals(StringPool.GetString(122133)))
                {
                    errors += FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(366525), secondaryValue));
                }
            }
        }

        private void ValidateComprobanteEmisor()
        {
            string attributeName = "";

            switch (mode)
            {
                case ValidationMode.Standard:
                    attributeName = StringPool.GetString(304037);
                    break;
                case ValidationMode.Legacy:
                    attributeName = StringPool.GetString(77394);
                    break;
                default:
                    break;
            }

            bool hasFirstNode = document.DocumentElement.SelectSingleNode(StringPool.GetString(366721), namespaceManager) != null;
            bool hasSecondNode = document.DocumentElement.SelectSingleNode(StringPool.GetString(366822), namespaceManager) != null;
            int nodeCount = document.DocumentElement.SelectNodes(StringPool.GetString(366913), namespaceManager).Count;
            string identifier = document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[attributeName].Value;

            XmlNode optionalNode = document.DocumentElement.SelectSingleNode(StringPool.GetString(367012), namespaceManager);
            string optionalValue = null;
            if (optionalNode != null)
            {
                optionalValue = (optionalNode as XmlElement).HasAttribute(StringPool.GetString(82083))
                    ? optionalNode.Attributes[StringPool.GetString(82083)].Value
                    : null;
            }

            switch (identifier.Length)
            {
                case 12:
                    if (optionalValue != null)
                    {
                        errors += FormatError(mode == ValidationMode.Standard ? StringPool.GetString(367159) : StringPool.GetString(367146),
                            string.Format(StringPool.GetString(367172), identifier, optionalValue));
                    }
                    break;
                case 13:
                    if (string.IsNullOrEmpty(optionalValue))
                    {
                        errors += FormatError(mode == ValidationMode.Standard ? StringPool.GetString(367333) : StringPool.GetString(367320),
                            string.Format(StringPool.GetString(367346), identifier));
                    }
                    break;
                default:
                    break;
            }

            if (mode == ValidationMode.Standard)
            {
                if (hasFirstNode)
                {
                    errors += FormatError(StringPool.GetString(367490), string.Format(StringPool.GetString(367503)));
                }
                if (hasSecondNode)
                {
                    errors += FormatError(StringPool.GetString(367490), string.Format(StringPool.GetString(367590)));
                }
                if (nodeCount != 1)
                {
                    errors += FormatError(StringPool.GetString(367667), string.Format(StringPool.GetString(367680), nodeCount));
                }
            }
        }
    }
}
