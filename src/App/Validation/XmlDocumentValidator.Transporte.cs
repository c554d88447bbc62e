/*
 * Validates the transport-related nodes of a document and appends one formatted line per failed
 * rule to the shared errors text. Each check reads attribute values, runs XPath queries through
 * the shared namespaceManager and compares the results. Some checks also look at the whole
 * document or the repository. ValidateCantidadTransporta reads the hasTransporte flags, so those
 * flags must be set before it runs. ValidateTransporteFerroviario hands each matched child node to
 * ValidateCarro. None of the checks stop at the first error; they keep appending.
 */
namespace App.Validation {
    using System;
    using System.Xml;
    using System.Xml.XPath;

    internal sealed partial class XmlDocumentValidator {

        /// <summary>
        /// Cross-checks one quantity node against its parent cartaPorte and adds zero to three
        /// error lines.
        /// </summary>
        private void ValidateCantidadTransporta(XmlNode cantidadTransporta, XmlNode cartaPorte) {
            bool hasIdOrigen = cartaPorte.SelectNodes(StringPool.GetString(157653), namespaceManager).Count > 0;
            bool hasIdDestino = cartaPorte.SelectNodes(StringPool.GetString(157801), namespaceManager).Count > 0;

            // The XPath text is built by inserting this node's attribute value into a pooled
            // template, and then evaluated on an XElement copy of cartaPorte. A null result counts
            // as 0. Convert.ToInt16 throws OverflowException above 32767 and rounds fractional
            // numbers.
            object result = Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(cartaPorte), string.Format(StringPool.GetString(157953), cantidadTransporta.Attributes[StringPool.GetString(132024)].Value), namespaceManager);
            int matchingOrigenCount = result != null ? Convert.ToInt16(result) : 0;

            result = Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(cartaPorte), string.Format(StringPool.GetString(158133), cantidadTransporta.Attributes[StringPool.GetString(134400)].Value), namespaceManager);
            int matchingDestinoCount = result != null ? Convert.ToInt16(result) : 0;

            int mercanciaCount = cartaPorte.SelectNodes(StringPool.GetString(158317), namespaceManager).Count;

            // Counts how many of the four transport flags are set. For example, if only the road
            // and air flags are true, the count is 2.
            int transporteCount = (hasTransporteFerroviario ? 1 : 0) + (hasAutotransporteFederal ? 1 : 0) + (hasTransporteMaritimo ? 1 : 0) + (hasTransporteAereo ? 1 : 0);

            // Reports an error only when the first query found nodes but none of them match this
            // node's value. A document with no such nodes passes.
            if (hasIdOrigen && matchingOrigenCount == 0)
                errors += FormatLine(StringPool.GetString(158406), string.Format(StringPool.GetString(158417), cantidadTransporta.Attributes[StringPool.GetString(132024)].Value));

            if (hasIdDestino && matchingDestinoCount == 0)
                errors += FormatLine(StringPool.GetString(158675), string.Format(StringPool.GetString(158686), cantidadTransporta.Attributes[StringPool.GetString(134400)].Value));

            // Handles the case of several goods nodes and several transport kinds. Here the
            // attribute must be present, must differ from one pooled value and must pass the
            // Kind50 repository check. Any failure records an error, using a pooled placeholder
            // when the attribute is absent. This branch always returns, so the last check below is
            // skipped.
            if (mercanciaCount > 1 && transporteCount > 1) {
                XmlAttribute cvesTransporte = cantidadTransporta.Attributes[StringPool.GetString(158948)];
                if (cvesTransporte != null && cvesTransporte.Value != StringPool.GetString(112391) && repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind50, cvesTransporte.Value))
                    return;

