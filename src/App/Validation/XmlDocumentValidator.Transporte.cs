namespace App.Validation {
    using System;
    using System.Xml;
    using System.Xml.XPath;

    internal sealed partial class XmlDocumentValidator {

        private void ValidateCantidadTransporta(XmlNode node, XmlNode parent) {
            bool hasFirstGroup = parent.SelectNodes(StringPool.GetString(157653), namespaceManager).Count > 0;
            bool hasSecondGroup = parent.SelectNodes(StringPool.GetString(157801), namespaceManager).Count > 0;

            object result = Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(parent), string.Format(StringPool.GetString(157953), node.Attributes[StringPool.GetString(132024)].Value), namespaceManager);
            int firstCount = result != null ? Convert.ToInt16(result) : 0;

            result = Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(parent), string.Format(StringPool.GetString(158133), node.Attributes[StringPool.GetString(134400)].Value), namespaceManager);
            int secondCount = result != null ? Convert.ToInt16(result) : 0;

            int matchCount = parent.SelectNodes(StringPool.GetString(158317), namespaceManager).Count;

            int flagCount = (hasTransporteFerroviario ? 1 : 0) + (hasAutotransporteFederal ? 1 : 0) + (hasTransporteMaritimo ? 1 : 0) + (hasTransporteAereo ? 1 : 0);

            if (hasFirstGroup && firstCount == 0)
                errors += FormatLine(StringPool.GetString(158406), string.Format(StringPool.GetString(158417), node.Attributes[StringPool.GetString(132024)].Value));

            if (hasSecondGroup && secondCount == 0)
                errors += FormatLine(StringPool.GetString(158675), string.Format(StringPool.GetString(158686), node.Attributes[StringPool.GetString(134400)].Value));

            if (matchCount > 1 && flagCount > 1) {
                XmlAttribute kindAttribute = node.Attributes[StringPool.GetString(158948)];
                if (kindAttribute != null && kindAttribute.Value != StringPool.GetString(112391) && repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind50, kindAttribute.Value))
                    return;

                errors += FormatLine(StringPool.GetString(158977), string.Format(StringPool.GetString(158988), node.Attributes[StringPool.GetString(158948)] != null ? node.Attributes[StringPool.GetString(158948)].Value : StringPool.GetString(146138)));
                return;
            }

            if (node.Attributes[StringPool.GetString(158948)] != null)
                errors += FormatLine(StringPool.GetString(158977), string.Format(StringPool.GetString(159366), node.Attributes[StringPool.GetString(158948)].Value, matchCount, flagCount));
        }

        private void ValidateTransporteAereo(XmlNode node) {
            string firstValue = node.Attributes[StringPool.GetString(159804)] != null ? node.Attributes[StringPool.GetString(159804)].Value : null;
            string firstName = StringPool.GetString(159804);

            string secondValue = node.Attributes[StringPool.GetString(159837)] != null ? node.Attributes[StringPool.GetString(159837)].Value : null;
            string secondName = StringPool.GetString(159837);

            string thirdValue = node.Attributes[StringPool.GetString(159878)] != null ? node.Attributes[StringPool.GetString(159878)].Value : null;

            CheckResidenciaFiscal(firstValue, firstName, secondValue, secondName, thirdValue, StringPool.GetString(159878), StringPool.GetString(159927), StringPool.GetString(159938));

            string lookupValue = node.Attributes[StringPool.GetString(159878)] != null ? node.Attributes[StringPool.GetString(159878)].Value : null;
            string lookupKey = node.Attributes[StringPool.GetString(159837)] != null ? node.Attributes[StringPool.GetString(159837)].Value : null;

            CheckNumRegIdTribPattern(lookupValue, lookupKey, StringPool.GetString(160136), StringPool.GetString(160147));

            string optionalValue = node.Attributes[StringPool.GetString(159804)] != null ? node.Attributes[StringPool.GetString(159804)].Value : null;
            string optionalName = StringPool.GetString(159804);
            string relatedValue = node.Attributes[StringPool.GetString(159878)] != null ? node.Attributes[StringPool.GetString(159878)].Value : null;

            CheckRfcWithoutResidenciaFiscal(optionalValue, optionalName, relatedValue, StringPool.GetString(160579), StringPool.GetString(160590));

            string otherFirstValue = node.Attributes[StringPool.GetString(160848)] != null ? node.Attributes[StringPool.GetString(160848)].Value : null;
            string otherFirstName = StringPool.GetString(160848);

            string otherSecondValue = node.Attributes[StringPool.GetString(160875)] != null ? node.Attributes[StringPool.GetString(160875)].Value : null;
            string otherSecondName = StringPool.GetString(160875);

            string otherThirdValue = node.Attributes[StringPool.GetString(160912)] != null ? node.Attributes[StringPool.GetString(160912)].Value : null;

            CheckResidenciaFiscal(otherFirstValue, otherFirstName, otherSecondValue, otherSecondName, otherThirdValue, StringPool.GetString(160912), StringPool.GetString(160957), StringPool.GetString(160968));

            string otherLookupValue = node.Attributes[StringPool.GetString(160912)] != null ? node.Attributes[StringPool.GetString(160912)].Value : null;
            string otherLookupKey = node.Attributes[StringPool.GetString(160875)] != null ? node.Attributes[StringPool.GetString(160875)].Value : null;

            CheckNumRegIdTribPattern(otherLookupValue, otherLookupKey, StringPool.GetString(161236), StringPool.GetString(161247));

            string otherOptionalValue = node.Attributes[StringPool.GetString(160848)] != null ? node.Attributes[StringPool.GetString(160848)].Value : null;
            string otherOptionalName = StringPool.GetString(160848);
            string otherRelatedValue = node.Attributes[StringPool.GetString(160912)] != null ? node.Attributes[StringPool.GetString(160912)].Value : null;

            CheckRfcWithoutResidenciaFiscal(otherOptionalValue, otherOptionalName, otherRelatedValue, StringPool.GetString(161671), StringPool.GetString(161682));
        }

        private void ValidateTransporteFerroviario(XmlNode node) {
            if (node.Attributes[StringPool.GetString(161936)] != null && node.Attributes[StringPool.GetString(161936)].Value == document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value)
                errors += FormatLine(StringPool.GetString(161963), string.Format(StringPool.GetString(161974), node.Attributes[StringPool.GetString(161936)].Value, document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value));

            foreach (XmlNode child in node.SelectNodes(StringPool.GetString(162322), namespaceManager))
                ValidateCarro(child);
        }

        private void ValidateCarro(XmlNode node) {
            decimal? computedTotal = null;

            XmlElement detailElement = node[StringPool.GetString(162359)];
            if (detailElement != null) {
                object result = Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(node), StringPool.GetString(162402), namespaceManager);
                computedTotal = result != null ? new Nullable<decimal>(Convert.ToDecimal(result)) : (decimal?)null;
            }

            if (computedTotal.HasValue && computedTotal.Value != Convert.ToDecimal(node.Attributes[StringPool.GetString(162497)].Value))
                errors += FormatLine(StringPool.GetString(162536), string.Format(StringPool.GetString(162547), node.Attributes[StringPool.GetString(162497)].Value, computedTotal.Value));
        }

    }
}
