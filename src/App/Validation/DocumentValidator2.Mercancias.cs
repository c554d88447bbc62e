namespace App.Validation
{
    internal sealed partial class DocumentValidator2
    {
        private void ValidateMercancias()
        {
            System.DateTime documentDate = System.DateTime.Now;
            string currency = null;
            string exchangeRate = null;
            string baseRate = null;
            decimal documentLimit = new decimal(0);
            decimal lineLimit = new decimal(0);
            string dateAttribute = "";
            string amountAttribute = "";
            string keyAttribute = "";
            string codeAttribute = "";
            string limitAttribute = "";
            object result;
            int expectedCount = 0;
            int nodeCount = 0;

            switch (cfdiVersion)
            {
                case ValidationKind.Disabled:
                    dateAttribute = StringPool.GetString(276197);
                    amountAttribute = StringPool.GetString(276208);
                    keyAttribute = StringPool.GetString(276223);
                    codeAttribute = StringPool.GetString(276256);
                    limitAttribute = StringPool.GetString(276269);
                    break;
                case ValidationKind.Enabled:
                    dateAttribute = StringPool.GetString(1619);
                    amountAttribute = StringPool.GetString(82525);
                    keyAttribute = StringPool.GetString(81548);
                    codeAttribute = StringPool.GetString(67145);
                    limitAttribute = StringPool.GetString(82215);
                    break;
            }

            documentDate = System.Convert.ToDateTime(
                xmlDocument.DocumentElement.Attributes[dateAttribute].Value);

            System.Xml.XmlAttribute currencyNode
                = xmlDocument.DocumentElement.Attributes[StringPool.GetString(66841)];
            currency = currencyNode != null ? currencyNode.Value : null;

            System.Xml.XmlAttribute exchangeRateNode
                = xmlDocument.DocumentElement.Attributes[StringPool.GetString(62084)];
            exchangeRate = exchangeRateNode != null ? exchangeRateNode.Value : null;

            if (currency == StringPool.GetString(268407)
                || currency == StringPool.GetString(119879))
            {
                if (exchangeRate == null)
                {
                    exchangeRate = StringPool.GetString(152653);
                }
            }

            System.Xml.XmlNode baseRateNode = xmlDocument.SelectSingleNode(
                StringPool.GetString(276288), namespaceManager);
            baseRate = baseRateNode != null ? baseRateNode.Value : null;

            System.Xml.XmlAttribute limitNode = xmlDocument.DocumentElement.Attributes[limitAttribute];
            documentLimit = limitNode != null
                ? System.Convert.ToDecimal(limitNode.Value, System.Globalization.CultureInfo.InvariantCulture)
                : new decimal(0);

            result = System.Xml.XPath.Extensions.XPathEvaluate(
                linqDocument, StringPool.GetString(276434), namespaceManager);
            expectedCount = result != null ? System.Convert.ToInt16(result) : 0;

            nodeCount = xmlDocument.SelectNodes(StringPool.GetString(276750), namespaceManager).Count;

            bool ratesValid;

            foreach (System.Xml.XmlNode item in xmlDocument.DocumentElement.SelectNodes(
                StringPool.GetString(276750), namespaceManager))
            {
                string key = item.Attributes[StringPool.GetString(81548)].Value;
                decimal amount = new decimal(0);
                decimal reportedAmount = new decimal(0);
                decimal lowerBound = new decimal(0);
                decimal upperBound = new decimal(0);
                decimal baseAmount = new decimal(0);
                decimal convertedBase = new decimal(0);
                decimal convertedBaseLimit = new decimal(0);
                decimal lineBase = new decimal(0);
                decimal convertedLine = new decimal(0);
                decimal convertedLineLimit = new decimal(0);
                int firstCodeCount = 0;
                int secondCodeCount = 0;
                bool hasFirst = false;
                bool hasSecond = false;
                bool hasThird = false;
                int primaryCount = 0;
                int secondaryCount = 0;
                int tertiaryCount = 0;
                string firstValue = null;
                string thirdValue = null;
                decimal lowerProduct = new decimal(0);
                decimal upperProduct = new decimal(0);
                decimal quantity = System.Convert.ToDecimal(
                    item.Attributes[StringPool.GetString(81713)].Value, System.Globalization.CultureInfo.InvariantCulture);

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(277168), keyAttribute, key, amountAttribute),
                    namespaceManager);
                amount = result != null ? System.Convert.ToDecimal(result) : new decimal(0);

                ratesValid = exchangeRate != null
                             && System.Convert.ToDecimal(exchangeRate, System.Globalization.CultureInfo.InvariantCulture) > new decimal(0)
                             && baseRate != null
                             && System.Convert.ToDecimal(baseRate, System.Globalization.CultureInfo.InvariantCulture) > new decimal(0);

                if (ratesValid)
                {
                    lowerBound = ComputeLowerRatio(amount, exchangeRate, baseRate);
                    upperBound = ComputeUpperRatio(amount, exchangeRate, baseRate);
                }

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(277310), key),
                    namespaceManager);
                reportedAmount = result != null ? System.Convert.ToDecimal(result) : new decimal(0);

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(277584), keyAttribute, key, codeAttribute),
                    namespaceManager);
                firstCodeCount = result != null ? System.Convert.ToInt16(result) : 0;

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(277754), keyAttribute, key, codeAttribute),
                    namespaceManager);
                secondCodeCount = result != null ? System.Convert.ToInt16(result) : 0;

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument, StringPool.GetString(277922), namespaceManager);
                baseAmount = result != null ? System.Convert.ToDecimal(result) : new decimal(0);

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(278212), key),
                    namespaceManager);
                lineLimit = result != null ? System.Convert.ToDecimal(result) : new decimal(0);

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(278392), key),
                    namespaceManager);
                lineBase = result != null ? System.Convert.ToDecimal(result) : new decimal(0);

                System.Xml.XmlAttribute firstAttribute = item.Attributes[StringPool.GetString(81620)];
                System.Xml.XmlAttribute secondAttribute = item.Attributes[StringPool.GetString(81649)];
                System.Xml.XmlAttribute thirdAttribute = item.Attributes[StringPool.GetString(81674)];
                hasFirst = firstAttribute != null;
                hasSecond = secondAttribute != null;
                hasThird = thirdAttribute != null;

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(278742), keyAttribute, key),
                    namespaceManager);
                primaryCount = result != null ? System.Convert.ToInt16(result) : 0;

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(278878), key),
                    namespaceManager);
                secondaryCount = result != null ? System.Convert.ToInt16(result) : 0;

                result = System.Xml.XPath.Extensions.XPathEvaluate(
                    linqDocument,
                    string.Format(StringPool.GetString(279128), key),
                    namespaceManager);
                tertiaryCount = result != null ? System.Convert.ToInt16(result) : 0;

                firstValue = hasFirst ? firstAttribute.Value : null;
                thirdValue = hasThird ? thirdAttribute.Value : null;

                if (hasFirst && hasThird)
                {
                    lowerProduct = ComputeLowerProduct(firstValue, thirdValue, 2);
                    upperProduct = ComputeUpperProduct(firstValue, thirdValue, 2);
                }

                if (quantity != new decimal(0) && quantity != new decimal(1) && ratesValid)
                {
                    if (reportedAmount < lowerBound || reportedAmount > upperBound)
                    {
                        report += FormatMessage(
                            StringPool.GetString(279534),
                            string.Format(StringPool.GetString(279547),
                                new object[] { reportedAmount, key, lowerBound, upperBound }));
                    }
                }

                if ((hasSecond && secondAttribute.Value != StringPool.GetString(273121))
                    || firstCodeCount > 0)
                {
                    if (item.Attributes[StringPool.GetString(81581)] == null)
                    {
                        report += FormatMessage(
                            StringPool.GetString(280185),
                            string.Format(StringPool.GetString(280198), ""));
                    }
                }

                if ((hasSecond && secondAttribute.Value == StringPool.GetString(273121))
                    || secondCodeCount > 0)
                {
                    System.Xml.XmlAttribute catalogNode = item.Attributes[StringPool.GetString(81581)];
                    if (catalogNode != null)
                    {
                        report += FormatMessage(
                            StringPool.GetString(280716),
                            string.Format(StringPool.GetString(280729), catalogNode.Value));
                    }
                }

                System.Xml.XmlAttribute catalogAttribute = item.Attributes[StringPool.GetString(81581)];
                if (catalogAttribute != null)
                {
                    if (!catalogs.IsValidOn(catalogAttribute.Value, documentDate))
                    {
                        report += FormatMessage(
                            StringPool.GetString(281241),
                            string.Format(StringPool.GetString(281254), catalogAttribute.Value));
                    }

                    if (hasSecond)
                    {
                        if (!catalogs.IsAllowedFor(secondAttribute.Value, catalogAttribute.Value))
                        {
                            report += FormatMessage(
                                StringPool.GetString(281560),
                                string.Format(StringPool.GetString(281573),
                                    secondAttribute.Value, catalogAttribute.Value));
                        }
                    }
                    else
                    {
                        foreach (System.Xml.XmlNode line in xmlDocument.DocumentElement.SelectNodes(
                            string.Format(StringPool.GetString(282117), keyAttribute, key),
                            namespaceManager))
                        {
                            System.Xml.XmlAttribute lineCode = line.Attributes[codeAttribute];
                            if (lineCode != null
                                && catalogs.IsAllowedFor(lineCode.Value, catalogAttribute.Value))
                            {
                                continue;
                            }

                            string code = lineCode != null
                                ? lineCode.Value
                                : StringPool.GetString(257497);
                            report += FormatMessage(
                                StringPool.GetString(282238),
                                string.Format(StringPool.GetString(282251), code, catalogAttribute.Value));
                        }
                    }

                    if (catalogAttribute.Value == StringPool.GetString(282845)
                        && cfdiVersion == ValidationKind.Disabled
                        && baseAmount > new decimal(0)
                        && ratesValid)
                    {
                        convertedBase = baseAmount * System.Convert.ToDecimal(baseRate, System.Globalization.CultureInfo.InvariantCulture);
                        convertedBaseLimit = convertedBase / System.Convert.ToDecimal(exchangeRate, System.Globalization.CultureInfo.InvariantCulture);
                        if (!(documentLimit >= convertedBaseLimit))
                        {
                            report += FormatMessage(
                                StringPool.GetString(282862),
                                string.Format(StringPool.GetString(282875), documentLimit, baseAmount));
                        }
                    }

                    if (catalogAttribute.Value == StringPool.GetString(282845)
                        && cfdiVersion == ValidationKind.Enabled
                        && lineBase > new decimal(0)
                        && ratesValid)
                    {
                        convertedLine = lineBase * System.Convert.ToDecimal(baseRate, System.Globalization.CultureInfo.InvariantCulture);
                        convertedLineLimit = convertedLine / System.Convert.ToDecimal(exchangeRate, System.Globalization.CultureInfo.InvariantCulture);
                        if (!(lineLimit >= convertedLineLimit))
                        {
                            report += FormatMessage(
                                StringPool.GetString(283473),
                                string.Format(StringPool.GetString(283486), lineLimit,
                                    item.Attributes[StringPool.GetString(81548)].Value, lineBase));
                        }
                    }
                }

                if ((hasFirst || hasSecond || hasThird || primaryCount > 1 || secondaryCount > 1)
                    && tertiaryCount > 0)
                {
                    report += FormatMessage(
                        StringPool.GetString(284416),
                        string.Format(StringPool.GetString(284429), key));
                }

                if (hasSecond && hasThird
                    && secondAttribute.Value != StringPool.GetString(273121)
                    && !(System.Convert.ToDecimal(thirdAttribute.Value, System.Globalization.CultureInfo.InvariantCulture) > new decimal(0)))
                {
                    report += FormatMessage(
                        StringPool.GetString(284977),
                        string.Format(StringPool.GetString(284990),
                            thirdAttribute.Value, secondAttribute.Value));
                }

                if (hasFirst && hasThird)
                {
                    if ((quantity < lowerProduct || quantity > upperProduct)
                        && quantity != new decimal(1))
                    {
                        report += FormatMessage(
                            StringPool.GetString(285382),
                            string.Format(StringPool.GetString(285395),
                                quantity, lowerProduct, upperProduct));
                    }
                }

                if (!hasFirst && ratesValid && primaryCount == 1 && secondaryCount == 1
                    && (quantity < lowerBound || quantity > upperBound)
                    && quantity != new decimal(1))
                {
                    bool exempt = (hasSecond && secondAttribute.Value == StringPool.GetString(273121))
                                  || secondCodeCount > 0;
                    if (!exempt || quantity != new decimal(0))
                    {
                        report += FormatMessage(
                            StringPool.GetString(286019),
                            string.Format(StringPool.GetString(286032), quantity, key));
                    }
                }
            }

            if (expectedCount >= 1 && nodeCount > expectedCount)
            {
                report += FormatMessage(
                    StringPool.GetString(287552),
                    string.Format(StringPool.GetString(287565), ""));
            }
        }
    }
}
