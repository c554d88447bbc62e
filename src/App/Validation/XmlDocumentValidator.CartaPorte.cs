/*
 * Checks the carta porte part of the loaded document and appends one FormatLine entry to the
 * shared errors string for each rule that fails. It relies on fields that Validate prepares before
 * calling it. Those are tipoDeComprobante and the transport flags from ReadTransportFlags, plus
 * document, linqDocument and namespaceManager from the constructor. The placement and count checks
 * return early. After them, the value of one cartaPorte attribute picks one of three branches, and
 * the distance checks run after whichever branch was taken.
 */
namespace App.Validation {
    sealed partial class XmlDocumentValidator {
        /// <summary>
        /// ValidateCartaPorte calls this first. A return here ends only this method, so
        /// ValidateUbicaciones and the later checks still run.
        /// </summary>
        void ValidateCartaPorteNode()
        {
            string prefixList = "";
            // Two pooled paths are used. The first drives the parent, count and type checks; the
            // second yields the node whose attributes every later rule reads, and a null there
            // ends the method further down.
            System.Xml.XmlNode firstCartaPorte = document.DocumentElement.SelectSingleNode(StringPool.GetString(122325), namespaceManager);
            System.Xml.XmlNode cartaPorte = document.DocumentElement.SelectSingleNode(StringPool.GetString(118891), namespaceManager);
            // The parent's Name must match the pooled name exactly. A mismatch reports the actual
            // parent name and returns, so no other rule in this method runs.
            if (firstCartaPorte.ParentNode.Name != StringPool.GetString(78030))
            {
                this.errors += FormatLine(StringPool.GetString(122372), string.Format(StringPool.GetString(122383), firstCartaPorte.ParentNode.Name));
                return;
            }

            int cartaPorteCount = document.DocumentElement.SelectNodes(StringPool.GetString(122325), namespaceManager).Count;
            // Exactly one match is accepted. Zero matches, or two or more, report the count found
            // and return.
            if (cartaPorteCount != 1)
            {
                this.errors += FormatLine(StringPool.GetString(122593), string.Format(StringPool.GetString(122604), cartaPorteCount));
                return;
            }

            System.Xml.XmlNode complemento = document.DocumentElement.SelectSingleNode(StringPool.GetString(122687), namespaceManager);
            // Every child of the selected node is collected unless its prefix is one of the two
            // prefixes also registered in RegisterNamespaces. For example, children with prefixes
            // p and q produce "p", separator, "q", separator.
            foreach (System.Xml.XmlNode childNode in complemento.ChildNodes)
            {
                if (childNode.Prefix == StringPool.GetString(77491))
                {
                    continue;
                }

                if (childNode.Prefix == StringPool.GetString(14210))
                {
                    continue;
                }

                prefixList = prefixList + childNode.Prefix + StringPool.GetString(122756);
            }

            // Each node matched here also adds its prefix and the same separator, with no prefix
            // filter, so these prefixes are reported together with the ones from the loop above.
            System.Xml.XmlNodeList conceptoComplementos = document.DocumentElement.SelectNodes(StringPool.GetString(122761), namespaceManager);
            if (conceptoComplementos != null)
            {
                foreach (System.Xml.XmlNode conceptoComplemento in document.DocumentElement.SelectNodes(StringPool.GetString(122761), namespaceManager))
                {
                    prefixList = prefixList + conceptoComplemento.Prefix + StringPool.GetString(122756);
                }
            }

            if (prefixList != string.Empty)
            {
                // Removes the last two characters of the list, where the separator appended after
                // the final prefix sits, before the list is reported.
                prefixList = prefixList.Remove(prefixList.Length - 2);
                this.errors += FormatLine(StringPool.GetString(122818), string.Format(StringPool.GetString(122829), prefixList));
            }

            // Reports the type when it is neither of the two pooled values.
            // CheckComprobanteAttributes and CheckReceptor use the same code and message for such
            // a type, so the line can be added more than once.
            if (document.DocumentElement.SelectNodes(StringPool.GetString(122325), namespaceManager).Count == 1 && tipoDeComprobante != StringPool.GetString(119597) && tipoDeComprobante != StringPool.GetString(18910))
            {
                this.errors += FormatLine(StringPool.GetString(120455), string.Format(StringPool.GetString(120466), tipoDeComprobante));
            }

            if (cartaPorte == null)
            {
                return;
            }

            // An attribute counts as present only when it exists and its trimmed value is not
            // empty, so a value of only spaces counts as absent.
            bool hasEntradaSalidaMerc = cartaPorte.Attributes[StringPool.GetString(123069)] != null && !string.IsNullOrEmpty(cartaPorte.Attributes[StringPool.GetString(123069)].Value.Trim());
            bool hasViaEntradaSalida = cartaPorte.Attributes[StringPool.GetString(123104)] != null && !string.IsNullOrEmpty(cartaPorte.Attributes[StringPool.GetString(123104)].Value.Trim());
            // Convert.ToInt16 rounds the double returned by the XPath expression, and it throws
            // OverflowException outside the Int16 range. A null result is treated as 0.
            object result = System.Xml.XPath.Extensions.XPathEvaluate(linqDocument, StringPool.GetString(123137), namespaceManager);
            int zeroTrasladoCount = (result != null) ? System.Convert.ToInt16(result) : 0;
            result = System.Xml.XPath.Extensions.XPathEvaluate(linqDocument, StringPool.GetString(123295), namespaceManager);
            bool hasTraslados = (result != null) && System.Convert.ToInt16(result) > 0;
            result = System.Xml.XPath.Extensions.XPathEvaluate(linqDocument, StringPool.GetString(123429), namespaceManager);
            bool hasRetenciones = (result != null) && System.Convert.ToInt16(result) > 0;
            // The choice rests only on length: a 12-character attribute value on the node that
            // CheckReceptor also reads gives true, and a 13-character value gives false.
            bool isPersonaMoral = document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager).Attributes[StringPool.GetString(77394)].Value.Length == 12;
            result = System.Xml.XPath.Extensions.XPathEvaluate(linqDocument, StringPool.GetString(123569), namespaceManager);
            // Two XPath sums are added. For example, 120.5 from the first expression and 30 from
            // the second give 150.5, which is compared with the declared distance at the end.
            decimal totalDistancia = (result != null) ? System.Convert.ToDecimal(result) : 0;
            result = System.Xml.XPath.Extensions.XPathEvaluate(linqDocument, StringPool.GetString(123905), namespaceManager);
            totalDistancia = totalDistancia + ((result != null) ? System.Convert.ToDecimal(result) : 0);
            string transpInternac = cartaPorte.Attributes[StringPool.GetString(124251)].Value;
            // The attribute's value picks one of three branches. The first requires both
            // entry/exit attributes, the second forbids them, and any other value is reported as
            // invalid.
            if (transpInternac == StringPool.GetString(124280))
            {
                // Each missing attribute fills its own placeholder with the same pooled text, and
                // a present attribute fills its placeholder with an empty string.
                if (!hasEntradaSalidaMerc || !hasViaEntradaSalida)
                {
                    this.errors += FormatLine(
                        StringPool.GetString(124285),
                        string.Format(
                            StringPool.GetString(124296),
                            hasEntradaSalidaMerc ? "" : StringPool.GetString(124474),
                            hasViaEntradaSalida ? "" : StringPool.GetString(124474)));
                }

                if (tipoDeComprobante == StringPool.GetString(119597))
                {
                    // For example, with hasAutotransporteFederal and hasTraslados both true, no
                    // retenciones and a 12-character value, hasRetenciones is false while
                    // isPersonaMoral is true. The values differ, so the error is added, and the
                    // second placeholder is filled.
                    if (zeroTrasladoCount <= 0 || (hasAutotransporteFederal && (!hasTraslados || hasRetenciones != isPersonaMoral)))
                    {
                        this.errors += FormatLine(
                            StringPool.GetString(124499), string.Format(
                                StringPool.GetString(124510),
                                (hasRetenciones && !isPersonaMoral) ? StringPool.GetString(125248) : "",
                                !hasRetenciones && isPersonaMoral ? StringPool.GetString(125339) : ""));
                    }
                }

                if (tipoDeComprobante == StringPool.GetString(18910))
                {
                    string missingClaves = "";
                    // Collects the attribute value of every matched node that has no child element
                    // with the pooled name. The XmlNode indexer returns the first such child, or
                    // null when there is none.
                    foreach (System.Xml.XmlNode concepto in document.DocumentElement.SelectNodes(StringPool.GetString(125422), namespaceManager))
                    {
                        if (concepto[StringPool.GetString(125453)] == null)
                        {
                            missingClaves = missingClaves + concepto.Attributes[StringPool.GetString(82557)].Value + StringPool.GetString(122756);
                        }
                    }

                    if (!string.IsNullOrEmpty(missingClaves))
                    {
                        this.errors += FormatLine(
                            StringPool.GetString(125502), string.Format(StringPool.GetString(125513), missingClaves.Substring(0, missingClaves.Length - 2)));
                    }
                }
            }
            else if (transpInternac == StringPool.GetString(1))
            {
                // In this branch both entry/exit attributes must be absent. Each present attribute
                // is named through its own placeholder.
                if (hasEntradaSalidaMerc || hasViaEntradaSalida)
                {
                    this.errors += FormatLine(
                        StringPool.GetString(126005),
                        string.Format(
                            StringPool.GetString(126016),
                            hasEntradaSalidaMerc ? StringPool.GetString(126200) : "",
                            hasViaEntradaSalida ? StringPool.GetString(126200) : ""));
                }

                // This is the same condition as in the first branch without the zeroTrasladoCount
                // test. The five placeholders say which of traslados and retenciones is missing
                // and which receptor case applies.
                if (tipoDeComprobante == StringPool.GetString(119597) && hasAutotransporteFederal && (!hasTraslados || hasRetenciones != isPersonaMoral))
                {
                    this.errors += FormatLine(
                        StringPool.GetString(126219),
                        string.Format(
                            StringPool.GetString(126230),
                            hasTraslados ? "" : StringPool.GetString(124474),
                            hasRetenciones ? "" : StringPool.GetString(124474),
                            isPersonaMoral ? StringPool.GetString(126735) : StringPool.GetString(126706),
                            hasRetenciones && !isPersonaMoral ? StringPool.GetString(126762) : "",
                            isPersonaMoral && !hasRetenciones ? StringPool.GetString(126875) : ""));
                }
            }
            else
            {
                // Any other attribute value is echoed back in the error message.
                this.errors += FormatLine(
                    StringPool.GetString(126980),
                    string.Format(StringPool.GetString(127005), cartaPorte.Attributes[StringPool.GetString(124251)].Value));
            }

