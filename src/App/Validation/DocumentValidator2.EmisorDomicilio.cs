/*
 * Validates one element of the loaded XML against fixed rules and catalog lookups, appending a
 * formatted message to the shared report for each failed check instead of stopping. It first
 * derives a person-type flag from the length of one emisor attribute and reads a regimen value
 * from another node. It then checks a required attribute and two optional child elements of the
 * emisor, each checked for the same group of location fields. Last, it requires exactly one
 * regimen node before checking the regimen and person type together in the catalog.
 */
namespace App.Validation {
    internal sealed partial class DocumentValidator2 {
        /// <summary>
        /// Reads xmlDocument, namespaceManager and catalogs and appends to report, so those must be
        /// set up before it runs; it returns nothing and leaves the result in report.
        /// </summary>
        private void ValidateEmisor32() {
            System.Xml.XmlNode emisor = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager); 
 // Excluded is the default, so any length other than the two handled below, such as 11 or 14,
 // keeps this value.
 CfdiRepository.InclusionState tipoPersona = CfdiRepository.InclusionState.Excluded; 
 string regimen = ""; 
 int rfcLength = emisor.Attributes[StringPool.GetString(304037)].Value.Length; 
 // Only the attribute's length decides the flag: 12 characters gives Included, 13 gives Excluded.
 switch (rfcLength) 
 { 
 case 12:  
 tipoPersona = CfdiRepository.InclusionState.Included; 
 break; 
 case 13:  
 tipoPersona = CfdiRepository.InclusionState.Excluded; 
 break; 
 } 
 // The null-conditional cuts off the whole chain, so regimen is null when no node matches the
 // path. When several nodes match, the first one's value is taken, but the count check further
 // down returns before that value is used.
 regimen = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(322210), namespaceManager)?.Attributes[StringPool.GetString(67027)].Value; 
 // Only the attribute's absence is reported here; its value is not checked.
 if (emisor.Attributes[StringPool.GetString(69677)] == null) { 
 report += FormatMessage(StringPool.GetString(322307), string.Format(StringPool.GetString(314087), "")); 
} 
 // This child element is optional, and every check in this block runs only when it is present.
 if (emisor[StringPool.GetString(322320)] != null) { 
 // The attribute must equal one pooled value exactly; any other value is reported with the value
 // it found.
 if (!(emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316431)].Value == StringPool.GetString(130227))) { 
 report += FormatMessage(StringPool.GetString(322361), string.Format(StringPool.GetString(322374), emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316431)].Value)); 
}  
 // The attribute checked here is also the second argument of the municipio and localidad lookups,
 // so its value affects three checks.
 if (!catalogs.ExistsEstadoMexico(emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value)) { 
 report += FormatMessage(StringPool.GetString(322552), string.Format(StringPool.GetString(322565), emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value)); 
}  
 if (!catalogs.ExistsMunicipio(emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316453)].Value, emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value)) { 
 report += FormatMessage(StringPool.GetString(322893), string.Format(StringPool.GetString(322906), emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316453)].Value, emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value)); 
}  
 // The localidad attribute is optional: it is checked only when present, and it has no message of
 // its own when absent.
 if (emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316472)] != null) { 
 if (!catalogs.ExistsLocalidad(emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316472)].Value, emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value)) { 
 report += FormatMessage(StringPool.GetString(323408), string.Format(StringPool.GetString(323421), emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316472)].Value, emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value)); 
} 
} 
 // A missing first attribute is reported as a failure without calling the catalog, and the pooled
 // placeholder text takes its place in the message. The second lookup argument is the same
 // attribute later passed first to ExistsCodigoPostal.
 if (emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(66615)] == null || !catalogs.ExistsColonia(emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(66615)].Value, emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(66563)].Value)) { 
 report += FormatMessage(StringPool.GetString(323925), string.Format(StringPool.GetString(323938), (emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(66615)] != null ? emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(66615)].Value : StringPool.GetString(257497)), emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(66563)].Value)); 
}  
 // The postal-code lookup gets four values, with localidad passed as null when absent. The message
 // shows the placeholder text instead.
 if (!catalogs.ExistsCodigoPostal(emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(66563)].Value, emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value, emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316453)].Value, (emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316472)] != null ? emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316472)].Value : null))) { 
 report += FormatMessage(StringPool.GetString(324440), string.Format(StringPool.GetString(324453), emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(66563)].Value, emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value, emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316453)].Value, (emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316472)] != null ? emisor[StringPool.GetString(322320)].Attributes[StringPool.GetString(316472)].Value : StringPool.GetString(257497)))); 
} 
 }  
 // This second optional child goes through the same checks as the first. Here every attribute is
 // null-checked before use, so a missing attribute becomes a failure with the placeholder in the
 // message.
 if (emisor[StringPool.GetString(325449)] != null) { 
 if (!(emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316431)].Value == StringPool.GetString(130227))) { 
 report += FormatMessage(StringPool.GetString(325480), string.Format(StringPool.GetString(325493), emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316431)].Value)); 
}  
 // Because || short-circuits, a missing state attribute is reported without calling
 // ExistsEstadoMexico.
 if (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] == null || !catalogs.ExistsEstadoMexico(emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value)) { 
 report += FormatMessage(StringPool.GetString(325661), string.Format(StringPool.GetString(325674), (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] != null ? emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value : StringPool.GetString(257497)))); 
}  
 if (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)] == null || emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] == null || !catalogs.ExistsMunicipio(emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)].Value, emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value)) { 
 report += FormatMessage(StringPool.GetString(325992), string.Format(StringPool.GetString(326005), (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)] != null ? emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)].Value : StringPool.GetString(257497)), (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] != null ? emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value : StringPool.GetString(257497)))); 
} 
 // Localidad is again optional. When it is present but the state attribute is missing, the check
 // fails without a catalog call.
 if (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316472)] != null) { 
 if (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] == null || !catalogs.ExistsLocalidad(emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316472)].Value, emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value)) { 
 report += FormatMessage(StringPool.GetString(326497), string.Format(StringPool.GetString(326510), emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316472)].Value, (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] != null ? emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value : StringPool.GetString(257497)))); 
} 
} 
 // Both attributes must exist for the catalog call. If either is missing, the failure message
 // shows the placeholder in that position.
 if (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(66615)] == null || emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)] == null || !catalogs.ExistsColonia(emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(66615)].Value, emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)].Value)) { 
 report += FormatMessage(StringPool.GetString(327004), string.Format(StringPool.GetString(327017), (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(66615)] != null ? emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(66615)].Value : StringPool.GetString(257497)), (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)] != null ? emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)].Value : StringPool.GetString(257497)))); 
}  
 // All three required attributes must exist before ExistsCodigoPostal runs. The optional fourth is
 // passed as null to the lookup but as the placeholder in the message.
 if (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)] == null || emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] == null || emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)] == null || !catalogs.ExistsCodigoPostal(emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)].Value, emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value, emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)].Value, (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316472)] != null ? emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316472)].Value : null))) { 
 // The arguments are built in the same order as the lookup arguments so the format string's
 // positions match the values checked.
 object[] formatArgs = new object[] { (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)] != null ? emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)].Value : StringPool.GetString(257497)), (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] != null ? emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value : StringPool.GetString(257497)), (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)] != null ? emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)].Value : StringPool.GetString(257497)), (emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316472)] != null ? emisor[StringPool.GetString(325449)].Attributes[StringPool.GetString(316472)].Value : StringPool.GetString(257497)) }; 
 report += FormatMessage(StringPool.GetString(327509), string.Format(StringPool.GetString(327522), formatArgs)); 
} 
 } 
 // This counts every node on the regimen path. Zero or more than one node is reported and ends the
 // method, so the regimen check below runs only with exactly one node, whose value was read
 // earlier.
 if (xmlDocument.DocumentElement.SelectNodes(StringPool.GetString(322210), namespaceManager).Count != 1) { 
 report += FormatMessage(StringPool.GetString(328508), string.Format(StringPool.GetString(328521), "")); 
 return; 
} 
 // The regimen is checked together with the length-derived flag. For example, with a 12-character
 // attribute the flag is Included, so the catalog must accept that regimen under Included.
 if (!catalogs.ExistsRegimenFiscal(regimen, tipoPersona)) { 
 // The message shows one of two pooled labels chosen by the flag, along with the regimen value.
 report += FormatMessage(StringPool.GetString(328685), string.Format(StringPool.GetString(328698), regimen, (tipoPersona == CfdiRepository.InclusionState.Included ? StringPool.GetString(66058) : StringPool.GetString(329004)))); 
} 
 } 
 } 
}
