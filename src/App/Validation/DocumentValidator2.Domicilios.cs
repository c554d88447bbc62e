/*
 * Checks address and tax-ID data in an XML document against catalog lookups. For each rule that
 * fails, it appends a formatted message to the shared report string. Each method finds nodes with
 * XPath from the document element through the class's namespace manager. Required attributes are
 * read directly; optional ones are read only when present. The checks run independently, so one
 * document can gather several messages. Many checks apply only when the country equals pooled
 * string 130227. The receptor and emisor checks branch on cfdiVersion, and ValidateCceReceptor
 * calls ValidateCceReceptorDomicilio only when the receptor node has the address child.
 */
using System.Xml;

namespace App.Validation
{
    internal sealed partial class DocumentValidator2
    {
        #region 方法
        /// <summary>
        /// Validates one address node passed in by the caller. Each failing rule adds its own
        /// message, so an address with a bad colonia and a bad municipio yields two entries.
        /// </summary>
        private void ValidateDestinatarioDomicilio(XmlNode domicilio)
        {
            // The country, state and postal code attributes are dereferenced without a null check,
            // so the node must carry all three or a NullReferenceException is thrown.
            string estado = domicilio.Attributes[StringPool.GetString(66647)].Value;
            string pais = domicilio.Attributes[StringPool.GetString(66979)].Value;
            string codigoPostal = domicilio.Attributes[StringPool.GetString(82002)].Value;
            // Handed by ref to the postal-format check; whatever the catalog leaves in it, or the
            // initial value, goes into that message.
            string expectedPattern = "";

            // Optional attributes stay null when absent, and the checks below skip on null instead
            // of failing.
            string colonia = null;
            if (domicilio.Attributes[StringPool.GetString(81966)] != null)
            {
                colonia = domicilio.Attributes[StringPool.GetString(81966)].Value;
            }
            string localidad = null;
            if (domicilio.Attributes[StringPool.GetString(66805)] != null)
            {
                localidad = domicilio.Attributes[StringPool.GetString(66805)].Value;
            }
            string municipio = null;
            if (domicilio.Attributes[StringPool.GetString(66947)] != null)
            {
                municipio = domicilio.Attributes[StringPool.GetString(66947)].Value;
            }

            // The colonia is checked against the postal code only when it passes
            // StringValidators.IsClaveColonia, so a value that fails that test is never looked up.
            if ((colonia != null) && (pais == StringPool.GetString(130227))
                && StringValidators.IsClaveColonia(colonia) && (!catalogs.ExistsColonia(colonia, codigoPostal)))
            {
                report += FormatMessage(StringPool.GetString(292962), string.Format(StringPool.GetString(292975), colonia, codigoPostal));
            }

            // The localidad and municipio lookups are scoped by state, so the same code under a
            // different state can fail.
            if ((pais == StringPool.GetString(130227)) && (localidad != null) && (!catalogs.ExistsLocalidad(localidad, estado)))
            {
                report += FormatMessage(StringPool.GetString(293573), string.Format(StringPool.GetString(293586), localidad, estado));
            }

            if ((pais == StringPool.GetString(130227)) && (municipio != null) && (!catalogs.ExistsMunicipio(municipio, estado)))
            {
                report += FormatMessage(StringPool.GetString(294112), string.Format(StringPool.GetString(294125), municipio, estado));
            }

            // The guard compares against pooled string 294649, not 130227, so this
            // state-in-country check also runs for the country that the other checks single out.
            if ((pais != StringPool.GetString(294649)) && (!catalogs.ExistsEstadoDePais(estado, pais)))
            {
                report += FormatMessage(StringPool.GetString(294656), string.Format(StringPool.GetString(294669), estado, pais));
            }

            // The postal format is checked only for countries other than 130227, and the last
            // check covers 130227 instead; so for a given country only one of the two postal
            // checks can fire.
            if ((pais != StringPool.GetString(130227)) && (!catalogs.MatchesFormatoCodigoPostal(codigoPostal, pais, ref expectedPattern)))
            {
                report += FormatMessage(StringPool.GetString(295325), string.Format(StringPool.GetString(295338), codigoPostal, expectedPattern, pais));
            }

            // A missing or empty municipio fails this check on its own, without a catalog call,
            // because the postal code lookup needs one.
            if ((pais == StringPool.GetString(130227))
                && (string.IsNullOrEmpty(municipio) || (!catalogs.ExistsCodigoPostal(codigoPostal, estado, municipio, localidad))))
            {
                // Pooled string 257497 replaces a null municipio or localidad in the message; an
                // empty municipio is printed as it is.
                report += FormatMessage(StringPool.GetString(295678), string.Format(StringPool.GetString(295691),
                    codigoPostal, estado, municipio ?? StringPool.GetString(257497), localidad ?? StringPool.GetString(257497)));
            }
        }

