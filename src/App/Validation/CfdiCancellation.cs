/*
 * Cancels CFDI documents by UUID through a remote SOAP client and turns the returned
 * acknowledgement XML into a ReturnCancelacion result. CancelCfdi first checks the certificate and
 * key files, validates them with OpenSSL and builds a PFX file next to the certificate. It then
 * points the client at the production or development address and sends the PFX bytes with the
 * credentials. ParseAcuse reads the response into an Acuse with either an overall status or
 * per-UUID details. GetStatusMessage attaches a message to each status code. The constructor sets
 * the thread culture that ParseAcuse's DateTime.Parse relies on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace App.Validation
{
    public sealed class CfdiCancellation
    {
        /// <summary>
        /// Sets the culture of the constructing thread only, so date parsing in ParseAcuse follows
        /// it when the call runs on that same thread.
        /// </summary>
        public CfdiCancellation()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(StringPool.GetString(16), false);
        }
        /// <summary>
        /// Failures in the file, certificate and PFX checks throw to the caller, while failures
        /// after the client is set up come back as a result with IsCancelado false and the reason
        /// appended to message.
        /// </summary>
        public MiteRia.Returns.ReturnCancelacion CancelCfdi(ref string message, string[] uuids, string user, string password, string rfc, string certificateFile, string keyFile, string keyPassword, ServiceEndpoints.EndpointTarget target)
        {
            // OpenSSL is expected in the assembly's own directory and is used by both certificate
            // validation and PFX creation.
            string opensslPath = Path.Combine(XmlSignatureHelper.GetAssemblyDirectory(), StringPool.GetString(27));
            string pfxPath = null;
            if (!FileHelper.FileExistsWithExtension(certificateFile, StringPool.GetString(74)) || !FileHelper.FileExistsWithExtension(keyFile, StringPool.GetString(81)))
            {
                throw new Exception(StringPool.GetString(88));
            }
            if (!CertificateHelper.ValidateCertificate(certificateFile, keyFile, keyPassword, rfc, DateTime.Now, opensslPath, ref message))
            {
                throw new Exception(StringPool.GetString(232) + message);
            }
            if (!CertificateHelper.CreatePfx(certificateFile, keyFile, ref keyPassword, certificateFile.Substring(0, certificateFile.Length - 3) + StringPool.GetString(281), ref message, opensslPath))
            {
                throw new Exception(StringPool.GetString(288) + message);
            }
            pfxPath = certificateFile.Substring(0, certificateFile.Length - 3) + StringPool.GetString(281);
            MiteRia.srvBraladorTimbrador.BRALADORClient client = new MiteRia.srvBraladorTimbrador.BRALADORClient();
            System.ServiceModel.BasicHttpBinding productionBinding;
            System.ServiceModel.BasicHttpBinding developmentBinding;
            // A target other than these two cases leaves the client's default endpoint unchanged.
            switch (target)
            {
                case ServiceEndpoints.EndpointTarget.Production:
                    // An address with the pooled prefix gets a new BasicHttpBinding with Transport
                    // security; otherwise only the address is replaced and the binding the client
                    // was built with stays.
                    if (StringPool.GetString(341).StartsWith(StringPool.GetString(434)))
                    {
                        productionBinding = new System.ServiceModel.BasicHttpBinding();
                        productionBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(341));
                        client.Endpoint.Binding = productionBinding;
                    }
                    else
                    {
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(341));
                    }
                    break;
                case ServiceEndpoints.EndpointTarget.Development:
                    if (StringPool.GetString(445).StartsWith(StringPool.GetString(434)))
                    {
                        developmentBinding = new System.ServiceModel.BasicHttpBinding();
                        developmentBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(445));
                        client.Endpoint.Binding = developmentBinding;
                    }
                    else
                    {
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(445));
                    }
                    break;
            }
            string response = "";
            MiteRia.Cancelacion.Acuse acuse = new MiteRia.Cancelacion.Acuse();
            MiteRia.Returns.ReturnCancelacion result = new MiteRia.Returns.ReturnCancelacion();
            try
            {
                // The PFX is checked again here so a missing file becomes an error result rather
                // than an exception to the caller.
                if (File.Exists(pfxPath))
                {
                    response = client.cancelaCFDI(user, password, rfc, FileHelper.ReadBytes(pfxPath), keyPassword, uuids);
                    acuse = ParseAcuse(response, ref message);
                    // Finds the first detail whose status is neither of the two accepted codes;
                    // when the acknowledgement carries an overall status its detail list is empty,
                    // so this is null.
                    MiteRia.Cancelacion.AcuseDetalle failed = acuse.AcuseDetalle.Find(detail => detail.Status != StringPool.GetString(650) && detail.Status != StringPool.GetString(657));
                    result.AcuseBE = acuse;
                    // Cancelled only when the overall status is the empty string and no detail
                    // failed. Example: details with an accepted code and a code X give failed as
                    // the second detail, IsCancelado false, CodigoError X and its message as
                    // ErrorDetalle.
                    result.IsCancelado = acuse.Status == "" && failed == null;
                    result.CodigoError = result.IsCancelado ? "" : failed == null ? acuse.Status : failed.Status;
                    result.ErrorDetalle = result.IsCancelado ? "" : failed == null ? acuse.Mensaje : failed.Mensaje;
                }
                else
                {
                    throw new Exception(StringPool.GetString(538));
                }
                return result;
            }
            catch (System.ServiceModel.FaultException<MiteRia.srvBraladorTimbrador.BraladorException> fault)
            {
                result.CodigoError = fault.Detail.codigo;
                result.ErrorDetalle = fault.Detail.error + StringPool.GetString(629) + fault.Detail.message;
                result.IsCancelado = false;
                message = message + result.ErrorDetalle;
                return result;
            }
            catch (Exception ex)
            {
                result.IsCancelado = false;
                result.CodigoError = StringPool.GetString(636);
                result.ErrorDetalle = ex.Message;
                message = message + StringPool.GetString(645) + ex.Message;
                return result;
            }
            finally
            {
                client = null;
                response = null;
                acuse = null;
            }
        }
        /// <summary>
        /// Maps each of fourteen pooled status codes to a pooled message by exact, case-sensitive
        /// comparison; any other code, or null, yields the empty string.
        /// </summary>
        private static string GetStatusMessage(string code)
        {
            string statusMessage = "";
            if (code == StringPool.GetString(650))
            {
                statusMessage = StringPool.GetString(748);
            }
            else if (code == StringPool.GetString(657))
            {
                statusMessage = StringPool.GetString(767);
            }
            else if (code == StringPool.GetString(664))
            {
                statusMessage = StringPool.GetString(810);
            }
            else if (code == StringPool.GetString(671))
            {
                statusMessage = StringPool.GetString(867);
            }
            else if (code == StringPool.GetString(678))
            {
                statusMessage = StringPool.GetString(936);
            }
            else if (code == StringPool.GetString(685))
            {
                statusMessage = StringPool.GetString(965);
            }
            else if (code == StringPool.GetString(692))
            {
                statusMessage = StringPool.GetString(1010);
            }
            else if (code == StringPool.GetString(699))
            {
                statusMessage = StringPool.GetString(1041);
            }
            else if (code == StringPool.GetString(706))
            {
                statusMessage = StringPool.GetString(1098);
            }
            else if (code == StringPool.GetString(713))
            {
                statusMessage = StringPool.GetString(1175);
            }
            else if (code == StringPool.GetString(720))
            {
                statusMessage = StringPool.GetString(1234);
            }
            else if (code == StringPool.GetString(727))
            {
                statusMessage = StringPool.GetString(1372);
            }
            else if (code == StringPool.GetString(734))
            {
                statusMessage = StringPool.GetString(1443);
            }
            else if (code == StringPool.GetString(741))
            {
                statusMessage = StringPool.GetString(1510);
            }
            return statusMessage;
        }
        /// <summary>
        /// Expects exactly one acknowledgement element; a missing attribute, child element or
        /// signature element makes a member access fail, which the catch turns into an exception.
        /// </summary>
        private MiteRia.Cancelacion.Acuse ParseAcuse(string acuseXml, ref string message)
        {
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            System.Xml.XmlNodeList acuseNodes, signatureNodes;
            List<MiteRia.Cancelacion.AcuseDetalle> details = new List<MiteRia.Cancelacion.AcuseDetalle>();
            MiteRia.Cancelacion.AcuseDetalle detail;
            MiteRia.Cancelacion.Acuse acuse = new MiteRia.Cancelacion.Acuse();
            DateTime date;
            string rfc = "";
            try
            {
                document.LoadXml(acuseXml);
                acuseNodes = document.GetElementsByTagName(StringPool.GetString(1579));
                signatureNodes = document.GetElementsByTagName(StringPool.GetString(1590));
                if (acuseNodes.Count == 1)
                {
                    // DateTime.Parse uses the current thread culture, so the constructor's culture
                    // choice decides how this attribute is read.
                    date = DateTime.Parse(acuseNodes[0].Attributes.GetNamedItem(StringPool.GetString(1619)).Value);
                    rfc = acuseNodes[0].Attributes.GetNamedItem(StringPool.GetString(1630)).Value;
                    // The presence of this status attribute selects the overall-status form, where
                    // Status and its message are set and the detail list is left empty.
                    if (acuseNodes[0].Attributes.GetNamedItem(StringPool.GetString(1649)) != null)
                    {
                        acuse.Fecha = date;
                        acuse.Rfc = rfc;
                        acuse.AcuseXml = acuseXml;
                        acuse.Status = acuseNodes[0].Attributes.GetNamedItem(StringPool.GetString(1649)).Value;
                        acuse.AcuseDetalle = new List<MiteRia.Cancelacion.AcuseDetalle>();
                        acuse.Sello = signatureNodes[0].InnerText;
                        acuse.Mensaje = GetStatusMessage(acuse.Status);
                    }
                    else
                    {
                        // Without the overall status, every matching detail element adds a UUID
                        // with its status and message, and Status and Mensaje stay unset in this
                        // method.
                        acuseNodes = document.GetElementsByTagName(StringPool.GetString(1670));
                        foreach (System.Xml.XmlNode node in acuseNodes)
                        {
                            detail = new MiteRia.Cancelacion.AcuseDetalle();
                            detail.UUID = node[StringPool.GetString(1683)].InnerText;
                            detail.Status = node[StringPool.GetString(1692)].InnerText;
                            detail.Mensaje = GetStatusMessage(detail.Status);
                            details.Add(detail);
                        }
                        acuse.AcuseXml = acuseXml;
                        acuse.AcuseDetalle = details;
                        acuse.Rfc = rfc;
                        acuse.Fecha = date;
                        acuse.Sello = signatureNodes[0].InnerText;
                    }
                }
                else
                {
                    throw new Exception(StringPool.GetString(1715));
                }
                return acuse;
            }
            catch (Exception ex)
            {
                // Rethrown as a plain Exception with only the message, so CancelCfdi handles it in
                // its general catch, not the fault catch.
                throw new Exception(ex.Message);
            }
            finally
            {
                document = null;
                acuseNodes = null;
                details = null;
                detail = null;
                rfc = null;
            }
        }
    }
}
