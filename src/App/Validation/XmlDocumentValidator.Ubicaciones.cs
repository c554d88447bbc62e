/*
 * Validates the location elements of a document and appends each failure to the shared errors text
 * through FormatLine. ValidateUbicaciones counts several node sets under the node held as
 * cartaPorte, checks those counts against the transport-mode flags, and then passes every location
 * node to ValidateUbicacion along with one shared count. ValidateUbicacion checks each location
 * against a cartaPorte attribute and the mode flags. It then hands its two child elements to
 * ValidateOrigen and ValidateDestino, and its address child with the station type to
 * ValidateUbicacionDomicilio. The flags, document, namespaceManager, repository and errors are
 * instance state that these methods read but never assign.
 */
using System.Collections.Generic;
using System.Xml;

namespace App.Validation
{
    internal sealed partial class XmlDocumentValidator
    {
        /// <summary>
        /// Gathers every count before applying any rule, and reports every rule that fails, so one
        /// document can collect several count errors. The query behind ubicacionCount is the same
        /// one the loop at the end iterates, so ubicacionCount equals the number of
        /// ValidateUbicacion calls.
        /// </summary>
        private void ValidateUbicaciones()
        {
            System.Xml.XmlNode cartaPorte = document.DocumentElement.SelectSingleNode(StringPool.GetString(118891), namespaceManager);
            int origenOnlyCount = cartaPorte.SelectNodes(StringPool.GetString(127949), namespaceManager).Count;
            int destinoOnlyCount = cartaPorte.SelectNodes(StringPool.GetString(128135), namespaceManager).Count;
            int estacionIntermediaCount = cartaPorte.SelectNodes(StringPool.GetString(128321), namespaceManager).Count;
            int ubicacionCount = cartaPorte.SelectNodes(StringPool.GetString(128453), namespaceManager).Count;
            // This query runs from the document root rather than from cartaPorte, and the flag is
            // true when it matches at least one node.
            bool hasCfdiRelacionados = !(document.SelectSingleNode(StringPool.GetString(120614), namespaceManager) == null);
            int cantidadTransportaCount = cartaPorte.SelectNodes(StringPool.GetString(128544), namespaceManager).Count;

            // Rail transport needs exactly one node from the origin-only query, so a count of 0 or
            // 2 adds an error with that count formatted into it.
            if (hasTransporteFerroviario &&
                origenOnlyCount != 1)
            {
                errors += FormatLine(StringPool.GetString(128694), string.Format(
                    StringPool.GetString(128705), origenOnlyCount));
            }

            // This check and the next one split on hasCfdiRelacionados, so with rail set only one
            // expected count applies: 6 without the related node, 5 with it. For example, rail
            // with the related node and a count of 6 fails only the second check.
            if (hasTransporteFerroviario &&
                !hasCfdiRelacionados &&
                estacionIntermediaCount != 6)
            {
                errors += FormatLine(StringPool.GetString(128893), string.Format(
                    StringPool.GetString(128904), estacionIntermediaCount));
            }

            if (hasTransporteFerroviario &&
                hasCfdiRelacionados &&
                estacionIntermediaCount != 5)
            {
                errors += FormatLine(StringPool.GetString(129062), string.Format(
                    StringPool.GetString(129073), estacionIntermediaCount));
            }

            // Any one of the three conditions fails the check. The message receives the count plus
            // a pooled marker in each slot whose count is zero and an empty string otherwise. For
            // example, counts of 3 locations, 1 origin and 0 destinations produce one error with
            // only the destination slot marked.
            if ((hasAutotransporteFederal ||
                 hasTransporteMaritimo ||
                 hasTransporteAereo) &&
                (ubicacionCount < 2 || origenOnlyCount == 0 || destinoOnlyCount == 0))
            {
                errors += FormatLine(StringPool.GetString(129231), string.Format(
                    StringPool.GetString(129242),
                    ubicacionCount,
                    origenOnlyCount == 0 ? StringPool.GetString(129436) : "",
                    destinoOnlyCount == 0 ? StringPool.GetString(129436) : ""));
            }

            // Every location is validated even when the count rules above have already failed.
            foreach (System.Xml.XmlNode ubicacion in cartaPorte.SelectNodes(
                StringPool.GetString(128453), namespaceManager))
            {
                ValidateUbicacion(ubicacion, cantidadTransportaCount);
            }
        }