            // A distance is required when either the federal road flag or the rail flag is set.
            // The two placeholders name which of these transport types applies.
            if ((hasAutotransporteFederal || hasTransporteFerroviario) && (cartaPorte.Attributes[StringPool.GetString(127098)] == null ||
                    string.IsNullOrEmpty(cartaPorte.Attributes[StringPool.GetString(127098)].Value)))
            {
                this.errors += FormatLine(
                    StringPool.GetString(127123),
                    string.Format(
                        StringPool.GetString(127134),
                        hasTransporteFerroviario ? StringPool.GetString(126200) : "",
                        !hasAutotransporteFederal ? "" : StringPool.GetString(126200)));
            }

            // The reverse rule: a distance is reported when neither of those transport types is
            // present.
            if (!hasAutotransporteFederal && !hasTransporteFerroviario && cartaPorte.Attributes[StringPool.GetString(127098)] != null && !string.IsNullOrEmpty(cartaPorte.Attributes[StringPool.GetString(127098)].Value))
            {
                this.errors += FormatLine(StringPool.GetString(127123), string.Format(StringPool.GetString(127428), ""));
            }

            // The comparison uses decimal equality, which ignores scale, so a declared "150.50"
            // matches a computed 150.5. The declared value is parsed with the thread culture that
            // the constructor sets.
            if (cartaPorte.Attributes[StringPool.GetString(127098)] != null && !string.IsNullOrEmpty(cartaPorte.Attributes[StringPool.GetString(127098)].Value) && totalDistancia != System.Convert.ToDecimal(cartaPorte.Attributes[StringPool.GetString(127098)].Value))
            {
                this.errors += FormatLine(
                    StringPool.GetString(127752),
                    string.Format(StringPool.GetString(127763), cartaPorte.Attributes[StringPool.GetString(127098)].Value, totalDistancia));
            }
        }
    }
}
