/*
 * Checks a receiver address element against catalogs and appends any failures to the shared report
 * string. ValidateReceptorDomicilio32 reads the address attributes, the document root's type
 * attribute and an optional attribute of a node selected from the root with namespaceManager. It
 * then picks one of three paths: reject a pooled country value, run the domestic catalog checks,
 * or hand off to ValidateReceptorDomicilioExtranjero for the foreign checks. Failures never throw
 * or stop the run; each one adds a FormatMessage result to report.
 */
namespace App.Validation
{
    using System.Xml;

    sealed partial class DocumentValidator2
    {
        private void ValidateReceptorDomicilio32(XmlElement domicilio)
        {
            XmlNode comercioExterior = null;
            // The country attribute is read without a HasAttribute check, so it must be present or
            // the access throws; the root type attribute at the next line must be present for the
            // same reason.
            string pais = domicilio.Attributes[StringPool.GetString(316431)].Value;
            string estado;
            string municipio;
            string localidad;
            string colonia;
            string codigoPostal;
            string tipoDeComprobante = xmlDocument.DocumentElement.Attributes[StringPool.GetString(291652)].Value;
            string motivoTraslado = null;
            // Optional attributes become null when absent, so the checks below can test them with
            // string.IsNullOrEmpty.
            estado = domicilio.HasAttribute(StringPool.GetString(316440)) ? domicilio.Attributes[StringPool.GetString(316440)].Value : null;
            municipio = domicilio.HasAttribute(StringPool.GetString(316453)) ? domicilio.Attributes[StringPool.GetString(316453)].Value : null;
            localidad = domicilio.HasAttribute(StringPool.GetString(316472)) ? domicilio.Attributes[StringPool.GetString(316472)].Value : null;
            colonia = domicilio.HasAttribute(StringPool.GetString(66615)) ? domicilio.Attributes[StringPool.GetString(66615)].Value : null;
            codigoPostal = domicilio.HasAttribute(StringPool.GetString(66563)) ? domicilio.Attributes[StringPool.GetString(66563)].Value : null;
            comercioExterior = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(14390), namespaceManager);
            if (comercioExterior != null && comercioExterior.Attributes[StringPool.GetString(81181)] != null)
            {
                motivoTraslado = comercioExterior.Attributes[StringPool.GetString(81181)].Value;
            }

            if (tipoDeComprobante != StringPool.GetString(291726) || motivoTraslado != StringPool.GetString(50935))
            {
                if (pais == StringPool.GetString(130227))
                {
                    report += FormatMessage(StringPool.GetString(320304), string.Format(
                            StringPool.GetString(320317), pais, tipoDeComprobante,
                            string.IsNullOrEmpty(motivoTraslado) ? StringPool.GetString(257497) : motivoTraslado));
                    return;
                }

                ValidateReceptorDomicilioExtranjero(pais, motivoTraslado, tipoDeComprobante, estado, codigoPostal);
                return;
            }

            if (pais != StringPool.GetString(130227))
            {
                ValidateReceptorDomicilioExtranjero(pais, motivoTraslado, tipoDeComprobante, estado, codigoPostal);
                return;
            }

            // The domestic checks are independent and do not return early, so one address can add
            // several messages. An empty value is shown in a message as a pooled substitute text.
            if (string.IsNullOrEmpty(estado) || !catalogs.ExistsEstadoMexico(estado))
            {
                report += FormatMessage(StringPool.GetString(316491), string.Format(
                        StringPool.GetString(316504),
                        string.IsNullOrEmpty(estado) ? StringPool.GetString(257497) : estado));
            }

            // The municipio lookup needs both municipio and estado, so a missing estado also fails
            // this check.
            if (string.IsNullOrEmpty(municipio) || string.IsNullOrEmpty(estado) || !catalogs.ExistsMunicipio(municipio, estado))
            {
                report += FormatMessage(StringPool.GetString(317052), string.Format(
                        StringPool.GetString(317065),
                        string.IsNullOrEmpty(municipio) ? StringPool.GetString(257497) : municipio,
                        string.IsNullOrEmpty(estado) ? StringPool.GetString(257497) : estado));
            }

