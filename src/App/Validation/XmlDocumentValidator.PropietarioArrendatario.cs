using System.Xml;

namespace App.Validation {
    internal sealed partial class XmlDocumentValidator
    {
        private void ValidatePropietario(XmlNode node)
        {
            string firstValue = node.Attributes[StringPool.GetString(163697)] != null ? node.Attributes[StringPool.GetString(163697)].Value : null;
            string firstName = StringPool.GetString(163697);
            string secondValue = node.Attributes[StringPool.GetString(170286)] != null ? node.Attributes[StringPool.GetString(170286)].Value : null;
            string secondName = StringPool.GetString(170286);
            string thirdValue = node.Attributes[StringPool.GetString(170333)] != null ? node.Attributes[StringPool.GetString(170333)].Value : null;

            CheckResidenciaFiscal(firstValue, firstName, secondValue, secondName, thirdValue, StringPool.GetString(170333), StringPool.GetString(170388), StringPool.GetString(170399));
            string lookupValue = node.Attributes[StringPool.GetString(170333)] != null ? node.Attributes[StringPool.GetString(170333)].Value : null;
            string lookupKey = node.Attributes[StringPool.GetString(170286)] != null ? node.Attributes[StringPool.GetString(170286)].Value : null;
            CheckNumRegIdTribPattern(lookupValue, lookupKey, StringPool.GetString(170875), StringPool.GetString(170886));
            string namedFirstValue = node.Attributes[StringPool.GetString(163697)] != null ? node.Attributes[StringPool.GetString(163697)].Value : null;
            string namedFirstName = StringPool.GetString(163697);
            string namedSecondValue = node.Attributes[StringPool.GetString(170286)] != null ? node.Attributes[StringPool.GetString(170286)].Value : null;
            string namedSecondName = StringPool.GetString(170286);
            string namedThirdValue = node.Attributes[StringPool.GetString(170333)] != null ? node.Attributes[StringPool.GetString(170333)].Value : null;

            CheckRfcOrNumRegIdTrib(namedFirstValue, namedFirstName, namedSecondValue, namedSecondName, namedThirdValue, StringPool.GetString(170333), StringPool.GetString(171314), StringPool.GetString(171325));
            XmlElement childElement = node[StringPool.GetString(130186)];
            if (childElement == null) { return; }
            XmlNode childNode = node[StringPool.GetString(130186)];
            string childType = childNode.Attributes[StringPool.GetString(66979)].Value;
            string childName = childNode.Attributes[StringPool.GetString(82002)].Value;
            string prefix = childNode.Attributes[StringPool.GetString(81966)] != null ? childNode.Attributes[StringPool.GetString(81966)].Value : null;

            CheckColonia(childType, childName, prefix, StringPool.GetString(171701), StringPool.GetString(171712));
            string guardedCode = childNode.Attributes[StringPool.GetString(66647)].Value;
            string guardValue = childNode.Attributes[StringPool.GetString(66805)] != null ? childNode.Attributes[StringPool.GetString(66805)].Value : null;

            CheckLocalidad(childType, guardedCode, guardValue, StringPool.GetString(172110), StringPool.GetString(172121), StringPool.GetString(172323), StringPool.GetString(172334));
            string simpleCode = childNode.Attributes[StringPool.GetString(66647)].Value;
            string simpleValue = childNode.Attributes[StringPool.GetString(66947)] != null ? childNode.Attributes[StringPool.GetString(66947)].Value : null;

            CheckMunicipio(childType, simpleCode, simpleValue, StringPool.GetString(172816), StringPool.GetString(172827));
            CheckEstado(childType, childNode.Attributes[StringPool.GetString(66647)].Value, StringPool.GetString(173307), StringPool.GetString(173318));
            CheckPais(childType, StringPool.GetString(173574), StringPool.GetString(173585));
            string callCode = childNode.Attributes[StringPool.GetString(66647)].Value;
            string callValue = childNode.Attributes[StringPool.GetString(66947)] != null ? childNode.Attributes[StringPool.GetString(66947)].Value : null;
            string callGuard = childNode.Attributes[StringPool.GetString(66805)] != null ? childNode.Attributes[StringPool.GetString(66805)].Value : null;

            CheckCodigoPostal(childType, childName, callCode, callValue, callGuard, StringPool.GetString(173721), StringPool.GetString(173732));
        }
        private void ValidateArrendatario(XmlNode node)
        {
            string firstValue = node.Attributes[StringPool.GetString(164439)] != null ? node.Attributes[StringPool.GetString(164439)].Value : null;
            string firstName = StringPool.GetString(164439);
            string secondValue = node.Attributes[StringPool.GetString(174682)] != null ? node.Attributes[StringPool.GetString(174682)].Value : null;
            string secondName = StringPool.GetString(174682);
            string thirdValue = node.Attributes[StringPool.GetString(174731)] != null ? node.Attributes[StringPool.GetString(174731)].Value : null;

            CheckResidenciaFiscal(firstValue, firstName, secondValue, secondName, thirdValue, StringPool.GetString(174731), StringPool.GetString(174788), StringPool.GetString(174799));
            string lookupValue = node.Attributes[StringPool.GetString(174731)] != null ? node.Attributes[StringPool.GetString(174731)].Value : null;
            string lookupKey = node.Attributes[StringPool.GetString(174682)] != null ? node.Attributes[StringPool.GetString(174682)].Value : null;
            CheckNumRegIdTribPattern(lookupValue, lookupKey, StringPool.GetString(175287), StringPool.GetString(175298));
            string namedFirstValue = node.Attributes[StringPool.GetString(164439)] != null ? node.Attributes[StringPool.GetString(164439)].Value : null;
            string namedFirstName = StringPool.GetString(164439);
            string namedSecondValue = node.Attributes[StringPool.GetString(174682)] != null ? node.Attributes[StringPool.GetString(174682)].Value : null;
            string namedSecondName = StringPool.GetString(174682);
            string namedThirdValue = node.Attributes[StringPool.GetString(174731)] != null ? node.Attributes[StringPool.GetString(174731)].Value : null;

            CheckRfcOrNumRegIdTrib(namedFirstValue, namedFirstName, namedSecondValue, namedSecondName, namedThirdValue, StringPool.GetString(174731), StringPool.GetString(175734), StringPool.GetString(175745));
            XmlElement childElement = node[StringPool.GetString(130186)];
            if (childElement == null) { return; }
            XmlNode childNode = node[StringPool.GetString(130186)];
            string childType = childNode.Attributes[StringPool.GetString(66979)].Value;
            string childName = childNode.Attributes[StringPool.GetString(82002)].Value;
            string prefix = childNode.Attributes[StringPool.GetString(81966)] != null ? childNode.Attributes[StringPool.GetString(81966)].Value : null;

            CheckColonia(childType, childName, prefix, StringPool.GetString(176129), StringPool.GetString(176140));
            string guardedCode = childNode.Attributes[StringPool.GetString(66647)].Value;
            string guardValue = childNode.Attributes[StringPool.GetString(66805)] != null ? childNode.Attributes[StringPool.GetString(66805)].Value : null;

            CheckLocalidad(childType, guardedCode, guardValue, StringPool.GetString(176540), StringPool.GetString(176551), StringPool.GetString(176755), StringPool.GetString(176766));
            string simpleCode = childNode.Attributes[StringPool.GetString(66647)].Value;
            string simpleValue = childNode.Attributes[StringPool.GetString(66947)] != null ? childNode.Attributes[StringPool.GetString(66947)].Value : null;

            CheckMunicipio(childType, simpleCode, simpleValue, StringPool.GetString(177250), StringPool.GetString(177261));
            CheckEstado(childType, childNode.Attributes[StringPool.GetString(66647)].Value, StringPool.GetString(177743), StringPool.GetString(177754));
            CheckPais(childType, StringPool.GetString(178012), StringPool.GetString(178023));
            string callCode = childNode.Attributes[StringPool.GetString(66647)].Value;
            string callValue = childNode.Attributes[StringPool.GetString(66947)] != null ? childNode.Attributes[StringPool.GetString(66947)].Value : null;
            string callGuard = childNode.Attributes[StringPool.GetString(66805)] != null ? childNode.Attributes[StringPool.GetString(66805)].Value : null;

            CheckCodigoPostal(childType, childName, callCode, callValue, callGuard, StringPool.GetString(178161), StringPool.GetString(178172));
        }
    }
}
