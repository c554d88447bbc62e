using System.Xml;

namespace App.Validation
{
    internal sealed partial class XmlDocumentValidator
    {
        // Selects which code/message pair a shared check reports with: Off = Origen, On = Destino.
        private enum MessageLevel : int
        {
            Off = 0,
            On = 1,
        }

        // One report line: code, text and line break, same format as XmlRuleValidator.FormatLine.
        private static string FormatLine(string code, string text)
        {
            return string.Format(StringPool.GetString(236818), code, text, NewLine);
        }

        // Notificado (FiguraTransporte): the checks Propietario and Arrendatario get, on RFCNotificado,
        // NumRegIdTribNotificado, ResidenciaFiscalNotificado and its Domicilio.
        private void ValidateNotificado(XmlNode notificado)
        {
            // These names double as the {1}, {3} and {5} arguments of the messages.
            string rfcName = "RFCNotificado";
            string numRegIdTribName = "NumRegIdTribNotificado";
            string residenciaFiscalName = "ResidenciaFiscalNotificado";
            string rfc = notificado.Attributes[rfcName] != null ? notificado.Attributes[rfcName].Value : null;
            string numRegIdTrib = notificado.Attributes[numRegIdTribName] != null ? notificado.Attributes[numRegIdTribName].Value : null;
            string residenciaFiscal = notificado.Attributes[residenciaFiscalName] != null ? notificado.Attributes[residenciaFiscalName].Value : null;

            CheckResidenciaFiscal(rfc, rfcName, numRegIdTrib, numRegIdTribName, residenciaFiscal, residenciaFiscalName, "CP226",
                "El atributo {5} debe registrarse solo cuando exista el atributo {3}, con una clave del catálogo c_Pais distinta de MEX; valor registrado: '{4}'.");
            CheckNumRegIdTribPattern(residenciaFiscal, numRegIdTrib, "CP227",
                "El valor del atributo NumRegIdTribNotificado '{1}' no cumple con el patrón '{2}' publicado en el catálogo c_Pais para el país '{0}'.");
            CheckRfcOrNumRegIdTrib(rfc, rfcName, numRegIdTrib, numRegIdTribName, residenciaFiscal, residenciaFiscalName, "CP228",
                "Se debe registrar el atributo {1} o el atributo {3} del Notificado, pero no ambos; {1}: '{0}', {3}: '{2}'.");

            // Unlike Operador, every attribute read here is null-safe, so a missing Pais reaches
            // CheckPais and is reported instead of throwing.
            XmlNode domicilio = notificado[StringPool.GetString(130186)];
            if (domicilio == null) { return; }
            string pais = domicilio.Attributes[StringPool.GetString(66979)] != null ? domicilio.Attributes[StringPool.GetString(66979)].Value : null;
            string codigoPostal = domicilio.Attributes[StringPool.GetString(82002)] != null ? domicilio.Attributes[StringPool.GetString(82002)].Value : null;
            string colonia = domicilio.Attributes[StringPool.GetString(81966)] != null ? domicilio.Attributes[StringPool.GetString(81966)].Value : null;
            string estado = domicilio.Attributes[StringPool.GetString(66647)] != null ? domicilio.Attributes[StringPool.GetString(66647)].Value : null;
            string localidad = domicilio.Attributes[StringPool.GetString(66805)] != null ? domicilio.Attributes[StringPool.GetString(66805)].Value : null;
            string municipio = domicilio.Attributes[StringPool.GetString(66947)] != null ? domicilio.Attributes[StringPool.GetString(66947)].Value : null;

            CheckColonia(pais, codigoPostal, colonia, "CP229",
                "El valor del atributo Colonia del Domicilio del Notificado '{2}' no existe en el catálogo c_Colonia para el código postal '{1}'.");
            CheckLocalidad(pais, estado, localidad, "CP230",
                "El valor del atributo Localidad del Domicilio del Notificado '{2}' no existe en el catálogo c_Localidad.", "CP231",
                "El valor del atributo Localidad del Domicilio del Notificado '{2}' no corresponde al Estado '{1}' en el catálogo c_Localidad.");
            CheckMunicipio(pais, estado, municipio, "CP232",
                "El valor del atributo Municipio del Domicilio del Notificado '{2}' no existe en el catálogo c_Municipio para el Estado '{1}'.");
            CheckEstado(pais, estado, "CP233",
                "El valor del atributo Estado del Domicilio del Notificado '{1}' no es válido: debe registrarse y, si el país '{0}' tiene estados en el catálogo c_Estado, ser una de sus claves.");
            CheckPais(pais, "CP234",
                "El valor del atributo Pais del Domicilio del Notificado '{0}' no existe en el catálogo c_Pais.");
            CheckCodigoPostal(pais, codigoPostal, estado, municipio, localidad, "CP235",
                "El valor del atributo CodigoPostal del Domicilio del Notificado '{1}' no es válido: con Pais MEX debe existir en el catálogo c_CodigoPostal con Estado '{2}', Municipio '{3}' y Localidad '{4}'; con otro país debe cumplir el patrón '{5}' del país '{0}'.");
        }