            // Localidad is optional: it is checked only when present, and then it needs a
            // non-empty estado.
            if (!string.IsNullOrEmpty(localidad) && (string.IsNullOrEmpty(estado) || !catalogs.ExistsLocalidad(localidad, estado)))
            {
                report += FormatMessage(StringPool.GetString(317741), string.Format(
                        StringPool.GetString(317754),
                        string.IsNullOrEmpty(localidad) ? StringPool.GetString(257497) : localidad,
                        string.IsNullOrEmpty(estado) ? StringPool.GetString(257497) : estado));
            }

            if (string.IsNullOrEmpty(colonia) || string.IsNullOrEmpty(codigoPostal) || !catalogs.ExistsColonia(colonia, codigoPostal))
            {
                report += FormatMessage(StringPool.GetString(318432), string.Format(
                        StringPool.GetString(318445),
                        string.IsNullOrEmpty(colonia) ? StringPool.GetString(257497) : colonia,
                        string.IsNullOrEmpty(codigoPostal) ? StringPool.GetString(257497) : codigoPostal));
            }

            // Localidad may be null here and is passed to ExistsCodigoPostal as is.
            if (string.IsNullOrEmpty(codigoPostal) || string.IsNullOrEmpty(estado) || string.IsNullOrEmpty(municipio)
                    || !catalogs.ExistsCodigoPostal(codigoPostal, estado, municipio, localidad))
            {
                // The four values fill the pooled format string positionally, in the order postal
                // code, estado, municipio, localidad.
                object[] values = new object[4];
                values[0] = string.IsNullOrEmpty(codigoPostal) ? StringPool.GetString(257497) : codigoPostal;
                values[1] = string.IsNullOrEmpty(estado) ? StringPool.GetString(257497) : estado;
                values[2] = string.IsNullOrEmpty(municipio) ? StringPool.GetString(257497) : municipio;
                values[3] = string.IsNullOrEmpty(localidad) ? StringPool.GetString(257497) : localidad;
                report += FormatMessage(StringPool.GetString(319121), string.Format(
                        StringPool.GetString(319134), values));
            }
        }
        /// <summary>
        /// Runs the foreign-address checks: country by catalog kind, estado against that country,
        /// then postal code presence and format. Each failure appends to report.
        /// </summary>
        private void ValidateReceptorDomicilioExtranjero(string pais, string motivoTraslado, string tipoDeComprobante, string estado, string codigoPostal)
        {
            if (!catalogs.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, pais))
            {
                report += FormatMessage(StringPool.GetString(320304),
                        string.Format(
                        StringPool.GetString(320317), pais, tipoDeComprobante,
                        string.IsNullOrEmpty(motivoTraslado) ? StringPool.GetString(257497) : motivoTraslado));
            }

            // estado is passed even when null or empty; ExistsEstadoDePais decides how to treat
            // that.
            if (!catalogs.ExistsEstadoDePais(estado, pais))
            {
                report +=
                        FormatMessage(
                        StringPool.GetString(320761), string.Format(
                        StringPool.GetString(320774), estado, pais));
            }

            // A missing postal code is reported and the method returns, so the format check below
            // only sees non-empty codes.
            if (string.IsNullOrEmpty(codigoPostal))
            {
                string motivoTrasladoText = string.IsNullOrEmpty(motivoTraslado) ? StringPool.GetString(257497) : motivoTraslado;
                report += FormatMessage(StringPool.GetString(321216),
                        string.Format(
                        StringPool.GetString(321229), tipoDeComprobante, motivoTrasladoText, pais));
                return;
            }

            // MatchesFormatoCodigoPostal fills expectedPattern through ref, and the message then
            // shows the country's expected format.
            string expectedPattern = "";
            if (!catalogs.MatchesFormatoCodigoPostal(codigoPostal, pais, ref expectedPattern))
            {
                report += FormatMessage(
                        StringPool.GetString(321661), string.Format(
                        StringPool.GetString(321674), codigoPostal, expectedPattern, pais));
            }
        }
    }
}