        private void ValidateUbicacion(System.Xml.XmlNode ubicacion, int cantidadTransportaCount)
        {
            // cartaPorte is queried again on every call instead of being passed in from
            // ValidateUbicaciones.
            System.Xml.XmlNode cartaPorte = document.DocumentElement.SelectSingleNode(StringPool.GetString(118891), namespaceManager);

            // Two values of the same cartaPorte attribute select different rule blocks, and any
            // other value skips both blocks.
            if (cartaPorte.Attributes[StringPool.GetString(124251)].Value == StringPool.GetString(1))
            {
                // Rail, maritime or air transport requires the station-type attribute, and its
                // value must pass the repository check for Kind46. The null test comes first in
                // the || so Value is never read from a missing attribute, and a missing attribute
                // is reported with pooled placeholder text instead of a value.
                if ((hasTransporteFerroviario ||
                     hasTransporteMaritimo ||
                     hasTransporteAereo) &&
                    (ubicacion.Attributes[StringPool.GetString(129445)] == null ||
                     !repository.TryValidateByDocumentKind(
                         CfdiRepository.DocumentKind.Kind46,
                         ubicacion.Attributes[StringPool.GetString(129445)].Value)))
                {
                    errors += FormatLine(StringPool.GetString(129470), string.Format(
                        StringPool.GetString(129481), (ubicacion.Attributes[
                            StringPool.GetString(129445)] == null ?
                                StringPool.GetString(129821) :
                                ubicacion.Attributes[StringPool.GetString(129445)].Value)));
                }

                // When motor transport is the only mode set, the station-type attribute must be
                // absent, and any value it has is put in the message.
                if (hasAutotransporteFederal &&
                    !hasTransporteFerroviario &&
                    !hasTransporteMaritimo &&
                    !hasTransporteAereo &&
                    ubicacion.Attributes[StringPool.GetString(129445)] != null)
                {
                    errors += FormatLine(StringPool.GetString(129470), string.Format(
                        StringPool.GetString(129840), ubicacion.Attributes[
                            StringPool.GetString(129445)].Value));
                }
            }

            // The indexer returns the first child element with the given name, or null. If an
            // address child exists and its attribute differs from the pooled value, the station
            // type must be absent. Otherwise, meaning no address child or a matching value, the
            // station type is required and must pass the Kind46 check.
            if (cartaPorte.Attributes[StringPool.GetString(124251)].Value == StringPool.GetString(124280) &&
                (hasTransporteFerroviario ||
                 hasTransporteMaritimo ||
                 hasTransporteAereo))
            {
                if (ubicacion[StringPool.GetString(130186)] != null && ubicacion[
                    StringPool.GetString(130186)].Attributes[StringPool.GetString(66979)].Value != StringPool.GetString(130227))
                {
                    if (ubicacion.Attributes[StringPool.GetString(129445)] != null)
                    {
                        errors += FormatLine(StringPool.GetString(130234), string.Format(
                            StringPool.GetString(130245), ubicacion.Attributes[
                                StringPool.GetString(129445)].Value));
                    }
                }
                else if (ubicacion.Attributes[StringPool.GetString(129445)] == null ||
                         !repository.TryValidateByDocumentKind(
                             CfdiRepository.DocumentKind.Kind46,
                             ubicacion.Attributes[StringPool.GetString(129445)].Value))
                {
                    errors += FormatLine(StringPool.GetString(126980), string.Format(
                        StringPool.GetString(130585), (ubicacion.Attributes[
                            StringPool.GetString(129445)] == null ?
                                StringPool.GetString(129821) :
                                ubicacion.Attributes[StringPool.GetString(129445)].Value)));
                }
            }

            // Motor or rail transport requires attribute 130923 on a location that has the
            // destination child but not the origin child. Under every other mode the attribute
            // must not appear at all. The empty argument fills the message placeholder with
            // nothing.
            if (hasAutotransporteFederal || hasTransporteFerroviario)
            {
                if (ubicacion[StringPool.GetString(130851)] == null &&
                    ubicacion[StringPool.GetString(130886)] != null &&
                    ubicacion.Attributes[StringPool.GetString(130923)] == null)
                {
                    errors += FormatLine(StringPool.GetString(130960), string.Format(
                        StringPool.GetString(130971), ""));
                }
            }
            else if (ubicacion.Attributes[StringPool.GetString(130923)] != null)
            {
                errors += FormatLine(StringPool.GetString(130960), string.Format(
                    StringPool.GetString(131271), ""));
            }

            // Together with the check above, this means that under motor transport every location
            // with a destination child needs the attribute, and only locations with just an origin
            // child are exempt.
            if (hasAutotransporteFederal &&
                ubicacion[StringPool.GetString(130851)] != null &&
                ubicacion[StringPool.GetString(130886)] != null &&
                ubicacion.Attributes[StringPool.GetString(130923)] == null)
            {
                errors += FormatLine(StringPool.GetString(131599), string.Format(
                    StringPool.GetString(131610), ""));
            }

            // Both calls run even when a child is missing, in which case the callee receives null.
            ValidateOrigen(ubicacion[StringPool.GetString(130851)], cantidadTransportaCount);
            ValidateDestino(ubicacion[StringPool.GetString(130886)], cantidadTransportaCount);

            XmlElement domicilio = ubicacion[StringPool.GetString(130186)];
            // tipoEstacion is null when the attribute is absent.
            string tipoEstacion = ubicacion.Attributes[StringPool.GetString(129445)] == null ? null : ubicacion.Attributes[StringPool.GetString(129445)].Value;
            ValidateUbicacionDomicilio(domicilio, tipoEstacion);
        }

