using System.Xml;

namespace App.Validation
{
    internal sealed partial class DocumentValidator2
    {
        #region 方法
        private void ValidateRule(XmlNode node)
        {
            string key = node.Attributes[StringPool.GetString(66647)].Value;
            string type = node.Attributes[StringPool.GetString(66979)].Value;
            string code = node.Attributes[StringPool.GetString(82002)].Value;
            string expected = "";

            string reference = null;
            if (node.Attributes[StringPool.GetString(81966)] != null)
            {
                reference = node.Attributes[StringPool.GetString(81966)].Value;
            }
            string linked = null;
            if (node.Attributes[StringPool.GetString(66805)] != null)
            {
                linked = node.Attributes[StringPool.GetString(66805)].Value;
            }
            string related = null;
            if (node.Attributes[StringPool.GetString(66947)] != null)
            {
                related = node.Attributes[StringPool.GetString(66947)].Value;
            }

            if ((reference != null) && (type == StringPool.GetString(130227))
                && StringValidators.IsClaveColonia(reference) && (!rules.HasActiveRecord(reference, code)))
            {
                report += FormatMessage(StringPool.GetString(292962), string.Format(StringPool.GetString(292975), reference, code));
            }

            if ((type == StringPool.GetString(130227)) && (linked != null) && (!rules.HasMatchingRecord(linked, key)))
            {
                report += FormatMessage(StringPool.GetString(293573), string.Format(StringPool.GetString(293586), linked, key));
            }

            if ((type == StringPool.GetString(130227)) && (related != null) && (!rules.ExistsByKeys(related, key)))
            {
                report += FormatMessage(StringPool.GetString(294112), string.Format(StringPool.GetString(294125), related, key));
            }

            if ((type != StringPool.GetString(294649)) && (!rules.ExistsByPair(key, type)))
            {
                report += FormatMessage(StringPool.GetString(294656), string.Format(StringPool.GetString(294669), key, type));
            }

            if ((type != StringPool.GetString(130227)) && (!rules.ValidateFromRegistry(code, type, ref expected)))
            {
                report += FormatMessage(StringPool.GetString(295325), string.Format(StringPool.GetString(295338), code, expected, type));
            }

            if ((type == StringPool.GetString(130227))
                && (string.IsNullOrEmpty(related) || (!rules.ExistsWithOptionalFilters(code, key, related, linked))))
            {
                report += FormatMessage(StringPool.GetString(295678), string.Format(StringPool.GetString(295691),
                    code, key, related ?? StringPool.GetString(257497), linked ?? StringPool.GetString(257497)));
            }
        }

