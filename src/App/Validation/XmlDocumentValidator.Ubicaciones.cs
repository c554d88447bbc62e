using System.Collections.Generic;
using System.Xml;

namespace App.Validation
{
    internal sealed partial class XmlDocumentValidator
    {
        private void ValidateUbicaciones()
        {
            System.Xml.XmlNode rootNode = document.DocumentElement.SelectSingleNode(StringPool.GetString(118891), namespaceManager);
            int firstCount = rootNode.SelectNodes(StringPool.GetString(127949), namespaceManager).Count;
            int secondCount = rootNode.SelectNodes(StringPool.GetString(128135), namespaceManager).Count;
            int groupCount = rootNode.SelectNodes(StringPool.GetString(128321), namespaceManager).Count;
            int itemCount = rootNode.SelectNodes(StringPool.GetString(128453), namespaceManager).Count;
            bool hasExtension = !(document.SelectSingleNode(StringPool.GetString(120614), namespaceManager) == null);
            int pageCount = rootNode.SelectNodes(StringPool.GetString(128544), namespaceManager).Count;

            if (hasTransporteFerroviario &&
                firstCount != 1)
            {
                errors += FormatLine(StringPool.GetString(128694), string.Format(
                    StringPool.GetString(128705), firstCount));
            }

            if (hasTransporteFerroviario &&
                !hasExtension &&
                groupCount != 6)
            {
                errors += FormatLine(StringPool.GetString(128893), string.Format(
                    StringPool.GetString(128904), groupCount));
            }

            if (hasTransporteFerroviario &&
                hasExtension &&
                groupCount != 5)
            {
                errors += FormatLine(StringPool.GetString(129062), string.Format(
                    StringPool.GetString(129073), groupCount));
            }

            if ((hasAutotransporteFederal ||
                 hasTransporteMaritimo ||
                 hasTransporteAereo) &&
                (itemCount < 2 || firstCount == 0 || secondCount == 0))
            {
                errors += FormatLine(StringPool.GetString(129231), string.Format(
                    StringPool.GetString(129242),
                    itemCount,
                    firstCount == 0 ? StringPool.GetString(129436) : "",
                    secondCount == 0 ? StringPool.GetString(129436) : ""));
            }

            foreach (System.Xml.XmlNode item in rootNode.SelectNodes(
                StringPool.GetString(128453), namespaceManager))
            {
                ValidateUbicacion(item, pageCount);
            }
        }

        private void ValidateUbicacion(System.Xml.XmlNode node, int pageCount)
        {
            System.Xml.XmlNode rootNode = document.DocumentElement.SelectSingleNode(StringPool.GetString(118891), namespaceManager);

            if (rootNode.Attributes[StringPool.GetString(124251)].Value == StringPool.GetString(1))
            {
                if ((hasTransporteFerroviario ||
                     hasTransporteMaritimo ||
                     hasTransporteAereo) &&
                    (node.Attributes[StringPool.GetString(129445)] == null ||
                     !repository.TryValidateByDocumentKind(
                         CfdiRepository.DocumentKind.Kind46,
                         node.Attributes[StringPool.GetString(129445)].Value)))
                {
                    errors += FormatLine(StringPool.GetString(129470), string.Format(
                        StringPool.GetString(129481), (node.Attributes[
                            StringPool.GetString(129445)] == null ?
                                StringPool.GetString(129821) :
                                node.Attributes[StringPool.GetString(129445)].Value)));
                }

                if (hasAutotransporteFederal &&
                    !hasTransporteFerroviario &&
                    !hasTransporteMaritimo &&
                    !hasTransporteAereo &&
                    node.Attributes[StringPool.GetString(129445)] != null)
                {
                    errors += FormatLine(StringPool.GetString(129470), string.Format(
                        StringPool.GetString(129840), node.Attributes[
                            StringPool.GetString(129445)].Value));
                }
            }

            if (rootNode.Attributes[StringPool.GetString(124251)].Value == StringPool.GetString(124280) &&
                (hasTransporteFerroviario ||
                 hasTransporteMaritimo ||
                 hasTransporteAereo))
            {
                if (node[StringPool.GetString(130186)] != null && node[
                    StringPool.GetString(130186)].Attributes[StringPool.GetString(66979)].Value != StringPool.GetString(130227))
                {
                    if (node.Attributes[StringPool.GetString(129445)] != null)
                    {
                        errors += FormatLine(StringPool.GetString(130234), string.Format(
                            StringPool.GetString(130245), node.Attributes[
                                StringPool.GetString(129445)].Value));
                    }
                }
                else if (node.Attributes[StringPool.GetString(129445)] == null ||
                         !repository.TryValidateByDocumentKind(
                             CfdiRepository.DocumentKind.Kind46,
                             node.Attributes[StringPool.GetString(129445)].Value))
                {
                    errors += FormatLine(StringPool.GetString(126980), string.Format(
                        StringPool.GetString(130585), (node.Attributes[
                            StringPool.GetString(129445)] == null ?
                                StringPool.GetString(129821) :
                                node.Attributes[StringPool.GetString(129445)].Value)));
                }
            }

            if (hasAutotransporteFederal || hasTransporteFerroviario)
            {
                if (node[StringPool.GetString(130851)] == null &&
                    node[StringPool.GetString(130886)] != null &&
                    node.Attributes[StringPool.GetString(130923)] == null)
                {
                    errors += FormatLine(StringPool.GetString(130960), string.Format(
                        StringPool.GetString(130971), ""));
                }
            }
            else if (node.Attributes[StringPool.GetString(130923)] != null)
            {
                errors += FormatLine(StringPool.GetString(130960), string.Format(
                    StringPool.GetString(131271), ""));
            }

            if (hasAutotransporteFederal &&
                node[StringPool.GetString(130851)] != null &&
                node[StringPool.GetString(130886)] != null &&
                node.Attributes[StringPool.GetString(130923)] == null)
            {
                errors += FormatLine(StringPool.GetString(131599), string.Format(
                    StringPool.GetString(131610), ""));
            }

            ValidateOrigen(node[StringPool.GetString(130851)], pageCount);
            ValidateDestino(node[StringPool.GetString(130886)], pageCount);

            XmlElement section = node[StringPool.GetString(130186)];
            string name = node.Attributes[StringPool.GetString(129445)] == null ? null : node.Attributes[StringPool.GetString(129445)].Value;
            ValidateUbicacionDomicilio(section, name);
        }

