namespace App.Validation
{
    using System.Xml;

    sealed partial class DocumentValidator2
    {
        private void ValidateElement(XmlElement element)
        {
            XmlNode publishNode = null;
            string method = element.Attributes[StringPool.GetString(316431)].Value;
            string signEd;
            string digEd;
            string signInfo;
            string signKey;
            string signId;
            string nodeCode = xmlDocument.DocumentElement.Attributes[StringPool.GetString(291652)].Value;
            string systemId = null;
            signEd = element.HasAttribute(StringPool.GetString(316440)) ? element.Attributes[StringPool.GetString(316440)].Value : null;
            digEd = element.HasAttribute(StringPool.GetString(316453)) ? element.Attributes[StringPool.GetString(316453)].Value : null;
            signInfo = element.HasAttribute(StringPool.GetString(316472)) ? element.Attributes[StringPool.GetString(316472)].Value : null;
            signKey = element.HasAttribute(StringPool.GetString(66615)) ? element.Attributes[StringPool.GetString(66615)].Value : null;
            signId = element.HasAttribute(StringPool.GetString(66563)) ? element.Attributes[StringPool.GetString(66563)].Value : null;
            publishNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(14390), namespaceManager);
            if (publishNode != null && publishNode.Attributes[StringPool.GetString(81181)] != null)
            {
                systemId = publishNode.Attributes[StringPool.GetString(81181)].Value;
            }

            if (nodeCode != StringPool.GetString(291726) || systemId != StringPool.GetString(50935))
            {
                if (method == StringPool.GetString(130227))
                {
                    report += FormatMessage(StringPool.GetString(320304), string.Format(
                            StringPool.GetString(320317), method, nodeCode,
                            string.IsNullOrEmpty(systemId) ? StringPool.GetString(257497) : systemId));
                    return;
                }

                AppendError(method, systemId, nodeCode, signEd, signId);
                return;
            }

            if (method != StringPool.GetString(130227))
            {
                AppendError(method, systemId, nodeCode, signEd, signId);
                return;
            }

            if (string.IsNullOrEmpty(signEd) || !rules.ExistsEstadoMexico(signEd))
            {
                report += FormatMessage(StringPool.GetString(316491), string.Format(
                        StringPool.GetString(316504),
                        string.IsNullOrEmpty(signEd) ? StringPool.GetString(257497) : signEd));
            }

            if (string.IsNullOrEmpty(digEd) || string.IsNullOrEmpty(signEd) || !rules.ExistsMunicipio(digEd, signEd))
            {
                report += FormatMessage(StringPool.GetString(317052), string.Format(
                        StringPool.GetString(317065),
                        string.IsNullOrEmpty(digEd) ? StringPool.GetString(257497) : digEd,
                        string.IsNullOrEmpty(signEd) ? StringPool.GetString(257497) : signEd));
            }

            if (!string.IsNullOrEmpty(signInfo) && (string.IsNullOrEmpty(signEd) || !rules.ExistsLocalidad(signInfo, signEd)))
            {
                report += FormatMessage(StringPool.GetString(317741), string.Format(
                        StringPool.GetString(317754),
                        string.IsNullOrEmpty(signInfo) ? StringPool.GetString(257497) : signInfo,
                        string.IsNullOrEmpty(signEd) ? StringPool.GetString(257497) : signEd));
            }

            if (string.IsNullOrEmpty(signKey) || string.IsNullOrEmpty(signId) || !rules.ExistsColonia(signKey, signId))
            {
                report += FormatMessage(StringPool.GetString(318432), string.Format(
                        StringPool.GetString(318445),
                        string.IsNullOrEmpty(signKey) ? StringPool.GetString(257497) : signKey,
                        string.IsNullOrEmpty(signId) ? StringPool.GetString(257497) : signId));
            }

            if (string.IsNullOrEmpty(signId) || string.IsNullOrEmpty(signEd) || string.IsNullOrEmpty(digEd)
                    || !rules.ExistsCodigoPostal(signId, signEd, digEd, signInfo))
            {
                object[] values = new object[4];
                values[0] = string.IsNullOrEmpty(signId) ? StringPool.GetString(257497) : signId;
                values[1] = string.IsNullOrEmpty(signEd) ? StringPool.GetString(257497) : signEd;
                values[2] = string.IsNullOrEmpty(digEd) ? StringPool.GetString(257497) : digEd;
                values[3] = string.IsNullOrEmpty(signInfo) ? StringPool.GetString(257497) : signInfo;
                report += FormatMessage(StringPool.GetString(319121), string.Format(
                        StringPool.GetString(319134), values));
            }
        }
        private void AppendError(string method, string systemId, string nodeCode, string signEd, string signId)
        {
            if (!rules.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, method))
            {
                report += FormatMessage(StringPool.GetString(320304),
                        string.Format(
                        StringPool.GetString(320317), method, nodeCode,
                        string.IsNullOrEmpty(systemId) ? StringPool.GetString(257497) : systemId));
            }

            if (!rules.ExistsEstadoDePais(signEd, method))
            {
                report +=
                        FormatMessage(
                        StringPool.GetString(320761), string.Format(
                        StringPool.GetString(320774), signEd, method));
            }

            if (string.IsNullOrEmpty(signId))
            {
                string systemText = string.IsNullOrEmpty(systemId) ? StringPool.GetString(257497) : systemId;
                report += FormatMessage(StringPool.GetString(321216),
                        string.Format(
                        StringPool.GetString(321229), nodeCode, systemText, method));
                return;
            }

            string registryValue = "";
            if (!rules.MatchesFormatoCodigoPostal(signId, method, ref registryValue))
            {
                report += FormatMessage(
                        StringPool.GetString(321661), string.Format(
                        StringPool.GetString(321674), signId, registryValue, method));
            }
        }
    }
}