        /// <summary>
        /// Each attribute is read into a local that is null when origen or the attribute is
        /// missing, so the checks that are not guarded below can still run on a location without an
        /// origin.
        /// </summary>
        private void ValidateOrigen(System.Xml.XmlNode origen, int cantidadTransportaCount)
        {
            string rfcRemitente = (origen == null || origen.Attributes[StringPool.GetString(131912)] == null ? null : origen.Attributes[StringPool.GetString(131912)].Value);
            string numRegIdTrib = (origen == null || origen.Attributes[StringPool.GetString(79425)] == null ? null : origen.Attributes[StringPool.GetString(79425)].Value);
            string residenciaFiscal = (origen == null || origen.Attributes[StringPool.GetString(82050)] == null ? null : origen.Attributes[StringPool.GetString(82050)].Value);
            string numEstacion = (origen == null || origen.Attributes[StringPool.GetString(131937)] == null ? null : origen.Attributes[StringPool.GetString(131937)].Value);
            string nombreEstacion = (origen == null || origen.Attributes[StringPool.GetString(131960)] == null ? null : origen.Attributes[StringPool.GetString(131960)].Value);
            string navegacionTrafico = (origen == null || origen.Attributes[StringPool.GetString(131989)] == null ? null : origen.Attributes[StringPool.GetString(131989)].Value);

            // CheckIdAttribute, CheckRfcRemitenteDestinatario and CheckNombreEstacion run whether
            // or not origen is null, while the remaining checks sit inside origen != null guards.
            CheckIdAttribute(cantidadTransportaCount, origen, StringPool.GetString(132024), XmlDocumentValidator.MessageLevel.Off);
            // The map pairs pooled keys with message texts for CheckRfcRemitenteDestinatario. One
            // key is the same attribute name that numRegIdTrib is read from.
            Dictionary<string, string> messages = new Dictionary<string, string>();
            messages.Add(StringPool.GetString(18910), StringPool.GetString(132041));
            messages.Add(StringPool.GetString(119597), StringPool.GetString(132329));
            messages.Add(StringPool.GetString(79425), StringPool.GetString(132617));
            CheckRfcRemitenteDestinatario(StringPool.GetString(131912), rfcRemitente, numRegIdTrib, messages);

            if (origen != null)
            {
                // The issuer RFC comes from a node under the document root and serves as the
                // reference for the origin's RFC.
                string emisorRfc = document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[
                    StringPool.GetString(77394)].Value;

                // An error is added when the origin RFC is present, differs from the issuer RFC,
                // and NumRegIdTrib is also present.
                if (origen.Attributes[StringPool.GetString(131912)] != null &&
                    origen.Attributes[StringPool.GetString(131912)].Value != emisorRfc &&
                    origen.Attributes[StringPool.GetString(79425)] != null)
                {
                    errors += FormatLine(StringPool.GetString(132940), string.Format(
                        StringPool.GetString(132951), origen.Attributes[StringPool.GetString(79425)].Value,
                        origen.Attributes[StringPool.GetString(131912)].Value));
                }

                // A residence other than the pooled value makes NumRegIdTrib mandatory, and when
                // it is present its format is checked against that residence.
                if (origen.Attributes[StringPool.GetString(82050)] != null &&
                    origen.Attributes[StringPool.GetString(82050)].Value != StringPool.GetString(130227))
                {
                    if (origen.Attributes[StringPool.GetString(79425)] == null)
                    {
                        errors += FormatLine(StringPool.GetString(132940), string.Format(
                            StringPool.GetString(133153), origen.Attributes[StringPool.GetString(82050)].Value));
                    }
                    else
                    {
                        CheckNumRegIdTribPattern(origen.Attributes[StringPool.GetString(82050)].Value,
                            origen.Attributes[StringPool.GetString(79425)].Value,
                            StringPool.GetString(133509), StringPool.GetString(133520));
                    }
                }

                // This is the reverse of the rule above: a residence equal to the pooled value
                // forbids a non-empty NumRegIdTrib, while an empty one passes.
                if (origen.Attributes[StringPool.GetString(82050)] != null &&
                    origen.Attributes[StringPool.GetString(82050)].Value == StringPool.GetString(130227) &&
                    origen.Attributes[StringPool.GetString(79425)] != null &&
                    !string.IsNullOrEmpty(origen.Attributes[StringPool.GetString(79425)].Value))
                {
                    errors += FormatLine(StringPool.GetString(132940), string.Format(
                        StringPool.GetString(133884), origen.Attributes[StringPool.GetString(82050)].Value));
                }
            }

            if (origen != null)
            {
                CheckNumRegIdTribResidenciaFiscal(numRegIdTrib, residenciaFiscal, StringPool.GetString(134198), StringPool.GetString(134209));
            }

            if (origen != null)
            {
                CheckNumEstacion(numEstacion, XmlDocumentValidator.MessageLevel.Off);
            }

            // This check runs even when origen is null, and in that case both arguments are null.
            CheckNombreEstacion(numEstacion, nombreEstacion, XmlDocumentValidator.MessageLevel.Off);

            if (origen != null)
            {
                CheckNavegacionTrafico(navegacionTrafico, XmlDocumentValidator.MessageLevel.Off);
            }
        }
    }
}
