/*
 * Validates two groups of nodes in the loaded XML document, one method per group, and appends
 * every problem to the shared errors string instead of stopping at the first one. Each method
 * returns at once when its node set is empty, then checks one required attribute on a single node
 * and runs per-node checks. Those checks cover repository catalog lookups, whether the amount fits
 * the currency's decimals, a non-zero XPath match, and an exact match between the declared amount
 * and a rounded XPath total. The fields document, linqDocument, namespaceManager, repository,
 * currencyCode, currencyDecimals and roundingMode must be populated before either method runs;
 * xpathResult is reused as scratch by both.
 */
using System;
using System.Xml;
using System.Xml.XPath;
namespace App.Validation
{
    sealed partial class ReportValidator
    {
        void ValidateTraslados()
        {
            string taxCode = "";
            // This query is evaluated again at the loop below, so the early return only decides
            // whether any validation of this group happens.
            var trasladoCount = document.DocumentElement.SelectNodes(StringPool.GetString(239905), namespaceManager).Count;
            if (trasladoCount <= 0)
            {
                return;
            }

            // SelectSingleNode must find a node here, since its Attributes are read without a null
            // check; only the absence of the attribute is reported.
            if (document.DocumentElement.SelectSingleNode(StringPool.GetString(237474), namespaceManager).Attributes[StringPool.GetString(82396)] == null)
            {
                errors += FormatError(StringPool.GetString(240028), string.Format(StringPool.GetString(240047), ""));
            }

            foreach (XmlNode node in document.DocumentElement.SelectNodes(StringPool.GetString(239905), namespaceManager))
            {
                // The range bounds are reset on every node so a failed lookup cannot reuse the
                // previous node's range.
                decimal minRate = 0;
                decimal maxRate = 0;
                // Reading .Value on a missing attribute throws NullReferenceException, so each
                // node must carry every attribute read below.
                taxCode = node.Attributes[StringPool.GetString(82466)].Value;
                int amountDecimals = CountDecimals(node.Attributes[StringPool.GetString(82525)].Value);
                int matchCount = 0;

                if (!repository.ExistsByActiveState(taxCode, CfdiRepository.ActiveState.Inactive))
                {
                    errors += FormatError(StringPool.GetString(240142), string.Format(StringPool.GetString(240161), taxCode));
                }

                xpathResult = linqDocument.XPathEvaluate(string.Format(StringPool.GetString(240317), taxCode, node.Attributes[StringPool.GetString(82483)].Value, node.Attributes[StringPool.GetString(82504)].Value), namespaceManager);
                // XPathEvaluate returns an object, and its numeric result is converted here; a
                // value of 2 or more means the same combination of three attribute values occurs
                // more than once.
                if (xpathResult != null && Convert.ToInt16(xpathResult) > 1)
                {
                    errors += FormatError(StringPool.GetString(240591), string.Format(StringPool.GetString(240610), taxCode, node.Attributes[StringPool.GetString(82483)].Value, node.Attributes[StringPool.GetString(82504)].Value));
                }

                // A rate accepted by the fixed-rate lookup skips the range check entirely;
                // otherwise the rate must lie in the inclusive range [minRate, maxRate].
                if (!repository.ExistsTasaFijaTraslado(node.Attributes[StringPool.GetString(82504)].Value, taxCode, node.Attributes[StringPool.GetString(82483)].Value))
                {
                    if (repository.TryGetRangoTasaTraslado(node.Attributes[StringPool.GetString(82466)].Value, node.Attributes[StringPool.GetString(82483)].Value, ref minRate, ref maxRate))
                    {
                        // Example: with minRate 0 and maxRate 0.16, a rate of 0.08 passes and 0.20
                        // is reported.
                        if (!(minRate <= Convert.ToDecimal(node.Attributes[StringPool.GetString(82504)].Value) && Convert.ToDecimal(node.Attributes[StringPool.GetString(82504)].Value) <= maxRate))
                        {
                            errors += FormatError(StringPool.GetString(240842), string.Format(StringPool.GetString(240861), node.Attributes[StringPool.GetString(82504)].Value, taxCode, node.Attributes[StringPool.GetString(82483)].Value));
                        }
                    }
                    else
                    {
                        // When no range is found either, the same error as an out-of-range rate is
                        // reported.
                        errors += FormatError(StringPool.GetString(240842), string.Format(StringPool.GetString(240861), node.Attributes[StringPool.GetString(82504)].Value, taxCode, node.Attributes[StringPool.GetString(82483)].Value));
                    }
                }

                if (!FitsCurrencyDecimals(node.Attributes[StringPool.GetString(82525)].Value))
                {
                    errors += FormatError(StringPool.GetString(241353), string.Format(StringPool.GetString(241372), node.Attributes[StringPool.GetString(82525)].Value, currencyCode, currencyDecimals, taxCode));
                }

                xpathResult = linqDocument.XPathEvaluate(string.Format(StringPool.GetString(241658), taxCode, node.Attributes[StringPool.GetString(82504)].Value), namespaceManager);
                matchCount = xpathResult != null ? Convert.ToInt32(xpathResult) : 0;
                // With zero matches there is no total to compare against, so the amount check
                // below is skipped with continue.
                if (matchCount == 0)
                {
                    errors += FormatError(StringPool.GetString(241940), string.Format(StringPool.GetString(241959), node.Attributes[StringPool.GetString(82525)].Value, xpathResult, taxCode, node.Attributes[StringPool.GetString(82504)].Value));
                    continue;
                }

                xpathResult = linqDocument.XPathEvaluate(string.Format(StringPool.GetString(242605), taxCode, node.Attributes[StringPool.GetString(82504)].Value), namespaceManager);
                decimal declaredAmount = Convert.ToDecimal(node.Attributes[StringPool.GetString(82525)].Value);
                decimal totalAmount = xpathResult != null ? Convert.ToDecimal(xpathResult) : 0m;
                // Equality is exact after rounding, so a declared 15.99 against a total that
                // rounds to 16.00 is reported, while 16 and 16.00 compare equal because decimal
                // comparison ignores scale.
                if (declaredAmount != RoundAmount(totalAmount, currencyDecimals, roundingMode))
                {
                    errors += FormatError(StringPool.GetString(241940), string.Format(StringPool.GetString(242901), node.Attributes[StringPool.GetString(82525)].Value, xpathResult, taxCode, node.Attributes[StringPool.GetString(82504)].Value));
                }
            }
        }
        void ValidateRetenciones()
        {
            int isrCount = 0;
            int ivaCount = 0;
            int iepsCount = 0;
            var retenciones = document.DocumentElement.SelectNodes(StringPool.GetString(243533), namespaceManager);
            string taxCode = "";
            decimal amount = 0;
            string amountText = "";

            // With no nodes selected, nothing is reported, not even the missing attribute checked
            // below.
            if (retenciones.Count <= 0)
            {
                return;
            }

            if (document.DocumentElement.SelectSingleNode(StringPool.GetString(237474), namespaceManager).Attributes[StringPool.GetString(82349)] == null)
            {
                errors += FormatError(StringPool.GetString(243663), string.Format(StringPool.GetString(243682), ""));
            }

            // The three numeric results are read independently, and a null result counts as zero.
            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(243773), namespaceManager);
            isrCount = xpathResult != null ? Convert.ToInt16(xpathResult) : 0;
            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(243955), namespaceManager);
            ivaCount = xpathResult != null ? Convert.ToInt16(xpathResult) : 0;
            xpathResult = linqDocument.XPathEvaluate(StringPool.GetString(244137), namespaceManager);
            iepsCount = xpathResult != null ? Convert.ToInt16(xpathResult) : 0;

