/*
 * Checks the goods section and the address data of a transport document and records every failure
 * as text in the shared messages field, without throwing. ValidateUbicacionDomicilio reads address
 * attributes from one node and passes them, with message keys, to the Check* methods.
 * ValidateMercancias compares declared weight totals and the goods count with values computed over
 * child nodes, and picks which sums apply from the transport flags. It then sends each goods node
 * and each active transport subsection to its own validator. It needs the document,
 * namespaceManager, repository and the flags to be set before it runs.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
namespace App.Validation
{
    internal sealed partial class XmlRuleValidator
    {
        /// <summary>
        /// Country, postal code and state are read as required attributes. Colonia, localidad and
        /// municipio are optional and become null when absent, so the Check* methods receive null
        /// to mean missing.
        /// </summary>
        private void ValidateUbicacionDomicilio(XmlNode domicilio)
        {
            string pais = domicilio.Attributes[StringPool.GetString(66979)].Value;
            string codigoPostal = domicilio.Attributes[StringPool.GetString(82002)].Value;
            string colonia;
            XmlAttribute coloniaAttribute = domicilio.Attributes[StringPool.GetString(81966)];
            if (coloniaAttribute != null)
            {
                colonia = domicilio.Attributes[StringPool.GetString(81966)].Value;
            }
            else
            {
                colonia = null;
            }
            CheckColonia(pais, codigoPostal, colonia, StringPool.GetString(142973), StringPool.GetString(203796));
            string estado = domicilio.Attributes[StringPool.GetString(66647)].Value;
            string localidad;
            XmlAttribute localidadAttribute = domicilio.Attributes[StringPool.GetString(66805)];
            if (localidadAttribute != null)
            {
                localidad = domicilio.Attributes[StringPool.GetString(66805)].Value;
            }
            else
            {
                localidad = null;
            }
            CheckLocalidad(pais, estado, localidad, StringPool.GetString(143343), StringPool.GetString(204244));
            string municipio;
            XmlAttribute municipioAttribute = domicilio.Attributes[StringPool.GetString(66947)];
            if (municipioAttribute != null)
            {
                municipio = domicilio.Attributes[StringPool.GetString(66947)].Value;
            }
            else
            {
                municipio = null;
            }
            CheckMunicipio(pais, estado, municipio, StringPool.GetString(143638), StringPool.GetString(204672));
            // This gets the same two values held in pais and estado, read again from the node.
            CheckEstado(domicilio.Attributes[StringPool.GetString(66979)].Value, domicilio.Attributes[StringPool.GetString(66647)].Value, StringPool.GetString(140558), StringPool.GetString(205084));
            // Postal code is checked last because it takes state, municipio and localidad
            // together, including any of them that are null.
            CheckCodigoPostal(pais, codigoPostal, estado, municipio, localidad, StringPool.GetString(205528), StringPool.GetString(205539));
        }
        private void ValidateMercancias()
        {
            // cartaPorte is used only as an argument to ValidateAutotransporte further down.
            XmlNode cartaPorte = document.DocumentElement.SelectSingleNode(StringPool.GetString(186860), namespaceManager);
            XmlNode mercancias = document.DocumentElement.SelectSingleNode(StringPool.GetString(206065), namespaceManager);
            // Convert.ToDecimal parses with the thread culture that the constructor sets, and this
            // attribute is treated as required.
            decimal pesoBrutoTotal = Convert.ToDecimal(mercancias.Attributes[StringPool.GetString(144535)].Value);
            // Nullable, so that a missing net total can be told apart from a zero value; the
            // maritime and rail checks below report absence as an error.
            decimal? pesoNetoTotal;
            if (mercancias.Attributes[StringPool.GetString(144564)] != null)
            {
                pesoNetoTotal = new decimal?(Convert.ToDecimal(mercancias.Attributes[StringPool.GetString(144564)].Value));
            }
            else
            {
                pesoNetoTotal = null;
            }
            // One message covers both failures: the child node is missing, or no transport flag is
            // set.
            if ((mercancias[StringPool.GetString(206231)] == null) || !(hasAutotransporte || hasTransporteMaritimo || hasTransporteAereo || hasTransporteFerroviario))
            {
                messages += FormatLine(StringPool.GetString(206276), string.Format(StringPool.GetString(206287), ""));
            }
            // Air, rail and road share one summing expression, and maritime uses another. The
            // comparison is exact decimal equality with no tolerance, so a declared 100 against a
            // sum of 99.5 is reported with both numbers.
            if ((hasTransporteAereo || hasTransporteFerroviario || hasAutotransporte) && (Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(mercancias), StringPool.GetString(206823), namespaceManager) ?? 0.0M) != pesoBrutoTotal))
            {
                messages += FormatLine(StringPool.GetString(206902), string.Format(StringPool.GetString(206913), pesoBrutoTotal, Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(mercancias), StringPool.GetString(206823), namespaceManager) ?? 0.0M)));
            }
            if (hasTransporteMaritimo && (Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(mercancias), StringPool.GetString(207235), namespaceManager) ?? 0.0M) != pesoBrutoTotal))
            {
                messages += FormatLine(StringPool.GetString(135281), string.Format(StringPool.GetString(207377), pesoBrutoTotal, Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(mercancias), StringPool.GetString(207235), namespaceManager) ?? 0.0M)));
            }
            // True when the net total is missing or differs from the evaluated sum; a missing
            // value is shown in the message as a fixed placeholder string.
            if (hasTransporteMaritimo && ((pesoNetoTotal.HasValue && (pesoNetoTotal.Value != (Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(mercancias), StringPool.GetString(207787), namespaceManager) ?? 0.0M)))) || !pesoNetoTotal.HasValue))
            {
                messages += FormatLine(StringPool.GetString(207927), string.Format(StringPool.GetString(207938), pesoNetoTotal.HasValue ? pesoNetoTotal.Value.ToString() : StringPool.GetString(146138), Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(mercancias), StringPool.GetString(207787), namespaceManager) ?? 0.0M)));
            }
            if (hasTransporteFerroviario && ((pesoNetoTotal.HasValue && (pesoNetoTotal.Value != (Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(mercancias), StringPool.GetString(208342), namespaceManager) ?? 0.0M)))) || !pesoNetoTotal.HasValue))
            {
                messages += FormatLine(StringPool.GetString(135552), string.Format(StringPool.GetString(208506), pesoNetoTotal.HasValue ? pesoNetoTotal.Value.ToString() : StringPool.GetString(146138), Convert.ToDecimal(System.Xml.XPath.Extensions.XPathEvaluate(XmlConversionExtensions.ToXElement(mercancias), StringPool.GetString(208342), namespaceManager) ?? 0.0M)));
            }
            // The declared count is parsed as an integer and compared with the number of matching
            // nodes. For example, a declared 3 with 2 nodes found yields a message showing "3" and
            // 2.
            if (Convert.ToInt32(mercancias.Attributes[StringPool.GetString(147930)].Value) != mercancias.SelectNodes(StringPool.GetString(208928), namespaceManager).Count)
            {
                messages += FormatLine(StringPool.GetString(136173), string.Format(StringPool.GetString(208977), mercancias.Attributes[StringPool.GetString(147930)].Value, mercancias.SelectNodes(StringPool.GetString(208928), namespaceManager).Count));
            }
            // Each goods node is validated on its own after the totals, so per-item messages
            // follow the total-level messages.
            foreach (XmlNode mercancia in mercancias.SelectNodes(StringPool.GetString(208928), namespaceManager))
            {
                ValidateMercancia(mercancia);
            }
            if (hasAutotransporte)
            {
                ValidateAutotransporte(mercancias[StringPool.GetString(209235)], cartaPorte);
            }
            if (hasTransporteAereo)
            {
                ValidateTransporteAereo(mercancias[StringPool.GetString(209290)]);
            }
            if (hasTransporteFerroviario)
            {
                // For rail, the container flag is looked up once from the repository using the
                // service-type attribute, then shared by every carro.
                string contenedorFlag = repository.GetTipoDeServicioContenedor(mercancias[StringPool.GetString(209347)].Attributes[StringPool.GetString(209416)].Value);
                foreach (XmlNode carro in mercancias[StringPool.GetString(209347)].SelectNodes(StringPool.GetString(209445), namespaceManager))
                {
                    ValidateCarro(carro, contenedorFlag);
                }
            }
        }
    }
}
