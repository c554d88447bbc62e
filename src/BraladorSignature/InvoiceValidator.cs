namespace App.Validation {
    using System;
    using System.Collections.Generic;
    using System.Text;
    
    
    internal sealed partial class InvoiceValidator {
        
        private void ValidateRecord(System.Xml.XmlNode record, int index) {
            System.Xml.XmlNode detail = record[StringPool.GetString(352707)];
            System.Xml.Linq.XElement detailElement = XmlConversionExtensions.ToXElement(detail);
            int declaredWeeks = 0;
            System.Nullable<System.DateTime> startDate = default(System.Nullable<System.DateTime>);
            System.DateTime endDate = default(System.DateTime);
            string[] firstCodes = new string[] {
                    (StringPool.GetString(50930)),
                    (StringPool.GetString(50935)),
                    (StringPool.GetString(50940)),
                    (StringPool.GetString(71184)),
                    (StringPool.GetString(112391)),
                    (StringPool.GetString(352742)),
                    (StringPool.GetString(352747)),
                    (StringPool.GetString(352752))};
            string[] firstAllowed = new string[] {
                    (StringPool.GetString(50935)),
                    (StringPool.GetString(50940)),
                    (StringPool.GetString(71184))};
            string[] secondCodes = new string[] {
                    (StringPool.GetString(104413)),
                    (StringPool.GetString(352757)),
                    (StringPool.GetString(273121))};
            string[] secondAllowed = new string[] {
                    (StringPool.GetString(112391)),
                    (StringPool.GetString(352742)),
                    (StringPool.GetString(352747)),
                    (StringPool.GetString(352752)),
                    (StringPool.GetString(104413)),
                    (StringPool.GetString(352757)),
                    (StringPool.GetString(352762)),
                    (StringPool.GetString(352767)),
                    (StringPool.GetString(352772)),
                    (StringPool.GetString(273121))};
            decimal totalPercentage = new decimal(0);
            bool hasFirstType = false;
            bool hasSecondType = false;
            bool hasThirdType = false;
            object result = System.Xml.XPath.Extensions.XPathEvaluate(((System.Xml.Linq.XNode)(detailElement)), (StringPool.GetString(352777)), namespaceManager);
            decimal totalValue = new decimal(0);
            if ((!(result == null))) {
                totalValue = System.Convert.ToDecimal(result);
            }
            totalPercentage = totalValue;
            System.Xml.Linq.XElement summaryElement = default(System.Xml.Linq.XElement);
            if ((!(record[StringPool.GetString(352878)] == null))) {
                summaryElement = XmlConversionExtensions.ToXElement(record[StringPool.GetString(352878)]);
                result = System.Xml.XPath.Extensions.XPathEvaluate(((System.Xml.Linq.XNode)(summaryElement)), (StringPool.GetString(352917)), namespaceManager);
                bool firstFlag = false;
                if ((!(result == null))) {
                    firstFlag = (System.Convert.ToInt16(result) > 0);
                }
                hasFirstType = firstFlag;
                result = System.Xml.XPath.Extensions.XPathEvaluate(((System.Xml.Linq.XNode)(summaryElement)), (StringPool.GetString(353012)), namespaceManager);
                bool secondFlag = false;
                if ((!(result == null))) {
                    secondFlag = (System.Convert.ToInt16(result) > 0);
                }
                hasSecondType = secondFlag;
                result = System.Xml.XPath.Extensions.XPathEvaluate(((System.Xml.Linq.XNode)(summaryElement)), (StringPool.GetString(353107)), namespaceManager);
                bool thirdFlag = false;
                if ((!(result == null))) {
                    thirdFlag = (System.Convert.ToInt16(result) > 0);
                }
                hasThirdType = thirdFlag;
            }
            if ((rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind28, detail.Attributes[StringPool.GetString(353202)].Value) == false)) {
                errors = (errors + FormatError(StringPool.GetString(353227), string.Format(StringPool.GetString(353240), detail.Attributes[StringPool.GetString(353202)].Value)));
            }
            if (((detail as System.Xml.XmlElement).HasAttribute(StringPool.GetString(353456)) 
                        && (rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind29, detail.Attributes[StringPool.GetString(353456)].Value) == false))) {
                errors = (errors + FormatError(StringPool.GetString(353479), string.Format(StringPool.GetString(353492), detail.Attributes[StringPool.GetString(353456)].Value)));
            }
            if ((detail as System.Xml.XmlElement).HasAttribute(StringPool.GetString(353704))) {
                startDate = new System.Nullable<System.DateTime>(System.Convert.ToDateTime(detail.Attributes[StringPool.GetString(353704)].Value));
                endDate = System.Convert.ToDateTime(record.Attributes[StringPool.GetString(353747)].Value);
                if (((startDate.HasValue 
                            && (startDate.GetValueOrDefault() <= endDate)) == false)) {
                    errors = (errors + FormatError(StringPool.GetString(353776), string.Format(StringPool.GetString(353789), startDate, endDate)));
                }
            }
            if ((detail as System.Xml.XmlElement).HasAttribute(StringPool.GetString(354031))) {
                if (StringValidators.IsAntiguedadSemanas(detail.Attributes[StringPool.GetString(354031)].Value)) {
                    declaredWeeks = System.Convert.ToInt32(detail.Attributes[StringPool.GetString(354031)].Value.Replace(StringPool.GetString(15558), "").Replace(StringPool.GetString(354052), ""));
                    if (startDate.HasValue) {
                        int elapsedDays = ((endDate - System.Convert.ToDateTime(startDate)).Days + 1);
                        if ((declaredWeeks > (elapsedDays / 7))) {
                            errors = (errors + FormatError(StringPool.GetString(354055), string.Format(StringPool.GetString(354068), declaredWeeks, (elapsedDays / 7))));
                        }
                    }
                }
                else {
                    if (StringValidators.IsAntiguedadPeriodo(detail.Attributes[StringPool.GetString(354031)].Value)) {
                        if (startDate.HasValue) {
                            DateDifference difference = new DateDifference(System.Convert.ToDateTime(startDate), endDate);
                            if ((detail.Attributes[StringPool.GetString(354031)].Value != difference.ToString())) {
                                errors = (errors + FormatError(StringPool.GetString(354524), string.Format(StringPool.GetString(354537), detail.Attributes[StringPool.GetString(354031)].Value, difference.ToString())));
                            }
                        }
                    }
                    else {
                        errors = (errors + FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(354881), detail.Attributes[StringPool.GetString(355147)].Value)));
                    }
                }
            }
            if (rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind30, detail.Attributes[StringPool.GetString(355168)].Value)) {
                if ((System.Array.IndexOf(firstCodes, detail.Attributes[StringPool.GetString(353202)].Value) > -1)) {
                    if ((System.Array.IndexOf(firstAllowed, detail.Attributes[StringPool.GetString(355168)].Value) == -1)) {
                        errors = (errors + FormatError(StringPool.GetString(355191), string.Format(StringPool.GetString(355204), detail.Attributes[StringPool.GetString(355168)].Value, detail.Attributes[StringPool.GetString(353202)].Value)));
                    }
                }
                else {
                    if (((System.Array.IndexOf(secondCodes, detail.Attributes[StringPool.GetString(353202)].Value) > -1) 
                                && (System.Array.IndexOf(secondAllowed, detail.Attributes[StringPool.GetString(355168)].Value) == -1))) {
                        errors = (errors + FormatError(StringPool.GetString(355384), string.Format(StringPool.GetString(355397), detail.Attributes[StringPool.GetString(355168)].Value, detail.Attributes[StringPool.GetString(353202)].Value)));
                    }
                }
                if ((referenceDate.Date >= cutoffDate)) {
                    if ((detail.Attributes[StringPool.GetString(355168)].Value.ToString() == StringPool.GetString(50935))) {
                        if ((hasFirstType || hasSecondType)) {
                            if (hasThirdType) {
                                errors = (errors + FormatError(StringPool.GetString(355587), string.Format(StringPool.GetString(355600), detail.Attributes[StringPool.GetString(355168)].Value)));
                            }
                        }
                        else {
                            if ((hasThirdType == false)) {
                                errors = (errors + FormatError(StringPool.GetString(355587), string.Format(StringPool.GetString(355964), detail.Attributes[StringPool.GetString(355168)].Value)));
                            }
                        }
                    }
                    else {
                        if (((hasThirdType || hasFirstType) 
                                    || hasSecondType)) {
                            errors = (errors + FormatError(StringPool.GetString(356412), string.Format(StringPool.GetString(356425), detail.Attributes[StringPool.GetString(355168)].Value)));
                        }
                    }
                }
            }
            else {
                errors = (errors + FormatError(StringPool.GetString(356699), string.Format(StringPool.GetString(356712), detail.Attributes[StringPool.GetString(355168)].Value)));
            }
            if (((detail as System.Xml.XmlElement).HasAttribute(StringPool.GetString(356924)) 
                        && (rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind31, detail.Attributes[StringPool.GetString(356924)].Value) == false))) {
                errors = (errors + FormatError(StringPool.GetString(356949), string.Format(StringPool.GetString(356962), detail.Attributes[StringPool.GetString(356924)].Value)));
            }
            if ((rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind32, detail.Attributes[StringPool.GetString(357178)].Value) == false)) {
                errors = (errors + FormatError(StringPool.GetString(357211), string.Format(StringPool.GetString(357224), detail.Attributes[StringPool.GetString(357178)].Value)));
            }
            if (((detail as System.Xml.XmlElement).HasAttribute(StringPool.GetString(357456)) 
                        && (rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind33, detail.Attributes[StringPool.GetString(357456)].Value) == false))) {
                errors = (errors + FormatError(StringPool.GetString(357467), string.Format(StringPool.GetString(357480), detail.Attributes[StringPool.GetString(357456)].Value)));
            }
            if ((detail as System.Xml.XmlElement).HasAttribute(StringPool.GetString(357668))) {
                int length = detail.Attributes[StringPool.GetString(357668)].Value.Length;
                switch (length) {
                    case 18:
                        if ((detail as System.Xml.XmlElement).HasAttribute(StringPool.GetString(357456))) {
                            errors = (errors + FormatError(StringPool.GetString(357697), string.Format(StringPool.GetString(357710))));
                        }
                        if ((IsValidCheckDigit(detail.Attributes[StringPool.GetString(357668)].Value) == false)) {
                            errors = (errors + FormatError(StringPool.GetString(357862), string.Format(StringPool.GetString(357875), detail.Attributes[StringPool.GetString(357668)].Value)));
                        }
                        break;
                    case 16:
                    case 11:
                    case 10:
                        if (((detail as System.Xml.XmlElement).HasAttribute(StringPool.GetString(357456)) == false)) {
                            errors = (errors + FormatError(StringPool.GetString(358113), string.Format(StringPool.GetString(358126))));
                        }
                        break;
                    case 17:
                    default:
                        errors = (errors + FormatError(StringPool.GetString(358219), string.Format(StringPool.GetString(358232), detail.Attributes[StringPool.GetString(357668)].Value)));
                        break;
                }
            }
            if ((rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind03, detail.Attributes[StringPool.GetString(358410)].Value) == false)) {
                errors = (errors + FormatError(StringPool.GetString(358433), string.Format(StringPool.GetString(358446), detail.Attributes[StringPool.GetString(358410)].Value)));
            }
            if ((detail.SelectNodes(StringPool.GetString(358654), namespaceManager).Count > 0)) {
                foreach (System.Xml.XmlNode item in detail.SelectNodes(StringPool.GetString(358654), namespaceManager)) {
                    if (((item.Attributes[StringPool.GetString(358707)].Value == StringPool.GetString(121803)) 
                                == false)) {
                        if ((item.Attributes[StringPool.GetString(358707)].Value == StringPool.GetString(111031))) {
                            errors = (errors + FormatError(StringPool.GetString(358726), string.Format(StringPool.GetString(358739), item.Attributes[StringPool.GetString(358707)].Value)));
                        }
                    }
                }
                if ((totalPercentage != new decimal(100))) {
                    errors = (errors + FormatError(StringPool.GetString(358949), string.Format(StringPool.GetString(358962), totalPercentage)));
                }
            }
        }
        
        public bool IsValidCheckDigit(string value) {
            char[] digits = value.ToCharArray();
            int[] weights = new int[] {
                    3,
                    7,
                    1,
                    3,
                    7,
                    1,
                    3,
                    7,
                    1,
                    3,
                    7,
                    1,
                    3,
                    7,
                    1,
                    3,
                    7};
            int sum = 0;
            int expected = -1;
            for (int i = 0; (i 
                        < (digits.Length - 1)); i = (i + 1)) {
                sum = (sum 
                            + ((((int)(char.GetNumericValue(digits[i])) * weights[i]) % 10) % 10));
            }
            sum = (sum % 10);
            expected = ((10 - sum) % 10);
            if (((int)(char.GetNumericValue(digits[17])) == expected)) {
                return true;
            }
            return false;
        }
    }
}
