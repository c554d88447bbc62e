/*
 * Validates every node picked by one pooled XPath query against related values in the same
 * document and appends a formatted message to the shared report string for each failed check.
 * Document-level values such as the date, currency, exchange rates, discount and counts are read
 * once before the loop, and cfdiVersion chooses which attribute names are used. Each iteration
 * runs XPath sums and counts over linqDocument filtered by that node's identifier, then compares
 * them with bounds from the Compute helpers and with catalog lookups. The method relies on
 * xmlDocument, linqDocument, namespaceManager and catalogs being set beforehand, and it only ever
 * adds to report.
 */
namespace App.Validation
{
    internal sealed partial class DocumentValidator2
    {
        private void ValidateMercancias()
        {
            System.DateTime documentDate = System.DateTime.Now;
            string moneda = null;
            string tipoCambio = null;
            string tipoCambioUsd = null;
            // conceptosDescuento is declared here but reassigned inside the loop from a
            // per-identifier query, so at any point it holds only the current node's value.
            decimal comprobanteDescuento = new decimal(0);
            decimal conceptosDescuento = new decimal(0);
            // If cfdiVersion matches neither case below, these names stay empty, the Attributes
            // indexer returns null for them and the date read that follows throws a
            // NullReferenceException.
            string dateAttribute = "";
            string amountAttribute = "";
            string noIdentificacionAttribute = "";
            string unidadAttribute = "";
            string descuentoAttribute = "";
            object result;
            int conceptoCount = 0;
            int mercanciaCount = 0;

            // The chosen names are used for root attribute lookups and are also passed as format
            // arguments into several per-node XPath templates, so both versions must supply all
            // five.
            switch (cfdiVersion)
            {
                case CfdiVersion.Disabled:
                    dateAttribute = StringPool.GetString(276197);
                    amountAttribute = StringPool.GetString(276208);
                    noIdentificacionAttribute = StringPool.GetString(276223);
                    unidadAttribute = StringPool.GetString(276256);
                    descuentoAttribute = StringPool.GetString(276269);
                    break;
                case CfdiVersion.Enabled:
                    dateAttribute = StringPool.GetString(1619);
                    amountAttribute = StringPool.GetString(82525);
                    noIdentificacionAttribute = StringPool.GetString(81548);
                    unidadAttribute = StringPool.GetString(67145);
                    descuentoAttribute = StringPool.GetString(82215);
                    break;
            }

            // Convert.ToDateTime parses with the current culture, and a missing date attribute
            // throws here, before any check runs; the parsed date is later used for catalog
            // validity.
            documentDate = System.Convert.ToDateTime(
                xmlDocument.DocumentElement.Attributes[dateAttribute].Value);

            System.Xml.XmlAttribute monedaNode
                = xmlDocument.DocumentElement.Attributes[StringPool.GetString(66841)];
            moneda = monedaNode != null ? monedaNode.Value : null;

            System.Xml.XmlAttribute tipoCambioNode
                = xmlDocument.DocumentElement.Attributes[StringPool.GetString(62084)];
            tipoCambio = tipoCambioNode != null ? tipoCambioNode.Value : null;

            // When the currency matches either pooled value and no exchange rate attribute exists,
            // a pooled default is substituted, so ratesValid can still become true for such
            // documents.
            if (moneda == StringPool.GetString(268407)
                || moneda == StringPool.GetString(119879))
            {
                if (tipoCambio == null)
                {
                    tipoCambio = StringPool.GetString(152653);
                }
            }

            // Value is read straight off the selected node, so the expression has to select an
            // attribute or text node; if it selects an element, Value is null and the rates count
            // as invalid.
            System.Xml.XmlNode tipoCambioUsdNode = xmlDocument.SelectSingleNode(
                StringPool.GetString(276288), namespaceManager);
            tipoCambioUsd = tipoCambioUsdNode != null ? tipoCambioUsdNode.Value : null;

            System.Xml.XmlAttribute descuentoNode = xmlDocument.DocumentElement.Attributes[descuentoAttribute];
            // Parsed with the invariant culture, so the decimal separator must be a period; a
            // malformed value throws FormatException, while a missing attribute means a discount
            // of zero.
            comprobanteDescuento = descuentoNode != null
                ? System.Convert.ToDecimal(descuentoNode.Value, System.Globalization.CultureInfo.InvariantCulture)
                : new decimal(0);

            result = System.Xml.XPath.Extensions.XPathEvaluate(
                linqDocument, StringPool.GetString(276434), namespaceManager);
            // An XPath count comes back as a double; Convert.ToInt16 rounds it and throws
            // OverflowException above 32767.
            conceptoCount = result != null ? System.Convert.ToInt16(result) : 0;

            // mercanciaCount is only used after the loop, where it is compared with conceptoCount.
            mercanciaCount = xmlDocument.SelectNodes(StringPool.GetString(276750), namespaceManager).Count;

            // Recomputed on every iteration but only from document-level values, so it has the
            // same result for every node.
            bool ratesValid;

            foreach (System.Xml.XmlNode mercancia in xmlDocument.DocumentElement.SelectNodes(
                StringPool.GetString(276750), namespaceManager))
            {
                // The identifier attribute is required; a node without it throws here. The value
                // fills the per-node XPath templates below.
                string noIdentificacion = mercancia.Attributes[StringPool.GetString(81548)].Value;
                decimal importeSum = new decimal(0);
                decimal valorDolaresSum = new decimal(0);
                decimal lowerBound = new decimal(0);
                decimal upperBound = new decimal(0);
                decimal fraccion98010001Sum = new decimal(0);
                decimal fraccion98010001Mxn = new decimal(0);
                decimal fraccion98010001Limit = new decimal(0);
                decimal noIdentificacion98010001Sum = new decimal(0);
                decimal noIdentificacion98010001Mxn = new decimal(0);
                decimal noIdentificacion98010001Limit = new decimal(0);
                int conceptosNoServicioCount = 0;
                int conceptosServicioCount = 0;
                bool hasCantidadAduana = false;
                bool hasUnidadAduana = false;
                bool hasValorUnitarioAduana = false;
                int noIdentificacionConceptoCount = 0;
                int noIdentificacionMercanciaCount = 0;
                int mercanciasIncompletasCount = 0;
                string cantidadAduana = null;
                string valorUnitarioAduana = null;
                decimal lowerProduct = new decimal(0);
                decimal upperProduct = new decimal(0);
                // Also required and parsed with the invariant culture, so a missing or malformed
                // value stops the whole validation with an exception.
                decimal valorDolares = System.Convert.ToDecimal(
                    mercancia.Attributes[StringPool.GetString(81713)].Value, System.Globalization.CultureInfo.InvariantCulture);

                // The template is filled with the identifier attribute name, this node's
                // identifier and the amount attribute name; XPath sum over an empty node set gives
                // 0, so a node with no matching items gets importeSum 0.
                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(277168), noIdentificacionAttribute, noIdentificacion, amountAttribute),
                    namespaceManager);
                importeSum = result != null ? System.Convert.ToDecimal(result) : new decimal(0);

