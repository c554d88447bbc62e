/*
 * Checks the receptor child of one nomina node against catalog lookups, dates, lengths and
 * cross-field rules. Each failure is appended to the shared errors string through FormatError, so
 * checking continues after the first problem. The validation method first gathers derived values:
 * a percentage total from an XPath query, three presence flags from an optional sibling node, and
 * the start and end dates. Independent checks then use those values. It reads the instance fields
 * catalogs, namespaceManager, comprobanteDate and cutoffDate, and IsValidCheckDigit verifies the
 * last digit of 18-character account values.
 */
namespace App.Validation {
    using System;
    using System.Collections.Generic;
    using System.Text;
    
    
    internal sealed partial class InvoiceValidator {
        
        /// <summary>
        /// Required attributes are read through Attributes[...].Value with no null check, so a
        /// missing one raises NullReferenceException instead of adding an error.
        /// </summary>
        private void ValidateNominaReceptor(System.Xml.XmlNode nomina, int position) {
            // The XmlNode indexer returns the first child element with that name, or null when
            // there is none; every later cast to XmlElement and attribute read assumes it exists.
            System.Xml.XmlNode receptor = nomina[StringPool.GetString(352707)];
            // The XElement form is needed because the XPath queries below use the LINQ to XML
            // XPathEvaluate extension, while the other checks work on the XmlNode.
            System.Xml.Linq.XElement receptorElement = XmlConversionExtensions.ToXElement(receptor);
            int antiguedadSemanas = 0;
            // fechaInicioRelLaboral gets a value only when the start attribute exists, and
            // fechaFinalPago is assigned in that same block, so any later use guarded by HasValue
            // sees both dates set.
            System.Nullable<System.DateTime> fechaInicioRelLaboral = default(System.Nullable<System.DateTime>);
            System.DateTime fechaFinalPago = default(System.DateTime);
            // A contract found in contratosLaborales must come with a regime in
            // regimenesLaborales, and one found in contratosNoLaborales with a regime in
            // regimenesNoLaborales; a contract in neither list skips the pairing check.
            string[] contratosLaborales = new string[] {
                    (StringPool.GetString(50930)),
                    (StringPool.GetString(50935)),
                    (StringPool.GetString(50940)),
                    (StringPool.GetString(71184)),
                    (StringPool.GetString(112391)),
                    (StringPool.GetString(352742)),
                    (StringPool.GetString(352747)),
                    (StringPool.GetString(352752))};
            string[] regimenesLaborales = new string[] {
                    (StringPool.GetString(50935)),
                    (StringPool.GetString(50940)),
                    (StringPool.GetString(71184))};
            string[] contratosNoLaborales = new string[] {
                    (StringPool.GetString(104413)),
                    (StringPool.GetString(352757)),
                    (StringPool.GetString(273121))};
            string[] regimenesNoLaborales = new string[] {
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
            decimal porcentajeTiempoTotal = new decimal(0);
            bool hasOtroPago007 = false;
            bool hasOtroPago008 = false;
            bool hasOtroPago002 = false;
            // XPathEvaluate returns an object whose runtime type depends on the expression;
            // Convert.ToDecimal turns it into the total that the final check compares with 100.
            object result = System.Xml.XPath.Extensions.XPathEvaluate(receptorElement, (StringPool.GetString(352777)), namespaceManager);
            decimal porcentajeTiempoSum = new decimal(0);
            if ((!(result == null))) {
                porcentajeTiempoSum = System.Convert.ToDecimal(result);
            }
            porcentajeTiempoTotal = porcentajeTiempoSum;
            System.Xml.Linq.XElement otrosPagosElement = default(System.Xml.Linq.XElement);
            // All three flags stay false when this child is absent. Each query result is converted
            // to Int16 and counts as present only when above zero, so a zero or null result gives
            // false.
            if ((!(nomina[StringPool.GetString(352878)] == null))) {
                otrosPagosElement = XmlConversionExtensions.ToXElement(nomina[StringPool.GetString(352878)]);
                result = System.Xml.XPath.Extensions.XPathEvaluate(otrosPagosElement, (StringPool.GetString(352917)), namespaceManager);
                bool otroPago007Flag = false;
                if ((!(result == null))) {
                    otroPago007Flag = (System.Convert.ToInt16(result) > 0);
                }
                hasOtroPago007 = otroPago007Flag;
                result = System.Xml.XPath.Extensions.XPathEvaluate(otrosPagosElement, (StringPool.GetString(353012)), namespaceManager);
                bool otroPago008Flag = false;
                if ((!(result == null))) {
                    otroPago008Flag = (System.Convert.ToInt16(result) > 0);
                }
                hasOtroPago008 = otroPago008Flag;
                result = System.Xml.XPath.Extensions.XPathEvaluate(otrosPagosElement, (StringPool.GetString(353107)), namespaceManager);
                bool otroPago002Flag = false;
                if ((!(result == null))) {
                    otroPago002Flag = (System.Convert.ToInt16(result) > 0);
                }
                hasOtroPago002 = otroPago002Flag;
            }
            // This attribute is required, and its value must pass the Kind28 catalog lookup; on
            // failure an error naming the value is appended.
            if ((catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind28, receptor.Attributes[StringPool.GetString(353202)].Value) == false)) {
                errors = (errors + FormatError(StringPool.GetString(353227), string.Format(StringPool.GetString(353240), receptor.Attributes[StringPool.GetString(353202)].Value)));
            }
            // For optional attributes, the HasAttribute test comes first so that absence is
            // accepted and only a present value is catalog-checked; the && short-circuit also
            // keeps the Attributes read from throwing.
            if (((receptor as System.Xml.XmlElement).HasAttribute(StringPool.GetString(353456)) 
                        && (catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind29, receptor.Attributes[StringPool.GetString(353456)].Value) == false))) {
                errors = (errors + FormatError(StringPool.GetString(353479), string.Format(StringPool.GetString(353492), receptor.Attributes[StringPool.GetString(353456)].Value)));
            }
            if ((receptor as System.Xml.XmlElement).HasAttribute(StringPool.GetString(353704))) {
                // Convert.ToDateTime parses with the current culture and throws FormatException on
                // unparsable text. The end date is read from the nomina node only here, and a
                // start date equal to the end date passes.
                fechaInicioRelLaboral = new System.Nullable<System.DateTime>(System.Convert.ToDateTime(receptor.Attributes[StringPool.GetString(353704)].Value));
                fechaFinalPago = System.Convert.ToDateTime(nomina.Attributes[StringPool.GetString(353747)].Value);
                if (((fechaInicioRelLaboral.HasValue 
                            && (fechaInicioRelLaboral.GetValueOrDefault() <= fechaFinalPago)) == false)) {
                    errors = (errors + FormatError(StringPool.GetString(353776), string.Format(StringPool.GetString(353789), fechaInicioRelLaboral, fechaFinalPago)));
                }
            }
            if ((receptor as System.Xml.XmlElement).HasAttribute(StringPool.GetString(354031))) {
                // The value takes one of two text forms: a week count or a period. A value
                // matching neither form is reported.
                if (StringValidators.IsAntiguedadSemanas(receptor.Attributes[StringPool.GetString(354031)].Value)) {
                    // Two pooled substrings are removed, and the rest is parsed as the week count.
                    antiguedadSemanas = System.Convert.ToInt32(receptor.Attributes[StringPool.GetString(354031)].Value.Replace(StringPool.GetString(15558), "").Replace(StringPool.GetString(354052), ""));
                    if (fechaInicioRelLaboral.HasValue) {
                        // Days are counted inclusively and then divided with integer division.
                        // Example: a 20-day difference gives 21 days and 21 / 7 = 3 full weeks, so
                        // a stated 4 is reported, while 3 or fewer pass.
                        int diasTranscurridos = ((fechaFinalPago - System.Convert.ToDateTime(fechaInicioRelLaboral)).Days + 1);
                        if ((antiguedadSemanas > (diasTranscurridos / 7))) {
                            errors = (errors + FormatError(StringPool.GetString(354055), string.Format(StringPool.GetString(354068), antiguedadSemanas, (diasTranscurridos / 7))));
                        }
                    }
                }
                else {
                    if (StringValidators.IsAntiguedadPeriodo(receptor.Attributes[StringPool.GetString(354031)].Value)) {
                        if (fechaInicioRelLaboral.HasValue) {
                            // The period form is compared as exact text with
                            // DateDifference.ToString(), so any formatting difference counts as a
                            // mismatch even if the span is the same.
                            DateDifference antiguedad = new DateDifference(System.Convert.ToDateTime(fechaInicioRelLaboral), fechaFinalPago);
                            if ((receptor.Attributes[StringPool.GetString(354031)].Value != antiguedad.ToString())) {
                                errors = (errors + FormatError(StringPool.GetString(354524), string.Format(StringPool.GetString(354537), receptor.Attributes[StringPool.GetString(354031)].Value, antiguedad.ToString())));
                            }
                        }
                    }
                    else {
                        errors = (errors + FormatError(StringPool.GetString(346345), string.Format(StringPool.GetString(354881), receptor.Attributes[StringPool.GetString(355147)].Value)));
                    }
                }
            }
            // The regime must pass the Kind30 catalog. The contract pairing and the date-gated
            // flag rules run only when it does; a failing regime gets a single error instead.
            if (catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind30, receptor.Attributes[StringPool.GetString(355168)].Value)) {
                if ((System.Array.IndexOf(contratosLaborales, receptor.Attributes[StringPool.GetString(353202)].Value) > -1)) {
                    if ((System.Array.IndexOf(regimenesLaborales, receptor.Attributes[StringPool.GetString(355168)].Value) == -1)) {
                        errors = (errors + FormatError(StringPool.GetString(355191), string.Format(StringPool.GetString(355204), receptor.Attributes[StringPool.GetString(355168)].Value, receptor.Attributes[StringPool.GetString(353202)].Value)));
                    }
                }
                else {
                    if (((System.Array.IndexOf(contratosNoLaborales, receptor.Attributes[StringPool.GetString(353202)].Value) > -1) 
                                && (System.Array.IndexOf(regimenesNoLaborales, receptor.Attributes[StringPool.GetString(355168)].Value) == -1))) {
                        errors = (errors + FormatError(StringPool.GetString(355384), string.Format(StringPool.GetString(355397), receptor.Attributes[StringPool.GetString(355168)].Value, receptor.Attributes[StringPool.GetString(353202)].Value)));
                    }
                }
                // These rules apply only when the document date, with its time dropped, is on or
                // after cutoffDate. For the regime equal to the first regimenesLaborales entry,
                // 002 must be absent when 007 or 008 is set, and required when neither is. Any
                // other regime may carry none of the three.
                if ((comprobanteDate.Date >= cutoffDate)) {
                    if ((receptor.Attributes[StringPool.GetString(355168)].Value.ToString() == StringPool.GetString(50935))) {
                        if ((hasOtroPago007 || hasOtroPago008)) {
                            if (hasOtroPago002) {
                                errors = (errors + FormatError(StringPool.GetString(355587), string.Format(StringPool.GetString(355600), receptor.Attributes[StringPool.GetString(355168)].Value)));
                            }
                        }
                        else {
                            if ((hasOtroPago002 == false)) {
                                errors = (errors + FormatError(StringPool.GetString(355587), string.Format(StringPool.GetString(355964), receptor.Attributes[StringPool.GetString(355168)].Value)));
                            }
                        }
                    }
                    else {
                        if (((hasOtroPago002 || hasOtroPago007) 
                                    || hasOtroPago008)) {
                            errors = (errors + FormatError(StringPool.GetString(356412), string.Format(StringPool.GetString(356425), receptor.Attributes[StringPool.GetString(355168)].Value)));
                        }
                    }
                }
            }
            else {
                errors = (errors + FormatError(StringPool.GetString(356699), string.Format(StringPool.GetString(356712), receptor.Attributes[StringPool.GetString(355168)].Value)));
            }
            // The Kind31 and Kind33 attributes are optional and checked only when present, but the
            // Kind32 attribute is required.
            if (((receptor as System.Xml.XmlElement).HasAttribute(StringPool.GetString(356924)) 
                        && (catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind31, receptor.Attributes[StringPool.GetString(356924)].Value) == false))) {
                errors = (errors + FormatError(StringPool.GetString(356949), string.Format(StringPool.GetString(356962), receptor.Attributes[StringPool.GetString(356924)].Value)));
            }
            if ((catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind32, receptor.Attributes[StringPool.GetString(357178)].Value) == false)) {
                errors = (errors + FormatError(StringPool.GetString(357211), string.Format(StringPool.GetString(357224), receptor.Attributes[StringPool.GetString(357178)].Value)));
            }
            if (((receptor as System.Xml.XmlElement).HasAttribute(StringPool.GetString(357456)) 
                        && (catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind33, receptor.Attributes[StringPool.GetString(357456)].Value) == false))) {
                errors = (errors + FormatError(StringPool.GetString(357467), string.Format(StringPool.GetString(357480), receptor.Attributes[StringPool.GetString(357456)].Value)));
            }
            if ((receptor as System.Xml.XmlElement).HasAttribute(StringPool.GetString(357668))) {
                // The account length selects the rule. With 18 characters, the Kind33-checked
                // attribute is forbidden and the value must pass IsValidCheckDigit. With 16, 11 or
                // 10 characters, that attribute is required. A length of 17 or any other length is
                // reported.
                int cuentaLength = receptor.Attributes[StringPool.GetString(357668)].Value.Length;
                switch (cuentaLength) {
                    case 18:
                        if ((receptor as System.Xml.XmlElement).HasAttribute(StringPool.GetString(357456))) {
                            errors = (errors + FormatError(StringPool.GetString(357697), string.Format(StringPool.GetString(357710))));
                        }
                        // The check digit is tested only on the 18-character branch, which matches
                        // what IsValidCheckDigit needs: it reads index 17 and has exactly 17
                        // weights.
                        if ((IsValidCheckDigit(receptor.Attributes[StringPool.GetString(357668)].Value) == false)) {
                            errors = (errors + FormatError(StringPool.GetString(357862), string.Format(StringPool.GetString(357875), receptor.Attributes[StringPool.GetString(357668)].Value)));
                        }
                        break;
                    case 16:
                    case 11:
                    case 10:
                        if (((receptor as System.Xml.XmlElement).HasAttribute(StringPool.GetString(357456)) == false)) {
                            errors = (errors + FormatError(StringPool.GetString(358113), string.Format(StringPool.GetString(358126))));
                        }
                        break;
                    case 17:
                    default:
                        errors = (errors + FormatError(StringPool.GetString(358219), string.Format(StringPool.GetString(358232), receptor.Attributes[StringPool.GetString(357668)].Value)));
                        break;
                }
            }
            // The Kind03 catalog check on this attribute is required and runs no matter what the
            // earlier checks found.
            if ((catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind03, receptor.Attributes[StringPool.GetString(358410)].Value) == false)) {
                errors = (errors + FormatError(StringPool.GetString(358433), string.Format(StringPool.GetString(358446), receptor.Attributes[StringPool.GetString(358410)].Value)));
            }
            // The subnodes are selected twice, once for the count and once to iterate. The
            // percentage total is required to equal exactly 100 only when at least one subnode
            // exists; without subnodes it is not checked.
            if ((receptor.SelectNodes(StringPool.GetString(358654), namespaceManager).Count > 0)) {
                foreach (System.Xml.XmlNode subContratacion in receptor.SelectNodes(StringPool.GetString(358654), namespaceManager)) {
                    // An error is appended only for a subnode whose attribute equals the value
                    // from pool key 111031; all other values add nothing.
                    if (((subContratacion.Attributes[StringPool.GetString(358707)].Value == StringPool.GetString(121803)) 
                                == false)) {
                        if ((subContratacion.Attributes[StringPool.GetString(358707)].Value == StringPool.GetString(111031))) {
                            errors = (errors + FormatError(StringPool.GetString(358726), string.Format(StringPool.GetString(358739), subContratacion.Attributes[StringPool.GetString(358707)].Value)));
                        }
                    }
                }
                if ((porcentajeTiempoTotal != new decimal(100))) {
                    errors = (errors + FormatError(StringPool.GetString(358949), string.Format(StringPool.GetString(358962), porcentajeTiempoTotal)));
                }
            }
        }
        
        /// <summary>
        /// Computes a weighted mod-10 digit over the first Length - 1 characters and compares it
        /// with the character at index 17. The input must be exactly 18 characters: a shorter one
        /// fails reading index 17, and a longer one runs past the weights array.
        /// </summary>
        public bool IsValidCheckDigit(string clabe) {
            char[] clabeDigits = clabe.ToCharArray();
            // The weights repeat the cycle 3, 7, 1 across the 17 leading positions.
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
            int expectedDigit = -1;
            for (int i = 0; (i 
                        < (clabeDigits.Length - 1)); i = (i + 1)) {
                // Only the last digit of each product counts. Example: leading digits 1 and 2 with
                // the rest zero give 1*3 = 3 and 2*7 = 14, which becomes 4, for a sum of 7.
                sum = (sum 
                            + ((((int)(char.GetNumericValue(clabeDigits[i])) * weights[i]) % 10) % 10));
            }
            sum = (sum % 10);
            // The outer % 10 maps a sum ending in 0 to an expected digit of 0 instead of 10.
            // Continuing the example, (10 - 7) % 10 = 3, so the 18th character must be 3.
            expectedDigit = ((10 - sum) % 10);
            if (((int)(char.GetNumericValue(clabeDigits[17])) == expectedDigit)) {
                return true;
            }
            return false;
        }
    }
}
