/*
 * Checks each concept element of the loaded XML against catalog lookups in the repository and
 * against arithmetic rules, appending a formatted message to the shared errors text for every
 * failed rule instead of stopping. ValidateConceptos reads a concept's codes and numbers, derives
 * a tolerance range for its amount from the precision of quantity and unit price, checks required
 * complements, tax flags and prices, and then hands the node to the traslado, retención, pedimento
 * and part checks. ValidatePartes repeats the code, price and amount checks for each part under a
 * concept. Both rely on document, namespaceManager, repository and currencyDecimals being set
 * before they run.
 */
using System;

namespace App.Validation {

    internal sealed partial class ReportValidator {

        /// <summary>
        /// Walks every concept node in document order and runs all of its checks; a failed check
        /// only adds to errors, so one concept can produce several messages. The attributes read
        /// with .Value must exist, and Convert.ToDecimal parses with the current culture, so a
        /// missing attribute or a non-numeric value throws and ends the whole validation.
        /// </summary>
        private void ValidateConceptos() {
            string productCode = "";
            string unitCode = "";
            string unitPriceText = "";
            string amountText = "";
            decimal quantity;
            string quantityText;
            decimal unitPrice;
            int quantityDecimals = 0;
            int unitPriceDecimals = 0;
            int amountDecimals = 0;
            decimal lowerAmount = new decimal(0);
            decimal upperAmount = new decimal(0);
            decimal quantityStep = new decimal(0);
            decimal unitPriceStep = new decimal(0);
            decimal epsilon = new decimal(0);
            string discountText = null;
            CfdiRepository.cfdiComplementos requiredComplement;
            CfdiRepository.FoundState complementState = CfdiRepository.FoundState.Missing;
            CfdiRepository.PersonKind ivaTrasladado = CfdiRepository.PersonKind.Unknown;
            CfdiRepository.PersonKind iepsTrasladado = CfdiRepository.PersonKind.Unknown;
            bool hasRequiredComplement = false;
            foreach (System.Xml.XmlNode concept in this.document.DocumentElement.SelectNodes(StringPool.GetString(235224), this.namespaceManager)) {
                productCode = concept.Attributes[StringPool.GetString(82557)].Value;
                unitCode = concept.Attributes[StringPool.GetString(82601)].Value;
                quantityText = concept.Attributes[StringPool.GetString(82584)].Value;
                // The same text is kept in quantityText so that CountDecimals sees the digits
                // exactly as written, which a parsed decimal cannot give back.
                quantity = Convert.ToDecimal(concept.Attributes[StringPool.GetString(82584)].Value);
                quantityDecimals = this.CountDecimals(quantityText);
                unitPriceText = concept.Attributes[StringPool.GetString(82624)].Value;
                unitPrice = Convert.ToDecimal(concept.Attributes[StringPool.GetString(82624)].Value);
                unitPriceDecimals = this.CountDecimals(unitPriceText);
                amountText = concept.Attributes[StringPool.GetString(82525)].Value;
                amountDecimals = this.CountDecimals(amountText);
                // A value with n decimals stands for a range one step of 10^-n wide, so the step
                // is half-widened on each side below; with 0 decimals the step is 1.
                quantityStep = Convert.ToDecimal(Math.Pow(10.0, (double)(quantityDecimals * -1)));
                unitPriceStep = Convert.ToDecimal(Math.Pow(10.0, (double)(unitPriceDecimals * -1)));
                // Epsilon of 10^-12 keeps the upper factors just below the exact half-step point,
                // so the top of the range is open rather than closed.
                epsilon = Convert.ToDecimal(Math.Pow(10.0, -12.0));
                // Worked case: quantity 2 (step 1) and unit price 10.00 (step 0.01) give lower =
                // 1.5 × 9.995 = 14.9925 and upper ≈ 2.5 × 10.005 = 25.0125 minus a tiny amount;
                // with currencyDecimals 2 these become 14.99 and 25.02.
                lowerAmount = (quantity - quantityStep / new decimal(2)) * (unitPrice - unitPriceStep / new decimal(2));
                upperAmount = (quantity + quantityStep / new decimal(2) - epsilon) * (unitPrice + unitPriceStep / new decimal(2) - epsilon);
                // The lower bound is truncated and the upper bound raised, so rounding to the
                // currency's decimals only ever widens the accepted range.
                lowerAmount = TruncateDecimal(lowerAmount, this.currencyDecimals);
                upperAmount = CeilingDecimal(upperAmount, this.currencyDecimals);
                System.Xml.XmlAttribute discountAttribute = concept.Attributes[StringPool.GetString(82215)];
                // A null discountText marks a concept with no discount, which skips the discount
                // checks further down.
                discountText = discountAttribute == null ? null : concept.Attributes[StringPool.GetString(82215)].Value;
                bool usesBorderIvaRate = false;
                System.Xml.Linq.XElement conceptElement = XmlConversionExtensions.ToXElement(concept);
                // The XPath runs on an XElement copy of this concept, so it only sees the
                // concept's own subtree; a positive numeric result switches on the border-rate
                // checks below.
                this.xpathResult = System.Xml.XPath.Extensions.XPathEvaluate(conceptElement, StringPool.GetString(246413), this.namespaceManager);
                if (this.xpathResult != null && Convert.ToInt16(this.xpathResult) > (short)0) {
                    usesBorderIvaRate = true;
                }
                // The complement, tax and border checks all depend on a known product code, so
                // they run only in the else branch; an unknown code gives just this one message.
                if (!this.repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind19, productCode)) {
                    this.errors += this.FormatError(StringPool.GetString(246665), string.Format(StringPool.GetString(246684), (object)productCode));
                }
                else {
                    // complementState is filled through the ref argument and decides below whether
                    // a missing complement counts as an error.
                    requiredComplement = this.repository.GetComplementoType(productCode, ref complementState);
                    switch (requiredComplement)
                    {
                        case CfdiRepository.cfdiComplementos.no_encontrado:
                            this.errors += this.FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(246861), (object)productCode));
                            break;
                        case CfdiRepository.cfdiComplementos.aerolineas:
                            // For most complement kinds the required node is searched in the whole
                            // document, but for iedu it must sit inside this concept.
                            hasRequiredComplement = this.document.DocumentElement.SelectNodes(StringPool.GetString(247071), this.namespaceManager).Count > 0;
                            break;
                        case CfdiRepository.cfdiComplementos.donat:
                            hasRequiredComplement = this.document.DocumentElement.SelectNodes(StringPool.GetString(247184), this.namespaceManager).Count > 0;
                            break;
                        case CfdiRepository.cfdiComplementos.divisas:
                            hasRequiredComplement = this.document.DocumentElement.SelectNodes(StringPool.GetString(247287), this.namespaceManager).Count > 0;
                            break;
                        case CfdiRepository.cfdiComplementos.iedu:
                            hasRequiredComplement = concept.SelectNodes(StringPool.GetString(247388), this.namespaceManager).Count > 0;
                            break;
                        case CfdiRepository.cfdiComplementos.obrasarte:
                            hasRequiredComplement = this.document.DocumentElement.SelectNodes(StringPool.GetString(247481), this.namespaceManager).Count > 0;
                            break;
                        case CfdiRepository.cfdiComplementos.ninguno:
                            break;
                        default:
                            break;
                    }
                    // A missing complement is reported only when the catalog marks it Present and
                    // the kind is neither no_encontrado, which already got its own message, nor
                    // aerolineas.
                    if (requiredComplement != CfdiRepository.cfdiComplementos.no_encontrado && requiredComplement != CfdiRepository.cfdiComplementos.aerolineas && complementState == CfdiRepository.FoundState.Present && !hasRequiredComplement)
                        this.errors += this.FormatError(StringPool.GetString(247615), string.Format(StringPool.GetString(247634), (object)Enum.GetName(typeof(CfdiRepository.cfdiComplementos), (object)requiredComplement), (object)productCode));
                    // When the lookup fails, the tax flags cannot be judged and a catalog error is
                    // reported instead.
                    if (this.repository.TryGetIvaIepsTrasladado(productCode, ref ivaTrasladado, ref iepsTrasladado))
                    {
                        // A Physical IVA flag requires at least one matching node under the
                        // concept, while a Moral IEPS flag forbids any match; both failures share
                        // the same message code.
                        if (ivaTrasladado == CfdiRepository.PersonKind.Physical && concept.SelectNodes(StringPool.GetString(247994), this.namespaceManager).Count == 0)
                            this.errors += this.FormatError(StringPool.GetString(248119), string.Format(StringPool.GetString(248138), (object)productCode));
                        if (iepsTrasladado == CfdiRepository.PersonKind.Moral && concept.SelectNodes(StringPool.GetString(248328), this.namespaceManager).Count > 0)
                            this.errors += this.FormatError(StringPool.GetString(248119), string.Format(StringPool.GetString(248453), (object)productCode));
                    }
                    else
                        this.errors += this.FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(247790), (object)productCode));
                    if (usesBorderIvaRate)
                    {
                        // One product code is handled apart: it is accepted under the border rate
                        // only when the receiver's attribute equals a fixed value, and every other
                        // code must be listed by IsClaveProdServEstimuloFrontera.
                        if (productCode == StringPool.GetString(248639))
                        {
                            // SelectSingleNode must find the receiver node here, or reading
                            // Attributes throws.
                            string receiverRfc = this.document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), this.namespaceManager).Attributes[StringPool.GetString(77394)].Value;
                            if (receiverRfc != StringPool.GetString(111031))
                                this.errors += this.FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(248656), (object)productCode));
                        }
                        else if (!this.repository.IsClaveProdServEstimuloFrontera(productCode))
                            this.errors += this.FormatError(StringPool.GetString(246842), string.Format(StringPool.GetString(248902), (object)productCode));
                    }
                }
                // Runs even for unknown product codes, so a concept with a bad product code and a
                // bad unit code reports both.
                if (!this.repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind20, unitCode))
                    this.errors += this.FormatError(StringPool.GetString(249108), string.Format(StringPool.GetString(249127), (object)productCode));
                // For the three listed comprobanteType values the unit price must be strictly
                // positive; zero fails as well.
                if ((this.comprobanteType == StringPool.GetString(119597) || this.comprobanteType == StringPool.GetString(249277) || this.comprobanteType == StringPool.GetString(237471)) && Convert.ToDecimal(unitPriceText) <= new decimal(0))
                    this.errors += this.FormatError(StringPool.GetString(249280), string.Format(StringPool.GetString(249299), (object)unitPriceText));
                // The declared amount must fall inside the closed range [lowerAmount, upperAmount]
                // built above, both bounds included.
                if (!(lowerAmount <= Convert.ToDecimal(amountText)) || !(Convert.ToDecimal(amountText) <= upperAmount))
                    this.errors += this.FormatError(StringPool.GetString(249561), string.Format(StringPool.GetString(249580), (object)amountText, (object)lowerAmount, (object)upperAmount));
                if (discountText != null)
                {
                    // The discount may not have more decimals than the amount, and it may not be
                    // larger than the amount; an amount equal to the discount passes.
                    if (!this.FitsDecimals(discountText, amountDecimals))
                        this.errors += this.FormatError(StringPool.GetString(249800), string.Format(StringPool.GetString(249819), (object)discountText, (object)amountDecimals));
                    if (!(Convert.ToDecimal(discountText) <= Convert.ToDecimal(amountText)))
                        this.errors += this.FormatError(StringPool.GetString(250093), string.Format(StringPool.GetString(250112), (object)discountText, (object)amountText));
                }
                // When the named child element is present, at least one of the two XPath
                // selections under the concept must match, otherwise the error is added.
                if (concept[StringPool.GetString(250254)] != null && concept.SelectNodes(StringPool.GetString(250283), this.namespaceManager).Count == 0 && concept.SelectNodes(StringPool.GetString(250374), this.namespaceManager).Count == 0)
                    this.errors += this.FormatError(StringPool.GetString(250471), string.Format(StringPool.GetString(250490), (object)""));
                // quantityDecimals is handed on so the traslado check can apply the same precision
                // the amount range used.
                this.ValidateConceptoTraslados(concept, quantityDecimals);
                this.ValidateConceptoRetenciones(concept);
                // The true flag marks the call as coming from a concept, whereas ValidatePartes
                // passes false for its parts.
                this.ValidateNumeroPedimento(concept, true);
                this.ValidatePartes(concept);
            }
        }

        /// <summary>
        /// Checks every part node under one concept. Unit price and amount are optional here: with
        /// no unit price the range stays 0..0, and no price or amount check is made.
        /// </summary>
        private void ValidatePartes(System.Xml.XmlNode concept) {
            // Plays the same role as epsilon in ValidateConceptos, keeping the upper bound just
            // below the half-step point.
            decimal epsilon = Convert.ToDecimal(Math.Pow(10.0, -12.0));
            foreach (System.Xml.XmlNode part in concept.SelectNodes(StringPool.GetString(250710), this.namespaceManager)) {
                string productCode = part.Attributes[StringPool.GetString(82557)].Value;
                string quantityText = part.Attributes[StringPool.GetString(82584)].Value;
                decimal quantity = Convert.ToDecimal(part.Attributes[StringPool.GetString(82584)].Value);
                int quantityDecimals = this.CountDecimals(quantityText);
                decimal quantityStep = Convert.ToDecimal(Math.Pow(10.0, (double)(quantityDecimals * -1)));
                string unitPriceText = null;
                decimal unitPrice = new decimal(0);
                int unitPriceDecimals = 0;
                decimal unitPriceStep = new decimal(0);
                decimal lowerAmount = new decimal(0);
                decimal upperAmount = new decimal(0);
                System.Xml.XmlAttribute unitPriceAttribute = part.Attributes[StringPool.GetString(82624)];
                if (unitPriceAttribute != null)
                {
                    unitPriceText = part.Attributes[StringPool.GetString(82624)].Value;
                    unitPrice = Convert.ToDecimal(unitPriceText);
                    unitPriceDecimals = this.CountDecimals(unitPriceText);
                    unitPriceStep = Convert.ToDecimal(Math.Pow(10.0, (double)(unitPriceDecimals * -1)));
                    // Uses the same half-step, truncate and ceiling rule as the concept's amount,
                    // so a part of quantity 1 (step 1) and price 5 (step 1) accepts amounts from 2
                    // up to 12.
                    lowerAmount = TruncateDecimal((quantity - quantityStep / new decimal(2)) * (unitPrice - unitPriceStep / new decimal(2)), this.currencyDecimals);
                    upperAmount = CeilingDecimal((quantity + quantityStep / new decimal(2) - epsilon) * (unitPrice + unitPriceStep / new decimal(2) - epsilon), this.currencyDecimals);
                }
                if (!this.repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind19, productCode))
                    this.errors += this.FormatError(StringPool.GetString(250735), string.Format(StringPool.GetString(250754), (object)productCode));
                // Only a present unit price is checked, and it must be strictly positive for every
                // part, whatever the comprobanteType.
                if (part.Attributes[StringPool.GetString(82624)] != null && Convert.ToDecimal(part.Attributes[StringPool.GetString(82624)].Value) <= new decimal(0))
                    this.errors += this.FormatError(StringPool.GetString(250924), string.Format(StringPool.GetString(250943), (object)part.Attributes[StringPool.GetString(82624)].Value));
                // The range check needs both amount and unit price, since without a price the
                // bounds were never computed.
                if (part.Attributes[StringPool.GetString(82525)] != null && part.Attributes[StringPool.GetString(82624)] != null && (!(lowerAmount <= Convert.ToDecimal(part.Attributes[StringPool.GetString(82525)].Value)) || !(Convert.ToDecimal(part.Attributes[StringPool.GetString(82525)].Value) <= upperAmount)))
                    this.errors += this.FormatError(StringPool.GetString(251075), string.Format(StringPool.GetString(251094), (object)part.Attributes[StringPool.GetString(82525)].Value, (object)lowerAmount, (object)upperAmount));
                this.ValidateNumeroPedimento(part, false);
            }
        }
    }
}
