/*
 * Checks each transfer-tax entry under a concept node against catalog data held by `repository`
 * and against the document in `linqDocument`, appending a formatted message to the shared `errors`
 * field for each rule broken. Each entry is checked for a positive base, a known tax code and
 * factor type, matching document-level totals, which of its rate and amount attributes are
 * present, a rate that is either a fixed catalog value or inside a catalog range, and an amount
 * within rounding tolerance of base times rate. `TruncateDecimal` and `CeilingDecimal` round the
 * two ends of that tolerance band to the amount's own number of decimals. A failed check never
 * stops the loop, so one entry can add several messages.
 */
namespace App.Validation
{
    using System;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.XPath;
    
    internal sealed partial class ReportValidator
    {
        /// <summary>
        /// Selects the entries with an XPath query through `namespaceManager` and checks each one
        /// in turn. No exception is caught, so a missing base, tax-code or factor-type attribute,
        /// or a value `Convert.ToDecimal` cannot parse, stops the whole call.
        /// </summary>
        private void ValidateConceptoTraslados(System.Xml.XmlNode node, int quantityDecimals)
        {
            System.Xml.XmlNodeList traslados = node.SelectNodes(StringPool.GetString(250283), namespaceManager);
            // 10^-12 is taken off the upper end of the base interval so that base plus half a unit
            // counts as the next base value, not this one.
            decimal epsilon = System.Convert.ToDecimal(System.Math.Pow(10d, -12d));
            foreach (System.Xml.XmlNode item in traslados)
            {
                string baseText = item.Attributes[StringPool.GetString(82800)].Value;
                string taxCode = item.Attributes[StringPool.GetString(82466)].Value;
                string factorType = item.Attributes[StringPool.GetString(82483)].Value;
                decimal baseValue = System.Convert.ToDecimal(baseText);
                int baseDecimals = CountDecimals(baseText);
                decimal? rate = default(decimal?);
                if (item.Attributes[StringPool.GetString(82504)] != null)
                {
                    rate = new decimal?(System.Convert.ToDecimal(item.Attributes[StringPool.GetString(82504)].Value));
                }
                // One unit in the last decimal place of the base as written; for "100.5",
                // `CountDecimals` gives 1 and this gives 0.1.
                decimal baseUnit = System.Convert.ToDecimal(System.Math.Pow(10d, ((double)(baseDecimals * -1))));
                bool hasTotalTrasladados = false;
                bool hasComprobanteTraslado = false;
                decimal maxRate = new decimal();
                decimal minRate = new decimal();
                // A zero or negative base is reported, but the entry's remaining checks still run.
                if ((System.Convert.ToDecimal(baseText) <= new decimal()))
                {
                    errors += FormatError(StringPool.GetString(255836), string.Format(StringPool.GetString(255855), baseText, taxCode));
                }
                if (false == repository.ExistsByActiveState(taxCode, CfdiRepository.ActiveState.Inactive))
                {
                    errors += FormatError(StringPool.GetString(256029), string.Format(StringPool.GetString(256048), taxCode));
                }
                // This query runs on the whole document, not on the entry, so its result is the
                // same for every entry; a result converted to a positive number means the
                // document-level total is present.
                xpathResult = System.Xml.XPath.Extensions.XPathEvaluate(linqDocument, StringPool.GetString(256260), namespaceManager);
                if (((xpathResult == null) 
                            || (System.Convert.ToInt16(xpathResult) <= 0)))
                {
                    hasTotalTrasladados = false;
                }
                else
                {
                    hasTotalTrasladados = true;
                }
                // Same presence test as above, with the entry's tax code put into the query.
                xpathResult = System.Xml.XPath.Extensions.XPathEvaluate(linqDocument, string.Format(StringPool.GetString(256394), item.Attributes[StringPool.GetString(82466)].Value), namespaceManager);
                if (((xpathResult == null) 
                            || (System.Convert.ToInt16(xpathResult) <= 0)))
                {
                    hasComprobanteTraslado = false;
                }
                else
                {
                    hasComprobanteTraslado = true;
                }
                // A missing document-level total or matching document-level transfer is only an
                // error when the factor type differs from the value that, further down, must carry
                // neither rate nor amount.
                if ((((false == hasTotalTrasladados) 
                            || (false == hasComprobanteTraslado)) 
                            && (factorType != StringPool.GetString(254940))))
                {
                    errors += FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(256570), item.Attributes[StringPool.GetString(82466)].Value));
                }
                if ((false == repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind22, factorType)))
                {
                    errors += FormatError(StringPool.GetString(256886), string.Format(StringPool.GetString(256905), factorType, taxCode));
                }
                // For these two factor types, both rate and amount must be present; a missing one
                // is shown in the message by a placeholder string.
                if ((factorType == StringPool.GetString(56682) 
                            || factorType == StringPool.GetString(257137)))
                {
                    if (((item.Attributes[StringPool.GetString(82504)] == null) 
                                || (item.Attributes[StringPool.GetString(82525)] == null)))
                    {
                        errors += FormatError(StringPool.GetString(257148), string.Format(StringPool.GetString(257167), factorType, (item.Attributes[StringPool.GetString(82504)] != null ? item.Attributes[StringPool.GetString(82504)].Value : StringPool.GetString(257497)), (item.Attributes[StringPool.GetString(82525)] != null ? item.Attributes[StringPool.GetString(82525)].Value : StringPool.GetString(257497)), taxCode));
                    }
                }
                else
                {
                    // For this factor type the reverse holds: having either rate or amount is an
                    // error.
                    if (factorType == StringPool.GetString(254940))
                    {
                        if (((item.Attributes[StringPool.GetString(82504)] != null) 
                                    || (item.Attributes[StringPool.GetString(82525)] != null)))
                        {
                            errors += FormatError(StringPool.GetString(257506), string.Format(StringPool.GetString(257525), (item.Attributes[StringPool.GetString(82504)] != null ? item.Attributes[StringPool.GetString(82504)].Value : StringPool.GetString(257497)), (item.Attributes[StringPool.GetString(82525)] != null ? item.Attributes[StringPool.GetString(82525)].Value : StringPool.GetString(257497)), taxCode));
                        }
                    }
                }
                // A rate is accepted if it is a fixed catalog value for this tax code and factor
                // type; otherwise it must lie inclusively between the catalog's minimum and
                // maximum.
                if ((item.Attributes[StringPool.GetString(82504)] != null))
                {
                    if ((false == repository.ExistsTasaFijaTraslado(item.Attributes[StringPool.GetString(82504)].Value, item.Attributes[StringPool.GetString(82466)].Value, item.Attributes[StringPool.GetString(82483)].Value)))
                    {
                        if (repository.TryGetRangoTasaTraslado(item.Attributes[StringPool.GetString(82466)].Value, item.Attributes[StringPool.GetString(82483)].Value, ref minRate, ref maxRate))
                        {
                            if (((minRate > System.Convert.ToDecimal(item.Attributes[StringPool.GetString(82504)].Value)) 
                                        || (System.Convert.ToDecimal(item.Attributes[StringPool.GetString(82504)].Value) > maxRate)))
                            {
                                errors += FormatError(StringPool.GetString(257841), string.Format(StringPool.GetString(257860), item.Attributes[StringPool.GetString(82504)].Value, taxCode, minRate, maxRate));
                            }
                        }
                        else
                        {
                            // With no catalog range found, the rate is reported through the same
                            // message, filled with whatever `minRate` and `maxRate` hold.
                            errors += FormatError(StringPool.GetString(257841), string.Format(StringPool.GetString(257860), item.Attributes[StringPool.GetString(82504)].Value, taxCode, minRate, maxRate));
                        }
                    }
                }
                if ((item.Attributes[StringPool.GetString(82525)] != null))
                {
                    // The amount's own number of decimals sets how far both bounds are rounded.
                    int amountDecimals = CountDecimals(item.Attributes[StringPool.GetString(82525)].Value);
                    if (rate.HasValue)
                    {
                        // Worked example: base "100.5" (unit 0.1), rate 0.16, amount with 2
                        // decimals; lower is trunc(100.45 × 0.16 = 16.072) to 16.07, upper is
                        // ceil((100.55 − 10^-12) × 0.16 ≈ 16.088) to 16.09, so 16.07 through 16.09
                        // is accepted.
                        decimal lowerBound = TruncateDecimal(((baseValue - (baseUnit / new decimal(2))) 
                                        * rate.Value), amountDecimals);
                        decimal upperBound = CeilingDecimal((((baseValue + (baseUnit / new decimal(2))) 
                                        - epsilon) 
                                        * rate.Value), amountDecimals);
                        // Both ends are inclusive; an amount equal to either bound passes.
                        if (((lowerBound > System.Convert.ToDecimal(item.Attributes[StringPool.GetString(82525)].Value)) 
                                    || (System.Convert.ToDecimal(item.Attributes[StringPool.GetString(82525)].Value) > upperBound)))
                        {
                            errors += FormatError(StringPool.GetString(258182), string.Format(StringPool.GetString(258201), item.Attributes[StringPool.GetString(82525)].Value, lowerBound, upperBound, taxCode));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Cuts `value` down to `decimals` places by scaling with 10^decimals, truncating, and
        /// scaling back; e.g. (16.072, 2) gives 1607.2, then 1607, then 16.07. `Math.Truncate`
        /// rounds toward zero, so a negative value moves up rather than down.
        /// </summary>
        private static decimal TruncateDecimal(decimal value, int decimals)
        {
            decimal result = new decimal();
            if ((decimals < 0))
            {
                throw new System.ArgumentOutOfRangeException(StringPool.GetString(118625));
            }
            try
            {
                // A zero value skips the scaling and returns the zero in `result`.
                if ((value != new decimal()))
                {
                    decimal factor = ((decimal)(System.Math.Pow(10d, ((double)(decimals)))));
                    decimal scaled = System.Math.Truncate((factor * value));
                    result = (scaled / factor);
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Mirror of `TruncateDecimal` that rounds up with `Math.Ceiling`; e.g. (16.0879, 2) gives
        /// 1608.79, then 1609, then 16.09. For a negative value this also moves toward positive
        /// infinity.
        /// </summary>
        private static decimal CeilingDecimal(decimal value, int decimals)
        {
            decimal result = new decimal();
            // A negative place count throws before any arithmetic is done, as it does in
            // `TruncateDecimal`.
            if ((decimals < 0))
            {
                throw new System.ArgumentOutOfRangeException(StringPool.GetString(118625));
            }
            try
            {
                if ((value != new decimal()))
                {
                    // A `decimals` large enough that 10^decimals or the scaled product falls
                    // outside the `decimal` range makes the cast or the multiplication throw
                    // `OverflowException`.
                    decimal factor = ((decimal)(System.Math.Pow(10d, ((double)(decimals)))));
                    decimal scaled = System.Math.Ceiling((factor * value));
                    result = (scaled / factor);
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            return result;
        }
    }
}