        /// <summary>
        /// Applies the receptor checks in order: the same-RFC check, then the rules for the
        /// cfdiVersion branch, then the address checks if the receptor has an address child.
        /// </summary>
        private void ValidateCceReceptor()
        {
            // SelectSingleNode returns null when nothing matches, so cceReceptor and
            // receptorPaisNode are null-checked before use; the two RFC nodes are used directly
            // and must be found.
            XmlNode cceReceptor = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(296653), namespaceManager);
            XmlNode receptorPaisNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(296799), namespaceManager);
            XmlNode emisorRfcNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(296904), namespaceManager);
            XmlNode receptorRfcNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(296973), namespaceManager);
            string receptorPais = null;
            string expectedPattern = "";

            // The country is read from the node's Value, which suits an attribute node selected by
            // XPath; when it is absent, receptorPais stays null.
            if (receptorPaisNode != null)
            {
                receptorPais = receptorPaisNode.Value;
            }

            // Reported only when the complement receptor node exists and the emisor and receptor
            // RFC values are equal.
            if ((emisorRfcNode.Value == receptorRfcNode.Value) && (cceReceptor != null))
            {
                report += FormatMessage(StringPool.GetString(297046), string.Format(StringPool.GetString(297059), emisorRfcNode.Value, receptorRfcNode.Value));
            }

            // Each enum value gets opposite rules; any other cfdiVersion value adds nothing here.
            switch (cfdiVersion)
            {
                // In this branch, attribute 79425 must be absent from the receptor, and the
                // address child must be present whenever the RFCs differ.
                case CfdiVersion.Enabled:
                    if ((cceReceptor != null) && (cceReceptor.Attributes[StringPool.GetString(79425)] != null))
                    {
                        report += FormatMessage(StringPool.GetString(297333), string.Format(StringPool.GetString(297346),
                            cceReceptor.Attributes[StringPool.GetString(79425)].Value));
                    }
                    // The XmlNode string indexer returns the first child element with that name,
                    // or null, so this tests whether the address child element exists.
                    if ((emisorRfcNode.Value != receptorRfcNode.Value) && ((cceReceptor == null) || (cceReceptor[StringPool.GetString(291954)] == null)))
                    {
                        report += FormatMessage(StringPool.GetString(297570), string.Format(StringPool.GetString(297583), ""));
                    }
                    break;
                // In this branch, attribute 79425 is required, and the address child must be
                // absent.
                case CfdiVersion.Disabled:
                    // A missing receptor node and a missing attribute give the same single
                    // message, and the else branch then validates the attribute's value.
                    if ((cceReceptor == null) || (cceReceptor.Attributes[StringPool.GetString(79425)] == null))
                    {
                        report += FormatMessage(StringPool.GetString(297775), string.Format(StringPool.GetString(297788), ""));
                    }
                    else
                    {
                        string numRegIdTrib = cceReceptor.Attributes[StringPool.GetString(79425)].Value;
                        // An empty or missing country fails at once, without a catalog call;
                        // pooled string 257497 then stands in for the country in the message.
                        if (string.IsNullOrEmpty(receptorPais) || (!catalogs.AlwaysValid(numRegIdTrib, receptorPais)))
                        {
                            report += FormatMessage(StringPool.GetString(297994), string.Format(StringPool.GetString(298007),
                                numRegIdTrib, string.IsNullOrEmpty(receptorPais) ? StringPool.GetString(257497) : receptorPais));
                        }
                        // Uses the same rule as the check above, but for the format: the expected
                        // pattern goes into the message along with the value and the country.
                        if (string.IsNullOrEmpty(receptorPais) || (!catalogs.MatchesFormatoRegIdTrib(numRegIdTrib, receptorPais, ref expectedPattern)))
                        {
                            report += FormatMessage(StringPool.GetString(298381), string.Format(StringPool.GetString(298394),
                                numRegIdTrib, expectedPattern, string.IsNullOrEmpty(receptorPais) ? StringPool.GetString(257497) : receptorPais));
                        }
                    }
                    // This message is reported in addition to any attribute messages above it,
                    // since the two checks are independent.
                    if ((cceReceptor != null) && (cceReceptor[StringPool.GetString(291954)] != null))
                    {
                        report += FormatMessage(StringPool.GetString(298880), string.Format(StringPool.GetString(298893), ""));
                    }
                    break;
            }

            // Runs for both versions whenever the address child exists, even in the branch that
            // has just reported that child as an error.
            if ((cceReceptor != null) && (cceReceptor[StringPool.GetString(291954)] != null))
            {
                ValidateCceReceptorDomicilio();
            }
        }

        /// <summary>
        /// Reads its address with its own XPath query, not from the child found by the caller, so a
        /// match is needed or the attribute reads throw.
        /// </summary>
        private void ValidateCceReceptorDomicilio()
        {
            XmlNode domicilio = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(299091), namespaceManager);
            string pais = domicilio.Attributes[StringPool.GetString(66979)].Value;
            string codigoPostal = domicilio.Attributes[StringPool.GetString(82002)].Value;
            string estado = domicilio.Attributes[StringPool.GetString(66647)].Value;
            string municipio = null;
            string localidad = null;
            string colonia = null;
            string expectedPattern = "";

            if (domicilio.Attributes[StringPool.GetString(81966)] != null)
            {
                colonia = domicilio.Attributes[StringPool.GetString(81966)].Value;
            }
            if (domicilio.Attributes[StringPool.GetString(66805)] != null)
            {
                localidad = domicilio.Attributes[StringPool.GetString(66805)].Value;
            }
            if (domicilio.Attributes[StringPool.GetString(66947)] != null)
            {
                municipio = domicilio.Attributes[StringPool.GetString(66947)].Value;
            }

            // The attributes above are read even when this check returns, so a missing required
            // attribute throws in every version.
            if (cfdiVersion != CfdiVersion.Enabled)
            {
                return;
            }

            if ((pais == StringPool.GetString(130227)) && (colonia != null)
                && StringValidators.IsClaveColonia(colonia) && (!catalogs.ExistsColonia(colonia, codigoPostal)))
            {
                report += FormatMessage(StringPool.GetString(299269), string.Format(StringPool.GetString(299282), colonia, codigoPostal));
            }

            if ((pais == StringPool.GetString(130227)) && (localidad != null) && (!catalogs.ExistsLocalidad(localidad, estado)))
            {
                report += FormatMessage(StringPool.GetString(299924), string.Format(StringPool.GetString(299937), localidad, estado));
            }

            if ((pais == StringPool.GetString(130227)) && (municipio != null) && (!catalogs.ExistsMunicipio(municipio, estado)))
            {
                report += FormatMessage(StringPool.GetString(300511), string.Format(StringPool.GetString(300524), municipio, estado));
            }

            // This state-in-country check has no country guard here and runs for every country.
            if (!catalogs.ExistsEstadoDePais(estado, pais))
            {
                report += FormatMessage(StringPool.GetString(301096), string.Format(StringPool.GetString(301109), estado, pais));
            }

            if ((pais != StringPool.GetString(130227)) && (!catalogs.MatchesFormatoCodigoPostal(codigoPostal, pais, ref expectedPattern)))
            {
                report += FormatMessage(StringPool.GetString(301601), string.Format(StringPool.GetString(301614), codigoPostal, expectedPattern, pais));
            }

            // The postal code must exist under the state, municipio and localidad together; a
            // missing municipio fails at once, as in ValidateDestinatarioDomicilio.
            if ((pais == StringPool.GetString(130227))
                && (string.IsNullOrEmpty(municipio) || (!catalogs.ExistsCodigoPostal(codigoPostal, estado, municipio, localidad))))
            {
                report += FormatMessage(StringPool.GetString(302002), string.Format(StringPool.GetString(302015),
                    codigoPostal, estado, municipio ?? StringPool.GetString(257497), localidad ?? StringPool.GetString(257497)));
            }
        }

        /// <summary>
        /// Checks every node matched by pooled query 275741; none matched means nothing is
        /// reported.
        /// </summary>
        private void ValidatePropietarios()
        {
            foreach (XmlNode propietario in xmlDocument.DocumentElement.SelectNodes(StringPool.GetString(275741), namespaceManager))
            {
                // Both attributes are required on every matched node; a missing one throws before
                // any check runs.
                string numRegIdTrib = propietario.Attributes[StringPool.GetString(79425)].Value;
                string residenciaFiscal = propietario.Attributes[StringPool.GetString(82050)].Value;
                string expectedPattern = "";

                // The existence check and the format check are separate, so one bad ID can add two
                // messages.
                if (!catalogs.AlwaysValid(numRegIdTrib, residenciaFiscal))
                {
                    report += FormatMessage(StringPool.GetString(303025), string.Format(StringPool.GetString(303038), numRegIdTrib, residenciaFiscal));
                }

                // A new expectedPattern is created for each node, so a pattern from one owner
                // cannot leak into the next message.
                if (!catalogs.MatchesFormatoRegIdTrib(numRegIdTrib, residenciaFiscal, ref expectedPattern))
                {
                    report += FormatMessage(StringPool.GetString(303404), string.Format(StringPool.GetString(303417), numRegIdTrib, expectedPattern, residenciaFiscal));
                }
            }
        }

        /// <summary>
        /// Emisor rules apply only in the Enabled version; the method returns at once for any
        /// other.
        /// </summary>
        private void ValidateCceEmisor()
        {
            if (cfdiVersion != CfdiVersion.Enabled)
            {
                return;
            }

            XmlNode cceEmisor = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(304044), namespaceManager);
            // Both the node and its attribute are dereferenced directly, so the document must
            // contain them.
            string emisorRfc = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager).Attributes[StringPool.GetString(77394)].Value;
            // The indexer gives the first child element with that name, so domicilio is null when
            // either the emisor node or its address child is missing.
            XmlNode domicilio = (cceEmisor != null) ? cceEmisor[StringPool.GetString(291954)] : null;

            // Both sides of the == are booleans, so the message fires when they match. Example: an
            // RFC of length 12 with attribute 82083 present gives true == true, so it is reported;
            // length 13 with the attribute present gives true == false, so it is not. The
            // attribute is therefore expected exactly when the RFC length is not 12.
            if (((cceEmisor != null) && (cceEmisor.Attributes[StringPool.GetString(82083)] != null)) == (emisorRfc.Length == 12))
            {
                report += FormatMessage(StringPool.GetString(304186), string.Format(StringPool.GetString(304199), emisorRfc));
            }

            // Returns after reporting, because every later check needs the address attributes.
            if (domicilio == null)
            {
                report += FormatMessage(StringPool.GetString(304531), string.Format(StringPool.GetString(304544), ""));
                return;
            }

            string pais = domicilio.Attributes[StringPool.GetString(66979)].Value;
            string estado = domicilio.Attributes[StringPool.GetString(66647)].Value;
            string codigoPostal = domicilio.Attributes[StringPool.GetString(82002)].Value;
            string colonia = (domicilio.Attributes[StringPool.GetString(81966)] != null) ? domicilio.Attributes[StringPool.GetString(81966)].Value : null;
            string localidad = (domicilio.Attributes[StringPool.GetString(66805)] != null) ? domicilio.Attributes[StringPool.GetString(66805)].Value : null;
            string municipio = (domicilio.Attributes[StringPool.GetString(66947)] != null) ? domicilio.Attributes[StringPool.GetString(66947)].Value : null;

            // Reuses message code 304531 from the missing-address case, with a different detail
            // template.
            if (pais != StringPool.GetString(130227))
            {
                report += FormatMessage(StringPool.GetString(304531), string.Format(StringPool.GetString(304738), pais));
            }

            // The state is checked by ExistsEstadoMexico, not by the state-in-country lookup the
            // other methods use, whatever the country.
            if (!catalogs.ExistsEstadoMexico(estado))
            {
                report += FormatMessage(StringPool.GetString(304904), string.Format(StringPool.GetString(304917), estado));
            }

            if ((municipio != null) && (!catalogs.ExistsMunicipio(municipio, estado)))
            {
                report += FormatMessage(StringPool.GetString(305201), string.Format(StringPool.GetString(305214), municipio, estado));
            }

            if ((localidad != null) && (!catalogs.ExistsLocalidad(localidad, estado)))
            {
                report += FormatMessage(StringPool.GetString(305492), string.Format(StringPool.GetString(305505), localidad, estado));
            }

            // Unlike the receptor methods, these lookups have no country guard and run even after
            // the country check has failed.
            if ((colonia != null) && StringValidators.IsClaveColonia(colonia) && (!catalogs.ExistsColonia(colonia, codigoPostal)))
            {
                report += FormatMessage(StringPool.GetString(305791), string.Format(StringPool.GetString(305804), colonia, codigoPostal));
            }

            // This check is the same as the postal check in the other address methods, but without
            // the country condition.
            if (string.IsNullOrEmpty(municipio) || (!catalogs.ExistsCodigoPostal(codigoPostal, estado, municipio, localidad)))
            {
                report += FormatMessage(StringPool.GetString(306096), string.Format(StringPool.GetString(306109),
                    codigoPostal, estado, municipio ?? StringPool.GetString(257497), localidad ?? StringPool.GetString(257497)));
            }
        }
        #endregion
    }
}