                // Both rates must be present and strictly positive, which guards the later
                // divisions by tipoCambio from zero; the && chain stops at the first failing test.
                ratesValid = tipoCambio != null
                             && System.Convert.ToDecimal(tipoCambio, System.Globalization.CultureInfo.InvariantCulture) > new decimal(0)
                             && tipoCambioUsd != null
                             && System.Convert.ToDecimal(tipoCambioUsd, System.Globalization.CultureInfo.InvariantCulture) > new decimal(0);

                if (ratesValid)
                {
                    // When the rates are invalid the bounds stay 0, and every later comparison
                    // that uses them is itself gated on ratesValid.
                    lowerBound = ComputeLowerRatio(importeSum, tipoCambio, tipoCambioUsd);
                    upperBound = ComputeUpperRatio(importeSum, tipoCambio, tipoCambioUsd);
                }

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(277310), noIdentificacion),
                    namespaceManager);
                valorDolaresSum = result != null ? System.Convert.ToDecimal(result) : new decimal(0);

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(277584), noIdentificacionAttribute, noIdentificacion, unidadAttribute),
                    namespaceManager);
                conceptosNoServicioCount = result != null ? System.Convert.ToInt16(result) : 0;

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(277754), noIdentificacionAttribute, noIdentificacion, unidadAttribute),
                    namespaceManager);
                conceptosServicioCount = result != null ? System.Convert.ToInt16(result) : 0;

                // Unlike the neighbouring queries this one takes no identifier, so its result is
                // the same for every node; it is only used in the Disabled branch below.
                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument, StringPool.GetString(277922), namespaceManager);
                fraccion98010001Sum = result != null ? System.Convert.ToDecimal(result) : new decimal(0);

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(278212), noIdentificacion),
                    namespaceManager);
                // Only the Enabled branch further down reads this per-identifier discount sum.
                conceptosDescuento = result != null ? System.Convert.ToDecimal(result) : new decimal(0);

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(278392), noIdentificacion),
                    namespaceManager);
                noIdentificacion98010001Sum = result != null ? System.Convert.ToDecimal(result) : new decimal(0);

                System.Xml.XmlAttribute cantidadAduanaAttribute = mercancia.Attributes[StringPool.GetString(81620)];
                System.Xml.XmlAttribute unidadAduanaAttribute = mercancia.Attributes[StringPool.GetString(81649)];
                System.Xml.XmlAttribute valorUnitarioAduanaAttribute = mercancia.Attributes[StringPool.GetString(81674)];
                // Presence alone decides these flags; an attribute that is present with an empty
                // value still counts as present.
                hasCantidadAduana = cantidadAduanaAttribute != null;
                hasUnidadAduana = unidadAduanaAttribute != null;
                hasValorUnitarioAduana = valorUnitarioAduanaAttribute != null;

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(278742), noIdentificacionAttribute, noIdentificacion),
                    namespaceManager);
                noIdentificacionConceptoCount = result != null ? System.Convert.ToInt16(result) : 0;

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(278878), noIdentificacion),
                    namespaceManager);
                noIdentificacionMercanciaCount = result != null ? System.Convert.ToInt16(result) : 0;

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(279128), noIdentificacion),
                    namespaceManager);
                mercanciasIncompletasCount = result != null ? System.Convert.ToInt16(result) : 0;

                cantidadAduana = hasCantidadAduana ? cantidadAduanaAttribute.Value : null;
                valorUnitarioAduana = hasValorUnitarioAduana ? valorUnitarioAduanaAttribute.Value : null;

                // The product bounds stay 0 unless quantity and unit value are both present, and
                // the check that uses them further down is gated on the same condition.
                if (hasCantidadAduana && hasValorUnitarioAduana)
                {
                    lowerProduct = ComputeLowerProduct(cantidadAduana, valorUnitarioAduana, 2);
                    upperProduct = ComputeUpperProduct(cantidadAduana, valorUnitarioAduana, 2);
                }

                // A valorDolares of exactly 0 or 1 skips this range check. Example: a node's
                // matching values sum to 105 while the bounds are 98 and 102, so one message is
                // added.
                if (valorDolares != new decimal(0) && valorDolares != new decimal(1) && ratesValid)
                {
                    if (valorDolaresSum < lowerBound || valorDolaresSum > upperBound)
                    {
                        report += FormatMessage(
                            StringPool.GetString(279534),
                            string.Format(StringPool.GetString(279547),
                                new object[] { valorDolaresSum, noIdentificacion, lowerBound, upperBound }));
                    }
                }

                // The fraction attribute is required when the customs unit differs from the pooled
                // value or conceptosNoServicioCount is positive; because the next block needs the
                // attribute present to report, at most one of these two messages fires per node.
                if ((hasUnidadAduana && unidadAduanaAttribute.Value != StringPool.GetString(273121))
                    || conceptosNoServicioCount > 0)
                {
                    if (mercancia.Attributes[StringPool.GetString(81581)] == null)
                    {
                        report += FormatMessage(
                            StringPool.GetString(280185),
                            string.Format(StringPool.GetString(280198), ""));
                    }
                }

                // The complementary rule: in the pooled-unit case, or when conceptosServicioCount
                // is positive, the fraction attribute must be absent, and its value is quoted when
                // it appears.
                if ((hasUnidadAduana && unidadAduanaAttribute.Value == StringPool.GetString(273121))
                    || conceptosServicioCount > 0)
                {
                    System.Xml.XmlAttribute fraccionNode = mercancia.Attributes[StringPool.GetString(81581)];
                    if (fraccionNode != null)
                    {
                        report += FormatMessage(
                            StringPool.GetString(280716),
                            string.Format(StringPool.GetString(280729), fraccionNode.Value));
                    }
                }

                // Catalog checks run only when the fraction attribute exists; documentDate picks
                // the catalog date used for the validity test.
                System.Xml.XmlAttribute fraccionAttribute = mercancia.Attributes[StringPool.GetString(81581)];
                if (fraccionAttribute != null)
                {
                    if (!catalogs.IsValidOn(fraccionAttribute.Value, documentDate))
                    {
                        report += FormatMessage(
                            StringPool.GetString(281241),
                            string.Format(StringPool.GetString(281254), fraccionAttribute.Value));
                    }

                    // A node-level customs unit is checked once; without it, every item sharing
                    // this identifier is checked, and items with no unit attribute are reported
                    // under a pooled placeholder text.
                    if (hasUnidadAduana)
                    {
                        if (!catalogs.IsAllowedFor(unidadAduanaAttribute.Value, fraccionAttribute.Value))
                        {
                            report += FormatMessage(
                                StringPool.GetString(281560),
                                string.Format(StringPool.GetString(281573),
                                    unidadAduanaAttribute.Value, fraccionAttribute.Value));
                        }
                    }
                    else
                    {
                        // The template is filled with the identifier attribute name and this
                        // node's identifier, so only the matching items are visited.
                        foreach (System.Xml.XmlNode concepto in xmlDocument.DocumentElement.SelectNodes(
                            string.Format(StringPool.GetString(282117), noIdentificacionAttribute, noIdentificacion),
                            namespaceManager))
                        {
                            System.Xml.XmlAttribute conceptoUnidad = concepto.Attributes[unidadAttribute];
                            if (conceptoUnidad != null
                                && catalogs.IsAllowedFor(conceptoUnidad.Value, fraccionAttribute.Value))
                            {
                                continue;
                            }

                            string unidad = conceptoUnidad != null
                                ? conceptoUnidad.Value
                                : StringPool.GetString(257497);
                            report += FormatMessage(
                                StringPool.GetString(282238),
                                string.Format(StringPool.GetString(282251), unidad, fraccionAttribute.Value));
                        }
                    }

                    // The Disabled branch compares the document-level discount with the
                    // document-wide sum, while the Enabled branch below uses the per-identifier
                    // item sums and discounts. Example: sum 100, tipoCambioUsd 20, tipoCambio 1
                    // gives Mxn 2000 and limit 2000, so a discount of 1500 is reported.
                    if (fraccionAttribute.Value == StringPool.GetString(282845)
                        && cfdiVersion == CfdiVersion.Disabled
                        && fraccion98010001Sum > new decimal(0)
                        && ratesValid)
                    {
                        fraccion98010001Mxn = fraccion98010001Sum * System.Convert.ToDecimal(tipoCambioUsd, System.Globalization.CultureInfo.InvariantCulture);
                        fraccion98010001Limit = fraccion98010001Mxn / System.Convert.ToDecimal(tipoCambio, System.Globalization.CultureInfo.InvariantCulture);
                        // For decimals this negated test reports the same cases as comprehension
                        // "discount < limit"; a discount equal to the limit passes.
                        if (!(comprobanteDescuento >= fraccion98010001Limit))
                        {
                            report += FormatMessage(
                                StringPool.GetString(282862),
                                string.Format(StringPool.GetString(282875), comprobanteDescuento, fraccion98010001Sum));
                        }
                    }

                    if (fraccionAttribute.Value == StringPool.GetString(282845)
                        && cfdiVersion == CfdiVersion.Enabled
                        && noIdentificacion98010001Sum > new decimal(0)
                        && ratesValid)
                    {
                        noIdentificacion98010001Mxn = noIdentificacion98010001Sum * System.Convert.ToDecimal(tipoCambioUsd, System.Globalization.CultureInfo.InvariantCulture);
                        // Division is by tipoCambio, which ratesValid has already proved positive;
                        // very large products can still raise an OverflowException in decimal
                        // arithmetic.
                        noIdentificacion98010001Limit = noIdentificacion98010001Mxn / System.Convert.ToDecimal(tipoCambio, System.Globalization.CultureInfo.InvariantCulture);
                        if (!(conceptosDescuento >= noIdentificacion98010001Limit))
                        {
                            report += FormatMessage(
                                StringPool.GetString(283473),
                                string.Format(StringPool.GetString(283486), conceptosDescuento,
                                    mercancia.Attributes[StringPool.GetString(81548)].Value, noIdentificacion98010001Sum));
                        }
                    }
                }

                // Reported when the node has any customs attribute or its identifier occurs more
                // than once among items or nodes, and the incomplete-node query counts at least
                // one match.
                if ((hasCantidadAduana || hasUnidadAduana || hasValorUnitarioAduana || noIdentificacionConceptoCount > 1 || noIdentificacionMercanciaCount > 1)
                    && mercanciasIncompletasCount > 0)
                {
                    report += FormatMessage(
                        StringPool.GetString(284416),
                        string.Format(StringPool.GetString(284429), noIdentificacion));
                }

                // In the non-pooled unit case the customs unit value must be strictly greater than
                // zero, so 0 or a negative value is reported; a malformed value throws instead.
                if (hasUnidadAduana && hasValorUnitarioAduana
                    && unidadAduanaAttribute.Value != StringPool.GetString(273121)
                    && !(System.Convert.ToDecimal(valorUnitarioAduanaAttribute.Value, System.Globalization.CultureInfo.InvariantCulture) > new decimal(0)))
                {
                    report += FormatMessage(
                        StringPool.GetString(284977),
                        string.Format(StringPool.GetString(284990),
                            valorUnitarioAduanaAttribute.Value, unidadAduanaAttribute.Value));
                }

                if (hasCantidadAduana && hasValorUnitarioAduana)
                {
                    // valorDolares of exactly 1 is exempt from this check, and a value equal to
                    // either bound passes.
                    if ((valorDolares < lowerProduct || valorDolares > upperProduct)
                        && valorDolares != new decimal(1))
                    {
                        report += FormatMessage(
                            StringPool.GetString(285382),
                            string.Format(StringPool.GetString(285395),
                                valorDolares, lowerProduct, upperProduct));
                    }
                }

                // Applies only when the identifier links one node to exactly one item and no
                // quantity is given; the outer test already excludes a valorDolares of 1.
                if (!hasCantidadAduana && ratesValid && noIdentificacionConceptoCount == 1 && noIdentificacionMercanciaCount == 1
                    && (valorDolares < lowerBound || valorDolares > upperBound)
                    && valorDolares != new decimal(1))
                {
                    bool exempt = (hasUnidadAduana && unidadAduanaAttribute.Value == StringPool.GetString(273121))
                                  || conceptosServicioCount > 0;
                    // The exemption suppresses the message only when valorDolares is exactly 0.
                    // Example: with exempt true and value 0 nothing is added, but with exempt
                    // false and value 0 against a lower bound of 5 the message is added.
                    if (!exempt || valorDolares != new decimal(0))
                    {
                        report += FormatMessage(
                            StringPool.GetString(286019),
                            string.Format(StringPool.GetString(286032), valorDolares, noIdentificacion));
                    }
                }
            }

            // Runs once after the loop: more nodes than items is reported only when the document
            // has at least one item, so a document with no items never triggers it.
            if (conceptoCount >= 1 && mercanciaCount > conceptoCount)
            {
                report += FormatMessage(
                    StringPool.GetString(287552),
                    string.Format(StringPool.GetString(287565), ""));
            }
        }
    }
}
