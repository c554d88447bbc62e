/*
 * Checks one mercancia XML node against the rules of its whole document and appends a line from
 * FormatLine to this.messages for each rule it breaks. It first finds the cartaPorte node from the
 * document root and reads two of its attributes. It then runs a fixed series of checks: code
 * lookups through this.repository, pairs of attributes or child elements that must be present
 * together or absent together, and rules gated by this.tipoDeComprobante and the
 * hasTransporteAereo and hasTransporteMaritimo flags. Child nodes found by XPath go to
 * ValidatePedimento and ValidateCantidadTransporta. Those fields and this.namespaceManager must be
 * set before the call.
 */
using System;
using System.Xml;

namespace App.Validation
{
    internal sealed partial class XmlRuleValidator
    {
        /// <summary>
        /// Expects mercancia to carry the attribute at key 148612, because most checks read its
        /// Value without a null test. Each failed check adds a message and the method moves on, so
        /// one node can yield several messages.
        /// </summary>
        private void ValidateMercancia(XmlNode mercancia)
        {
            // The path is evaluated from the document element, not from mercancia, so every
            // mercancia in a document is checked against the same cartaPorte node.
            XmlNode cartaPorte = this.document.DocumentElement.SelectSingleNode(StringPool.GetString(186860), this.namespaceManager);
            string transpInternac = cartaPorte.Attributes[StringPool.GetString(124251)].Value;
            // Stays null when the attribute is absent, so the entradaSalidaMerc comparison in the
            // later child-element rule can then never match.
            string entradaSalidaMerc = (cartaPorte.Attributes[StringPool.GetString(123069)] != null) ? cartaPorte.Attributes[StringPool.GetString(123069)].Value : null;
            // The code value is put into an XPath template. A count of zero means no node anywhere
            // in the document matched it, and this check runs only for one tipoDeComprobante
            // value.
            if (this.tipoDeComprobante == StringPool.GetString(18910) && this.document.DocumentElement.SelectNodes(string.Format(StringPool.GetString(148637), mercancia.Attributes[StringPool.GetString(148612)].Value), this.namespaceManager).Count <= 0)
            {
                this.messages += this.FormatLine(StringPool.GetString(190539), string.Format(StringPool.GetString(209628), (mercancia.Attributes[StringPool.GetString(148612)] != null) ? mercancia.Attributes[StringPool.GetString(148612)].Value : "", (mercancia.Attributes[StringPool.GetString(148612)] != null) ? StringPool.GetString(149575) : StringPool.GetString(149656)));
            }
            // A second tipoDeComprobante value instead checks the same code against the Kind51
            // catalog through the repository.
            if (this.tipoDeComprobante == StringPool.GetString(119597) && !this.repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind51, mercancia.Attributes[StringPool.GetString(148612)].Value))
            {
                this.messages += this.FormatLine(StringPool.GetString(190539), string.Format(StringPool.GetString(209918), mercancia.Attributes[StringPool.GetString(148612)].Value));
            }
            // The catalog result picks one of three branches. Two values require attribute 152656
            // and a third forbids it. Any other return value is itself reported, whatever the
            // attributes hold.
            string materialPeligrosoCatalogo = this.repository.GetMaterialPeligroso(mercancia.Attributes[StringPool.GetString(148612)].Value);
            if (materialPeligrosoCatalogo == StringPool.GetString(152646) || materialPeligrosoCatalogo == StringPool.GetString(152653))
            {
                if (mercancia.Attributes[StringPool.GetString(152656)] == null)
                {
                    this.messages += this.FormatLine(StringPool.GetString(142081), string.Format(StringPool.GetString(210208), mercancia.Attributes[StringPool.GetString(148612)].Value, materialPeligrosoCatalogo));
                }
            }
            else if (materialPeligrosoCatalogo == StringPool.GetString(153026))
            {
                if (mercancia.Attributes[StringPool.GetString(152656)] != null)
                {
                    this.messages += this.FormatLine(StringPool.GetString(142081), string.Format(StringPool.GetString(210956), mercancia.Attributes[StringPool.GetString(152656)].Value, mercancia.Attributes[StringPool.GetString(148612)].Value, materialPeligrosoCatalogo));
                }
            }
            else
            {
                this.messages += this.FormatLine(StringPool.GetString(190539), string.Format(StringPool.GetString(211642), mercancia.Attributes[StringPool.GetString(148612)].Value));
            }
            // Attribute 153689 is required and must pass the Kind49 catalog only when 152656
            // equals the pooled value 124280. In every other case its mere presence is reported.
            if (mercancia.Attributes[StringPool.GetString(152656)] != null && mercancia.Attributes[StringPool.GetString(152656)].Value == StringPool.GetString(124280))
            {
                if (mercancia.Attributes[StringPool.GetString(153689)] == null || !this.repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind49, mercancia.Attributes[StringPool.GetString(153689)].Value))
                {
                    this.messages += this.FormatLine(StringPool.GetString(142503), string.Format(StringPool.GetString(211824), (mercancia.Attributes[StringPool.GetString(153689)] != null) ? mercancia.Attributes[StringPool.GetString(153689)].Value : StringPool.GetString(146138)));
                }
            }
            else if (mercancia.Attributes[StringPool.GetString(153689)] != null)
            {
                this.messages += this.FormatLine(StringPool.GetString(142503), string.Format(StringPool.GetString(212186), (mercancia.Attributes[StringPool.GetString(153689)] != null) ? mercancia.Attributes[StringPool.GetString(153689)].Value : StringPool.GetString(146138)));
            }
            // Attribute 154250 depends on 153689 in the same way. If 153689 is present, 154250
            // must exist and pass Kind52, and its value goes into the message with a pooled
            // suffix. If 153689 is absent, any 154250 is reported.
            if (mercancia.Attributes[StringPool.GetString(153689)] != null)
            {
                if (mercancia.Attributes[StringPool.GetString(154250)] == null || !this.repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind52, mercancia.Attributes[StringPool.GetString(154250)].Value))
                {
                    this.messages += this.FormatLine(StringPool.GetString(136346), string.Format(StringPool.GetString(212660), (mercancia.Attributes[StringPool.GetString(154250)] != null) ? (mercancia.Attributes[StringPool.GetString(154250)].Value + StringPool.GetString(154566)) : StringPool.GetString(146138), mercancia.Attributes[StringPool.GetString(153689)].Value));
                }
            }
            else if (mercancia.Attributes[StringPool.GetString(154250)] != null)
            {
                this.messages += this.FormatLine(StringPool.GetString(136346), string.Format(StringPool.GetString(213130), mercancia.Attributes[StringPool.GetString(154250)].Value));
            }
            // Under the air-transport flag, attribute 154809 is mandatory. The empty string fills
            // the template's placeholder.
            if (this.hasTransporteAereo && mercancia.Attributes[StringPool.GetString(154809)] == null)
            {
                this.messages += this.FormatLine(StringPool.GetString(136610), string.Format(StringPool.GetString(213710), ""));
            }
            // Attribute 66841 follows 154809: it is required when 154809 is present and reported
            // when 154809 is absent.
            if (mercancia.Attributes[StringPool.GetString(154809)] != null)
            {
                if (mercancia.Attributes[StringPool.GetString(66841)] == null)
                {
                    this.messages += this.FormatLine(StringPool.GetString(143879), string.Format(StringPool.GetString(213900), mercancia.Attributes[StringPool.GetString(154809)].Value));
                }
            }
            else if (mercancia.Attributes[StringPool.GetString(66841)] != null)
            {
                this.messages += this.FormatLine(StringPool.GetString(143879), string.Format(StringPool.GetString(214148), mercancia.Attributes[StringPool.GetString(66841)].Value));
            }
            // Three cases on transpInternac. If it equals 124280, attribute 81581 must exist and
            // pass Kind04. If it equals the value at key 1, the attribute must be absent. Any
            // other value gets no check. Both failing cases use the same message template.
            if (transpInternac == StringPool.GetString(124280))
            {
                if (mercancia.Attributes[StringPool.GetString(81581)] == null || !this.repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind04, mercancia.Attributes[StringPool.GetString(81581)].Value))
                {
                    this.messages += this.FormatLine(StringPool.GetString(137131), string.Format(StringPool.GetString(214426), (mercancia.Attributes[StringPool.GetString(81581)] != null) ? mercancia.Attributes[StringPool.GetString(81581)].Value : StringPool.GetString(129821), transpInternac));
                }
            }
            else if (transpInternac == StringPool.GetString(1))
            {
                if (mercancia.Attributes[StringPool.GetString(81581)] != null)
                {
                    this.messages += this.FormatLine(StringPool.GetString(137131), string.Format(StringPool.GetString(214426), (mercancia.Attributes[StringPool.GetString(81581)] != null) ? mercancia.Attributes[StringPool.GetString(81581)].Value : StringPool.GetString(129821), transpInternac));
                }
            }
            // The indexer returns the first child element with that name, or null. The child is
            // required only when transpInternac is 124280 and entradaSalidaMerc matches 214876,
            // and it is reported whenever transpInternac has another value.
            if (transpInternac == StringPool.GetString(124280))
            {
                if (entradaSalidaMerc == StringPool.GetString(214876) && mercancia[StringPool.GetString(214891)] == null)
                {
                    this.messages += this.FormatLine(StringPool.GetString(137334), string.Format(StringPool.GetString(214938), transpInternac, entradaSalidaMerc));
                }
            }
            else if (mercancia[StringPool.GetString(214891)] != null)
            {
                this.messages += this.FormatLine(StringPool.GetString(137334), string.Format(StringPool.GetString(215298), transpInternac));
            }
            // Each selected node passes only the value of its 215629 attribute, so that attribute
            // must be present on every match.
            foreach (XmlNode pedimentos in mercancia.SelectNodes(StringPool.GetString(215578), this.namespaceManager))
            {
                this.ValidatePedimento(pedimentos.Attributes[StringPool.GetString(215629)].Value);
            }
            // Under tipoDeComprobante 18910, child 215682 is required for the two listed codes and
            // reported for every other code. Under any other tipoDeComprobante it is always
            // reported. Each message includes the tipoDeComprobante value.
            if (this.tipoDeComprobante == StringPool.GetString(18910))
            {
                if (mercancia.Attributes[StringPool.GetString(148612)].Value == StringPool.GetString(215648) || mercancia.Attributes[StringPool.GetString(148612)].Value == StringPool.GetString(215665))
                {
                    if (mercancia[StringPool.GetString(215682)] == null)
                    {
                        this.messages += this.FormatLine(StringPool.GetString(137934), string.Format(StringPool.GetString(215747), this.tipoDeComprobante));
                    }
                }
                else if (mercancia[StringPool.GetString(215682)] != null)
                {
                    this.messages += this.FormatLine(StringPool.GetString(137934), string.Format(StringPool.GetString(216247), this.tipoDeComprobante));
                }
            }
            else if (mercancia[StringPool.GetString(215682)] != null)
            {
                this.messages += this.FormatLine(StringPool.GetString(137934), string.Format(StringPool.GetString(216747), this.tipoDeComprobante));
            }
            // The cartaPorte node read at the start is passed along, so checks on each quantity
            // node work from the same attributes as this method.
            foreach (XmlNode cantidadTransporta in mercancia.SelectNodes(StringPool.GetString(217221), this.namespaceManager))
            {
                this.ValidateCantidadTransporta(cantidadTransporta, cartaPorte);
            }
            // Under the maritime flag, child 217288 is mandatory. The return skips only the
            // absence rule below, because that rule is the last step.
            if (this.hasTransporteMaritimo)
            {
                if (mercancia[StringPool.GetString(217288)] == null)
                {
                    this.messages += this.FormatLine(StringPool.GetString(139278), string.Format(StringPool.GetString(217347), ""));
                }
                return;
            }
            // Reached only without the maritime flag, so any 217288 child found here is reported.
            if (mercancia[StringPool.GetString(217288)] != null)
            {
                this.messages += this.FormatLine(StringPool.GetString(139278), string.Format(StringPool.GetString(217737), ""));
            }
        }
    }
}
