namespace App.Validation {
    sealed partial class XmlDocumentValidator {
        void ValidateCartaPorteNode()
        {
            string prefixList = "";
            System.Xml.XmlNode mainNode = document.DocumentElement.SelectSingleNode(StringPool.GetString(122325), namespaceManager);
            System.Xml.XmlNode summaryNode = document.DocumentElement.SelectSingleNode(StringPool.GetString(118891), namespaceManager);
            if (mainNode.ParentNode.Name != StringPool.GetString(78030))
            {
                this.errors += FormatLine(StringPool.GetString(122372), string.Format(StringPool.GetString(122383), mainNode.ParentNode.Name));
                return;
            }

            int nodeCount = document.DocumentElement.SelectNodes(StringPool.GetString(122325), namespaceManager).Count;
            if (nodeCount != 1)
            {
                this.errors += FormatLine(StringPool.GetString(122593), string.Format(StringPool.GetString(122604), nodeCount));
                return;
            }

            System.Xml.XmlNode parentNode = document.DocumentElement.SelectSingleNode(StringPool.GetString(122687), namespaceManager);
            foreach (System.Xml.XmlNode childNode in parentNode.ChildNodes)
            {
                if (childNode.Prefix == StringPool.GetString(77491))
                {
                    continue;
                }

                if (childNode.Prefix == StringPool.GetString(14210))
                {
                    continue;
                }

                prefixList = prefixList + childNode.Prefix + StringPool.GetString(122756);
            }

            System.Xml.XmlNodeList extraNodes = document.DocumentElement.SelectNodes(StringPool.GetString(122761), namespaceManager);
            if (extraNodes != null)
            {
                foreach (System.Xml.XmlNode extraNode in document.DocumentElement.SelectNodes(StringPool.GetString(122761), namespaceManager))
                {
                    prefixList = prefixList + extraNode.Prefix + StringPool.GetString(122756);
                }
            }

            if (prefixList != string.Empty)
            {
                prefixList = prefixList.Remove(prefixList.Length - 2);
                this.errors += FormatLine(StringPool.GetString(122818), string.Format(StringPool.GetString(122829), prefixList));
            }

            if (document.DocumentElement.SelectNodes(StringPool.GetString(122325), namespaceManager).Count == 1 && tipoDeComprobante != StringPool.GetString(119597) && tipoDeComprobante != StringPool.GetString(18910))
            {
                this.errors += FormatLine(StringPool.GetString(120455), string.Format(StringPool.GetString(120466), tipoDeComprobante));
            }

            if (summaryNode == null)
            {
                return;
            }

            bool hasFirstAttribute = summaryNode.Attributes[StringPool.GetString(123069)] != null && !string.IsNullOrEmpty(summaryNode.Attributes[StringPool.GetString(123069)].Value.Trim());
            bool hasSecondAttribute = summaryNode.Attributes[StringPool.GetString(123104)] != null && !string.IsNullOrEmpty(summaryNode.Attributes[StringPool.GetString(123104)].Value.Trim());
            object result = System.Xml.XPath.Extensions.XPathEvaluate(linqDocument, StringPool.GetString(123137), namespaceManager);
            int segmentCount = (result != null) ? System.Convert.ToInt16(result) : 0;
            result = System.Xml.XPath.Extensions.XPathEvaluate(linqDocument, StringPool.GetString(123295), namespaceManager);
            bool hasGroups = (result != null) && System.Convert.ToInt16(result) > 0;
            result = System.Xml.XPath.Extensions.XPathEvaluate(linqDocument, StringPool.GetString(123429), namespaceManager);
            bool hasRows = (result != null) && System.Convert.ToInt16(result) > 0;
            bool isLongCode = document.DocumentElement.SelectSingleNode(StringPool.GetString(121740), namespaceManager).Attributes[StringPool.GetString(77394)].Value.Length == 12;
            result = System.Xml.XPath.Extensions.XPathEvaluate(linqDocument, StringPool.GetString(123569), namespaceManager);
            decimal computedTotal = (result != null) ? System.Convert.ToDecimal(result) : 0;
            result = System.Xml.XPath.Extensions.XPathEvaluate(linqDocument, StringPool.GetString(123905), namespaceManager);
            computedTotal = computedTotal + ((result != null) ? System.Convert.ToDecimal(result) : 0);
            string typeValue = summaryNode.Attributes[StringPool.GetString(124251)].Value;
            if (typeValue == StringPool.GetString(124280))
            {
                if (!hasFirstAttribute || !hasSecondAttribute)
                {
                    this.errors += FormatLine(
                        StringPool.GetString(124285),
                        string.Format(
                            StringPool.GetString(124296),
                            hasFirstAttribute ? "" : StringPool.GetString(124474),
                            hasSecondAttribute ? "" : StringPool.GetString(124474)));
                }

                if (tipoDeComprobante == StringPool.GetString(119597))
                {
                    if (segmentCount <= 0 || (hasAutotransporteFederal && (!hasGroups || hasRows != isLongCode)))
                    {
                        this.errors += FormatLine(
                            StringPool.GetString(124499), string.Format(
                                StringPool.GetString(124510),
                                (hasRows && !isLongCode) ? StringPool.GetString(125248) : "",
                                !hasRows && isLongCode ? StringPool.GetString(125339) : ""));
                    }
                }

                if (tipoDeComprobante == StringPool.GetString(18910))
                {
                    string missingIds = "";
                    foreach (System.Xml.XmlNode lineNode in document.DocumentElement.SelectNodes(StringPool.GetString(125422), namespaceManager))
                    {
                        if (lineNode[StringPool.GetString(125453)] == null)
                        {
                            missingIds = missingIds + lineNode.Attributes[StringPool.GetString(82557)].Value + StringPool.GetString(122756);
                        }
                    }

                    if (!string.IsNullOrEmpty(missingIds))
                    {
                        this.errors += FormatLine(
                            StringPool.GetString(125502), string.Format(StringPool.GetString(125513), missingIds.Substring(0, missingIds.Length - 2)));
                    }
                }
            }
            else if (typeValue == StringPool.GetString(1))
            {
                if (hasFirstAttribute || hasSecondAttribute)
                {
                    this.errors += FormatLine(
                        StringPool.GetString(126005),
                        string.Format(
                            StringPool.GetString(126016),
                            hasFirstAttribute ? StringPool.GetString(126200) : "",
                            hasSecondAttribute ? StringPool.GetString(126200) : ""));
                }

                if (tipoDeComprobante == StringPool.GetString(119597) && hasAutotransporteFederal && (!hasGroups || hasRows != isLongCode))
                {
                    this.errors += FormatLine(
                        StringPool.GetString(126219),
                        string.Format(
                            StringPool.GetString(126230),
                            hasGroups ? "" : StringPool.GetString(124474),
                            hasRows ? "" : StringPool.GetString(124474),
                            isLongCode ? StringPool.GetString(126735) : StringPool.GetString(126706),
                            hasRows && !isLongCode ? StringPool.GetString(126762) : "",
                            isLongCode && !hasRows ? StringPool.GetString(126875) : ""));
                }
            }
            else
            {
                this.errors += FormatLine(
                    StringPool.GetString(126980),
                    string.Format(StringPool.GetString(127005), summaryNode.Attributes[StringPool.GetString(124251)].Value));
            }

            if ((hasAutotransporteFederal || hasTransporteFerroviario) && (summaryNode.Attributes[StringPool.GetString(127098)] == null ||
                    string.IsNullOrEmpty(summaryNode.Attributes[StringPool.GetString(127098)].Value)))
            {
                this.errors += FormatLine(
                    StringPool.GetString(127123),
                    string.Format(
                        StringPool.GetString(127134),
                        hasTransporteFerroviario ? StringPool.GetString(126200) : "",
                        !hasAutotransporteFederal ? "" : StringPool.GetString(126200)));
            }

            if (!hasAutotransporteFederal && !hasTransporteFerroviario && summaryNode.Attributes[StringPool.GetString(127098)] != null && !string.IsNullOrEmpty(summaryNode.Attributes[StringPool.GetString(127098)].Value))
            {
                this.errors += FormatLine(StringPool.GetString(127123), string.Format(StringPool.GetString(127428), ""));
            }

            if (summaryNode.Attributes[StringPool.GetString(127098)] != null && !string.IsNullOrEmpty(summaryNode.Attributes[StringPool.GetString(127098)].Value) && computedTotal != System.Convert.ToDecimal(summaryNode.Attributes[StringPool.GetString(127098)].Value))
            {
                this.errors += FormatLine(
                    StringPool.GetString(127752),
                    string.Format(StringPool.GetString(127763), summaryNode.Attributes[StringPool.GetString(127098)].Value, computedTotal));
            }
        }
    }
}
