/*
 * Checks transport parts of the shared XML document and appends one formatted line to the shared
 * messages string for each rule that fails. Each method reads attributes or child elements and
 * compares them with each other, with XPath results evaluated through the shared namespaceManager,
 * or with the repository catalog. The hasAutotransporte flag decides which checks
 * ValidateFiguraTransporte runs. A missing attribute value is passed to the message formats as an
 * empty string.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace App.Validation
{
    internal sealed partial class XmlRuleValidator
    {
        private void ValidateTransporteAereo(XmlNode transporteAereo)
        {
            XmlAttribute rfcEmbarcadorAttribute = transporteAereo.Attributes[StringPool.GetString(160848)];
            XmlAttribute numRegIdTribEmbarcAttribute = transporteAereo.Attributes[StringPool.GetString(160875)];
            XmlAttribute residenciaFiscalEmbarcAttribute = transporteAereo.Attributes[StringPool.GetString(160912)];

            string rfcEmbarcador = rfcEmbarcadorAttribute != null ? rfcEmbarcadorAttribute.Value : "";
            string numRegIdTribEmbarc = numRegIdTribEmbarcAttribute != null ? numRegIdTribEmbarcAttribute.Value : "";
            string residenciaFiscalEmbarc = residenciaFiscalEmbarcAttribute != null ? residenciaFiscalEmbarcAttribute.Value : "";

            // Both identifiers present is rejected here, and the next check rejects neither
            // present, so only exactly one of rfcEmbarcador and numRegIdTribEmbarc passes.
            if (rfcEmbarcadorAttribute != null && numRegIdTribEmbarcAttribute != null)
            {
                messages = messages + FormatLine(StringPool.GetString(145707), string.Format(StringPool.GetString(221696), rfcEmbarcador, numRegIdTribEmbarc));
            }

            if (rfcEmbarcadorAttribute == null && numRegIdTribEmbarcAttribute == null)
            {
                messages = messages + FormatLine(StringPool.GetString(146169), string.Format(StringPool.GetString(222154), rfcEmbarcador, numRegIdTribEmbarc));
            }

            // With numRegIdTribEmbarc present, the residence attribute must exist, differ from one
            // pooled value and be accepted by the repository under Kind10. The || chain stops at
            // the first failing test, so the repository is never called for a missing attribute.
            if (numRegIdTribEmbarcAttribute != null)
            {
                if (residenciaFiscalEmbarcAttribute == null
                    || residenciaFiscalEmbarcAttribute.Value == StringPool.GetString(130227)
                    || !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, residenciaFiscalEmbarcAttribute.Value))
                {
                    messages = messages + FormatLine(StringPool.GetString(146833), string.Format(StringPool.GetString(222442), residenciaFiscalEmbarc, numRegIdTribEmbarc));
                }
            }
            else if (residenciaFiscalEmbarcAttribute != null)
            {
                // Without numRegIdTribEmbarc, any residence attribute is reported with the same
                // message, whatever its value.
                messages = messages + FormatLine(StringPool.GetString(146833), string.Format(StringPool.GetString(222442), residenciaFiscalEmbarc, numRegIdTribEmbarc));
            }
        }

        /// <summary>
        /// Two independent checks run, and either can add a message. The first compares the net
        /// tons attribute with an XPath value. The second uses contenedorFlag to decide whether the
        /// pooled child element is required or forbidden.
        /// </summary>
        private void ValidateCarro(XmlNode carro, string contenedorFlag)
        {
            XmlAttribute toneladasNetasCarroAttribute = carro.Attributes[StringPool.GetString(162497)];

            if (carro[StringPool.GetString(222914)] != null)
            {
                // The XPath is evaluated over the carro subtree as an XElement, and a null result
                // counts as 0.
                object result = XmlConversionExtensions.ToXElement(carro).XPathEvaluate(StringPool.GetString(222961), namespaceManager);
                decimal sumPesoNetoMercancia = result != null ? Convert.ToDecimal(result) : 0m;

                // The values are compared as decimals, so "10.50" matches 10.5. A missing
                // attribute always fails, and a non-numeric value makes Convert.ToDecimal throw a
                // FormatException.
                if (toneladasNetasCarroAttribute == null || Convert.ToDecimal(toneladasNetasCarroAttribute.Value) != sumPesoNetoMercancia)
                {
                    messages += FormatLine(StringPool.GetString(147204), string.Format(StringPool.GetString(223060), toneladasNetasCarroAttribute != null ? toneladasNetasCarroAttribute.Value : "", sumPesoNetoMercancia));
                }
            }
            else if (toneladasNetasCarroAttribute == null || string.IsNullOrEmpty(toneladasNetasCarroAttribute.Value))
            {
                // Only a missing or empty attribute reaches this branch, so the message receives
                // "" in both cases.
                string toneladasNetasCarro = toneladasNetasCarroAttribute != null ? toneladasNetasCarroAttribute.Value : "";
                messages = messages + FormatLine(StringPool.GetString(147204), string.Format(StringPool.GetString(223402), toneladasNetasCarro));
            }

            // When the flag equals the pooled value, the child element is required. Any other
            // value, including null, forbids it.
            if (contenedorFlag == StringPool.GetString(152653))
            {
                if (carro[StringPool.GetString(222914)] == null)
                {
                    messages += FormatLine(StringPool.GetString(147633), string.Format(StringPool.GetString(223732), contenedorFlag));
                }
            }
            else if (carro[StringPool.GetString(222914)] != null)
            {
                messages += FormatLine(StringPool.GetString(147633), string.Format(StringPool.GetString(224246), contenedorFlag));
            }
        }

        private void ValidateFiguraTransporte()
        {
            XmlNode cartaPorte = document.DocumentElement.SelectSingleNode(StringPool.GetString(186860), namespaceManager);

            // The missing-element message is raised only under hasAutotransporte. The early return
            // below applies whether or not the flag is set.
            if (hasAutotransporte && cartaPorte[StringPool.GetString(224754)] == null)
            {
                messages += FormatLine(StringPool.GetString(148012), string.Format(StringPool.GetString(224813), ""));
            }

            if (cartaPorte[StringPool.GetString(224754)] == null)
            {
                return;
            }

            XmlNode figuraTransporte = cartaPorte[StringPool.GetString(224754)];

            if (hasAutotransporte)
            {
                // The XPath runs over cartaPorte, not figuraTransporte. A null result becomes 0,
                // and 0 is reported.
                object result = XmlConversionExtensions.ToXElement(cartaPorte).XPathEvaluate(StringPool.GetString(224967), namespaceManager);
                short operadorCount = result != null ? Convert.ToInt16(result) : (short)0;

                if (operadorCount == 0)
                {
                    messages += FormatLine(StringPool.GetString(148746), string.Format(StringPool.GetString(225135), ""));
                }
            }

            // ChildNodes yields every child node, including comment or text nodes, and each is
            // passed to ValidateTiposFigura in document order.
            foreach (XmlNode tiposFigura in figuraTransporte.ChildNodes)
            {
                ValidateTiposFigura(tiposFigura);
            }
        }
    }
}