        private void ValidateSelection()
        {
            XmlNode element = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(296653), namespaceManager);
            XmlNode valueNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(296799), namespaceManager);
            XmlNode leftNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(296904), namespaceManager);
            XmlNode rightNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(296973), namespaceManager);
            string value = null;
            string expected = "";

            if (valueNode != null)
            {
                value = valueNode.Value;
            }

            if ((leftNode.Value == rightNode.Value) && (element != null))
            {
                report += FormatMessage(StringPool.GetString(297046), string.Format(StringPool.GetString(297059), leftNode.Value, rightNode.Value));
            }

            switch (kind)
            {
                case ValidationKind.Enabled:
                    if ((element != null) && (element.Attributes[StringPool.GetString(79425)] != null))
                    {
                        report += FormatMessage(StringPool.GetString(297333), string.Format(StringPool.GetString(297346),
                            element.Attributes[StringPool.GetString(79425)].Value));
                    }
                    if ((leftNode.Value != rightNode.Value) && ((element == null) || (element[StringPool.GetString(291954)] == null)))
                    {
                        report += FormatMessage(StringPool.GetString(297570), string.Format(StringPool.GetString(297583), ""));
                    }
                    break;
                case ValidationKind.Disabled:
                    if ((element == null) || (element.Attributes[StringPool.GetString(79425)] == null))
                    {
                        report += FormatMessage(StringPool.GetString(297775), string.Format(StringPool.GetString(297788), ""));
                    }
                    else
                    {
                        string attributeValue = element.Attributes[StringPool.GetString(79425)].Value;
                        if (string.IsNullOrEmpty(value) || (!rules.AlwaysValid(attributeValue, value)))
                        {
                            report += FormatMessage(StringPool.GetString(297994), string.Format(StringPool.GetString(298007),
                                attributeValue, string.IsNullOrEmpty(value) ? StringPool.GetString(257497) : value));
                        }
                        if (string.IsNullOrEmpty(value) || (!rules.ValidatePatternMatch(attributeValue, value, ref expected)))
                        {
                            report += FormatMessage(StringPool.GetString(298381), string.Format(StringPool.GetString(298394),
                                attributeValue, expected, string.IsNullOrEmpty(value) ? StringPool.GetString(257497) : value));
                        }
                    }
                    if ((element != null) && (element[StringPool.GetString(291954)] != null))
                    {
                        report += FormatMessage(StringPool.GetString(298880), string.Format(StringPool.GetString(298893), ""));
                    }
                    break;
            }

            if ((element != null) && (element[StringPool.GetString(291954)] != null))
            {
                ValidateSingleNode();
            }
        }

        private void ValidateSingleNode()
        {
            XmlNode node = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(299091), namespaceManager);
            string type = node.Attributes[StringPool.GetString(66979)].Value;
            string code = node.Attributes[StringPool.GetString(82002)].Value;
            string key = node.Attributes[StringPool.GetString(66647)].Value;
            string related = null;
            string linked = null;
            string reference = null;
            string expected = "";

            if (node.Attributes[StringPool.GetString(81966)] != null)
            {
                reference = node.Attributes[StringPool.GetString(81966)].Value;
            }
            if (node.Attributes[StringPool.GetString(66805)] != null)
            {
                linked = node.Attributes[StringPool.GetString(66805)].Value;
            }
            if (node.Attributes[StringPool.GetString(66947)] != null)
            {
                related = node.Attributes[StringPool.GetString(66947)].Value;
            }

            if (kind != ValidationKind.Enabled)
            {
                return;
            }

            if ((type == StringPool.GetString(130227)) && (reference != null)
                && StringValidators.IsClaveColonia(reference) && (!rules.HasActiveRecord(reference, code)))
            {
                report += FormatMessage(StringPool.GetString(299269), string.Format(StringPool.GetString(299282), reference, code));
            }

            if ((type == StringPool.GetString(130227)) && (linked != null) && (!rules.HasMatchingRecord(linked, key)))
            {
                report += FormatMessage(StringPool.GetString(299924), string.Format(StringPool.GetString(299937), linked, key));
            }

            if ((type == StringPool.GetString(130227)) && (related != null) && (!rules.ExistsByKeys(related, key)))
            {
                report += FormatMessage(StringPool.GetString(300511), string.Format(StringPool.GetString(300524), related, key));
            }

            if (!rules.ExistsByPair(key, type))
            {
                report += FormatMessage(StringPool.GetString(301096), string.Format(StringPool.GetString(301109), key, type));
            }

            if ((type != StringPool.GetString(130227)) && (!rules.ValidateFromRegistry(code, type, ref expected)))
            {
                report += FormatMessage(StringPool.GetString(301601), string.Format(StringPool.GetString(301614), code, expected, type));
            }

            if ((type == StringPool.GetString(130227))
                && (string.IsNullOrEmpty(related) || (!rules.ExistsWithOptionalFilters(code, key, related, linked))))
            {
                report += FormatMessage(StringPool.GetString(302002), string.Format(StringPool.GetString(302015),
                    code, key, related ?? StringPool.GetString(257497), linked ?? StringPool.GetString(257497)));
            }
        }

        private void ValidateAllNodes()
        {
            foreach (XmlNode node in xmlDocument.DocumentElement.SelectNodes(StringPool.GetString(275741), namespaceManager))
            {
                string value = node.Attributes[StringPool.GetString(79425)].Value;
                string pattern = node.Attributes[StringPool.GetString(82050)].Value;
                string expected = "";

                if (!rules.AlwaysValid(value, pattern))
                {
                    report += FormatMessage(StringPool.GetString(303025), string.Format(StringPool.GetString(303038), value, pattern));
                }

                if (!rules.ValidatePatternMatch(value, pattern, ref expected))
                {
                    report += FormatMessage(StringPool.GetString(303404), string.Format(StringPool.GetString(303417), value, expected, pattern));
                }
            }
        }

        private void ValidateElement2()
        {
            if (kind != ValidationKind.Enabled)
            {
                return;
            }

            XmlNode node = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(304044), namespaceManager);
            string rfc = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value;
            XmlNode domicilio = (node != null) ? node[StringPool.GetString(291954)] : null;

            if (((node != null) && (node.Attributes[StringPool.GetString(82083)] != null)) == (rfc.Length == 12))
            {
                report += FormatMessage(StringPool.GetString(304186), string.Format(StringPool.GetString(304199), rfc));
            }

            if (domicilio == null)
            {
                report += FormatMessage(StringPool.GetString(304531), string.Format(StringPool.GetString(304544), ""));
                return;
            }

            string country = domicilio.Attributes[StringPool.GetString(66979)].Value;
            string key = domicilio.Attributes[StringPool.GetString(66647)].Value;
            string code = domicilio.Attributes[StringPool.GetString(82002)].Value;
            string reference = (domicilio.Attributes[StringPool.GetString(81966)] != null) ? domicilio.Attributes[StringPool.GetString(81966)].Value : null;
            string linked = (domicilio.Attributes[StringPool.GetString(66805)] != null) ? domicilio.Attributes[StringPool.GetString(66805)].Value : null;
            string related = (domicilio.Attributes[StringPool.GetString(66947)] != null) ? domicilio.Attributes[StringPool.GetString(66947)].Value : null;

            if (country != StringPool.GetString(130227))
            {
                report += FormatMessage(StringPool.GetString(304531), string.Format(StringPool.GetString(304738), country));
            }

            if (!rules.IsRegistered(key))
            {
                report += FormatMessage(StringPool.GetString(304904), string.Format(StringPool.GetString(304917), key));
            }

            if ((related != null) && (!rules.ExistsByKeys(related, key)))
            {
                report += FormatMessage(StringPool.GetString(305201), string.Format(StringPool.GetString(305214), related, key));
            }

            if ((linked != null) && (!rules.HasMatchingRecord(linked, key)))
            {
                report += FormatMessage(StringPool.GetString(305492), string.Format(StringPool.GetString(305505), linked, key));
            }

            if ((reference != null) && StringValidators.IsClaveColonia(reference) && (!rules.HasActiveRecord(reference, code)))
            {
                report += FormatMessage(StringPool.GetString(305791), string.Format(StringPool.GetString(305804), reference, code));
            }

            if (string.IsNullOrEmpty(related) || (!rules.ExistsWithOptionalFilters(code, key, related, linked)))
            {
                report += FormatMessage(StringPool.GetString(306096), string.Format(StringPool.GetString(306109),
                    code, key, related ?? StringPool.GetString(257497), linked ?? StringPool.GetString(257497)));
            }
        }
        #endregion
    }
}