                errors += FormatLine(StringPool.GetString(158977), string.Format(StringPool.GetString(158988), cantidadTransporta.Attributes[StringPool.GetString(158948)] != null ? cantidadTransporta.Attributes[StringPool.GetString(158948)].Value : StringPool.GetString(146138)));
                return;
            }

            // Reached only when there is at most one goods node or at most one transport kind. In
            // that case, having the attribute at all is reported, along with both counts.
            if (cantidadTransporta.Attributes[StringPool.GetString(158948)] != null)
                errors += FormatLine(StringPool.GetString(158977), string.Format(StringPool.GetString(159366), cantidadTransporta.Attributes[StringPool.GetString(158948)].Value, mercanciaCount, transporteCount));
        }

        /// <summary>
        /// Runs the same three checks on two parties, the transportista and then the embarcador. A
        /// missing attribute is passed as null, and each check gets the attribute name so its
        /// message can name it.
        /// </summary>
        private void ValidateTransporteAereo(XmlNode transporteAereo) {
            string rfcTransportista = transporteAereo.Attributes[StringPool.GetString(159804)] != null ? transporteAereo.Attributes[StringPool.GetString(159804)].Value : null;
            string rfcTransportistaName = StringPool.GetString(159804);

            string numRegIdTribTranspor = transporteAereo.Attributes[StringPool.GetString(159837)] != null ? transporteAereo.Attributes[StringPool.GetString(159837)].Value : null;
            string numRegIdTribTransporName = StringPool.GetString(159837);

            string residenciaFiscalTranspor = transporteAereo.Attributes[StringPool.GetString(159878)] != null ? transporteAereo.Attributes[StringPool.GetString(159878)].Value : null;

            CheckResidenciaFiscal(rfcTransportista, rfcTransportistaName, numRegIdTribTranspor, numRegIdTribTransporName, residenciaFiscalTranspor, StringPool.GetString(159878), StringPool.GetString(159927), StringPool.GetString(159938));

            CheckNumRegIdTribPattern(residenciaFiscalTranspor, numRegIdTribTranspor, StringPool.GetString(160136), StringPool.GetString(160147));

            CheckRfcWithoutResidenciaFiscal(rfcTransportista, rfcTransportistaName, residenciaFiscalTranspor, StringPool.GetString(160579), StringPool.GetString(160590));

            string rfcEmbarcador = transporteAereo.Attributes[StringPool.GetString(160848)] != null ? transporteAereo.Attributes[StringPool.GetString(160848)].Value : null;
            string rfcEmbarcadorName = StringPool.GetString(160848);

            string numRegIdTribEmbarc = transporteAereo.Attributes[StringPool.GetString(160875)] != null ? transporteAereo.Attributes[StringPool.GetString(160875)].Value : null;
            string numRegIdTribEmbarcName = StringPool.GetString(160875);

            string residenciaFiscalEmbarc = transporteAereo.Attributes[StringPool.GetString(160912)] != null ? transporteAereo.Attributes[StringPool.GetString(160912)].Value : null;

            CheckResidenciaFiscal(rfcEmbarcador, rfcEmbarcadorName, numRegIdTribEmbarc, numRegIdTribEmbarcName, residenciaFiscalEmbarc, StringPool.GetString(160912), StringPool.GetString(160957), StringPool.GetString(160968));

            CheckNumRegIdTribPattern(residenciaFiscalEmbarc, numRegIdTribEmbarc, StringPool.GetString(161236), StringPool.GetString(161247));

            CheckRfcWithoutResidenciaFiscal(rfcEmbarcador, rfcEmbarcadorName, residenciaFiscalEmbarc, StringPool.GetString(161671), StringPool.GetString(161682));
        }

        private void ValidateTransporteFerroviario(XmlNode transporteFerroviario) {
            // Reports an error when this attribute equals an attribute of a node selected from the
            // document root. The root-level query is run a second time to build the message.
            if (transporteFerroviario.Attributes[StringPool.GetString(161936)] != null && transporteFerroviario.Attributes[StringPool.GetString(161936)].Value == document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value)
                errors += FormatLine(StringPool.GetString(161963), string.Format(StringPool.GetString(161974), transporteFerroviario.Attributes[StringPool.GetString(161936)].Value, document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value));

            foreach (XmlNode carro in transporteFerroviario.SelectNodes(StringPool.GetString(162322), namespaceManager))
                ValidateCarro(carro);
        }

        /// <summary>
        /// Checks that an XPath total over the car's content matches one of its attributes. The
        /// check only runs when the named child element exists.
        /// </summary>
        private void ValidateCarro(XmlNode carro) {
            decimal? sumPesoNetoMercancia = null;

            XmlElement contenedor = carro[StringPool.GetString(162359)];
            if (contenedor != null) {
                object result = Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(carro), StringPool.GetString(162402), namespaceManager);
                // A null XPath result leaves the sum null, which skips the comparison below.
                sumPesoNetoMercancia = result != null ? new Nullable<decimal>(Convert.ToDecimal(result)) : (decimal?)null;
            }

            // The attribute is parsed with Convert.ToDecimal, which uses the current culture.
            // Decimal equality compares values, not scale. For example, a sum of 10.5 against the
            // text "10.50" is equal, so no error is added.
            if (sumPesoNetoMercancia.HasValue && sumPesoNetoMercancia.Value != Convert.ToDecimal(carro.Attributes[StringPool.GetString(162497)].Value))
                errors += FormatLine(StringPool.GetString(162536), string.Format(StringPool.GetString(162547), carro.Attributes[StringPool.GetString(162497)].Value, sumPesoNetoMercancia.Value));
        }

    }
}