        // ResidenciaFiscal of a figure: it is registered if and only if NumRegIdTrib is, and then it is
        // a c_Pais key other than MEX. Format arguments: {0} rfc, {1} rfcName, {2} numRegIdTrib,
        // {3} numRegIdTribName, {4} residenciaFiscal, {5} residenciaFiscalName.
        private void CheckResidenciaFiscal(string rfc, string rfcName, string numRegIdTrib, string numRegIdTribName, string residenciaFiscal, string residenciaFiscalName, string code, string message)
        {
            // For example, NumRegIdTrib "123" without ResidenciaFiscal reports. A ResidenciaFiscal
            // equal to the 130227 key reports even when NumRegIdTrib is set. null and "" count
            // alike.
            bool hasNumRegIdTrib = !string.IsNullOrEmpty(numRegIdTrib);
            bool hasResidenciaFiscal = !string.IsNullOrEmpty(residenciaFiscal);
            if (hasNumRegIdTrib != hasResidenciaFiscal
                || (hasResidenciaFiscal && (residenciaFiscal == StringPool.GetString(130227) || !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, residenciaFiscal))))
            {
                this.errors += FormatLine(code, string.Format(message, rfc, rfcName, numRegIdTrib, numRegIdTribName, residenciaFiscal, residenciaFiscalName));
            }
        }

        // RFC against NumRegIdTrib of a figure: exactly one of the two is registered (RFC for a resident,
        // NumRegIdTrib for a foreigner). Format arguments: as CheckResidenciaFiscal.
        private void CheckRfcOrNumRegIdTrib(string rfc, string rfcName, string numRegIdTrib, string numRegIdTribName, string residenciaFiscal, string residenciaFiscalName, string code, string message)
        {
            // Both empty and both present report; either one alone passes.
            if (string.IsNullOrEmpty(rfc) == string.IsNullOrEmpty(numRegIdTrib))
            {
                this.errors += FormatLine(code, string.Format(message, rfc, rfcName, numRegIdTrib, numRegIdTribName, residenciaFiscal, residenciaFiscalName));
            }
        }

        // NumRegIdTrib of a foreign figure: it matches the pattern of c_Pais (FormatoRegIdTrib) for its
        // ResidenciaFiscal. Format arguments: {0} residenciaFiscal, {1} numRegIdTrib, {2} pattern.
        private void CheckNumRegIdTribPattern(string residenciaFiscal, string numRegIdTrib, string code, string message)
        {
            // Nothing is matched without both values or for the 130227 key.
            if (string.IsNullOrEmpty(residenciaFiscal) || string.IsNullOrEmpty(numRegIdTrib) || residenciaFiscal == StringPool.GetString(130227))
            {
                return;
            }

            // The repository fills pattern through ref for {2}. If it sets nothing, the message
            // shows an empty pattern.
            string pattern = "";
            if (!repository.MatchesFormatoRegIdTrib(numRegIdTrib, residenciaFiscal, ref pattern))
            {
                this.errors += FormatLine(code, string.Format(message, residenciaFiscal, numRegIdTrib, pattern));
            }
        }

        // RFC of a figure (TransporteAereo): it is not registered together with ResidenciaFiscal.
        // Format arguments: {0} rfc, {1} rfcName, {2} residenciaFiscal.
        private void CheckRfcWithoutResidenciaFiscal(string rfc, string rfcName, string residenciaFiscal, string code, string message)
        {
            // Either value alone passes.
            if (!string.IsNullOrEmpty(rfc) && !string.IsNullOrEmpty(residenciaFiscal))
            {
                this.errors += FormatLine(code, string.Format(message, rfc, rfcName, residenciaFiscal));
            }
        }

