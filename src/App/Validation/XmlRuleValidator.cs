/*
 * Validates one XML document against stored rules and collects all violations in one text string.
 * The constructor rejects empty input and any root version other than one accepted value. It
 * builds the repository from the connection string and a date read from the root, keeps both an
 * XmlDocument and an XDocument copy, and registers the XPath prefixes. Validate clears the
 * messages, reads the transport flags, then runs the comprobante checks and the carta porte checks
 * in a fixed order. It returns true only when no non-blank message was recorded. Fields here are
 * shared by every part of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Globalization;
using System.Threading;

namespace App.Validation
{
    internal sealed partial class XmlRuleValidator
    {

        /// <summary>
        /// Always true on a constructed instance, because the constructor throws for any other
        /// version.
        /// </summary>
        private bool isVersion33;
        private XmlDocument document;
        /// <summary>
        /// A separate LINQ tree loaded from document at construction; XPath run against it sees the
        /// document as it was then.
        /// </summary>
        private XDocument linqDocument;
        private XmlNamespaceManager namespaceManager;
        private CfdiRepository repository;
        /// <summary>
        /// Starts empty and is compared in ValidateCartaPorteNode against two accepted values.
        /// </summary>
        private string tipoDeComprobante;
        /// <summary>
        /// The four transport flags are filled by ReadTransportFlags at the start of each Validate
        /// call, before any check that branches on them.
        /// </summary>
        private bool hasAutotransporte;
        private bool hasTransporteFerroviario;
        private bool hasTransporteMaritimo;
        private bool hasTransporteAereo;
        private bool hasClaveProdServIntermodal;
        /// <summary>
        /// Accumulates FormatLine output; cleared in the constructor and again at the start of
        /// every Validate.
        /// </summary>
        private string messages = "";
        private MidpointRounding roundingMode = MidpointRounding.AwayFromZero;

        public XmlRuleValidator(XmlDocument xmlDocument, string connectionString, MidpointRounding rounding)
        {
            tipoDeComprobante = "";
            roundingMode = rounding;
            // Changes the culture of the calling thread, not just this object, so number and date
            // parsing here and afterwards on that thread uses it, including the date parsed for
            // the repository.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(StringPool.GetString(16), false);
            messages = "";
            // Null, empty XML or a missing connection string fail here, before any attribute is
            // read.
            if (xmlDocument == null || xmlDocument.InnerXml.Length == 0 || string.IsNullOrEmpty(connectionString))
                throw new Exception(StringPool.GetString(186639));
            if (xmlDocument.DocumentElement.HasAttribute(StringPool.GetString(29256)) && xmlDocument.DocumentElement.Attributes[StringPool.GetString(29256)].Value.Equals(StringPool.GetString(16052)))
                isVersion33 = true;
            else
                throw new Exception(StringPool.GetString(186746));
            // The repository is bound to a date parsed from a root attribute under the culture set
            // above.
            repository = new CfdiRepository(connectionString, Convert.ToDateTime(xmlDocument.DocumentElement.Attributes[StringPool.GetString(1619)].Value));
            this.document = xmlDocument;
            linqDocument = XDocument.Load(new XmlNodeReader(this.document));
            // Must run after document is assigned, because the manager is built on its NameTable.
            RegisterNamespaces();
        }

        internal static readonly string NewLine = Environment.NewLine;
        /// <summary>
        /// Registers four prefix and URI pairs; every SelectNodes and XPathEvaluate call that
        /// passes namespaceManager depends on these prefixes.
        /// </summary>
        private void RegisterNamespaces()
        {
            namespaceManager = new XmlNamespaceManager(this.document.NameTable);
            namespaceManager.AddNamespace(StringPool.GetString(13408), StringPool.GetString(13417));
            namespaceManager.AddNamespace(StringPool.GetString(77491), StringPool.GetString(77947));
            namespaceManager.AddNamespace(StringPool.GetString(14296), StringPool.GetString(14321));
            namespaceManager.AddNamespace(StringPool.GetString(118813), StringPool.GetString(118830));
        }

        /// <summary>
        /// errors receives the full text whether or not validation passed. Whitespace-only messages
        /// still count as a pass.
        /// </summary>
        public bool Validate(ref string errors)
        {
            messages = "";
            ReadTransportFlags();
            ValidateComprobante();
            ValidateCartaPorte();
            errors = messages;
            return string.IsNullOrEmpty(messages.Trim());
        }

        /// <summary>
        /// All four steps always run. An early return inside ValidateCartaPorteNode ends only that
        /// method, so the later sections are still checked.
        /// </summary>
        private void ValidateCartaPorte()
        {
            ValidateCartaPorteNode();
            ValidateUbicaciones();
            ValidateMercancias();
            ValidateFiguraTransporte();
        }

        private void ValidateCartaPorteNode()
        {
            string prefixes = "";
            XmlNode firstCartaPorte = document.DocumentElement.SelectSingleNode(StringPool.GetString(186809), namespaceManager);
            XmlNode cartaPorte = document.DocumentElement.SelectSingleNode(StringPool.GetString(186860), namespaceManager);
            int cartaPorteCount = document.DocumentElement.SelectNodes(StringPool.GetString(186809), namespaceManager).Count;
            // Fails when the first node's parent has an unexpected name or the count is not
            // exactly one. The message includes only the fragments that failed, so a count of 2
            // adds just the count fragment with "2".
            if (firstCartaPorte.ParentNode.Name != StringPool.GetString(78030) || cartaPorteCount != 1)
            {
                messages += FormatLine(StringPool.GetString(122818), string.Format(StringPool.GetString(186977),
                    (firstCartaPorte.ParentNode.Name == StringPool.GetString(78030)) ? "" : (StringPool.GetString(187399) + firstCartaPorte.ParentNode.Name + StringPool.GetString(75449)),
                    (cartaPorteCount == 1) ? "" : (StringPool.GetString(187420) + cartaPorteCount.ToString() + StringPool.GetString(187425))));
                // The remaining checks in this method are skipped once placement or count is
                // wrong.
                return;
            }
            else
            {
                // Gathers the prefixes of complement children outside four excluded prefixes, each
                // followed by a separator, so that any unexpected complement is named in one
                // message.
                foreach (XmlNode child in document.DocumentElement.SelectSingleNode(StringPool.GetString(122687), namespaceManager).ChildNodes)
                {
                    if (child.Prefix == StringPool.GetString(77491) || child.Prefix == StringPool.GetString(13914) || child.Prefix == StringPool.GetString(84697) || child.Prefix == StringPool.GetString(14296))
                        continue;
                    prefixes += child.Prefix + StringPool.GetString(122756);
                }
                XmlNodeList conceptoComplementos = document.DocumentElement.SelectNodes(StringPool.GetString(122761), namespaceManager);
                if (conceptoComplementos != null)
                    foreach (XmlNode conceptoComplemento in document.DocumentElement.SelectNodes(StringPool.GetString(122761), namespaceManager))
                        prefixes += conceptoComplemento.Prefix + StringPool.GetString(122756);
                if (prefixes != "")
                {
                    // Drops the last two characters, the separator left after the final prefix,
                    // before formatting the list.
                    prefixes = prefixes.Remove(prefixes.Length - 2);
                    messages += FormatLine(StringPool.GetString(120455), string.Format(StringPool.GetString(187428), prefixes));
                }
                // With exactly one node present, tipoDeComprobante must equal one of two values,
                // or the actual value is reported.
                if (document.DocumentElement.SelectNodes(StringPool.GetString(186809), namespaceManager).Count == 1 && tipoDeComprobante != StringPool.GetString(119597) && tipoDeComprobante != StringPool.GetString(18910))
                    messages += FormatLine(StringPool.GetString(124285), string.Format(StringPool.GetString(187670), tipoDeComprobante));
            }

            if (cartaPorte == null)
                return;
            // Counts as present only when the attribute exists and is not blank after trimming.
            bool hasEntradaSalidaMerc = (cartaPorte.Attributes[StringPool.GetString(123069)] != null && !string.IsNullOrEmpty(cartaPorte.Attributes[StringPool.GetString(123069)].Value.Trim()));
            object evaluated = linqDocument.XPathEvaluate(StringPool.GetString(187866), namespaceManager);
            // Falls back to 0 when the evaluation returns null.
            decimal totalDistancia = (evaluated != null) ? Convert.ToDecimal(evaluated) : new decimal(0);
            if (cartaPorte.Attributes[StringPool.GetString(29256)].Value != StringPool.GetString(7595))
                messages += FormatLine(StringPool.GetString(124499), string.Format(StringPool.GetString(188186), cartaPorte.Attributes[StringPool.GetString(29256)].Value));
            string transpInternac = cartaPorte.Attributes[StringPool.GetString(124251)].Value;
            // One value requires the entry/exit attribute and two attributes that pass repository
            // validation. Another value forbids all three, and any other value is itself an error.
            if (transpInternac == StringPool.GetString(124280))
            {
                if (!hasEntradaSalidaMerc)
                    messages += FormatLine(StringPool.GetString(125502), string.Format(StringPool.GetString(188336), ""));
                if (cartaPorte.Attributes[StringPool.GetString(188618)] == null || !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, cartaPorte.Attributes[StringPool.GetString(188618)].Value))
                    messages += FormatLine(StringPool.GetString(126219), string.Format(StringPool.GetString(188653), cartaPorte.Attributes[StringPool.GetString(188618)] == null ? "" : cartaPorte.Attributes[StringPool.GetString(188618)].Value));
                if (cartaPorte.Attributes[StringPool.GetString(123104)] == null || !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind50, cartaPorte.Attributes[StringPool.GetString(123104)].Value))
                    messages += FormatLine(StringPool.GetString(127752), string.Format(StringPool.GetString(189139), cartaPorte.Attributes[StringPool.GetString(123104)] == null ? "" : cartaPorte.Attributes[StringPool.GetString(123104)].Value));
            }
            else if (transpInternac == StringPool.GetString(1))
            {
                if (hasEntradaSalidaMerc)
                    messages += FormatLine(StringPool.GetString(126005), string.Format(StringPool.GetString(189635), cartaPorte.Attributes[StringPool.GetString(123069)].Value));
                if (cartaPorte.Attributes[StringPool.GetString(188618)] != null)
                    messages += FormatLine(StringPool.GetString(127123), string.Format(StringPool.GetString(189923), cartaPorte.Attributes[StringPool.GetString(188618)].Value));
                if (cartaPorte.Attributes[StringPool.GetString(123104)] != null)
                    messages += FormatLine(StringPool.GetString(128694), string.Format(StringPool.GetString(190231), cartaPorte.Attributes[StringPool.GetString(123104)].Value));
            }
            else
            {
                messages += FormatLine(StringPool.GetString(190539), string.Format(StringPool.GetString(190550), cartaPorte.Attributes[StringPool.GetString(124251)].Value));
            }
            // A distance attribute is required when the road or rail flag is set and rejected
            // otherwise. In the rejecting branch both flags are false, so the two trailing format
            // arguments are empty.
            if (((hasAutotransporte || hasTransporteFerroviario)) && (cartaPorte.Attributes[StringPool.GetString(127098)] == null || string.IsNullOrEmpty(cartaPorte.Attributes[StringPool.GetString(127098)].Value)))
                messages += FormatLine(StringPool.GetString(128893), string.Format(StringPool.GetString(190688), (hasAutotransporte) ? (StringPool.GetString(126200)) : (""), (hasTransporteFerroviario) ? (StringPool.GetString(126200)) : ("")));
            else if (!hasAutotransporte && !hasTransporteFerroviario && cartaPorte.Attributes[StringPool.GetString(127098)] != null)
                messages += FormatLine(StringPool.GetString(128893), string.Format(StringPool.GetString(191056), cartaPorte.Attributes[StringPool.GetString(127098)].Value, (hasAutotransporte) ? (StringPool.GetString(126200)) : (""), (hasTransporteFerroviario) ? (StringPool.GetString(126200)) : ("")));
            // When present, the declared distance must equal totalDistancia exactly. For example,
            // 120 declared against a sum of 118.5 is reported with both values.
            if (cartaPorte.Attributes[StringPool.GetString(127098)] != null && !string.IsNullOrEmpty(cartaPorte.Attributes[StringPool.GetString(127098)].Value) && totalDistancia != Convert.ToDecimal(cartaPorte.Attributes[StringPool.GetString(127098)].Value))
                messages += FormatLine(StringPool.GetString(129062), string.Format(StringPool.GetString(191478), cartaPorte.Attributes[StringPool.GetString(127098)].Value, totalDistancia));
        }

    }

}
