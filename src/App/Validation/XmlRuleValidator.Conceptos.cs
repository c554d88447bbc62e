/*
 * Checks each concepto node of the loaded XML document against two lists of product keys and
 * against how many transport flags are set, appending a coded entry to the shared messages string
 * for each violation. It reads class state that must be set before it runs: document,
 * namespaceManager, tipoDeComprobante, the four has* transport flags and
 * hasClaveProdServIntermodal. The loop checks keys node by node and also records whether any
 * intermodal key appeared. The check after the loop depends on that recorded flag, so it has to
 * run once the loop has seen every node. FormatLine builds each appended entry.
 */
namespace App.Validation {
    internal sealed partial class XmlRuleValidator {
        private void ValidateConceptos()
        {
            // For one comprobante type every concepto key must be in this list, and for the other
            // checked type no concepto key may be in it.
            System.Collections.Generic.List<string> claveProdServTransporte = new System.Collections.Generic.List<string>();
            claveProdServTransporte.Add(StringPool.GetString(234527));
            claveProdServTransporte.Add(StringPool.GetString(234544));
            claveProdServTransporte.Add(StringPool.GetString(234561));
            claveProdServTransporte.Add(StringPool.GetString(234578));
            claveProdServTransporte.Add(StringPool.GetString(234595));
            claveProdServTransporte.Add(StringPool.GetString(234612));
            claveProdServTransporte.Add(StringPool.GetString(234629));
            claveProdServTransporte.Add(StringPool.GetString(234646));
            claveProdServTransporte.Add(StringPool.GetString(234663));
            claveProdServTransporte.Add(StringPool.GetString(234680));
            claveProdServTransporte.Add(StringPool.GetString(234697));
            claveProdServTransporte.Add(StringPool.GetString(234714));
            claveProdServTransporte.Add(StringPool.GetString(234731));
            claveProdServTransporte.Add(StringPool.GetString(234748));
            claveProdServTransporte.Add(StringPool.GetString(234765));
            claveProdServTransporte.Add(StringPool.GetString(234782));
            claveProdServTransporte.Add(StringPool.GetString(234799));
            claveProdServTransporte.Add(StringPool.GetString(234816));
            claveProdServTransporte.Add(StringPool.GetString(234833));
            claveProdServTransporte.Add(StringPool.GetString(234850));
            claveProdServTransporte.Add(StringPool.GetString(234867));
            claveProdServTransporte.Add(StringPool.GetString(234884));
            claveProdServTransporte.Add(StringPool.GetString(234901));
            claveProdServTransporte.Add(StringPool.GetString(234918));
            claveProdServTransporte.Add(StringPool.GetString(234935));
            claveProdServTransporte.Add(StringPool.GetString(234952));
            claveProdServTransporte.Add(StringPool.GetString(234969));
            claveProdServTransporte.Add(StringPool.GetString(234986));
            claveProdServTransporte.Add(StringPool.GetString(235003));
            claveProdServTransporte.Add(StringPool.GetString(235020));
            claveProdServTransporte.Add(StringPool.GetString(235037));
            claveProdServTransporte.Add(StringPool.GetString(235054));
            claveProdServTransporte.Add(StringPool.GetString(235071));
            claveProdServTransporte.Add(StringPool.GetString(235088));
            claveProdServTransporte.Add(StringPool.GetString(235105));
            claveProdServTransporte.Add(StringPool.GetString(235122));
            claveProdServTransporte.Add(StringPool.GetString(235139));
            claveProdServTransporte.Add(StringPool.GetString(235156));
            claveProdServTransporte.Add(StringPool.GetString(235173));
            claveProdServTransporte.Add(StringPool.GetString(235190));
            claveProdServTransporte.Add(StringPool.GetString(235207));
            // These six keys come from the same pool indices as six entries of the list above, so
            // each intermodal key is also a transport key.
            System.Collections.Generic.List<string> claveProdServIntermodal = new System.Collections.Generic.List<string>();
            claveProdServIntermodal.Add(StringPool.GetString(234918));
            claveProdServIntermodal.Add(StringPool.GetString(234935));
            claveProdServIntermodal.Add(StringPool.GetString(234952));
            claveProdServIntermodal.Add(StringPool.GetString(234969));
            claveProdServIntermodal.Add(StringPool.GetString(234986));
            claveProdServIntermodal.Add(StringPool.GetString(235003));
            // Counts the transport flags that are set, from 0 to 4. For example, ferroviario and
            // autotransporte true with the others false gives 2.
            int transporteCount = (hasTransporteFerroviario ? 1 : 0) + (hasAutotransporte ? 1 : 0) + (hasTransporteMaritimo ? 1 : 0) + (hasTransporteAereo ? 1 : 0);
            string receptorRfc = document.DocumentElement
			.SelectSingleNode(StringPool.GetString(121740), namespaceManager)
			.Attributes[StringPool.GetString(77394)].Value;
            // Each matching node is checked on its own, so one document can append several
            // messages, one for each offending node.
            foreach (System.Xml.XmlNode concepto in document.SelectNodes(StringPool.GetString(235224), namespaceManager))
            {
                string claveProdServ = concepto.Attributes[StringPool.GetString(82557)].Value;
                // For this type a key outside the transport list is reported, and for the type
                // below the test is reversed. Any other type gets no key check here but still
                // feeds the intermodal flag.
                if (tipoDeComprobante == StringPool.GetString(119597))
                {
                    if (!claveProdServTransporte.Contains(claveProdServ))
                    {
                        messages += FormatLine(StringPool.GetString(235317), string.Format(StringPool.GetString(235328), tipoDeComprobante, claveProdServ));
                    }
                }
                else if (tipoDeComprobante == StringPool.GetString(18910))
                {
                    if (claveProdServTransporte.Contains(claveProdServ))
                    {
                        messages += FormatLine(StringPool.GetString(235317), string.Format(StringPool.GetString(235328), tipoDeComprobante, claveProdServ));
                    }
                }
                // This runs for every type, so the flag reflects all nodes no matter which branch
                // above matched.
                if (claveProdServIntermodal.Contains(claveProdServ))
                {
                    hasClaveProdServIntermodal = true;
                }
            }
            // For this type an intermodal key requires at least two transport flags, and without
            // one two or more are rejected. For example, an intermodal key with a count of 1
            // appends the 235754 message, while no intermodal key with a count of 2 appends the
            // 236280 message carrying that count.
            if (tipoDeComprobante == StringPool.GetString(119597))
            {
                if (hasClaveProdServIntermodal)
                {
                    if (transporteCount < 2)
                    {
                        messages += FormatLine(StringPool.GetString(122140), string.Format(StringPool.GetString(235754), tipoDeComprobante));
                    }
                }
                else if (transporteCount >= 2)
                {
                    messages += FormatLine(StringPool.GetString(122140), string.Format(StringPool.GetString(236280), tipoDeComprobante, transporteCount));
                }
            }
            else if (tipoDeComprobante == StringPool.GetString(18910))
            {
                // For this type an intermodal key and a count of two or more each trigger the same
                // message. For example, no intermodal key but a count of 3 still appends it with 3
                // in the text.
                if (hasClaveProdServIntermodal || transporteCount >= 2)
                {
                    messages += FormatLine(StringPool.GetString(122140), string.Format(StringPool.GetString(236280), tipoDeComprobante, transporteCount));
                }
            }
        }

        /// <summary>
        /// Passes NewLine as the third format argument so the pooled format string can end each
        /// entry, keeping appended entries apart in messages.
        /// </summary>
        private string FormatLine(string code, string text)
        {
            return string.Format(StringPool.GetString(236818), code, text, NewLine);
        }

        private enum ToggleState : int
        {
            Disabled = 0,
            Enabled = 1,
        }
    }
}
