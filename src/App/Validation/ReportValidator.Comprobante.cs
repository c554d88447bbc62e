using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.XPath;

namespace App.Validation
{
    internal sealed partial class ReportValidator
    {
        private void ValidateLicense()
        {
            XmlElement root = document.DocumentElement;

            string formCode = root.HasAttribute(StringPool.GetString(82117))
                ? root.Attributes[StringPool.GetString(82117)].Value
                : null;
            DateTime issueDate = XmlConvert.ToDateTime(root.Attributes[StringPool.GetString(1619)].Value);
            string issuerId = root.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value;
            string subjectMessage = "";
            decimal upperRate = 0m;
            decimal lowerRate = 0m;

            reportName = root.Attributes[StringPool.GetString(66841)].Value;
            if (reportName == StringPool.GetString(261139) || reportName == StringPool.GetString(261146) ||
                reportName == StringPool.GetString(261153) || reportName == StringPool.GetString(261160))
            {
                rules.GetDiscountedAmount(reportName, ref upperRate, ref lowerRate);
            }
            decimalPlaces = rules.GetStatusCode(reportName);

            string subtotalText = root.Attributes[StringPool.GetString(82198)].Value;
            operationType = root.Attributes[StringPool.GetString(15523)].Value;

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(261167), namespaceManager);
            decimal itemsTotal = xpathResult != null ? Convert.ToDecimal(xpathResult) : 0m;
            itemsTotal = RoundAmount(itemsTotal, decimalPlaces, roundingMode);

            string discountText = root.HasAttribute(StringPool.GetString(82215))
                ? root.Attributes[StringPool.GetString(82215)].Value
                : null;
            decimal discount = 0m;
            if (discountText != null)
                discount = Convert.ToDecimal(discountText);

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(261288), namespaceManager);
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

