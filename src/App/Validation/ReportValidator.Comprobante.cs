/*
 * Checks the root element of a loaded document against a long series of rules. Each broken rule
 * appends one formatted message to the shared errors field, so checking continues after a failure.
 * Root attributes are read through the XmlDocument view. Sums and counts come from XPath over the
 * linqDocument view, and both views use the same namespaceManager. Catalog data such as currency
 * decimals, rate bounds and code lists comes from repository. The currency, its decimals, the type
 * and two flags are stored in fields, so they keep their values after the method returns.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.XPath;

namespace App.Validation
{
    internal sealed partial class ReportValidator
    {
        /// <summary>
        /// Expects every attribute read with a bare .Value to be present, since a missing one makes
        /// that access throw; text read here is passed to Convert.ToDecimal, which throws on text
        /// it cannot parse.
        /// </summary>
        private void ValidateComprobante()
        {
            XmlElement root = document.DocumentElement;

            // Stays null when the attribute is absent, and later rules treat absent differently
            // from present.
            string formCode = root.HasAttribute(StringPool.GetString(82117))
                ? root.Attributes[StringPool.GetString(82117)].Value
                : null;
            // Parsed once here and used at the certificate validity check, while the format rule
            // below re-reads the raw attribute text.
            DateTime issueDate = XmlConvert.ToDateTime(root.Attributes[StringPool.GetString(1619)].Value);
            // Taken from the first node the expression matches; it is later compared against the
            // certificate subject.
            string issuerRfc = root.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value;
            string subjectMessage = "";
            // Both bounds stay 0 unless the currency is one of the four codes that fill them by
            // ref, and they are only read under that same four-code condition.
            decimal upperRate = 0m;
            decimal lowerRate = 0m;

            // Stored in a field before any rule below that compares or formats the currency.
            currencyCode = root.Attributes[StringPool.GetString(66841)].Value;
            if (currencyCode == StringPool.GetString(261139) || currencyCode == StringPool.GetString(261146) ||
                currencyCode == StringPool.GetString(261153) || currencyCode == StringPool.GetString(261160))
            {
                repository.GetTipoCambioLimites(currencyCode, ref upperRate, ref lowerRate);
            }
            // Must be looked up before RoundAmount and the decimal-place checks, which depend on
            // it.
            currencyDecimals = repository.GetMonedaDecimales(currencyCode);

            string subtotalText = root.Attributes[StringPool.GetString(82198)].Value;
            comprobanteType = root.Attributes[StringPool.GetString(15523)].Value;

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(261167), namespaceManager);
            // A null XPath result counts as zero. The sum is rounded to the currency's decimals so
            // the subtotal comparison works at the same precision; with 2 decimals, a sum of
            // 100.005 becomes 100.00 or 100.01 depending on roundingMode.
            decimal itemsTotal = xpathResult != null ? Convert.ToDecimal(xpathResult) : 0m;
            itemsTotal = RoundAmount(itemsTotal, currencyDecimals, roundingMode);

            string discountText = root.HasAttribute(StringPool.GetString(82215))
                ? root.Attributes[StringPool.GetString(82215)].Value
                : null;
            decimal discount = 0m;
            if (discountText != null)
                discount = Convert.ToDecimal(discountText);

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(261288), namespaceManager);
            // The evaluated result is read as a number, and any value above zero sets the flag;
            // the item-discount sum is only evaluated when it is set.
            bool hasItemDiscounts = xpathResult != null && Convert.ToInt16(xpathResult) > 0;

            decimal itemDiscounts = 0m;
            if (hasItemDiscounts)
            {
                xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(261418), namespaceManager);
                itemDiscounts = xpathResult != null ? Convert.ToDecimal(xpathResult) : 0m;
            }

            string exchangeRate = root.HasAttribute(StringPool.GetString(62084))
                ? root.Attributes[StringPool.GetString(62084)].Value
                : null;
            string totalText = root.Attributes[StringPool.GetString(77441)].Value;

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(261543), namespaceManager);
            decimal withheldTaxes = xpathResult != null ? Convert.ToDecimal(xpathResult) : 0m;

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(261668), namespaceManager);
            decimal transferredTaxes = xpathResult != null ? Convert.ToDecimal(xpathResult) : 0m;

            // Only the attribute's presence matters. Its value is never read, and its presence
            // suppresses the rate-range and maximum-total errors.
            bool hasConfirmation = root.HasAttribute(StringPool.GetString(82286));

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(261798), namespaceManager);
            bool hasTotalSueldos = xpathResult != null && Convert.ToInt16(xpathResult) > 0;

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(261986), namespaceManager);
            bool hasTotalSeparacionIndemnizacion = xpathResult != null && Convert.ToInt16(xpathResult) > 0;

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(262206), namespaceManager);
            bool hasTotalJubilacionPensionRetiro = xpathResult != null && Convert.ToInt16(xpathResult) > 0;

            bool hasPagosComplement = root.SelectNodes(StringPool.GetString(262426), namespaceManager).Count > 0;
            // The limit depends on the type and the three totals flags, and is compared later
            // against the total converted by the exchange rate.
            decimal maximumTotal = GetMaximumTotal(root.Attributes[StringPool.GetString(15523)].Value, hasTotalSueldos, hasTotalSeparacionIndemnizacion, hasTotalJubilacionPensionRetiro);

            decimal localWithheld = 0m;
            decimal localTransferred = 0m;
            // The local tax amounts are evaluated only when matching nodes exist; otherwise both
            // stay 0 in the expected-total formula.
            if (root.SelectNodes(StringPool.GetString(262521), namespaceManager).Count > 0)
            {
                xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(262642), namespaceManager);
                localWithheld = xpathResult != null ? Convert.ToDecimal(xpathResult) : 0m;

                xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(262814), namespaceManager);
                localTransferred = xpathResult != null ? Convert.ToDecimal(xpathResult) : 0m;
            }

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(262982), namespaceManager);
            // Written to fields rather than locals; within this method only hasBorderIvaRate is
            // read, in the place-code rule.
            hasBorderIvaRate = xpathResult != null && Convert.ToInt16(xpathResult) > 0;

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(263324), namespaceManager);
            hasBorderIvaRetention = xpathResult != null && Convert.ToInt16(xpathResult) > 0;

            if (!StringValidators.IsFechaComprobante(root.Attributes[StringPool.GetString(1619)].Value))
                errors += FormatError(StringPool.GetString(263670), string.Format(StringPool.GetString(263689), root.Attributes[StringPool.GetString(1619)].Value, StringPool.GetString(263810)));

            if (hasPagosComplement && formCode != null)
                errors += FormatError(StringPool.GetString(263996), string.Format(StringPool.GetString(264015), formCode));

            if (formCode != null && !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind14, formCode))
                errors += FormatError(StringPool.GetString(264201), string.Format(StringPool.GetString(264220), formCode));

            // Set to null when decoding or construction fails, which skips every certificate check
            // below. The exception message is put into the error.
            X509Certificate2 certificate;
            try
            {
                certificate = new X509Certificate2(Convert.FromBase64String(root.Attributes[StringPool.GetString(78377)].Value));
            }
            catch (Exception ex)
            {
                errors += FormatError(StringPool.GetString(264362), string.Format(StringPool.GetString(264381), ex.Message));
                certificate = null;
            }

            if (certificate != null)
            {
                string serialNumber = CertificateHelper.DecodeSerialNumber(certificate);
                // An empty decoded serial number is reported even if the attribute is also empty.
                // Both values appear in the message.
                if (serialNumber == "" || serialNumber != root.Attributes[StringPool.GetString(82136)].Value)
                    errors += FormatError(StringPool.GetString(264362), string.Format(StringPool.GetString(264621), serialNumber, root.Attributes[StringPool.GetString(82136)].Value));

                if (!CertificateHelper.IsValidOn(certificate, issueDate))
                    errors += FormatError(StringPool.GetString(264362), string.Format(StringPool.GetString(264985), issueDate));

                if (!CertificateHelper.MatchesSubjectName(certificate, issuerRfc, ref subjectMessage))
                    errors += FormatError(StringPool.GetString(264362), string.Format(StringPool.GetString(265231), issuerRfc, subjectMessage));

                // Any kind other than the enum's default value is reported.
                if (CertificateHelper.GetCertificateKind(certificate) != default(CertificateHelper.CertificateKind))
                    errors += FormatError(StringPool.GetString(264362), string.Format(StringPool.GetString(265455), ""));
            }

            if (!FitsCurrencyDecimals(subtotalText))
                errors += FormatError(StringPool.GetString(265709), string.Format(StringPool.GetString(265728), currencyCode, currencyDecimals, subtotalText));

            // Three types must have a subtotal equal to the rounded item sum, and two types must
            // have a zero subtotal. Any other type is reported here, and may be reported again by
            // the catalog check on the type further down.
            if (comprobanteType == StringPool.GetString(119597) || comprobanteType == StringPool.GetString(249277) ||
                comprobanteType == StringPool.GetString(237471))
            {
                if (Convert.ToDecimal(subtotalText) != itemsTotal)
                    errors += FormatError(StringPool.GetString(265932), string.Format(StringPool.GetString(265951), comprobanteType, subtotalText, itemsTotal));
            }
            else if (comprobanteType == StringPool.GetString(18910) || comprobanteType == StringPool.GetString(15558))
            {
                if (Convert.ToDecimal(subtotalText) != 0m)
                    errors += FormatError(StringPool.GetString(266281), string.Format(StringPool.GetString(266300), comprobanteType, subtotalText));
            }
            else
            {
                errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(266556), comprobanteType));
            }

            if (discountText != null)
            {
                if (!FitsCurrencyDecimals(discountText))
                    errors += FormatError(StringPool.GetString(266673), string.Format(StringPool.GetString(266692), discountText, currencyCode, currencyDecimals));

                // Compares the raw decimal values, so a discount of 100.01 against a subtotal of
                // 100.00 is reported.
                if (Convert.ToDecimal(discountText) > Convert.ToDecimal(subtotalText))
                    errors += FormatError(StringPool.GetString(266896), string.Format(StringPool.GetString(266915), discountText, subtotalText));
            }

            // For the three item-bearing types, item discounts and the root discount must come
            // together and agree. Items without a root discount, or a root discount without items,
            // each give an error.
            if (comprobanteType == StringPool.GetString(119597) || comprobanteType == StringPool.GetString(249277) ||
                comprobanteType == StringPool.GetString(237471))
            {
                if (hasItemDiscounts)
                {
                    if (discountText == null)
                    {
                        errors += FormatError(StringPool.GetString(267113), string.Format(StringPool.GetString(267132), comprobanteType));
                    }
                    else
                    {
                        // Rounded here, so items of 3.333 and 3.333 sum to 6.666, which with 2
                        // decimals becomes 6.66 or 6.67 depending on roundingMode before being
                        // compared with the root value.
                        itemDiscounts = RoundAmount(itemDiscounts, currencyDecimals, roundingMode);
                        if (Convert.ToDecimal(discountText) != itemDiscounts)
                            errors += FormatError(StringPool.GetString(267113), string.Format(StringPool.GetString(267392), discountText, itemDiscounts, comprobanteType));
                    }
                }
                else if (discountText != null)
                {
                    errors += FormatError(StringPool.GetString(267113), string.Format(StringPool.GetString(267812), comprobanteType, discountText));
                }
            }
            else if (hasItemDiscounts || discountText != null)
            {
                errors += FormatError(StringPool.GetString(267113), string.Format(StringPool.GetString(268092), comprobanteType));
            }

            if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind07, currencyCode))
                errors += FormatError(StringPool.GetString(268258), string.Format(StringPool.GetString(268277), currencyCode));

            // The first currency forbids an exchange rate and the second allows only one specific
            // value. Any other currency requires one.
            if (currencyCode == StringPool.GetString(119879))
            {
                if (exchangeRate != null)
                    errors += FormatError(StringPool.GetString(268414), string.Format(StringPool.GetString(268433), exchangeRate));
            }
            else if (currencyCode == StringPool.GetString(268407))
            {
                if (exchangeRate != null && exchangeRate != StringPool.GetString(152653))
                    errors += FormatError(StringPool.GetString(268621), string.Format(StringPool.GetString(268640), exchangeRate));
            }
            else if (exchangeRate == null)
            {
                errors += FormatError(StringPool.GetString(268796), string.Format(StringPool.GetString(268815), currencyCode));
            }

            if (comprobanteType == StringPool.GetString(237471) && currencyCode != StringPool.GetString(268407))
                errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(269023), currencyCode));

            // Becomes true only for the four bounded currencies when the rate lies within the
            // inclusive bounds. With bounds 17 and 21, a rate of 20 sets it, while 22 leaves it
            // false and is reported unless the confirmation attribute is present.
            bool rateInRange = false;
            if (exchangeRate != null)
            {
                if (!StringValidators.IsTipoCambio(exchangeRate))
                    errors += FormatError(StringPool.GetString(269229), string.Format(StringPool.GetString(269248), exchangeRate, StringPool.GetString(269380)));

                if (currencyCode == StringPool.GetString(261139) || currencyCode == StringPool.GetString(261146) ||
                    currencyCode == StringPool.GetString(261153) || currencyCode == StringPool.GetString(261160))
                {
                    if (Convert.ToDecimal(exchangeRate) < lowerRate || Convert.ToDecimal(exchangeRate) > upperRate)
                    {
                        rateInRange = false;
                        if (!root.HasAttribute(StringPool.GetString(82286)))
                            errors += FormatError(StringPool.GetString(269435), string.Format(StringPool.GetString(269454), exchangeRate, lowerRate, upperRate));
                    }
                    else
                    {
                        rateInRange = true;
                    }
                }
            }

            if (!FitsCurrencyDecimals(totalText))
                errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(269738), totalText, currencyCode, currencyDecimals));

            // These two types must also have a zero total, matching the zero-subtotal rule above.
            if ((comprobanteType == StringPool.GetString(18910) || comprobanteType == StringPool.GetString(15558)) &&
                Convert.ToDecimal(totalText) != 0m)
            {
                errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(269968), totalText));
            }

            // The declared total must equal this value exactly. For example, a subtotal of 100, a
            // discount of 10, transferred taxes of 14.4 and withheld taxes of 4 (no local taxes)
            // give 100.4.
            decimal expectedTotal = Convert.ToDecimal(subtotalText) - discount + transferredTaxes + localTransferred - withheldTaxes - localWithheld;
            if (Convert.ToDecimal(totalText) != expectedTotal)
                errors += FormatError(StringPool.GetString(270232), string.Format(StringPool.GetString(270251), totalText, expectedTotal));

            // Converts the total into the base amount when a rate is present. A total of 50 at a
            // rate of 20 gives 1000, which is then compared with maximumTotal.
            decimal totalInBase = exchangeRate != null
                ? Convert.ToDecimal(totalText) * Convert.ToDecimal(exchangeRate)
                : Convert.ToDecimal(totalText);

            bool withinLimit = true;
            // Every type except one is always held to the limit, and that type only when one of
            // the three totals flags is set. Exceeding the limit clears withinLimit, but the error
            // is skipped when the confirmation attribute is present.
            if ((comprobanteType != StringPool.GetString(237471) || hasTotalSueldos || hasTotalSeparacionIndemnizacion || hasTotalJubilacionPensionRetiro) &&
                totalInBase > maximumTotal)
            {
                withinLimit = false;
                if (!hasConfirmation)
                    errors += FormatError(StringPool.GetString(270871), string.Format(StringPool.GetString(270890), totalInBase, maximumTotal));
            }

            if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind15, comprobanteType))
                errors += FormatError(StringPool.GetString(271162), string.Format(StringPool.GetString(271181), comprobanteType));

            // These three types must not carry the attribute or the node checked here.
            if (comprobanteType == StringPool.GetString(18910) || comprobanteType == StringPool.GetString(15558) ||
                comprobanteType == StringPool.GetString(237471))
            {
                if (root.HasAttribute(StringPool.GetString(82163)))
                    errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(271355), ""));

                if (root.SelectSingleNode(StringPool.GetString(237474), namespaceManager) != null)
                    errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(271571), ""));
            }

            if (comprobanteType == StringPool.GetString(18910) || comprobanteType == StringPool.GetString(15558))
            {
                if (hasItemDiscounts)
                    errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(271771), ""));

                if (root.HasAttribute(StringPool.GetString(82117)))
                    errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(271999), ""));
            }

            // The three item-bearing types must have both the form code and the method attribute.
            if (comprobanteType == StringPool.GetString(119597) || comprobanteType == StringPool.GetString(249277) ||
                comprobanteType == StringPool.GetString(237471))
            {
                if (formCode == null)
                    errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(272197), ""));

                if (!root.HasAttribute(StringPool.GetString(82234)))
                    errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(272393), ""));
            }

            // The checks for the specific method codes run only when the catalog accepts the code,
            // because of the else-if chain.
            if (root.HasAttribute(StringPool.GetString(82234)))
            {
                string methodCode = root.Attributes[StringPool.GetString(82234)].Value;
                if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind16, methodCode))
                {
                    errors += FormatError(StringPool.GetString(272591), string.Format(StringPool.GetString(272610), methodCode));
                }
                else if (methodCode == StringPool.GetString(272756))
                {
                    // For this method a form code is required, and one type additionally needs one
                    // specific form code.
                    if (formCode == null)
                        errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(272763), ""));
                    else if (comprobanteType == StringPool.GetString(237471) && formCode != StringPool.GetString(273121))
                        errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(273126), formCode));
                }
                else if (methodCode == StringPool.GetString(273350))
                {
                    // Uses inequality, so an absent form code (null) is reported here as well.
                    if (formCode != StringPool.GetString(273121))
                        errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(273357), ""));
                }
            }

            if (hasPagosComplement && root.HasAttribute(StringPool.GetString(82234)))
                errors += FormatError(StringPool.GetString(273937), string.Format(StringPool.GetString(273956), root.Attributes[StringPool.GetString(82234)].Value));

            // For two types, this method value requires the complement detected by
            // hasPagosComplement.
            if (root.HasAttribute(StringPool.GetString(82234)) &&
                root.Attributes[StringPool.GetString(82234)].Value == StringPool.GetString(274166) &&
                !hasPagosComplement &&
                (comprobanteType == StringPool.GetString(119597) || comprobanteType == StringPool.GetString(249277)))
            {
                errors += FormatError(StringPool.GetString(274173), string.Format(StringPool.GetString(274192), ""));
            }

            if ((comprobanteType == StringPool.GetString(18910) || comprobanteType == StringPool.GetString(15558)) &&
                root.HasAttribute(StringPool.GetString(82234)))
            {
                errors += FormatError(StringPool.GetString(274508), string.Format(StringPool.GetString(274527), comprobanteType));
            }

            // The border-rate postal check runs only after the catalog accepts the place code.
            string placeCode = root.Attributes[StringPool.GetString(82255)].Value;
            if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind01, placeCode))
                errors += FormatError(StringPool.GetString(274683), string.Format(StringPool.GetString(274702), placeCode));
            else if (hasBorderIvaRate && !repository.IsCodigoPostalEstimuloFrontera(placeCode))
                errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(274864), placeCode));

            // Reports the confirmation attribute when neither threshold was crossed. Because
            // rateInRange is only set for the four bounded currencies, other currencies never
            // reach this error.
            if (withinLimit && rateInRange && root.HasAttribute(StringPool.GetString(82286)))
                errors += FormatError(StringPool.GetString(275026), string.Format(StringPool.GetString(275045), ""));
        }
    }
}