            // A single error carries all three counts, even when only one of them exceeds one.
            if (isrCount > 1 || ivaCount > 1 || iepsCount > 1)
            {
                errors += FormatError(StringPool.GetString(244319), string.Format(StringPool.GetString(244338), ivaCount, iepsCount, isrCount));
            }

            foreach (XmlNode node in retenciones)
            {
                taxCode = node.Attributes[StringPool.GetString(82466)].Value;
                amountText = node.Attributes[StringPool.GetString(82525)].Value;
                // Convert.ToDecimal parses using the current culture and throws FormatException on
                // non-numeric text, which would abort the whole method.
                amount = Convert.ToDecimal(node.Attributes[StringPool.GetString(82525)].Value);
                int amountDecimals = CountDecimals(amountText);
                int matchCount = 0;

                // An error is added when the repository reports no entry for taxCode in the state
                // passed here.
                if (!repository.ExistsByActiveState(taxCode, CfdiRepository.ActiveState.Active))
                {
                    errors += FormatError(StringPool.GetString(244522), string.Format(StringPool.GetString(244541), taxCode));
                }

                if (!FitsCurrencyDecimals(amountText))
                {
                    errors += FormatError(StringPool.GetString(244699), string.Format(StringPool.GetString(244718), amountText, currencyCode, currencyDecimals, taxCode));
                }

                xpathResult = linqDocument.XPathEvaluate(string.Format(StringPool.GetString(245006), taxCode), namespaceManager);
                matchCount = xpathResult != null ? Convert.ToInt32(xpathResult) : 0;
                // Mirrors the first method: with no matches, the sum comparison is skipped for
                // this node.
                if (matchCount == 0)
                {
                    errors += FormatError(StringPool.GetString(245246), string.Format(StringPool.GetString(245265), node.Attributes[StringPool.GetString(82525)].Value, xpathResult, node.Attributes[StringPool.GetString(82466)].Value));
                    continue;
                }

                xpathResult = linqDocument.XPathEvaluate(string.Format(StringPool.GetString(245719), taxCode), namespaceManager);
                decimal totalAmount = xpathResult != null ? Convert.ToDecimal(xpathResult) : 0m;
                // The parsed amount must equal the rounded XPath total exactly, using the same
                // currencyDecimals and roundingMode as the first method.
                if (amount != RoundAmount(totalAmount, currencyDecimals, roundingMode))
                {
                    errors += FormatError(StringPool.GetString(245246), string.Format(StringPool.GetString(245973), node.Attributes[StringPool.GetString(82525)].Value, xpathResult, node.Attributes[StringPool.GetString(82466)].Value));
                }
            }
        }
    }
}