            bool hasConfirmation = root.HasAttribute(StringPool.GetString(82286));

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(261798), namespaceManager);
            bool firstCheck = xpathResult != null && Convert.ToInt16(xpathResult) > 0;

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(261986), namespaceManager);
            bool secondCheck = xpathResult != null && Convert.ToInt16(xpathResult) > 0;

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(262206), namespaceManager);
            bool thirdCheck = xpathResult != null && Convert.ToInt16(xpathResult) > 0;

            bool hasComplement = root.SelectNodes(StringPool.GetString(262426), namespaceManager).Count > 0;
            decimal amountLimit = ComputeAmount(root.Attributes[StringPool.GetString(15523)].Value, firstCheck, secondCheck, thirdCheck);

            decimal localWithheld = 0m;
            decimal localTransferred = 0m;
            if (root.SelectNodes(StringPool.GetString(262521), namespaceManager).Count > 0)
            {
                xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(262642), namespaceManager);
                localWithheld = xpathResult != null ? Convert.ToDecimal(xpathResult) : 0m;

                xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(262814), namespaceManager);
                localTransferred = xpathResult != null ? Convert.ToDecimal(xpathResult) : 0m;
            }

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(262982), namespaceManager);
            isDirty = xpathResult != null && Convert.ToInt16(xpathResult) > 0;

            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(263324), namespaceManager);
            isLoaded = xpathResult != null && Convert.ToInt16(xpathResult) > 0;

            if (!StringValidators.IsFormatSixtyFour(root.Attributes[StringPool.GetString(1619)].Value))
                errors += FormatWithLabel(StringPool.GetString(263670), string.Format(StringPool.GetString(263689), root.Attributes[StringPool.GetString(1619)].Value, StringPool.GetString(263810)));

            if (hasComplement && formCode != null)
                errors += FormatWithLabel(StringPool.GetString(263996), string.Format(StringPool.GetString(264015), formCode));

            if (formCode != null && !rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind14, formCode))
                errors += FormatWithLabel(StringPool.GetString(264201), string.Format(StringPool.GetString(264220), formCode));

            X509Certificate2 certificate;
            try
            {
                certificate = new X509Certificate2(Convert.FromBase64String(root.Attributes[StringPool.GetString(78377)].Value));
            }
            catch (Exception ex)
            {
                errors += FormatWithLabel(StringPool.GetString(264362), string.Format(StringPool.GetString(264381), ex.Message));
                certificate = null;
            }

            if (certificate != null)
            {
                string serialNumber = CertificateHelper.DecodeSerialNumber(certificate);
                if (serialNumber == "" || serialNumber != root.Attributes[StringPool.GetString(82136)].Value)
                    errors += FormatWithLabel(StringPool.GetString(264362), string.Format(StringPool.GetString(264621), serialNumber, root.Attributes[StringPool.GetString(82136)].Value));

                if (!CertificateHelper.IsValidOn(certificate, issueDate))
                    errors += FormatWithLabel(StringPool.GetString(264362), string.Format(StringPool.GetString(264985), issueDate));

                if (!CertificateHelper.MatchesSubjectName(certificate, issuerId, ref subjectMessage))
                    errors += FormatWithLabel(StringPool.GetString(264362), string.Format(StringPool.GetString(265231), issuerId, subjectMessage));

                if (CertificateHelper.GetKeyUsageLevel(certificate) != default(CertificateHelper.CertificateKind))
                    errors += FormatWithLabel(StringPool.GetString(264362), string.Format(StringPool.GetString(265455), ""));
            }

            if (!IsSecondSegmentWithinMaxLength(subtotalText))
                errors += FormatWithLabel(StringPool.GetString(265709), string.Format(StringPool.GetString(265728), reportName, decimalPlaces, subtotalText));

            if (operationType == StringPool.GetString(119597) || operationType == StringPool.GetString(249277) ||
                operationType == StringPool.GetString(237471))
            {
                if (Convert.ToDecimal(subtotalText) != itemsTotal)
                    errors += FormatWithLabel(StringPool.GetString(265932), string.Format(StringPool.GetString(265951), operationType, subtotalText, itemsTotal));
            }
            else if (operationType == StringPool.GetString(18910) || operationType == StringPool.GetString(15558))
            {
                if (Convert.ToDecimal(subtotalText) != 0m)
                    errors += FormatWithLabel(StringPool.GetString(266281), string.Format(StringPool.GetString(266300), operationType, subtotalText));
            }
            else
            {
                errors += FormatWithLabel(StringPool.GetString(246842), string.Format(StringPool.GetString(266556), operationType));
            }

            if (discountText != null)
            {
                if (!IsSecondSegmentWithinMaxLength(discountText))
                    errors += FormatWithLabel(StringPool.GetString(266673), string.Format(StringPool.GetString(266692), discountText, reportName, decimalPlaces));

                if (Convert.ToDecimal(discountText) > Convert.ToDecimal(subtotalText))
                    errors += FormatWithLabel(StringPool.GetString(266896), string.Format(StringPool.GetString(266915), discountText, subtotalText));
            }

            if (operationType == StringPool.GetString(119597) || operationType == StringPool.GetString(249277) ||
                operationType == StringPool.GetString(237471))
            {
                if (hasItemDiscounts)
                {
                    if (discountText == null)
                    {
                        errors += FormatWithLabel(StringPool.GetString(267113), string.Format(StringPool.GetString(267132), operationType));
                    }
                    else
                    {
                        itemDiscounts = RoundAmount(itemDiscounts, decimalPlaces, roundingMode);
                        if (Convert.ToDecimal(discountText) != itemDiscounts)
                            errors += FormatWithLabel(StringPool.GetString(267113), string.Format(StringPool.GetString(267392), discountText, itemDiscounts, operationType));
                    }
                }
                else if (discountText != null)
                {
                    errors += FormatWithLabel(StringPool.GetString(267113), string.Format(StringPool.GetString(267812), operationType, discountText));
                }
            }
            else if (hasItemDiscounts || discountText != null)
            {
                errors += FormatWithLabel(StringPool.GetString(267113), string.Format(StringPool.GetString(268092), operationType));
            }

            if (!rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind07, reportName))
                errors += FormatWithLabel(StringPool.GetString(268258), string.Format(StringPool.GetString(268277), reportName));

            if (reportName == StringPool.GetString(119879))
            {
                if (exchangeRate != null)
                    errors += FormatWithLabel(StringPool.GetString(268414), string.Format(StringPool.GetString(268433), exchangeRate));
            }
            else if (reportName == StringPool.GetString(268407))
            {
                if (exchangeRate != null && exchangeRate != StringPool.GetString(152653))
                    errors += FormatWithLabel(StringPool.GetString(268621), string.Format(StringPool.GetString(268640), exchangeRate));
            }
            else if (exchangeRate == null)
            {
                errors += FormatWithLabel(StringPool.GetString(268796), string.Format(StringPool.GetString(268815), reportName));
            }

            if (operationType == StringPool.GetString(237471) && reportName != StringPool.GetString(268407))
                errors += FormatWithLabel(StringPool.GetString(246842), string.Format(StringPool.GetString(269023), reportName));

            bool rateInRange = false;
            if (exchangeRate != null)
            {
                if (!StringValidators.IsFormatSixtyFive(exchangeRate))
                    errors += FormatWithLabel(StringPool.GetString(269229), string.Format(StringPool.GetString(269248), exchangeRate, StringPool.GetString(269380)));

                if (reportName == StringPool.GetString(261139) || reportName == StringPool.GetString(261146) ||
                    reportName == StringPool.GetString(261153) || reportName == StringPool.GetString(261160))
                {
                    if (Convert.ToDecimal(exchangeRate) < lowerRate || Convert.ToDecimal(exchangeRate) > upperRate)
                    {
                        rateInRange = false;
                        if (!root.HasAttribute(StringPool.GetString(82286)))
                            errors += FormatWithLabel(StringPool.GetString(269435), string.Format(StringPool.GetString(269454), exchangeRate, lowerRate, upperRate));
                    }
                    else
                    {
                        rateInRange = true;
                    }
                }
            }

            if (!IsSecondSegmentWithinMaxLength(totalText))
                errors += FormatWithLabel(StringPool.GetString(246842), string.Format(StringPool.GetString(269738), totalText, reportName, decimalPlaces));

            if ((operationType == StringPool.GetString(18910) || operationType == StringPool.GetString(15558)) &&
                Convert.ToDecimal(totalText) != 0m)
            {
                errors += FormatWithLabel(StringPool.GetString(246842), string.Format(StringPool.GetString(269968), totalText));
            }

            decimal expectedTotal = Convert.ToDecimal(subtotalText) - discount + transferredTaxes + localTransferred - withheldTaxes - localWithheld;
            if (Convert.ToDecimal(totalText) != expectedTotal)
                errors += FormatWithLabel(StringPool.GetString(270232), string.Format(StringPool.GetString(270251), totalText, expectedTotal));

            decimal totalInBase = exchangeRate != null
                ? Convert.ToDecimal(totalText) * Convert.ToDecimal(exchangeRate)
                : Convert.ToDecimal(totalText);

            bool withinLimit = true;
            if ((operationType != StringPool.GetString(237471) || firstCheck || secondCheck || thirdCheck) &&
                totalInBase > amountLimit)
            {
                withinLimit = false;
                if (!hasConfirmation)
                    errors += FormatWithLabel(StringPool.GetString(270871), string.Format(StringPool.GetString(270890), totalInBase, amountLimit));
            }

            if (!rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind15, operationType))
                errors += FormatWithLabel(StringPool.GetString(271162), string.Format(StringPool.GetString(271181), operationType));

            if (operationType == StringPool.GetString(18910) || operationType == StringPool.GetString(15558) ||
                operationType == StringPool.GetString(237471))
            {
                if (root.HasAttribute(StringPool.GetString(82163)))
                    errors += FormatWithLabel(StringPool.GetString(246842), string.Format(StringPool.GetString(271355), ""));

                if (root.SelectSingleNode(StringPool.GetString(237474), namespaceManager) != null)
                    errors += FormatWithLabel(StringPool.GetString(246842), string.Format(StringPool.GetString(271571), ""));
            }

            if (operationType == StringPool.GetString(18910) || operationType == StringPool.GetString(15558))
            {
                if (hasItemDiscounts)
                    errors += FormatWithLabel(StringPool.GetString(246842), string.Format(StringPool.GetString(271771), ""));

                if (root.HasAttribute(StringPool.GetString(82117)))
                    errors += FormatWithLabel(StringPool.GetString(246842), string.Format(StringPool.GetString(271999), ""));
            }

            if (operationType == StringPool.GetString(119597) || operationType == StringPool.GetString(249277) ||
                operationType == StringPool.GetString(237471))
            {
                if (formCode == null)
                    errors += FormatWithLabel(StringPool.GetString(246842), string.Format(StringPool.GetString(272197), ""));

                if (!root.HasAttribute(StringPool.GetString(82234)))
                    errors += FormatWithLabel(StringPool.GetString(246842), string.Format(StringPool.GetString(272393), ""));
            }

            if (root.HasAttribute(StringPool.GetString(82234)))
            {
                string methodCode = root.Attributes[StringPool.GetString(82234)].Value;
                if (!rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind16, methodCode))
                {
                    errors += FormatWithLabel(StringPool.GetString(272591), string.Format(StringPool.GetString(272610), methodCode));
                }
                else if (methodCode == StringPool.GetString(272756))
                {
                    if (formCode == null)
                        errors += FormatWithLabel(StringPool.GetString(246842), string.Format(StringPool.GetString(272763), ""));
                    else if (operationType == StringPool.GetString(237471) && formCode != StringPool.GetString(273121))
                        errors += FormatWithLabel(StringPool.GetString(246842), string.Format(StringPool.GetString(273126), formCode));
                }
                else if (methodCode == StringPool.GetString(273350))
                {
                    if (formCode != StringPool.GetString(273121))
                        errors += FormatWithLabel(StringPool.GetString(246842), string.Format(StringPool.GetString(273357), ""));
                }
            }

            if (hasComplement && root.HasAttribute(StringPool.GetString(82234)))
                errors += FormatWithLabel(StringPool.GetString(273937), string.Format(StringPool.GetString(273956), root.Attributes[StringPool.GetString(82234)].Value));

            if (root.HasAttribute(StringPool.GetString(82234)) &&
                root.Attributes[StringPool.GetString(82234)].Value == StringPool.GetString(274166) &&
                !hasComplement &&
                (operationType == StringPool.GetString(119597) || operationType == StringPool.GetString(249277)))
            {
                errors += FormatWithLabel(StringPool.GetString(274173), string.Format(StringPool.GetString(274192), ""));
            }

            if ((operationType == StringPool.GetString(18910) || operationType == StringPool.GetString(15558)) &&
                root.HasAttribute(StringPool.GetString(82234)))
            {
                errors += FormatWithLabel(StringPool.GetString(274508), string.Format(StringPool.GetString(274527), operationType));
            }

            string placeCode = root.Attributes[StringPool.GetString(82255)].Value;
            if (!rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind01, placeCode))
                errors += FormatWithLabel(StringPool.GetString(274683), string.Format(StringPool.GetString(274702), placeCode));
            else if (isDirty && !rules.ExistsByCode(placeCode))
                errors += FormatWithLabel(StringPool.GetString(246842), string.Format(StringPool.GetString(274864), placeCode));

            if (withinLimit && rateInRange && root.HasAttribute(StringPool.GetString(82286)))
                errors += FormatWithLabel(StringPool.GetString(275026), string.Format(StringPool.GetString(275045), ""));
        }
    }
}
