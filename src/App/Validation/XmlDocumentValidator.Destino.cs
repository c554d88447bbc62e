/*
 * Validates a destination node and its address node from an XML document, appending each failure
 * as a formatted line to the shared errors string rather than stopping at the first problem.
 * ValidateDestino reads the node's attributes once and passes them to CheckIdAttribute,
 * CheckRfcRemitenteDestinatario, CheckNumRegIdTribResidenciaFiscal and station-catalog checks
 * against repository. ValidateUbicacionDomicilio separately checks whether an address node must or
 * must not exist for a station type, then runs the per-field address checks. The checks also read
 * shared fields such as tipoDeComprobante, hasTransporteFerroviario, document and
 * namespaceManager.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace App.Validation
{
    internal sealed partial class XmlDocumentValidator
    {
        /// <summary>
        /// Every check below is null-tolerant on destino: with a null node, most branches are
        /// skipped and only CheckRfcRemitenteDestinatario runs, with null values.
        /// </summary>
        private void ValidateDestino(XmlNode destino, int cantidadTransportaCount)
        {
            string rfcDestinatario = destino?.Attributes[StringPool.GetString(134369)]?.Value;
            string numRegIdTrib = destino?.Attributes[StringPool.GetString(79425)]?.Value;
            string residenciaFiscal = destino?.Attributes[StringPool.GetString(82050)]?.Value;
            string numEstacion = destino?.Attributes[StringPool.GetString(131937)]?.Value;
            string navegacionTrafico = destino?.Attributes[StringPool.GetString(131989)]?.Value;
            CheckIdAttribute(cantidadTransportaCount, destino, StringPool.GetString(134400), XmlDocumentValidator.MessageLevel.On);
            // Each value must hold a code and a message separated by '|', because
            // CheckRfcRemitenteDestinatario splits it and indexes parts 0 and 1. The first two
            // keys are compared with tipoDeComprobante; the third is looked up when both the RFC
            // and the tax-registration id are present.
            Dictionary<string, string> messages = new Dictionary<string, string>
            {
                {
                    StringPool.GetString(18910),
                    StringPool.GetString(134419)
                },
                {
                    StringPool.GetString(119597),
                    StringPool.GetString(134713)
                },
                {
                    StringPool.GetString(79425),
                    StringPool.GetString(135007)
                }
            };
            CheckRfcRemitenteDestinatario(StringPool.GetString(134369), rfcDestinatario, numRegIdTrib, messages);
            // The three branches are mutually exclusive and act only when the residence attribute
            // exists. A residence other than the pooled value 130227 requires a non-empty id and
            // has that id's pattern checked. The value 130227 itself forbids an id. With no
            // residence attribute, none of the branches adds an error.
            if (destino?.Attributes[StringPool.GetString(82050)] != null && destino?.Attributes[StringPool.GetString(82050)]?.Value != StringPool.GetString(130227) && string.IsNullOrEmpty(destino?.Attributes[StringPool.GetString(79425)]?.Value))
            {
                errors += FormatLine(StringPool.GetString(135281), string.Format(StringPool.GetString(135292), destino?.Attributes[StringPool.GetString(82050)]?.Value));
            }
            else if (destino?.Attributes[StringPool.GetString(82050)] != null && destino?.Attributes[StringPool.GetString(82050)]?.Value != StringPool.GetString(130227))
            {
                CheckNumRegIdTribPattern(destino?.Attributes[StringPool.GetString(82050)]?.Value, destino?.Attributes[StringPool.GetString(79425)]?.Value, StringPool.GetString(135552), StringPool.GetString(135563));
            }
            else if (destino?.Attributes[StringPool.GetString(82050)]?.Value == StringPool.GetString(130227) && !string.IsNullOrEmpty(destino?.Attributes[StringPool.GetString(79425)]?.Value))
            {
                errors += FormatLine(StringPool.GetString(135281), string.Format(StringPool.GetString(135931), ""));
            }
            // These checks get the values read at the top, so they run only for an existing node.
            if (destino != null)
            {
                CheckNumRegIdTribResidenciaFiscal(numRegIdTrib, residenciaFiscal, StringPool.GetString(136173), StringPool.GetString(136184));
                CheckNumEstacion(numEstacion, XmlDocumentValidator.MessageLevel.On);
            }
            // A station number triggers a catalog lookup. The station name is compared with the
            // catalog description, and a missing name or missing catalog entry also counts as a
            // mismatch.
            if (destino?.Attributes[StringPool.GetString(131937)] != null)
            {
                string catalogValue = repository.GetEstacionDescripcion(numEstacion);
                string nombreEstacion = destino?.Attributes[StringPool.GetString(131960)]?.Value ?? "";
                if (string.IsNullOrEmpty(nombreEstacion) || string.IsNullOrEmpty(catalogValue) || nombreEstacion != catalogValue)
                {
                    errors += FormatLine(StringPool.GetString(136346), string.Format(StringPool.GetString(136357), nombreEstacion, catalogValue));
                }
                // TryGetValue overwrites catalogValue through ref, so the second message shows the
                // value it found. This check is independent of the first, so one mismatched name
                // can append both errors.
                if (nombreEstacion == StringPool.GetString(136589) || (repository.TryGetValue(numEstacion, ref catalogValue) && catalogValue != nombreEstacion))
                {
                    errors += FormatLine(StringPool.GetString(136610), string.Format(StringPool.GetString(136621), catalogValue));
                }
            }
            // A station name without a station number is reported on its own, since the catalog
            // comparison above never ran.
            if (destino?.Attributes[StringPool.GetString(131937)] == null && destino?.Attributes[StringPool.GetString(131960)] != null)
            {
                errors += FormatLine(StringPool.GetString(136346), string.Format(StringPool.GetString(136847), destino?.Attributes[StringPool.GetString(131960)]?.Value));
            }
            if (destino != null)
            {
                CheckNavegacionTrafico(navegacionTrafico, XmlDocumentValidator.MessageLevel.On);
            }
        }
        /// <summary>
        /// The first two checks decide whether an address node may exist for the given station
        /// type. The remaining checks validate its fields only when the node is present.
        /// </summary>
        private void ValidateUbicacionDomicilio(XmlNode domicilio, string tipoEstacion)
        {
            // With a railway transport present, this station type must not carry an address node.
            if (tipoEstacion == StringPool.GetString(50935) && hasTransporteFerroviario && domicilio != null)
            {
                errors += FormatLine(StringPool.GetString(137131), string.Format(StringPool.GetString(137142), ""));
            }
            // Either of these two station types requires an address node. A null domicilio here is
            // reported, and the field checks below are then skipped.
            if ((tipoEstacion == StringPool.GetString(50930) || tipoEstacion == StringPool.GetString(50940)) && domicilio == null)
            {
                errors += FormatLine(StringPool.GetString(137334), string.Format(StringPool.GetString(137345), tipoEstacion));
            }
            if (domicilio != null)
            {
                // Country, postal code and state are read without null checks, so a present
                // address node must contain them. Colonia, locality and municipality may be absent
                // and pass through as null.
                string pais = domicilio.Attributes[StringPool.GetString(66979)].Value;
                string codigoPostal = domicilio.Attributes[StringPool.GetString(82002)].Value;
                string colonia = domicilio.Attributes[StringPool.GetString(81966)]?.Value;
                CheckColonia(pais, codigoPostal, colonia, StringPool.GetString(137549), StringPool.GetString(137560));
                string estado = domicilio.Attributes[StringPool.GetString(66647)].Value;
                string localidad = domicilio.Attributes[StringPool.GetString(66805)]?.Value;
                CheckLocalidad(pais, estado, localidad, StringPool.GetString(137934), StringPool.GetString(137945), StringPool.GetString(138119), StringPool.GetString(138130));
                string municipio = domicilio.Attributes[StringPool.GetString(66947)]?.Value;
                CheckMunicipio(pais, estado, municipio, StringPool.GetString(138588), StringPool.GetString(138599));
                CheckEstado(domicilio.Attributes[StringPool.GetString(66979)].Value, domicilio.Attributes[StringPool.GetString(66647)].Value, StringPool.GetString(139055), StringPool.GetString(139066));
                CheckPais(domicilio.Attributes[StringPool.GetString(66979)].Value, StringPool.GetString(139278), StringPool.GetString(139289));
                // Runs last and receives every field already read, so it can cross-check the
                // postal code against the state, municipality and locality.
                CheckCodigoPostal(pais, codigoPostal, estado, municipio, localidad, StringPool.GetString(139400), StringPool.GetString(139411));
            }
        }
        /// <summary>
        /// Level only selects the code and message prefix. A level other than Off or On leaves both
        /// empty, but the rule still applies.
        /// </summary>
        private void CheckIdAttribute(int cantidadTransportaCount, XmlNode node, string attributeName, XmlDocumentValidator.MessageLevel level)
        {
            string code = "";
            string message = "";
            switch (level)
            {
                case XmlDocumentValidator.MessageLevel.Off:
                    code = StringPool.GetString(140337);
                    message = StringPool.GetString(140348);
                    break;
                case XmlDocumentValidator.MessageLevel.On:
                    code = StringPool.GetString(140558);
                    message = StringPool.GetString(140569);
                    break;
            }
            // A positive count requires the attribute to be present and non-empty. A count of zero
            // or less requires it to be absent or empty. For example, with count 2 and the
            // attribute missing, one error naming attributeName is added. A null node never
            // produces an error.
            if (cantidadTransportaCount > 0)
            {
                if (node != null && (node.Attributes[attributeName] == null || string.IsNullOrEmpty(node.Attributes[attributeName].Value)))
                {
                    errors += FormatLine(code, string.Format(message + StringPool.GetString(140783), attributeName));
                }
            }
            else if (node != null && node.Attributes[attributeName] != null && !string.IsNullOrEmpty(node.Attributes[attributeName].Value))
            {
                errors += FormatLine(code, string.Format(message + StringPool.GetString(140919), attributeName, node.Attributes[attributeName].Value));
            }
        }
        private void CheckRfcRemitenteDestinatario(string attributeName, string rfc, string numRegIdTrib, Dictionary<string, string> messages)
        {
            // For one document type, an RFC equal to the attribute on the node selected by XPath
            // 132881 is reported. The XPath is evaluated only after the earlier conditions pass,
            // and the selected node must exist there.
            if (tipoDeComprobante == StringPool.GetString(18910) && !string.IsNullOrEmpty(rfc) && rfc == document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value)
            {
                string[] codeAndMessage = messages[StringPool.GetString(18910)].Split('|');
                errors += FormatLine(codeAndMessage[0], string.Format(codeAndMessage[1] + StringPool.GetString(141079), attributeName, document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value));
            }
            // Applies the same rule for the second document type, using the node selected by XPath
            // 121740.
            if (tipoDeComprobante == StringPool.GetString(119597) && !string.IsNullOrEmpty(rfc) && rfc == document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager).Attributes[StringPool.GetString(77394)].Value)
            {
                string[] codeAndMessage = messages[StringPool.GetString(119597)].Split('|');
                errors += FormatLine(codeAndMessage[0], string.Format(codeAndMessage[1] + StringPool.GetString(141219), attributeName, document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager).Attributes[StringPool.GetString(77394)].Value));
            }
            // This check ignores the document type: having both an RFC and a foreign tax id is
            // always an error.
            if (!string.IsNullOrEmpty(numRegIdTrib) && !string.IsNullOrEmpty(rfc))
            {
                string[] codeAndMessage = messages[StringPool.GetString(79425)].Split('|');
                errors += FormatLine(codeAndMessage[0], string.Format(codeAndMessage[1] + StringPool.GetString(141367), numRegIdTrib, attributeName, rfc));
            }
        }
        /// <summary>
        /// Each value requires the other, so exactly one missing value produces one error, and both
        /// missing produces none. A present residence is also validated against the Kind10 catalog,
        /// independently of the pairing checks.
        /// </summary>
        private void CheckNumRegIdTribResidenciaFiscal(string numRegIdTrib, string residenciaFiscal, string code, string message)
        {
            if (!string.IsNullOrEmpty(numRegIdTrib) && string.IsNullOrEmpty(residenciaFiscal))
            {
                errors += FormatLine(code, string.Format(message + StringPool.GetString(141434), numRegIdTrib));
            }
            if (string.IsNullOrEmpty(numRegIdTrib) && !string.IsNullOrEmpty(residenciaFiscal))
            {
                errors += FormatLine(code, string.Format(message + StringPool.GetString(141566), residenciaFiscal));
            }
            if (!string.IsNullOrEmpty(residenciaFiscal) && !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, residenciaFiscal))
            {
                errors += FormatLine(code, string.Format(message + StringPool.GetString(141698), residenciaFiscal));
            }
        }
    }
}
