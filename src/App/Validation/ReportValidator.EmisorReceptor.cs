using System;
using System.Xml;

namespace App.Validation
{
    internal sealed partial class ReportValidator
    {
        #region Private methods

        private void ValidateReceptor()
        {
            string identifier = "";
            string kindCode = "";
            bool hasPatternAttribute = false;
            string patternDetail = "";
            string patternValue = "";
            string usageCode = "";
            CfdiRepository.InclusionState inclusionState = CfdiRepository.InclusionState.Excluded;
            identifier = document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager).Attributes[StringPool.GetString(77394)].Value;
            usageCode = document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager).Attributes[StringPool.GetString(82809)].Value;
            hasPatternAttribute = (document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager) as System.Xml.XmlElement).HasAttribute(StringPool.GetString(79425));
            if (hasPatternAttribute)
            {
                patternValue = document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager).Attributes[StringPool.GetString(79425)].Value;
            }
            if ((document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager) as System.Xml.XmlElement).HasAttribute(StringPool.GetString(82050)))
            {
                kindCode = document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager).Attributes[StringPool.GetString(82050)].Value;
            }
            switch (identifier.Length)
            {
                case 12:
                    inclusionState = CfdiRepository.InclusionState.Included;
                    break;
                case 13:
                    inclusionState = CfdiRepository.InclusionState.Excluded;
                    break;
                default:
                    inclusionState = CfdiRepository.InclusionState.Excluded;
                    break;
            }
            if (identifier != StringPool.GetString(121803)
                && (document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager) as System.Xml.XmlElement).HasAttribute(StringPool.GetString(82050)))
            {
                errors +=
                    FormatError(StringPool.GetString(258481),
                                    string.Format(StringPool.GetString(258500), identifier, kindCode));
            }
            if ((document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager) as System.Xml.XmlElement).HasAttribute(StringPool.GetString(82050)))
            {
                if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, kindCode))
                {
                    errors +=
                        FormatError(StringPool.GetString(258756),
                                        string.Format(StringPool.GetString(258775), kindCode));
                }
                if (kindCode == StringPool.GetString(130227))
                {
                    errors +=
                        FormatError(StringPool.GetString(258923),
                                        string.Format(StringPool.GetString(258942), ""));
                }
            }
            if (identifier == StringPool.GetString(121803)
                && (hasComercioExterior || hasPatternAttribute)
                && !(document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager) as System.Xml.XmlElement).HasAttribute(StringPool.GetString(82050)))
            {
                errors +=
                    FormatError(StringPool.GetString(259047),
                                    string.Format(StringPool.GetString(259066), ""));
            }
            if (identifier != StringPool.GetString(121803) && hasPatternAttribute)
            {
                errors +=
                    FormatError(StringPool.GetString(259370),
                                    string.Format(StringPool.GetString(259389), identifier, patternValue));
            }
            if (identifier == StringPool.GetString(121803) && hasComercioExterior && !hasPatternAttribute)
            {
                errors +=
                    FormatError(StringPool.GetString(259689),
                                    string.Format(StringPool.GetString(259708), ""));
            }
            if (hasPatternAttribute
                && (document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager) as System.Xml.XmlElement).HasAttribute(StringPool.GetString(82050))
                && !repository.ValidatePatternMatch(patternValue, kindCode, ref patternDetail))
            {
                errors +=
                    FormatError(StringPool.GetString(260016),
                                    string.Format(StringPool.GetString(260035), patternValue, kindCode, patternDetail));
            }
            if (
                !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind18, usageCode))
            {
                errors +=
                    FormatError(StringPool.GetString(260201),
                                    string.Format(StringPool.GetString(260220), usageCode));
            }
            if (!repository.ExistsForKind(usageCode, inclusionState))
            {
                errors +=
                    FormatError(StringPool.GetString(260354),
                                    string.Format(StringPool.GetString(260373), usageCode,
                                                  inclusionState == CfdiRepository.InclusionState.Included ? StringPool.GetString(66069)
                                                      : StringPool.GetString(66058)));
            }
        }

        private void ValidateEmisor()
        {
            string code = "";
            string identifier = "";
            code = document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(82824)].Value;
            identifier = document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value;
            if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind11, code))
            {
                errors +=
                    FormatError(StringPool.GetString(260567), string.Format(StringPool.GetString(260586), code));
            }
            switch (identifier.Length)
            {
                case 12:
                    if (
                        !repository.ExistsForInclusion(code,
                                                  CfdiRepository.InclusionState.Included))
                    {
                        errors +=
                            FormatError(StringPool.GetString(260746), string.Format(StringPool.GetString(260765), code));
                    }
                    break;
                case 13:
                    if (
                        !repository.ExistsForInclusion(code,
                                                  CfdiRepository.InclusionState.Excluded))
                    {
                        errors +=
                            FormatError(StringPool.GetString(260746), string.Format(StringPool.GetString(260951), code));
                    }
                    break;
                default:
                    break;
            }
        }

        private decimal GetMaximumTotal(string code, bool isPrimary, bool hasFirstAdjustment, bool hasSecondAdjustment)
        {
            decimal total = new decimal(0);
            decimal primaryAmount = new decimal(0);
            decimal secondaryAmount = new decimal(0);
            total = repository.GetTotalAmount(code, ref primaryAmount, ref secondaryAmount);
            if (code == StringPool.GetString(237471))
            {
                if (isPrimary && !hasSecondAdjustment && !hasFirstAdjustment)
                {
                    total = primaryAmount;
                }
                else
                {
                    if (!isPrimary)
                    {
                        if (hasFirstAdjustment || hasSecondAdjustment)
                        {
                            total = secondaryAmount;
                        }
                    }
                    else
                    {
                        if (hasFirstAdjustment || hasSecondAdjustment)
                        {
                            total = primaryAmount + secondaryAmount;
                        }
                    }
                }
            }
            return total;
        }

        private static decimal RoundAmount(decimal value, int decimals, MidpointRounding mode)
        {
            if (decimals < 0)
                throw new ArgumentOutOfRangeException(StringPool.GetString(118625));
            return Math.Round(value, decimals, mode);
        }

        #endregion
    }
}
