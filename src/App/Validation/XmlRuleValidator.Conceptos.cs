namespace App.Validation {
    internal sealed partial class XmlRuleValidator {
        private void ValidateConceptos()
        {
            System.Collections.Generic.List<string> allowedValues = new System.Collections.Generic.List<string>();
            allowedValues.Add(StringPool.GetString(234527));
            allowedValues.Add(StringPool.GetString(234544));
            allowedValues.Add(StringPool.GetString(234561));
            allowedValues.Add(StringPool.GetString(234578));
            allowedValues.Add(StringPool.GetString(234595));
            allowedValues.Add(StringPool.GetString(234612));
            allowedValues.Add(StringPool.GetString(234629));
            allowedValues.Add(StringPool.GetString(234646));
            allowedValues.Add(StringPool.GetString(234663));
            allowedValues.Add(StringPool.GetString(234680));
            allowedValues.Add(StringPool.GetString(234697));
            allowedValues.Add(StringPool.GetString(234714));
            allowedValues.Add(StringPool.GetString(234731));
            allowedValues.Add(StringPool.GetString(234748));
            allowedValues.Add(StringPool.GetString(234765));
            allowedValues.Add(StringPool.GetString(234782));
            allowedValues.Add(StringPool.GetString(234799));
            allowedValues.Add(StringPool.GetString(234816));
            allowedValues.Add(StringPool.GetString(234833));
            allowedValues.Add(StringPool.GetString(234850));
            allowedValues.Add(StringPool.GetString(234867));
            allowedValues.Add(StringPool.GetString(234884));
            allowedValues.Add(StringPool.GetString(234901));
            allowedValues.Add(StringPool.GetString(234918));
            allowedValues.Add(StringPool.GetString(234935));
            allowedValues.Add(StringPool.GetString(234952));
            allowedValues.Add(StringPool.GetString(234969));
            allowedValues.Add(StringPool.GetString(234986));
            allowedValues.Add(StringPool.GetString(235003));
            allowedValues.Add(StringPool.GetString(235020));
            allowedValues.Add(StringPool.GetString(235037));
            allowedValues.Add(StringPool.GetString(235054));
            allowedValues.Add(StringPool.GetString(235071));
            allowedValues.Add(StringPool.GetString(235088));
            allowedValues.Add(StringPool.GetString(235105));
            allowedValues.Add(StringPool.GetString(235122));
            allowedValues.Add(StringPool.GetString(235139));
            allowedValues.Add(StringPool.GetString(235156));
            allowedValues.Add(StringPool.GetString(235173));
            allowedValues.Add(StringPool.GetString(235190));
            allowedValues.Add(StringPool.GetString(235207));
            System.Collections.Generic.List<string> specialValues = new System.Collections.Generic.List<string>();
            specialValues.Add(StringPool.GetString(234918));
            specialValues.Add(StringPool.GetString(234935));
            specialValues.Add(StringPool.GetString(234952));
            specialValues.Add(StringPool.GetString(234969));
            specialValues.Add(StringPool.GetString(234986));
            specialValues.Add(StringPool.GetString(235003));
            int optionCount = (hasTransporteFerroviario ? 1 : 0) + (hasAutotransporte ? 1 : 0) + (hasTransporteMaritimo ? 1 : 0) + (hasTransporteAereo ? 1 : 0);
            string innerText = document.DocumentElement
			.SelectSingleNode(StringPool.GetString(121740), namespaceManager)
			.Attributes[StringPool.GetString(77394)].Value;
            foreach (System.Xml.XmlNode xmlNode in document.SelectNodes(StringPool.GetString(235224), namespaceManager))
            {
                string value = xmlNode.Attributes[StringPool.GetString(82557)].Value;
                string text = tipoDeComprobante;
                if (text == StringPool.GetString(119597))
                {
                    if (!allowedValues.Contains(value))
                    {
                        messages += FormatLine(StringPool.GetString(235317), string.Format(StringPool.GetString(235328), tipoDeComprobante, value));
                    }
                }
                else if (text == StringPool.GetString(18910))
                {
                    if (allowedValues.Contains(value))
                    {
                        messages += FormatLine(StringPool.GetString(235317), string.Format(StringPool.GetString(235328), tipoDeComprobante, value));
                    }
                }
                if (specialValues.Contains(value))
                {
                    hasClaveProdServIntermodal = true;
                }
            }
            string mode = tipoDeComprobante;
            if (mode == StringPool.GetString(119597))
            {
                if (hasClaveProdServIntermodal)
                {
                    if (optionCount < 2)
                    {
                        messages += FormatLine(StringPool.GetString(122140), string.Format(StringPool.GetString(235754), tipoDeComprobante));
                    }
                }
                else if (optionCount >= 2)
                {
                    messages += FormatLine(StringPool.GetString(122140), string.Format(StringPool.GetString(236280), tipoDeComprobante, optionCount));
                }
            }
            else if (mode == StringPool.GetString(18910))
            {
                if (hasClaveProdServIntermodal || optionCount >= 2)
                {
                    messages += FormatLine(StringPool.GetString(122140), string.Format(StringPool.GetString(236280), tipoDeComprobante, optionCount));
                }
            }
        }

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