        private void ValidateOrigen(System.Xml.XmlNode element, int pageCount)
        {
            string idValue = (element == null || element.Attributes[StringPool.GetString(131912)] == null ? null : element.Attributes[StringPool.GetString(131912)].Value);
            string typeValue = (element == null || element.Attributes[StringPool.GetString(79425)] == null ? null : element.Attributes[StringPool.GetString(79425)].Value);
            string codeValue = (element == null || element.Attributes[StringPool.GetString(82050)] == null ? null : element.Attributes[StringPool.GetString(82050)].Value);
            string noticeValue = (element == null || element.Attributes[StringPool.GetString(131937)] == null ? null : element.Attributes[StringPool.GetString(131937)].Value);
            string comparisonValue = (element == null || element.Attributes[StringPool.GetString(131960)] == null ? null : element.Attributes[StringPool.GetString(131960)].Value);
            string statusValue = (element == null || element.Attributes[StringPool.GetString(131989)] == null ? null : element.Attributes[StringPool.GetString(131989)].Value);

            CheckIdAttribute(pageCount, element, StringPool.GetString(132024), XmlDocumentValidator.MessageLevel.Off);
            Dictionary<string, string> lookups = new Dictionary<string, string>();
            lookups.Add(StringPool.GetString(18910), StringPool.GetString(132041));
            lookups.Add(StringPool.GetString(119597), StringPool.GetString(132329));
            lookups.Add(StringPool.GetString(79425), StringPool.GetString(132617));
            CheckRfcRemitenteDestinatario(StringPool.GetString(131912), idValue, typeValue, lookups);

            if (element != null)
            {
                string expectedId = document.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[
                    StringPool.GetString(77394)].Value;

                if (element.Attributes[StringPool.GetString(131912)] != null &&
                    element.Attributes[StringPool.GetString(131912)].Value != expectedId &&
                    element.Attributes[StringPool.GetString(79425)] != null)
                {
                    errors += FormatLine(StringPool.GetString(132940), string.Format(
                        StringPool.GetString(132951), element.Attributes[StringPool.GetString(79425)].Value,
                        element.Attributes[StringPool.GetString(131912)].Value));
                }

                if (element.Attributes[StringPool.GetString(82050)] != null &&
                    element.Attributes[StringPool.GetString(82050)].Value != StringPool.GetString(130227))
                {
                    if (element.Attributes[StringPool.GetString(79425)] == null)
                    {
                        errors += FormatLine(StringPool.GetString(132940), string.Format(
                            StringPool.GetString(133153), element.Attributes[StringPool.GetString(82050)].Value));
                    }
                    else
                    {
                        CheckNumRegIdTribPattern(element.Attributes[StringPool.GetString(82050)].Value,
                            element.Attributes[StringPool.GetString(79425)].Value,
                            StringPool.GetString(133509), StringPool.GetString(133520));
                    }
                }

                if (element.Attributes[StringPool.GetString(82050)] != null &&
                    element.Attributes[StringPool.GetString(82050)].Value == StringPool.GetString(130227) &&
                    element.Attributes[StringPool.GetString(79425)] != null &&
                    !string.IsNullOrEmpty(element.Attributes[StringPool.GetString(79425)].Value))
                {
                    errors += FormatLine(StringPool.GetString(132940), string.Format(
                        StringPool.GetString(133884), element.Attributes[StringPool.GetString(82050)].Value));
                }
            }

            if (element != null)
            {
                CheckNumRegIdTribResidenciaFiscal(typeValue, codeValue, StringPool.GetString(134198), StringPool.GetString(134209));
            }

            if (element != null)
            {
                CheckNumEstacion(noticeValue, XmlDocumentValidator.MessageLevel.Off);
            }

            CheckNombreEstacion(noticeValue, comparisonValue, XmlDocumentValidator.MessageLevel.Off);

            if (element != null)
            {
                CheckNavegacionTrafico(statusValue, XmlDocumentValidator.MessageLevel.Off);
            }
        }
    }
}