        // Domicilio/Colonia: with Pais MEX a registered Colonia is a c_Colonia key of that CodigoPostal.
        // Format arguments: {0} pais, {1} codigoPostal, {2} colonia.
        private void CheckColonia(string pais, string codigoPostal, string colonia, string code, string message)
        {
            // Another country, or an empty colonia, is never reported.
            if (pais == StringPool.GetString(130227) && !string.IsNullOrEmpty(colonia) && !repository.ExistsColonia(colonia, codigoPostal))
            {
                this.errors += FormatLine(code, string.Format(message, pais, codigoPostal, colonia));
            }
        }

        // Domicilio/Localidad: with Pais MEX a registered Localidad is a c_Localidad key (first code) and
        // belongs to the Estado (second code, checked only when the first passes).
        // Format arguments of both messages: {0} pais, {1} estado, {2} localidad.
        private void CheckLocalidad(string pais, string estado, string localidad, string code, string message, string stateCode, string stateMessage)
        {
            if (pais != StringPool.GetString(130227) || string.IsNullOrEmpty(localidad))
            {
                return;
            }

            // The Kind06 check comes first, and only a known localidad is checked against the
            // estado, so each localidad gives at most one line.
            if (!repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind06, localidad))
            {
                this.errors += FormatLine(code, string.Format(message, pais, estado, localidad));
            }
            else if (!repository.ExistsLocalidad(localidad, estado))
            {
                this.errors += FormatLine(stateCode, string.Format(stateMessage, pais, estado, localidad));
            }
        }

        // Domicilio/Municipio: with Pais MEX a registered Municipio is a c_Municipio key of the Estado.
        // Format arguments: {0} pais, {1} estado, {2} municipio.
        private void CheckMunicipio(string pais, string estado, string municipio, string code, string message)
        {
            if (pais == StringPool.GetString(130227) && !string.IsNullOrEmpty(municipio) && !repository.ExistsMunicipio(municipio, estado))
            {
                this.errors += FormatLine(code, string.Format(message, pais, estado, municipio));
            }
        }

        // Domicilio/Estado: for a country with states in c_Estado (MEX, USA, CAN) it is one of them;
        // for any other country it is at least registered. Format arguments: {0} pais, {1} estado.
        private void CheckEstado(string pais, string estado, string code, string message)
        {
            bool invalid;
            // Only these three country keys are looked up by country.
            if (pais == StringPool.GetString(130227) || pais == StringPool.GetString(186198) || pais == StringPool.GetString(186205))
            {
                invalid = !repository.ExistsEstadoDePais(estado, pais);
            }
            else
            {
                // Any non-empty text passes for other countries.
                invalid = string.IsNullOrEmpty(estado);
            }

            if (invalid)
            {
                this.errors += FormatLine(code, string.Format(message, pais, estado));
            }
        }

        // Domicilio/Pais: it is a c_Pais key. Format arguments: {0} pais.
        private void CheckPais(string pais, string code, string message)
        {
            // An empty pais is reported without querying the catalog.
            if (string.IsNullOrEmpty(pais) || !repository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, pais))
            {
                this.errors += FormatLine(code, string.Format(message, pais));
            }
        }

        // Domicilio/CodigoPostal: with Pais MEX it is a c_CodigoPostal key of the Estado, and of the
        // Municipio and Localidad when registered; with another country it matches the c_Pais
        // FormatoCodigoPostal pattern. Localidad is only passed with a Municipio.
        // Format arguments: {0} pais, {1} codigoPostal, {2} estado, {3} municipio, {4} localidad, {5} pattern.
        private void CheckCodigoPostal(string pais, string codigoPostal, string estado, string municipio, string localidad, string code, string message)
        {
            string pattern = "";
            bool valid;
            if (pais == StringPool.GetString(130227))
            {
                // Localidad is dropped when Municipio is empty, so a Localidad alone never narrows
                // the lookup. An empty code fails without a query.
                valid = !string.IsNullOrEmpty(codigoPostal)
                    && repository.ExistsCodigoPostal(codigoPostal, estado, municipio, string.IsNullOrEmpty(municipio) ? null : localidad);
            }
            else
            {
                // pattern comes back through ref for {5}. With an empty code the repository is not
                // called, and {5} stays empty.
                valid = !string.IsNullOrEmpty(codigoPostal) && repository.MatchesFormatoCodigoPostal(codigoPostal, pais, ref pattern);
            }

            if (!valid)
            {
                this.errors += FormatLine(code, string.Format(message, pais, codigoPostal, estado, municipio, localidad, pattern));
            }
        }
    }
}
