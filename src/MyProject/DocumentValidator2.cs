namespace App.Validation {
    internal sealed partial class DocumentValidator2 {
        private void ValidateElement() {
            System.Xml.XmlNode node = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(132881), namespaceManager); 
 CfdiRepository.InclusionState state = CfdiRepository.InclusionState.Excluded; 
 string key = ""; 
 int keyLength = node.Attributes[StringPool.GetString(304037)].Value.Length; 
 switch (keyLength) 
 { 
 case 12:  
 state = CfdiRepository.InclusionState.Included; 
 break; 
 case 13:  
 state = CfdiRepository.InclusionState.Excluded; 
 break; 
 } 
 key = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(322210), namespaceManager)?.Attributes[StringPool.GetString(67027)].Value; 
 if (node.Attributes[StringPool.GetString(69677)] == null) { 
 report += FormatMessage(StringPool.GetString(322307), string.Format(StringPool.GetString(314087), (object)"")); 
} 
 if (node[StringPool.GetString(322320)] != null) { 
 if (!(node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316431)].Value == StringPool.GetString(130227))) { 
 report += FormatMessage(StringPool.GetString(322361), string.Format(StringPool.GetString(322374), (object)node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316431)].Value)); 
}  
 if (!rules.ExistsEstadoMexico(node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value)) { 
 report += FormatMessage(StringPool.GetString(322552), string.Format(StringPool.GetString(322565), (object)node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value)); 
}  
 if (!rules.ExistsMunicipio(node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316453)].Value, node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value)) { 
 report += FormatMessage(StringPool.GetString(322893), string.Format(StringPool.GetString(322906), (object)node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316453)].Value, (object)node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value)); 
}  
 if (node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316472)] != null) { 
 if (!rules.ExistsLocalidad(node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316472)].Value, node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value)) { 
 report += FormatMessage(StringPool.GetString(323408), string.Format(StringPool.GetString(323421), (object)node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316472)].Value, (object)node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value)); 
} 
} 
 if (node[StringPool.GetString(322320)].Attributes[StringPool.GetString(66615)] == null || !rules.ExistsColonia(node[StringPool.GetString(322320)].Attributes[StringPool.GetString(66615)].Value, node[StringPool.GetString(322320)].Attributes[StringPool.GetString(66563)].Value)) { 
 report += FormatMessage(StringPool.GetString(323925), string.Format(StringPool.GetString(323938), (object)(node[StringPool.GetString(322320)].Attributes[StringPool.GetString(66615)] != null ? node[StringPool.GetString(322320)].Attributes[StringPool.GetString(66615)].Value : StringPool.GetString(257497)), (object)node[StringPool.GetString(322320)].Attributes[StringPool.GetString(66563)].Value)); 
}  
 if (!rules.ExistsCodigoPostal(node[StringPool.GetString(322320)].Attributes[StringPool.GetString(66563)].Value, node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value, node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316453)].Value, (node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316472)] != null ? node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316472)].Value : null))) { 
 report += FormatMessage(StringPool.GetString(324440), string.Format(StringPool.GetString(324453), node[StringPool.GetString(322320)].Attributes[StringPool.GetString(66563)].Value, node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316440)].Value, node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316453)].Value, (node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316472)] != null ? node[StringPool.GetString(322320)].Attributes[StringPool.GetString(316472)].Value : StringPool.GetString(257497)))); 
} 
 }  
 if (node[StringPool.GetString(325449)] != null) { 
 if (!(node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316431)].Value == StringPool.GetString(130227))) { 
 report += FormatMessage(StringPool.GetString(325480), string.Format(StringPool.GetString(325493), (object)node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316431)].Value)); 
}  
 if (node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] == null || !rules.ExistsEstadoMexico(node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value)) { 
 report += FormatMessage(StringPool.GetString(325661), string.Format(StringPool.GetString(325674), (object)(node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] != null ? node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value : StringPool.GetString(257497)))); 
}  
 if (node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)] == null || node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] == null || !rules.ExistsMunicipio(node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)].Value, node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value)) { 
 report += FormatMessage(StringPool.GetString(325992), string.Format(StringPool.GetString(326005), (object)(node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)] != null ? node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)].Value : StringPool.GetString(257497)), (object)(node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] != null ? node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value : StringPool.GetString(257497)))); 
} 
 if (node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316472)] != null) { 
 if (node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] == null || !rules.ExistsLocalidad(node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316472)].Value, node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value)) { 
 report += FormatMessage(StringPool.GetString(326497), string.Format(StringPool.GetString(326510), (object)node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316472)].Value, (object)(node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] != null ? node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value : StringPool.GetString(257497)))); 
} 
} 
 if (node[StringPool.GetString(325449)].Attributes[StringPool.GetString(66615)] == null || node[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)] == null || !rules.ExistsColonia(node[StringPool.GetString(325449)].Attributes[StringPool.GetString(66615)].Value, node[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)].Value)) { 
 report += FormatMessage(StringPool.GetString(327004), string.Format(StringPool.GetString(327017), (object)(node[StringPool.GetString(325449)].Attributes[StringPool.GetString(66615)] != null ? node[StringPool.GetString(325449)].Attributes[StringPool.GetString(66615)].Value : StringPool.GetString(257497)), (object)(node[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)] != null ? node[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)].Value : StringPool.GetString(257497)))); 
}  
 if (node[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)] == null || node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] == null || node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)] == null || !rules.ExistsCodigoPostal(node[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)].Value, node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value, node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)].Value, (node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316472)] != null ? node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316472)].Value : null))) { 
 object[] formatArgs = new object[] { (node[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)] != null ? node[StringPool.GetString(325449)].Attributes[StringPool.GetString(66563)].Value : StringPool.GetString(257497)), (node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)] != null ? node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316440)].Value : StringPool.GetString(257497)), (node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)] != null ? node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316453)].Value : StringPool.GetString(257497)), (node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316472)] != null ? node[StringPool.GetString(325449)].Attributes[StringPool.GetString(316472)].Value : StringPool.GetString(257497)) }; 
 report += FormatMessage(StringPool.GetString(327509), string.Format(StringPool.GetString(327522), formatArgs)); 
} 
 } 
 if (xmlDocument.DocumentElement.SelectNodes(StringPool.GetString(322210), namespaceManager).Count != 1) { 
 report += FormatMessage(StringPool.GetString(328508), string.Format(StringPool.GetString(328521), (object)"")); 
 return; 
} 
 if (!rules.ExistsRegimenFiscal(key, state)) { 
 report += FormatMessage(StringPool.GetString(328685), string.Format(StringPool.GetString(328698), (object)key, (object)(state == CfdiRepository.InclusionState.Included ? StringPool.GetString(66058) : StringPool.GetString(329004)))); 
} 
 } 
 } 
}
