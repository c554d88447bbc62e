/*
 * Checks the receiver and issuer nodes of the loaded XML document against catalog lookups in the
 * shared repository. Each failed rule appends a formatted message to the shared errors text, so
 * one call can report several problems instead of stopping at the first. ValidateReceptor and
 * ValidateEmisor read attributes from nodes selected through namespaceManager and sort each party
 * by RFC length, 12 versus 13 characters, before the repository checks. Both expect document,
 * namespaceManager and repository to be set before they run. GetMaximumTotal chooses a ceiling
 * from the repository's maxima based on which payment kinds are present, and RoundAmount rounds
 * with a midpoint rule the caller chooses.
 */
using System;
using System.Xml;

namespace App.Validation
{
    internal sealed partial class ReportValidator
    {
        #region Private methods

        /// <summary>
        /// Reads every receiver attribute first, then runs independent checks. Against the pooled
        /// RFC value, the rules work like this: when the RFC differs, both the residence attribute
        /// and the tax id number are rejected. When the RFC matches, residence is required if
        /// hasComercioExterior is set or a tax id is present, and the tax id is required if
        /// hasComercioExterior is set.
        /// </summary>
        private void ValidateReceptor()
        {
            string receiverRfc = "";
            string taxResidence = "";
            bool hasTaxIdNumber = false;
            string taxIdPattern = "";
            string taxIdNumber = "";
            string usageCode = "";
            CfdiRepository.InclusionState receiverKind = CfdiRepository.InclusionState.Excluded;
            // The RFC and usage code are read without a presence check, so a missing node or
            // attribute throws NullReferenceException instead of adding an error message.
            receiverRfc = document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager).Attributes[StringPool.GetString(77394)].Value;
            usageCode = document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager).Attributes[StringPool.GetString(82809)].Value;
            // The optional tax id number and residence are read only after HasAttribute confirms
            // them, so each stays empty when absent.
            hasTaxIdNumber = (document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager) as System.Xml.XmlElement).HasAttribute(StringPool.GetString(79425));
            if (hasTaxIdNumber)
            {
                taxIdNumber = document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager).Attributes[StringPool.GetString(79425)].Value;
            }
            if ((document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager) as System.Xml.XmlElement).HasAttribute(StringPool.GetString(82050)))
            {
                taxResidence = document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager).Attributes[StringPool.GetString(82050)].Value;
            }
            // Lengths 12 and 13 map to Included and Excluded, and any other length also falls to
            // Excluded. For example, a 12-character RFC makes the later usage lookup use Included.
            switch (receiverRfc.Length)
            {
                case 12:
                    receiverKind = CfdiRepository.InclusionState.Included;
                    break;
                case 13:
                    receiverKind = CfdiRepository.InclusionState.Excluded;
                    break;
                default:
                    receiverKind = CfdiRepository.InclusionState.Excluded;
                    break;
            }
            // The residence attribute is allowed only with the pooled RFC value. Any other RFC
            // carrying it adds an error that quotes both values.
            if (receiverRfc != StringPool.GetString(121803)
                && (document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager) as System.Xml.XmlElement).HasAttribute(StringPool.GetString(82050)))
            {
                errors +=
                    FormatError(StringPool.GetString(258481),
                                    string.Format(StringPool.GetString(258500), receiverRfc, taxResidence));
            }
            if ((document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager) as System.Xml.XmlElement).HasAttribute(StringPool.GetString(82050)))
            {
                // The residence code must exist in the Kind10 catalog. The equality test below
                // rejects one pooled value even when the catalog accepts it.
                if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, taxResidence))
                {
                    errors +=
                        FormatError(StringPool.GetString(258756),
                                        string.Format(StringPool.GetString(258775), taxResidence));
                }
                if (taxResidence == StringPool.GetString(130227))
                {
                    errors +=
                        FormatError(StringPool.GetString(258923),
                                        string.Format(StringPool.GetString(258942), ""));
                }
            }
            // This is the required-residence rule for the pooled RFC, triggered by foreign-trade
            // data or a tax id number.
            if (receiverRfc == StringPool.GetString(121803)
                && (hasComercioExterior || hasTaxIdNumber)
                && !(document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager) as System.Xml.XmlElement).HasAttribute(StringPool.GetString(82050)))
            {
                errors +=
                    FormatError(StringPool.GetString(259047),
                                    string.Format(StringPool.GetString(259066), ""));
            }
            if (receiverRfc != StringPool.GetString(121803) && hasTaxIdNumber)
            {
                errors +=
                    FormatError(StringPool.GetString(259370),
                                    string.Format(StringPool.GetString(259389), receiverRfc, taxIdNumber));
            }
            if (receiverRfc == StringPool.GetString(121803) && hasComercioExterior && !hasTaxIdNumber)
            {
                errors +=
                    FormatError(StringPool.GetString(259689),
                                    string.Format(StringPool.GetString(259708), ""));
            }
            // The format check runs only when both the tax id and residence are present. The
            // repository returns the expected pattern through taxIdPattern, so the message can
            // show it.
            if (hasTaxIdNumber
                && (document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager) as System.Xml.XmlElement).HasAttribute(StringPool.GetString(82050))
                && !repository.MatchesFormatoRegIdTrib(taxIdNumber, taxResidence, ref taxIdPattern))
            {
                errors +=
                    FormatError(StringPool.GetString(260016),
                                    string.Format(StringPool.GetString(260035), taxIdNumber, taxResidence, taxIdPattern));
            }
            // The usage code is checked twice: first for catalog membership, then below for
            // whether it is allowed for the receiverKind chosen from the RFC length.
            if (
                !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind18, usageCode))
            {
                errors +=
                    FormatError(StringPool.GetString(260201),
                                    string.Format(StringPool.GetString(260220), usageCode));
            }
            if (!repository.ExistsUsoCfdi(usageCode, receiverKind))
            {
                errors +=
                    FormatError(StringPool.GetString(260354),
                                    string.Format(StringPool.GetString(260373), usageCode,
                                                  receiverKind == CfdiRepository.InclusionState.Included ? StringPool.GetString(66069)
                                                      : StringPool.GetString(66058)));
            }
        }

        /// <summary>
        /// Validates the issuer's tax regime, first against the Kind11 catalog and then against the
        /// regimes allowed for the kind implied by the RFC length.
        /// </summary>
        private void ValidateEmisor()
        {
            string taxRegime = "";
            string issuerRfc = "";
            taxRegime = document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(82824)].Value;
            issuerRfc = document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value;
            if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind11, taxRegime))
            {
                errors +=
                    FormatError(StringPool.GetString(260567), string.Format(StringPool.GetString(260586), taxRegime));
            }
            // Length 12 checks Included and length 13 checks Excluded. Any other length skips this
            // check, leaving only the catalog test above. Both cases share one message title but
            // use different bodies.
            switch (issuerRfc.Length)
            {
                case 12:
                    if (
                        !repository.ExistsRegimenFiscal(taxRegime,
                                                  CfdiRepository.InclusionState.Included))
                    {
                        errors +=
                            FormatError(StringPool.GetString(260746), string.Format(StringPool.GetString(260765), taxRegime));
                    }
                    break;
                case 13:
                    if (
                        !repository.ExistsRegimenFiscal(taxRegime,
                                                  CfdiRepository.InclusionState.Excluded))
                    {
                        errors +=
                            FormatError(StringPool.GetString(260746), string.Format(StringPool.GetString(260951), taxRegime));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Starts from the repository's overall maximum for typeCode, which also returns the wage
        /// and non-wage maxima through ref. Only the pooled type code changes that choice.
        /// </summary>
        private decimal GetMaximumTotal(string typeCode, bool hasSueldos, bool hasSeparacionIndemnizacion, bool hasJubilacionPensionRetiro)
        {
            decimal maximum = new decimal(0);
            decimal maximumSueldos = new decimal(0);
            decimal maximumOtherThanSueldos = new decimal(0);
            maximum = repository.GetValorMaximoTipoDeComprobante(typeCode, ref maximumSueldos, ref maximumOtherThanSueldos);
            if (typeCode == StringPool.GetString(237471))
            {
                // Wages alone use the wage maximum. Separation or retirement without wages uses
                // the non-wage maximum. When none of the three flags is set, the overall maximum
                // is kept.
                if (hasSueldos && !hasJubilacionPensionRetiro && !hasSeparacionIndemnizacion)
                {
                    maximum = maximumSueldos;
                }
                else
                {
                    if (!hasSueldos)
                    {
                        if (hasSeparacionIndemnizacion || hasJubilacionPensionRetiro)
                        {
                            maximum = maximumOtherThanSueldos;
                        }
                    }
                    else
                    {
                        if (hasSeparacionIndemnizacion || hasJubilacionPensionRetiro)
                        {
                            // Wages combined with separation or retirement add the two ceilings.
                            // For example, a wage maximum of 100 and a non-wage maximum of 50 give
                            // 150.
                            maximum = maximumSueldos + maximumOtherThanSueldos;
                        }
                    }
                }
            }
            return maximum;
        }

        /// <summary>
        /// Rounds a decimal to the given places with the given midpoint rule. For example, 2.345 at
        /// 2 places gives 2.35 with AwayFromZero and 2.34 with ToEven.
        /// </summary>
        private static decimal RoundAmount(decimal value, int decimals, MidpointRounding mode)
        {
            // A negative count is rejected here with a pooled parameter name. Math.Round itself
            // throws ArgumentOutOfRangeException above 28 places.
            if (decimals < 0)
                throw new ArgumentOutOfRangeException(StringPool.GetString(118625));
            return Math.Round(value, decimals, mode);
        }

        #endregion
    }
}
