/*
 * Validates two kinds of party node in an XML document, each with its own method that runs the
 * same sequence of checks. Each method first reads three identity attributes, turning any absent
 * one into null, and runs three identity checks. It then looks up one child element and, if it
 * exists, reads its address attributes and runs six address checks in a fixed order. The two
 * methods differ only in the StringPool ids they use for the party's own attribute names and for
 * the extra strings passed to each check. The child element and its address attributes use the
 * same ids in both methods.
 */
using System.Xml;

namespace App.Validation {
    internal sealed partial class XmlDocumentValidator
    {
        private void ValidatePropietario(XmlNode propietario)
        {
            // An absent attribute becomes null instead of throwing, and that null is passed on to
            // the checks below.
            string rfc = propietario.Attributes[StringPool.GetString(163697)] != null ? propietario.Attributes[StringPool.GetString(163697)].Value : null;
            // The attribute name is passed to the checks along with its value.
            string rfcName = StringPool.GetString(163697);
            string numRegIdTrib = propietario.Attributes[StringPool.GetString(170286)] != null ? propietario.Attributes[StringPool.GetString(170286)].Value : null;
            string numRegIdTribName = StringPool.GetString(170286);
            string residenciaFiscal = propietario.Attributes[StringPool.GetString(170333)] != null ? propietario.Attributes[StringPool.GetString(170333)].Value : null;

            // The identity checks run before the child-element lookup, so they run even when there
            // is no address element.
            CheckResidenciaFiscal(rfc, rfcName, numRegIdTrib, numRegIdTribName, residenciaFiscal, StringPool.GetString(170333), StringPool.GetString(170388), StringPool.GetString(170399));
            CheckNumRegIdTribPattern(residenciaFiscal, numRegIdTrib, StringPool.GetString(170875), StringPool.GetString(170886));
            CheckRfcOrNumRegIdTrib(rfc, rfcName, numRegIdTrib, numRegIdTribName, residenciaFiscal, StringPool.GetString(170333), StringPool.GetString(171314), StringPool.GetString(171325));
            // XmlNode's string indexer returns the first child element with this name, or null if
            // there is none.
            XmlElement domicilio = propietario[StringPool.GetString(130186)];
            // A missing address element is not reported here: every address check is simply
            // skipped.
            if (domicilio == null) { return; }
            // pais and codigoPostal are read without a null test, so an address element lacking
            // either one throws NullReferenceException before any address check runs.
            string pais = domicilio.Attributes[StringPool.GetString(66979)].Value;
            string codigoPostal = domicilio.Attributes[StringPool.GetString(82002)].Value;
            string colonia = domicilio.Attributes[StringPool.GetString(81966)] != null ? domicilio.Attributes[StringPool.GetString(81966)].Value : null;

            CheckColonia(pais, codigoPostal, colonia, StringPool.GetString(171701), StringPool.GetString(171712));
            // estado is read only after CheckColonia, so CheckColonia has already run by the time
            // a missing estado throws.
            string estado = domicilio.Attributes[StringPool.GetString(66647)].Value;
            string localidad = domicilio.Attributes[StringPool.GetString(66805)] != null ? domicilio.Attributes[StringPool.GetString(66805)].Value : null;

            CheckLocalidad(pais, estado, localidad, StringPool.GetString(172110), StringPool.GetString(172121), StringPool.GetString(172323), StringPool.GetString(172334));
            string municipio = domicilio.Attributes[StringPool.GetString(66947)] != null ? domicilio.Attributes[StringPool.GetString(66947)].Value : null;

            CheckMunicipio(pais, estado, municipio, StringPool.GetString(172816), StringPool.GetString(172827));
            CheckEstado(pais, domicilio.Attributes[StringPool.GetString(66647)].Value, StringPool.GetString(173307), StringPool.GetString(173318));
            CheckPais(pais, StringPool.GetString(173574), StringPool.GetString(173585));
            // This runs last and takes the combined address values; municipio and localidad may be
            // null here.
            CheckCodigoPostal(pais, codigoPostal, estado, municipio, localidad, StringPool.GetString(173721), StringPool.GetString(173732));
        }
        /// <summary>
        /// Follows ValidatePropietario step by step. Only the ids for this node's identity
        /// attributes and the strings passed to each check differ.
        /// </summary>
        private void ValidateArrendatario(XmlNode arrendatario)
        {
            string rfc = arrendatario.Attributes[StringPool.GetString(164439)] != null ? arrendatario.Attributes[StringPool.GetString(164439)].Value : null;
            string rfcName = StringPool.GetString(164439);
            string numRegIdTrib = arrendatario.Attributes[StringPool.GetString(174682)] != null ? arrendatario.Attributes[StringPool.GetString(174682)].Value : null;
            string numRegIdTribName = StringPool.GetString(174682);
            string residenciaFiscal = arrendatario.Attributes[StringPool.GetString(174731)] != null ? arrendatario.Attributes[StringPool.GetString(174731)].Value : null;

            CheckResidenciaFiscal(rfc, rfcName, numRegIdTrib, numRegIdTribName, residenciaFiscal, StringPool.GetString(174731), StringPool.GetString(174788), StringPool.GetString(174799));
            CheckNumRegIdTribPattern(residenciaFiscal, numRegIdTrib, StringPool.GetString(175287), StringPool.GetString(175298));
            CheckRfcOrNumRegIdTrib(rfc, rfcName, numRegIdTrib, numRegIdTribName, residenciaFiscal, StringPool.GetString(174731), StringPool.GetString(175734), StringPool.GetString(175745));
            // Uses the same child-element id and address-attribute ids as ValidatePropietario, so
            // both node kinds share one address layout.
            XmlElement domicilio = arrendatario[StringPool.GetString(130186)];
            if (domicilio == null) { return; }
            string pais = domicilio.Attributes[StringPool.GetString(66979)].Value;
            string codigoPostal = domicilio.Attributes[StringPool.GetString(82002)].Value;
            string colonia = domicilio.Attributes[StringPool.GetString(81966)] != null ? domicilio.Attributes[StringPool.GetString(81966)].Value : null;

            CheckColonia(pais, codigoPostal, colonia, StringPool.GetString(176129), StringPool.GetString(176140));
            string estado = domicilio.Attributes[StringPool.GetString(66647)].Value;
            string localidad = domicilio.Attributes[StringPool.GetString(66805)] != null ? domicilio.Attributes[StringPool.GetString(66805)].Value : null;

            CheckLocalidad(pais, estado, localidad, StringPool.GetString(176540), StringPool.GetString(176551), StringPool.GetString(176755), StringPool.GetString(176766));
            string municipio = domicilio.Attributes[StringPool.GetString(66947)] != null ? domicilio.Attributes[StringPool.GetString(66947)].Value : null;

            CheckMunicipio(pais, estado, municipio, StringPool.GetString(177250), StringPool.GetString(177261));
            CheckEstado(pais, domicilio.Attributes[StringPool.GetString(66647)].Value, StringPool.GetString(177743), StringPool.GetString(177754));
            CheckPais(pais, StringPool.GetString(178012), StringPool.GetString(178023));
            CheckCodigoPostal(pais, codigoPostal, estado, municipio, localidad, StringPool.GetString(178161), StringPool.GetString(178172));
        }
    }
}
