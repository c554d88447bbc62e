/*
 * Checks Carta Porte rules on a node and adds a formatted line to the shared messages string for
 * each rule broken, instead of throwing. ValidateCantidadTransporta counts origin and destination
 * references by XPath over cartaPorte. It also checks the transport-key attribute against how many
 * transport flags are set. ValidateAutotransporte checks the environmental-insurance attributes
 * against a hazardous-material count, and the trailer element against a repository lookup. Both
 * methods read namespaceManager, repository and the has* transport flags, so those must be set
 * before either is called.
 */
namespace App.Validation
{
    using System;
    using System.Text;
    using System.Security.Cryptography.X509Certificates;
    using System.Xml;
    using System.Xml.XPath;
    using System.Data;

    internal sealed partial class XmlRuleValidator
    {
        private void ValidateCantidadTransporta(XmlNode cantidadTransporta, XmlNode cartaPorte)
        {
            // The pooled format is filled with the node's attribute value and evaluated against
            // cartaPorte. A null result counts as zero, and Convert.ToInt16 throws
            // OverflowException for results outside the Int16 range.
            object result = XmlConversionExtensions.ToXElement(cartaPorte).XPathEvaluate(
                String.Format(StringPool.GetString(218139), cantidadTransporta.Attributes[StringPool.GetString(132024)].Value),
                this.namespaceManager);
            int origenCount = result != null ? Convert.ToInt16(result) : 0;

            result = XmlConversionExtensions.ToXElement(cartaPorte).XPathEvaluate(
                String.Format(StringPool.GetString(218357), cantidadTransporta.Attributes[StringPool.GetString(134400)].Value),
                this.namespaceManager);
            int destinoCount = result != null ? Convert.ToInt16(result) : 0;

            int ferroviarioFlag = this.hasTransporteFerroviario ? 1 : 0;
            int autotransporteFlag = this.hasAutotransporte ? 1 : 0;
            int maritimoFlag = this.hasTransporteMaritimo ? 1 : 0;
            int aereoFlag = this.hasTransporteAereo ? 1 : 0;
            // Counts the transport modes flagged, from 0 to 4. For example, ferroviario and
            // autotransporte both set gives 2.
            int transporteCount = ferroviarioFlag + autotransporteFlag + maritimoFlag + aereoFlag;

            if (origenCount == 0)
            {
                this.messages +=
                    FormatLine(StringPool.GetString(138119),
                        String.Format(StringPool.GetString(218577), cantidadTransporta.Attributes[StringPool.GetString(132024)].Value));
            }
            if (destinoCount == 0)
            {
                this.messages +=
                    FormatLine(StringPool.GetString(138588),
                        String.Format(StringPool.GetString(218865), cantidadTransporta.Attributes[StringPool.GetString(134400)].Value));
            }

            XmlAttribute cvesTransporte = cantidadTransporta.Attributes[StringPool.GetString(158948)];
            // With two or more modes, the key attribute is required and must pass the Kind50
            // repository check. With one mode or none, the attribute must be absent. Either
            // failure adds the same message code with the key value and the mode count.
            if (transporteCount > 1)
            {
                if (cvesTransporte == null || !this.repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind50, cvesTransporte.Value))
                {
                    this.messages +=
                        FormatLine(StringPool.GetString(139055),
                            String.Format(StringPool.GetString(219159),
                                cvesTransporte != null
                                  ? cvesTransporte.Value
                                  : StringPool.GetString(146138),
                                transporteCount));
                }
            }
            else if (cvesTransporte != null)
            {
                this.messages +=
                    FormatLine(StringPool.GetString(139055),
                        String.Format(StringPool.GetString(219159), cvesTransporte.Value, transporteCount));
            }
        }

        private void ValidateAutotransporte(XmlNode autotransporte, XmlNode cartaPorte)
        {
            // A non-null result of the pooled XPath is taken as the hazardous-material count.
            object result = XmlConversionExtensions.ToXElement(cartaPorte).XPathEvaluate(
                StringPool.GetString(219753),
                this.namespaceManager);
            int materialPeligrosoCount = result != null ? Convert.ToInt16(result) : 0;

            // The child element is expected to exist, since its Attributes are read without a null
            // check.
            XmlAttribute aseguraMedAmbiente = autotransporte[StringPool.GetString(219919)].Attributes[StringPool.GetString(219960)];
            // When that count is positive, aseguraMedAmbiente must be present and non-empty. When
            // the count is zero, the attribute must be absent.
            if (materialPeligrosoCount > 0)
            {
                if (aseguraMedAmbiente == null || string.IsNullOrEmpty(aseguraMedAmbiente.Value))
                {
                    this.messages +=
                        FormatLine(StringPool.GetString(139400),
                            String.Format(StringPool.GetString(219997), ""));
                }
            }
            else if (aseguraMedAmbiente != null)
            {
                this.messages +=
                    FormatLine(StringPool.GetString(139400),
                        String.Format(StringPool.GetString(220333), aseguraMedAmbiente.Value));
            }

            XmlAttribute polizaMedAmbiente = autotransporte[StringPool.GetString(219919)].Attributes[StringPool.GetString(220689)];
            // Reports when exactly one of the two attributes is present. Both absent or both
            // present passes, and an empty value still counts as present. The missing side is
            // shown with a pooled placeholder.
            if ((aseguraMedAmbiente == null) != (polizaMedAmbiente == null))
            {
                this.messages +=
                    FormatLine(StringPool.GetString(144591),
                        String.Format(StringPool.GetString(220724),
                            polizaMedAmbiente != null
                              ? polizaMedAmbiente.Value
                              : StringPool.GetString(129821),
                            aseguraMedAmbiente != null
                              ? aseguraMedAmbiente.Value
                              : StringPool.GetString(129821)));
            }

            // The repository maps the attribute value to a flag that decides the trailer rule. A
            // null flag falls through to the rule that forbids the remolques element.
            string remolqueFlag = this.repository.GetRemolque(autotransporte[StringPool.GetString(221006)].Attributes[StringPool.GetString(221079)].Value);
            XmlElement remolques = autotransporte[StringPool.GetString(221119)];

            // One flag value skips the trailer check entirely, after the insurance checks above
            // have already run.
            if (remolqueFlag != null && remolqueFlag == StringPool.GetString(221110))
            {
                return;
            }

            // This flag value requires the remolques element, and any other value, including null,
            // forbids it. Both cases use the same message format with a different pooled first
            // argument.
            if (remolqueFlag != null && remolqueFlag == StringPool.GetString(152653))
            {
                if (remolques == null)
                {
                    this.messages +=
                        FormatLine(StringPool.GetString(145028),
                            String.Format(StringPool.GetString(221164),
                                StringPool.GetString(129821),
                                autotransporte[StringPool.GetString(221006)].Attributes[StringPool.GetString(221079)].Value,
                                remolqueFlag));
                }
            }
            else if (remolques != null)
            {
                this.messages +=
                    FormatLine(StringPool.GetString(145028),
                        String.Format(StringPool.GetString(221164),
                            StringPool.GetString(202420),
                            autotransporte[StringPool.GetString(221006)].Attributes[StringPool.GetString(221079)].Value,
                            remolqueFlag));
            }
        }
    }
}
