/*
 * Checks the root element of the document held in xmlDocument and linqDocument against a series of
 * rules, appending one formatted message to the shared report string for each failed rule instead
 * of stopping at the first. ValidateComprobante32 reads two decimal attributes from the root. It
 * compares subTotal with a sum evaluated by XPath. It rebuilds an expected value for total from
 * subTotal and optional attributes of the root and of a child node, then checks format, catalog
 * and cross-attribute rules. ValidateVersion checks cfdiVersion, and the remaining helpers count
 * decimal places and cut decimals down or up to a given number of places.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace App.Validation {
    internal sealed partial class DocumentValidator2 {
        /// <summary>
        /// Required root attributes are read through Attributes[...].Value, so a missing one throws
        /// NullReferenceException and non-numeric text throws FormatException, rather than adding a
        /// message. No check returns early, so a single document can add several messages.
        /// </summary>
        private void ValidateComprobante32() {
            object evaluated = null;
            decimal subTotal = global::System.Convert.ToDecimal(xmlDocument.DocumentElement.Attributes[StringPool.GetString(329017)].Value, global::System.Globalization.CultureInfo.InvariantCulture);
            decimal importesSum = 0.0M;
            decimal total = global::System.Convert.ToDecimal(xmlDocument.DocumentElement.Attributes[StringPool.GetString(329034)].Value, global::System.Globalization.CultureInfo.InvariantCulture);
            decimal expectedTotal = 0.0M;
            global::System.Xml.XmlNode comercioExterior = null;
            // The result must be convertible by Convert.ToDecimal, such as the double that a
            // numeric XPath expression yields. A null result counts as zero.
            evaluated = global::System.Xml.XPath.Extensions.XPathEvaluate(linqDocument, StringPool.GetString(329045), namespaceManager);
            importesSum = (evaluated == null) ? 0.0M : global::System.Convert.ToDecimal(evaluated);
            // SelectSingleNode yields null when nothing matches, and every later use of
            // comercioExterior tests for null, so an absent node skips those checks.
            comercioExterior = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(14390), namespaceManager);
            // Worked example: a subTotal of 100, a root attribute of 10, and child-node attributes
            // of 16 and 4 give 100 - 10 + 16 - 4 = 102. Any absent attribute, or an absent child
            // node via ?., contributes 0.
            decimal startAmount = expectedTotal = subTotal;
            expectedTotal = startAmount - ((xmlDocument.DocumentElement.HasAttribute(StringPool.GetString(276269))) ? global::System.Convert.ToDecimal(xmlDocument.DocumentElement.Attributes[StringPool.GetString(276269)].Value, global::System.Globalization.CultureInfo.InvariantCulture) : 0.0M);
            decimal afterDiscount = expectedTotal;
            expectedTotal = afterDiscount + ((xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(237474), namespaceManager)?.Attributes[StringPool.GetString(329166)] != null) ? global::System.Convert.ToDecimal(xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(237474), namespaceManager).Attributes[StringPool.GetString(329166)].Value, global::System.Globalization.CultureInfo.InvariantCulture) : 0.0M);
            decimal afterAdditions = expectedTotal;
            expectedTotal = afterAdditions - ((xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(237474), namespaceManager)?.Attributes[StringPool.GetString(329217)] != null) ? global::System.Convert.ToDecimal(xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(237474), namespaceManager).Attributes[StringPool.GetString(329217)].Value, global::System.Globalization.CultureInfo.InvariantCulture) : 0.0M);
            if (!StringValidators.IsFechaComercioExterior(xmlDocument.DocumentElement.Attributes[StringPool.GetString(276197)].Value)) {
                report += FormatMessage(StringPool.GetString(329264), string.Format(StringPool.GetString(329277), StringPool.GetString(263810), xmlDocument.DocumentElement.Attributes[StringPool.GetString(276197)].Value));
            }
            // Decimal equality ignores scale, so 100.00 equals 100, but there is no tolerance for
            // any other difference.
            if (subTotal != importesSum) {
                report += FormatMessage(StringPool.GetString(329404), string.Format(StringPool.GetString(329417), subTotal, importesSum));
            }
            // When this attribute is absent, the else branch reports that. When it is present, its
            // value is checked against a catalog and then against the presence and value of
            // attribute 62084.
            if (xmlDocument.DocumentElement.HasAttribute(StringPool.GetString(66841))) {
                if (!catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind07, xmlDocument.DocumentElement.Attributes[StringPool.GetString(66841)].Value)) {
                    report += FormatMessage(StringPool.GetString(329779), string.Format(StringPool.GetString(329792), xmlDocument.DocumentElement.Attributes[StringPool.GetString(66841)].Value));
                }
                // The three rules below tie the value of 66841 to 62084. For one value, 62084 may
                // appear only with one fixed value. For a second value, 62084 must be absent. For
                // any other value, 62084 is required.
                if (xmlDocument.DocumentElement.Attributes[StringPool.GetString(66841)].Value == StringPool.GetString(268407) && xmlDocument.DocumentElement.HasAttribute(StringPool.GetString(62084)) && xmlDocument.DocumentElement.Attributes[StringPool.GetString(62084)].Value != StringPool.GetString(152653)) {
                    report += FormatMessage(StringPool.GetString(329978), string.Format(StringPool.GetString(329991), xmlDocument.DocumentElement.Attributes[StringPool.GetString(62084)].Value));
                }
                if (xmlDocument.DocumentElement.Attributes[StringPool.GetString(66841)].Value != StringPool.GetString(268407) && xmlDocument.DocumentElement.Attributes[StringPool.GetString(66841)].Value != StringPool.GetString(119879) && !xmlDocument.DocumentElement.HasAttribute(StringPool.GetString(62084))) {
                    report += FormatMessage(StringPool.GetString(330149), string.Format(StringPool.GetString(330162), xmlDocument.DocumentElement.Attributes[StringPool.GetString(66841)].Value));
                }
                if (xmlDocument.DocumentElement.Attributes[StringPool.GetString(66841)].Value == StringPool.GetString(119879) && xmlDocument.DocumentElement.HasAttribute(StringPool.GetString(62084))) {
                    report += FormatMessage(StringPool.GetString(330450), string.Format(StringPool.GetString(330463), StringPool.GetString(257497)));
                }
            } else {
                report += FormatMessage(StringPool.GetString(329659), string.Format(StringPool.GetString(329672), string.Empty));
            }
            // This format check runs independently of the branch above, so one bad 62084 value can
            // add both this message and an earlier one.
            if (xmlDocument.DocumentElement.HasAttribute(StringPool.GetString(62084)) && !StringValidators.IsTipoCambioComercioExterior(xmlDocument.DocumentElement.Attributes[StringPool.GetString(62084)].Value)) {
                report += FormatMessage(StringPool.GetString(330709), string.Format(StringPool.GetString(330722), StringPool.GetString(269380), xmlDocument.DocumentElement.Attributes[StringPool.GetString(62084)].Value));
            }
            // Only three values are accepted here. Any other value adds a message but still falls
            // through to the else branch below.
            if (xmlDocument.DocumentElement.Attributes[StringPool.GetString(291652)].Value != StringPool.GetString(330894) && xmlDocument.DocumentElement.Attributes[StringPool.GetString(291652)].Value != StringPool.GetString(330909) && xmlDocument.DocumentElement.Attributes[StringPool.GetString(291652)].Value != StringPool.GetString(291726)) {
                report += FormatMessage(StringPool.GetString(330922), string.Format(StringPool.GetString(330935), xmlDocument.DocumentElement.Attributes[StringPool.GetString(291652)].Value));
            }
            // For this value, an existing comercioExterior node must carry attribute 81181. When
            // that attribute equals a set value, the node also needs child element 314714, which
            // the XmlNode string indexer returns as null if it is absent.
            if (xmlDocument.DocumentElement.Attributes[StringPool.GetString(291652)].Value == StringPool.GetString(291726)) {
                if (comercioExterior != null && comercioExterior.Attributes[StringPool.GetString(81181)] == null) {
                    report += FormatMessage(StringPool.GetString(331135), string.Format(StringPool.GetString(331148), StringPool.GetString(257497)));
                }
                if (comercioExterior != null && comercioExterior.Attributes[StringPool.GetString(81181)] != null && comercioExterior.Attributes[StringPool.GetString(81181)].Value == StringPool.GetString(112391) && comercioExterior[StringPool.GetString(314714)] == null) {
                    report += FormatMessage(StringPool.GetString(331372), string.Format(StringPool.GetString(331385), StringPool.GetString(257497)));
                }
            } else {
                // For every other value, comercioExterior must not carry 81181. Child 314714 is
                // reported unless 81181 has the set value, and the message shows a placeholder
                // when 81181 is missing.
                if (comercioExterior != null && comercioExterior.Attributes[StringPool.GetString(81181)] != null) {
                    report += FormatMessage(StringPool.GetString(331671), string.Format(StringPool.GetString(331684), xmlDocument.DocumentElement.Attributes[StringPool.GetString(291652)].Value));
                }
                if (comercioExterior != null && (comercioExterior.Attributes[StringPool.GetString(81181)] == null || comercioExterior.Attributes[StringPool.GetString(81181)].Value != StringPool.GetString(112391)) && comercioExterior[StringPool.GetString(314714)] != null) {
                    report = report + FormatMessage(StringPool.GetString(331918), string.Format(StringPool.GetString(331931), xmlDocument.DocumentElement.Attributes[StringPool.GetString(291652)].Value, (comercioExterior.Attributes[StringPool.GetString(81181)] == null) ? StringPool.GetString(257497) : comercioExterior.Attributes[StringPool.GetString(81181)].Value));
                }
            }
            // With the example above, total must be exactly 102.
            if (total != expectedTotal) {
                report += FormatMessage(StringPool.GetString(332263), string.Format(StringPool.GetString(332276), total, expectedTotal));
            }
            // The value must pass both the format check and the catalog lookup. Because ||
            // short-circuits, the catalog is not consulted once the format check fails, and either
            // failure adds the same message.
            if (!StringValidators.IsCodigoPostal(xmlDocument.DocumentElement.Attributes[StringPool.GetString(82255)].Value) || !catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind01, xmlDocument.DocumentElement.Attributes[StringPool.GetString(82255)].Value)) {
                report += FormatMessage(StringPool.GetString(332780), string.Format(StringPool.GetString(332793), xmlDocument.DocumentElement.Attributes[StringPool.GetString(82255)].Value));
            }
        }
        /// <summary>
        /// Only the two values of the enum are accepted, so any other integer cast to CfdiVersion
        /// adds a message.
        /// </summary>
        private void ValidateVersion() {
            if (cfdiVersion != CfdiVersion.Disabled && cfdiVersion != CfdiVersion.Enabled) {
                report += FormatMessage(StringPool.GetString(332989), string.Format(StringPool.GetString(333002), string.Empty));
            }
        }
        /// <summary>
        /// Returns the length of the piece after the first '.': "12.345" gives 3, "12" gives 0, and
        /// "1.2.3" gives 1. A comma separator is not recognised, and a null value throws.
        /// </summary>
        private int CountDecimalPlaces(string value) {
            int places = 0;
            places = ((value.Split(new char[] {
                '.'
            }).Count() > 1) ? value.Split(new char[] {
                '.'
            }).ToList<string>().ElementAt<string>(1).Length : 0);
            return places;
        }
        /// <summary>
        /// Scales by a power of ten, truncates toward zero, then divides back. With 2 places,
        /// 1.2399 gives 123.99, then 123, then 1.23, and -1.239 gives -1.23. Zero returns 0 without
        /// computing. Large place counts or values can overflow the decimal conversion or the
        /// multiplication, and that exception propagates.
        /// </summary>
        private decimal TruncateDecimal(decimal value, int decimals) {
            decimal result = 0.0M;
            if (decimals < 0) {
                throw new ArgumentOutOfRangeException(StringPool.GetString(118625));
            }
            try {
                if (value != 0.0M) {
                    decimal factor = (decimal)global::System.Math.Pow(10.0, decimals);
                    decimal scaled = global::System.Math.Truncate(factor * value);
                    result = scaled / factor;
                }
            } catch (Exception) {
                throw;
            }
            return result;
        }
        /// <summary>
        /// Same scaling as TruncateDecimal but rounds toward positive infinity. With 2 places,
        /// 1.231 gives 123.1, then 124, then 1.24, while -1.239 gives -123.9, then -123, then
        /// -1.23.
        /// </summary>
        private decimal CeilingDecimal(decimal value, int decimals) {
            decimal result = 0.0M;
            if (decimals < 0) {
                throw new ArgumentOutOfRangeException(StringPool.GetString(118625));
            }
            try {
                if (value != 0.0M) {
                    decimal factor = (decimal)global::System.Math.Pow(10.0, decimals);
                    decimal scaled = global::System.Math.Ceiling(factor * value);
                    result = scaled / factor;
                }
            } catch (Exception) {
                throw;
            }
            return result;
        }
        /// <summary>
        /// ValidateVersion accepts only these two values, 0 and 1.
        /// </summary>
        private enum CfdiVersion : int {
            Disabled = 0,
            Enabled = 1,
        }
    }
}
