/*
 * Wraps a remote cancellation web service (CancelacionClient) and SAT's QR status-query service to
 * work with CFDI documents. Its operations are status queries, related-document lookups,
 * cancellations (either direct or filtered first by a status query), pending-request listings, and
 * acceptance or rejection of folios. Every signing operation follows the same order: validate the
 * inputs, check that the pfx and pem files exist, validate the certificate against the acting RFC,
 * have CertificateHelper write a pem beside the pfx, then send that file's bytes with the request.
 * Each public call builds a fresh client whose address comes from Settings according to
 * EndpointTarget. The private Parse methods rewrite the XML reply so the serializer classes accept
 * it, then copy its fields into a Return object. Input and certificate problems throw, while
 * failures during the service call come back as results with Procesado false.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Json;
using System.Security.Authentication;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Configuration;
using System.Xml.Schema;
using MiteRia.Returns;
using MiteRia.srvSatConsultaQR;
using MiteRia.Cancelacion;
using MiteRia.Cancelacion.Cancelacion2018;
using System.Globalization;
using System.Net.Security;
using MiteRia.Properties;

namespace App.Validation
{
    /// <summary>
    /// Holds no per-instance state. The only shared state is the static certificate callback, plus
    /// the process-wide ServicePointManager settings and the thread culture changed by the
    /// constructor and by the Development status query.
    /// </summary>
    public sealed class SatCancellationService
    {
        private const SslProtocols SslProtocolToUse = SslProtocols.Tls12;
        private const SecurityProtocolType SecurityProtocolToUse = SecurityProtocolType.Tls12;
        /// <summary>
        /// Static, so a single callback instance is shared by every SatCancellationService. It is
        /// created lazily on the first Development status query and then reused on later calls.
        /// </summary>
        private static RemoteCertificateValidationCallback serverCertificateValidationCallback;

        /// <summary>
        /// Fixes formatting rules for the constructing thread only. Later decimal-to-string
        /// conversions on that thread, such as total.ToString() and the {3:f6} query format, then
        /// use "." as the decimal separator, for example 1500.5m becomes "1500.500000" with f6.
        /// </summary>
        public SatCancellationService()
        {
            // Se establece FormatoRegional
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US", false);
            // Writes the current protocol flags to the console so they can be compared with the
            // value printed after the change.
            Console.WriteLine("Valor antes de habilitar protocolo TLS12" + System.Net.ServicePointManager.SecurityProtocol);
            // Uses a bitwise OR, so protocols already enabled stay enabled and Tls and Tls12 are
            // added. The setting is process-wide and affects every later HTTP connection, not only
            // this service.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls | SecurityProtocolType.Tls12;
            Console.WriteLine("Valor antes de habilitar protocolo TLS12" + System.Net.ServicePointManager.SecurityProtocol);
        }



        /// <summary>
        /// Serializa un objecto en tipo xml
        /// </summary>
        /// <returns>XmlDocument</returns>
        private XmlDocument SerializeToXml<T>(T value)
        {
            // XmlSerializer writes straight into the DOM through the navigator's AppendChild
            // writer, so no intermediate string is built.
            var document = new XmlDocument();
            var navigator = document.CreateNavigator();

            // The writer must be disposed before the document is returned, because disposing it is
            // what commits the written nodes into the document.
            using (XmlWriter writer = navigator.AppendChild())
            {
                var serializer = new XmlSerializer(typeof(T));
                serializer.Serialize(writer, value);
            }

            return document;
        }

        /// <summary>
        /// The root element of the input must match the XML mapping of T, or XmlSerializer throws
        /// InvalidOperationException. That is why the parse methods rename or wrap elements before
        /// calling this.
        /// </summary>
        private T DeserializeXml<T>(string xml) where T : class
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Sends a status query through the cancellation service rather than directly to SAT. It
        /// returns either the raw reply string or a formatted text built from a service fault, so
        /// callers cannot tell success from a fault by type alone.
        /// </summary>
        private string QuerySatStatusThroughService(string uuid, string rfcEmisor, string rfcReceptor, decimal total,
            string sello, ServiceEndpoints.EndpointTarget target, string user, string password)
        {
            var client = new MiteRia.srvBraladorCancelacion2018.CancelacionClient();
            // Each target reads its own Settings address. A target outside the three cases leaves
            // the address and binding the client got from its configuration.
            switch (target)
            {
                case ServiceEndpoints.EndpointTarget.Production:
                    // The "https" test is case-sensitive on the raw setting string. Only a match
                    // swaps in a BasicHttpBinding with Transport security; otherwise only the
                    // address changes and the configured binding stays.
                    if (Settings.Default.GvalCanxUriDesarrollo.StartsWith("https"))
                    {
                        var productionBinding = new System.ServiceModel.BasicHttpBinding();
                        productionBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriDesarrollo);
                        client.Endpoint.Binding = productionBinding;
                    }
                    else
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriDesarrollo);
                    break;
                case ServiceEndpoints.EndpointTarget.Development:
                    if (Settings.Default.GvalCanxUriProduccionV3_3.StartsWith("https"))
                    {
                        var developmentBinding = new System.ServiceModel.BasicHttpBinding();
                        developmentBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_3);
                        client.Endpoint.Binding = developmentBinding;
                    }
                    else
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_3);
                    break;
                case ServiceEndpoints.EndpointTarget.Local:
                    if (Settings.Default.GvalCanxUriProduccionV3_2.StartsWith("https"))
                    {
                        var localBinding = new System.ServiceModel.BasicHttpBinding();
                        localBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_2);
                        client.Endpoint.Binding = localBinding;
                    }
                    else
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_2);
                    break;
            }

            string response = "";
            String result;
            try
            {
                // total.ToString() follows the thread culture and keeps the decimal's scale, so
                // 1234.50m is sent as "1234.50" and 1234.5m as "1234.5".
                response = client.consultaSATCFDI(user, password, uuid, rfcEmisor, rfcReceptor, total.ToString(), sello);
                result = response;
            }
            catch (System.ServiceModel.FaultException<MiteRia.srvBraladorCancelacion2018.braladorServiceFault> fault)
            {
                // A fault of the service's own type is turned into text and returned as the result
                // instead of being thrown.
                result = string.Format("Error al realizar la conexión o consulta del servicio: Error:{0} | Cod:{1} | Detalle:{2}", fault.Detail.codigo, fault.Detail.error, fault.Detail.detalle);
            }
            catch (System.Exception)
            {
                // Any other exception is rethrown with its original stack, so network and binding
                // failures reach the caller.
                throw;
            }
            return result;
        }
        /// <summary>
        /// Realiza la consulta de estatus del Uuid a consultar
        /// </summary>
        /// <param name="total">Total del Comprobante</param>
        /// <param name="selloLast8">Los últimos 8 caracteres del sello digital que se encuentra en el Comprobante Fiscal que se pretende cancelar. Estos caracteres deberán expresarse en minúsculas. </param>
        public ReturnQrAcuse QueryCfdiStatus(string uuid, string rfcEmisor, string rfcReceptor, decimal total, string selloLast8,
            ServiceEndpoints.EndpointTarget target)
        {
            ConsultaCFDIServiceClient client = new ConsultaCFDIServiceClient();

            // Production always uses Transport security with the configured QR address. Local only
            // replaces the address. Development installs the process-wide certificate callback and
            // uses a fixed SAT address. Any other target keeps the client's configured endpoint.
            switch (target)
            {
                case ServiceEndpoints.EndpointTarget.Production:
                    BasicHttpBinding configuredBinding = new BasicHttpBinding();
                    configuredBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                    client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriSatConsultaQr);
                    client.Endpoint.Binding = configuredBinding;
                    break;
                case ServiceEndpoints.EndpointTarget.Local:
                    client.Endpoint.Address = new EndpointAddress(Settings.Default.UrlConsultaSatLocal);
                    break;
                case ServiceEndpoints.EndpointTarget.Development:
                    // Created only once. Later calls reuse the same delegate instance.
                    if (serverCertificateValidationCallback == null)
                        serverCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);

                    // ServicePointManager.ServerCertificateValidationCallback is process-wide and
                    // stays set after this method returns, so it also governs HTTPS connections
                    // made later by other code.
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = serverCertificateValidationCallback;

                    BasicHttpBinding satBinding = new BasicHttpBinding();
                    satBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                    client.Endpoint.Address = new EndpointAddress("https://consultaqr.facturaelectronica.sat.gob.mx/ConsultaCFDIService.svc");
                    client.Endpoint.Binding = satBinding;
                    break;
            }

            MiteRia.srvSatConsultaQR.Acuse acuse = new MiteRia.srvSatConsultaQR.Acuse();
            ReturnQrAcuse result = new ReturnQrAcuse();
            try
            {
                //Reemplazando caractersres & por la cadena constante en el sitio de consulta QR del SAT  "&amp;".
                rfcReceptor = rfcReceptor.Replace("&", "&amp;");
                rfcEmisor = rfcEmisor.Replace("&", "&amp;");

                // The query carries id, re, rr, tt and fe. tt uses six decimals, so a total of
                // 100m becomes "100.000000". fe is sent exactly as passed, so the caller must
                // already supply the lowercase last eight characters of the seal.
                acuse = client.Consulta(string.Format("?id={0}&re={1}&rr={2}&tt={3:f6}&fe={4}", uuid, rfcEmisor, rfcReceptor, total, selloLast8));

                // Procesado is true whenever the service answered, even if the document turns out
                // not to be current. Callers must read Estado and EsCancelable to decide further.
                result.Procesado = true;
                result.CodigoEstatus = acuse.CodigoEstatus;
                result.EsCancelable = acuse.EsCancelable;
                result.Estado = acuse.Estado;
                result.EstatusCancelacion = acuse.EstatusCancelacion;

                #region Serializando AcuseXML

                // The SAT acuse object is serialized back to XML so callers receive the raw
                // acknowledgment along with the copied fields.
                XmlDocument acuseDocument = new XmlDocument();
                acuseDocument = SerializeToXml(acuse);

                // AcuseXml is set only when serialization produced content. Otherwise it keeps its
                // default value.
                if (acuseDocument != null && acuseDocument.InnerXml.Length > 0)
                {
                    result.AcuseXml = acuseDocument.InnerXml;
                }
                #endregion

                return result;
            }
            catch (System.ServiceModel.FaultException<MiteRia.srvBraladorCancelacion2018.braladorServiceFault> fault)
            {
                // Maps a fault of the cancellation service's type into the result instead of
                // throwing.
                result.Procesado = false;
                result.CodigoError = fault.Detail.codigo;
                result.ErrorDetalle = fault.Detail.error + " " + fault.Detail.detalle;

                return result;
            }
            catch (System.Exception ex)
            {
                // Any other failure, such as a timeout, a TLS rejection by the callback or a null
                // RFC, is reported as code "Exception" with its message, and no exception reaches
                // the caller.
                result.CodigoError = "Exception";
                result.ErrorDetalle = ex.Message;
                result.Procesado = false;
                return result;
            }
        }

        /// <summary>
        /// Asks the cancellation service which documents are related to a UUID, signed with the
        /// requester's certificate. Argument problems throw, while problems during the service call
        /// come back inside the result.
        /// </summary>
        public ReturnDocumentosRelacionados GetRelatedDocuments(string user, string password, tipoConsultaRelacionados queryType, string rfcEmisor, string rfcReceptor, string pfxPath, string pemPath, string certificatePassword,
                                             string uuid, ref string log, ServiceEndpoints.EndpointTarget target)//Documentos Relacionados
        {
            string requesterRfc = "";

            #region validaciones
            // Checked before any file, certificate or network work, so bad credentials fail fast
            // with an exception.
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
                throw new System.Exception("Error: usuario y/o PassWord no pueden ser null o empty");

            if (string.IsNullOrEmpty(uuid))
                throw new System.Exception("Error:uuidOrigen no pueden ser null o empty");
            #endregion


            // queryType decides who is asking. Emisor keeps rfcEmisor and clears rfcReceptor,
            // Receptor does the opposite, so the service receives exactly one RFC. The chosen one
            // also becomes requesterRfc for the certificate check. Any other value throws.
            switch (queryType)
            {
                case tipoConsultaRelacionados.Emisor:
                    if (string.IsNullOrEmpty(rfcEmisor))
                        throw new System.Exception("Error:RfcEmisor es necesario");

                    requesterRfc = rfcEmisor;
                    rfcReceptor = null;
                    break;
                case tipoConsultaRelacionados.Receptor:
                    if (string.IsNullOrEmpty(rfcReceptor))
                        throw new System.Exception("Error:RfcReceptor es necesario");

                    requesterRfc = rfcReceptor;
                    rfcEmisor = null;
                    break;
                default:
                    throw new System.Exception("Error:El Rfc solicitante no corresponde con ninguno de los rfcs especificados");
            }

            // The tool path is the assembly's directory combined with the name returned by
            // StringPool.GetString(27). The same path is passed to both certificate helpers.
            string opensslPath = System.IO.Path.Combine(XmlSignatureHelper.GetAssemblyDirectory(), StringPool.GetString(27));

            string pemFile = null;

            // Both files must pass the extension check. If either is missing, the call throws
            // before any validation.
            if (!FileHelper.FileExistsWithExtension(pfxPath, "pfx") || !FileHelper.FileExistsWithExtension(pemPath, "pem"))
                throw new System.Exception("Debe especificar al menos un certificado para demanda");

            // The certificate must validate for the requesting RFC at the current local time. log
            // is passed by reference and accumulates the helper's messages, which are also added
            // to the exception text.
            if (!CertificateHelper.ValidateCertificate(pfxPath, pemPath, certificatePassword, requesterRfc, System.DateTime.Now, opensslPath, ref log))
                throw new System.Exception("Fallo la comprobacion de la firma " + log);

            //Obteniendo cadena de autenticacio Firmada
            if (!CertificateHelper.CreatePfx(pfxPath, pemPath, ref certificatePassword, pfxPath.Substring(0, pfxPath.Length - 3) + File_Format.Pem, ref log, opensslPath))
                throw new System.Exception("Fallo la generacion del pem" + log);

            // Recomputes the same path CreatePfx was given. The two expressions must stay
            // identical, or the file read later would not be the one just created.
            pemFile = pfxPath.Substring(0, pfxPath.Length - 3) + File_Format.Pem;

            ReturnDocumentosRelacionados result = new ReturnDocumentosRelacionados();

            MiteRia.srvBraladorCancelacion2018.CancelacionClient client = new MiteRia.srvBraladorCancelacion2018.CancelacionClient();
            // Same endpoint rules as the QR-through-service query: a Settings address per target,
            // with Transport security only when the raw setting string starts with "https".
            switch (target)
            {
                case ServiceEndpoints.EndpointTarget.Production:
                    if (Settings.Default.GvalCanxUriDesarrollo.StartsWith("https"))
                    {
                        var productionBinding = new System.ServiceModel.BasicHttpBinding();
                        productionBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriDesarrollo);
                        client.Endpoint.Binding = productionBinding;
                    }
                    else
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriDesarrollo);
                    break;

                case ServiceEndpoints.EndpointTarget.Development:
                    if (Settings.Default.GvalCanxUriProduccionV3_3.StartsWith("https"))
                    {
                        var developmentBinding = new System.ServiceModel.BasicHttpBinding();
                        developmentBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_3);
                        client.Endpoint.Binding = developmentBinding;
                    }
                    else
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_3);
                    break;

                case ServiceEndpoints.EndpointTarget.Local:
                    if (Settings.Default.GvalCanxUriProduccionV3_2.StartsWith("https"))
                    {
                        var localBinding = new System.ServiceModel.BasicHttpBinding();
                        localBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_2);
                        client.Endpoint.Binding = localBinding;
                    }
                    else
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_2);
                    break;
            }

            string response = "";
            try
            {
                // Unlike the earlier checks, this one runs inside the try. A missing pem therefore
                // comes back as a result with Procesado false and code "Exception" instead of
                // throwing.
                if (!File.Exists(pemFile))
                    throw new System.Exception("No se encuentra el certificado para la firma");

                // The service takes rfcReceptor before rfcEmisor. One of them is always null here,
                // depending on queryType.
                response = client.cfdiRelacionado(user, password, rfcReceptor, rfcEmisor, uuid, FileHelper.ReadBytes(pemFile), certificatePassword);

                // Parsing runs before the success fields are set, so a reply that cannot be parsed
                // never produces Procesado true.
                ParseRelatedDocumentsResponse(response, ref result, uuid);

                result.Procesado = true;
                result.CodigoError = "";
                result.ErrorDetalle = "";

                return result;

            }
            catch (System.ServiceModel.FaultException<MiteRia.srvBraladorCancelacion2018.braladorServiceFault> fault)
            {
                // A service fault keeps its code, and its error and detail texts are joined with a
                // space.
                result.Procesado = false;
                result.CodigoError = fault.Detail.codigo;
                result.ErrorDetalle = fault.Detail.error + " " + fault.Detail.detalle;

                return result;
            }
            catch (System.Exception ex)
            {
                // Covers both transport errors and parse errors. Each becomes code "Exception"
                // with the message text.
                result.Procesado = false;
                result.CodigoError = "Exception";
                result.ErrorDetalle = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// Reshapes the related-documents reply into something the serializer can read,
        /// deserializes it, and stores both the parsed result and the untouched reply.
        /// </summary>
        private void ParseRelatedDocumentsResponse(string response, ref ReturnDocumentosRelacionados result, string uuid)
        {
            // The raw reply is kept so AcuseXml returns exactly what the service sent, not the
            // rewritten text.
            string originalResponse = response;

            // Every "cfdi:" prefix is removed, and so is a fixed namespace string. The text is
            // then wrapped in an acuse element, giving the fragment a single root that LoadXml and
            // the serializer can accept.
            response = response.Replace("cfdi:", "");
            response = response.Replace("http://www.sat.gob.mx/esquemas/retencionpago/2/", "");
            response = "<acuse>" + response + "</acuse>";

            XmlDocument document = new XmlDocument();
            try
            {
                // LoadXml only checks that the rewritten text is well-formed. The loaded document
                // itself is not read afterwards.
                document.LoadXml(response);
                MiteRia.Cancelacion.Clases.ProcesarRespuestaResponse parsed = DeserializeXml<MiteRia.Cancelacion.Clases.ProcesarRespuestaResponse>(response);
                result.Result = parsed.ProcesarRespuestaResult;
                result.AcuseXml = originalResponse;

            }
            catch (System.Exception ex)
            {
                // Rethrows as a plain Exception carrying only the message, so the original type
                // and stack are lost. The caller reports it as code "Exception".
                throw new System.Exception(ex.Message);
            }
        }

        //Cancelacion 2018
        public ReturnCancelacion2018 CancelCfdis(ref string log, string[] uuids, string user, string password, string rfcEmisor,
            string pfxPath, string pemPath, string certificatePassword, ServiceEndpoints.EndpointTarget target)
        {
            #region Validaciones

            // Argument checks throw immediately. Nothing has been contacted yet.
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
                throw new System.Exception("Error: usuario y/o PassWord no pueden ser null o empty");

            // A null or empty array throws. Count() here is the LINQ extension on the array.
            if (uuids == null || uuids.Count() == 0)
                throw new System.Exception("Debe de especificar al menos un uuid para realizar la solicitud de cancelación.");

            // Each entry must be non-empty. Duplicates are not filtered and are sent as given.
            foreach (var uuid in uuids)
            {
                if (string.IsNullOrEmpty(uuid))
                    throw new System.Exception("Los uuids no pueden ser null o empty.");
            }
            #endregion



            string opensslPath = System.IO.Path.Combine(XmlSignatureHelper.GetAssemblyDirectory(), StringPool.GetString(27));
            string pemFile = null;

            if (!FileHelper.FileExistsWithExtension(pfxPath, "pfx") || !FileHelper.FileExistsWithExtension(pemPath, "pem"))
                throw new System.Exception("Debe especificar al menos un certificado para demanda");

            // The certificate is checked against rfcEmisor, because the issuer signs the
            // cancellation request.
            if (!CertificateHelper.ValidateCertificate(pfxPath, pemPath, certificatePassword, rfcEmisor, System.DateTime.Now, opensslPath, ref log))
                throw new System.Exception("Fallo la comprobacion de la firma " + log);


            // Same pem derivation as in the related-documents lookup: the last three characters of
            // pfxPath are replaced with File_Format.Pem, and certificatePassword may be changed by
            // the helper.
            if (!CertificateHelper.CreatePfx(pfxPath, pemPath, ref certificatePassword, pfxPath.Substring(0, pfxPath.Length - 3) + File_Format.Pem, ref log, opensslPath))
                throw new System.Exception("Fallo la generacion del pem" + log);


            //Obteniendo cadena de autenticacio Firmada
            pemFile = pfxPath.Substring(0, pfxPath.Length - 3) + File_Format.Pem;

            // Here a missing pem throws, because the check sits before the try block.
            if (!File.Exists(pemFile))
                throw new System.Exception("No se encuentra el certificado para la firma");

            MiteRia.srvBraladorCancelacion2018.CancelacionClient client = new MiteRia.srvBraladorCancelacion2018.CancelacionClient();
            // Only the address is chosen per target. The binding is decided afterwards from the
            // address actually in use.
            switch (target)
            {
                case ServiceEndpoints.EndpointTarget.Production:
                    client.Endpoint.Address
                        = new EndpointAddress(Settings.Default.GvalCanxUriDesarrollo);
                    break;
                case ServiceEndpoints.EndpointTarget.Development:
                    client.Endpoint.Address
                        = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_3);
                    break;
                case ServiceEndpoints.EndpointTarget.Local:
                    client.Endpoint.Address
                        = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_2);
                    break;
            }

            // Uri normalizes the scheme to lowercase, so this test also matches an address written
            // as "HTTPS:". It also covers the configured default address when the target matches
            // no case.
            if (client.Endpoint.Address.Uri.ToString().StartsWith("https"))
            {
                var httpsBinding = new BasicHttpBinding();
                httpsBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                client.Endpoint.Binding = httpsBinding;
            }

            string response = "";
            ReturnCancelacion2018 result = new ReturnCancelacion2018();
            try
            {
                // The UUIDs are sent unchanged, with no prior status check. CancelCfdisByQr is the
                // variant that filters them first.
                response = client.cancelaCFDI(user, password, rfcEmisor, FileHelper.ReadBytes(pemFile), certificatePassword, uuids);

                // On success, AcuseBE carries the parsed acknowledgment. A parse failure lands in
                // the generic catch below.
                ParseCancellationAcuse(response, ref result);

                result.Procesado = true;
                result.CodigoError = "";
                result.ErrorDetalle = "";

                return result;

            }
            catch (System.ServiceModel.FaultException<MiteRia.srvBraladorCancelacion2018.braladorServiceFault> fault)
            {
                result.Procesado = false;
                result.CodigoError = fault.Detail.codigo;
                result.ErrorDetalle = fault.Detail.error + " " + fault.Detail.detalle;

                // The fault text is appended to the caller's log with no separator, after any
                // messages the certificate helpers already wrote.
                log = log + result.ErrorDetalle;
                return result;
            }
            catch (System.Exception ex)
            {
                result.Procesado = false;
                result.CodigoError = "Exception";
                result.ErrorDetalle = ex.Message;
                // Other failures add a prefixed message to log and return code "Exception" instead
                // of throwing.
                log = log + "Ocurrio una exception  : " + ex.Message;
                return result;
            }

        }

        /// <summary>
        /// Cancels only the documents that a live status query shows are current and not marked "No
        /// cancelable". The rest are reported in UuidsNoProcesados, and the service is called only
        /// when at least one request qualifies.
        /// </summary>
        public ReturnCancelacion2018 CancelCfdisByQr(ref string log, estructuraConsultaQr[] requests, string user,
            string password, string rfcEmisor, string pfxPath, string pemPath, string certificatePassword, ServiceEndpoints.EndpointTarget target)
        {
            #region Validaciones

            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
                throw new System.Exception("Error: usuario y/o PassWord no pueden ser null o empty");

            if (requests == null || requests.Count() == 0)
                throw new System.Exception("Debe de especificar al menos un uuid para realizar la solicitud de cancelación.");

            // Counts from one, so the first element is reported as position 1 in the error text.
            int position = 0;
            foreach (var request in requests)
            {
                position++;
                if (request == null)
                    throw new System.Exception("estructuraConsultaQr no puede ser null");

                // uuid, rfcReceptor, selloCfd8 and motivoCancelacion are required. uuidSustituye
                // and total are not checked.
                if (string.IsNullOrEmpty(request.uuid) || string.IsNullOrEmpty(request.rfcReceptor) || string.IsNullOrEmpty(request.selloCfd8) || string.IsNullOrEmpty(request.motivoCancelacion))
                    throw new Exception(string.Format("La estructura (estructuraConsultaQr) en posición {0} no debe contener propiedades nulas o empty.", position));
            }

            #endregion

            string opensslPath = System.IO.Path.Combine(XmlSignatureHelper.GetAssemblyDirectory(), StringPool.GetString(27));
            string pemFile = null;

            if (!FileHelper.FileExistsWithExtension(pfxPath, "pfx") || !FileHelper.FileExistsWithExtension(pemPath, "pem"))
                throw new System.Exception("Debe especificar al menos un certificado para demanda");

            if (!CertificateHelper.ValidateCertificate(pfxPath, pemPath, certificatePassword, rfcEmisor, System.DateTime.Now, opensslPath, ref log))
                throw new System.Exception("Fallo la comprobacion de la firma " + log);


            if (!CertificateHelper.CreatePfx(pfxPath, pemPath, ref certificatePassword, pfxPath.Substring(0, pfxPath.Length - 3) + File_Format.Pem, ref log, opensslPath))
                throw new System.Exception("Fallo la generacion del pem" + log);


            //Obteniendo cadena de autenticacio Firmada
            pemFile = pfxPath.Substring(0, pfxPath.Length - 3) + File_Format.Pem;

            if (!File.Exists(pemFile))
                throw new System.Exception("No se encuentra el certificado para la firma");

            // The client is prepared before the status queries run, but it is only used if at
            // least one request qualifies.
            var client = new MiteRia.srvBraladorCancelacion2018.CancelacionClient();
            switch (target)
            {
                case ServiceEndpoints.EndpointTarget.Production:
                    client.Endpoint.Address
                        = new EndpointAddress(Settings.Default.GvalCanxUriDesarrollo);
                    break;
                case ServiceEndpoints.EndpointTarget.Development:
                    client.Endpoint.Address
                        = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_3);
                    break;
                case ServiceEndpoints.EndpointTarget.Local:
                    client.Endpoint.Address
                        = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_2);
                    break;
            }

            // Same scheme test as in CancelCfdis. The lowercase normalization of Uri makes it
            // case-insensitive.
            if (client.Endpoint.Address.Uri.ToString().StartsWith("https"))
            {
                var httpsBinding = new BasicHttpBinding();
                httpsBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                client.Endpoint.Binding = httpsBinding;
            }

            #region Consulta QR SAT Para los elementos en el objeto EstructuraConsultaQR

            // cancellable holds the formatted entries that will be sent. notProcessed holds one
            // diagnostic line for each rejected or failed request.
            var cancellable = new List<string>();
            var notProcessed = new List<string>();

            // Requests are queried one at a time with the same target. With Development, each
            // query also sets the process-wide certificate callback.
            foreach (var request in requests)
            {
                // QueryCfdiStatus traps its own call failures into Procesado false, so a single
                // failing query does not stop the loop.
                var status = QueryCfdiStatus(request.uuid, rfcEmisor, request.rfcReceptor, request.total, request.selloCfd8, target);
                if (status.Procesado)
                {
                    // Both comparisons ignore case. Estado "Vigente" with EsCancelable "Cancelable
                    // con aceptación" is accepted, while Estado "Cancelado" or EsCancelable "No
                    // cancelable" sends the request to notProcessed.
                    if (status.Estado.Equals("Vigente", StringComparison.InvariantCultureIgnoreCase) && !string.Equals(status.EsCancelable, "No cancelable", StringComparison.InvariantCultureIgnoreCase))
                    {
                        //Vigente
                        cancellable.Add(string.Format("UUID:{0}|MotivoCancel:{1}|UUIDSustitucion:{2}", request.uuid, request.motivoCancelacion, request.uuidSustituye));
                    }
                    else
                    {
                        // Records why a request was skipped, using the values the status query
                        // returned.
                        notProcessed.Add(string.Format("UUID:{0}|Estado:{1}|EsCancelable:{2}|EstatusCancelacion:{3}", request.uuid, status.Estado, status.EsCancelable, status.EstatusCancelacion));
                    }
                }
                else
                {
                    // A query that did not succeed is marked "ConsultaQRFallida", with empty
                    // cancelability fields.
                    notProcessed.Add(string.Format("UUID:{0}|Estado:{1}|EsCancelable:{2}|EstatusCancelacion:{3}", request.uuid, "ConsultaQRFallida", "", ""));
                }

            }


            ReturnCancelacion2018 result = new ReturnCancelacion2018();

            // If nothing qualifies, no cancellation call is made. The result carries only the
            // diagnostics and Procesado false.
            if (cancellable.Count == 0)
            {
                result.Procesado = false;
                result.CodigoError = "Los UUIDs especificados no cumplen con todo los requisitos para poder realizar la cancelación.";
                result.ErrorDetalle = "Consultar la propiedad UuidsNoProcesados para obtener la información de los UUIDs a cancelar.";
                result.UuidsNoProcesados = notProcessed;

                return result;
            }

            // For a partial batch, the skipped list is set now and stays on the result even when
            // the cancellation call later succeeds.
            if (notProcessed.Count > 0)
                result.UuidsNoProcesados = notProcessed;

            #endregion

            string response = "";
            try
            {
                // Sends the formatted "UUID:...|MotivoCancel:...|UUIDSustitucion:..." strings in
                // place of bare UUIDs. For example, reason 02 with no replacement gives
                // "UUID:abc|MotivoCancel:02|UUIDSustitucion:".
                response = client.cancelaCFDI(user, password, rfcEmisor, FileHelper.ReadBytes(pemFile), certificatePassword, cancellable.ToArray());

                ParseCancellationAcuse(response, ref result);

                result.Procesado = true;
                result.CodigoError = "";
                result.ErrorDetalle = "";

                return result;

            }
            catch (System.ServiceModel.FaultException<MiteRia.srvBraladorCancelacion2018.braladorServiceFault> fault)
            {
                // Fault handling matches CancelCfdis. Any UuidsNoProcesados already set stays on
                // the returned result.
                result.Procesado = false;
                result.CodigoError = fault.Detail.codigo;
                result.ErrorDetalle = fault.Detail.error + " " + fault.Detail.detalle;

                log = log + result.ErrorDetalle;
                return result;
            }
            catch (System.Exception ex)
            {
                result.Procesado = false;
                result.CodigoError = "Exception";
                result.ErrorDetalle = ex.Message;
                log = log + "Ocurrio una exception  : " + ex.Message;
                return result;
            }
        }
        /// <summary>
        /// Parseo de Acuse
        /// </summary>
        /// <param name="acuseXml">XML de acuse</param>
        /// <param name="result">Objeto resultado de la peticion de cancelacion del metodo CancelCfdis</param>
        private void ParseCancellationAcuse(string acuseXml, ref ReturnCancelacion2018 result)
        {
            // Fills AcuseBE from the cancellation acknowledgment. Any error propagates to the
            // caller's generic catch.
            XmlDocument document = new XmlDocument();
            MiteRia.Cancelacion.Clases.Acuse acuse = null;
            try
            {
                // Checks well-formedness first. Unlike the other parse methods, the reply is then
                // deserialized without any renaming.
                document.LoadXml(acuseXml);

                acuse = DeserializeXml<MiteRia.Cancelacion.Clases.Acuse>(acuseXml);

                result.AcuseBE = new MiteRia.Cancelacion.Acuse();
                result.AcuseBE.AcuseXml = acuseXml;
                result.AcuseBE.Fecha = acuse.Fecha;
                result.AcuseBE.Rfc = acuse.RfcEmisor;
                // CodEstatus is copied as is into Status. This method does not translate it.
                result.AcuseBE.Status = acuse.CodEstatus;

                // The signature bytes are stored as Base64. An acknowledgment without a Signature
                // element throws here, and the whole call is reported as an exception.
                result.AcuseBE.Sello = Convert.ToBase64String(acuse.Signature.SignatureValue);

                // AcuseDetalle is always a list, left empty when the acknowledgment has no Folios.
                result.AcuseBE.AcuseDetalle = new List<MiteRia.Cancelacion.AcuseDetalle>();
                if (acuse.Folios != null)
                {
                    MiteRia.Cancelacion.AcuseDetalle detail;
                    foreach (var folio in acuse.Folios)
                    {
                        detail = new MiteRia.Cancelacion.AcuseDetalle();
                        detail.UUID = folio.UUID;
                        detail.Status = folio.EstatusUUID;

                        result.AcuseBE.AcuseDetalle.Add(detail);
                    }
                }

            }
            catch (System.Exception)
            {
                // Rethrows with the original stack.
                throw;
            }
        }

        /// <summary>
        /// Lists pending cancellation requests for an issuer. It needs only credentials and the
        /// RFC, with no certificate or pem.
        /// </summary>
        public ReturnPeticionesPendientes GetPendingRequests(string user, string password, string rfcEmisor,
            ServiceEndpoints.EndpointTarget target)
        {
            #region Validaciones
            // Both argument checks throw before the client is created.
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
                throw new System.Exception("Error: usuario y/o PassWord no pueden ser null o empty");

            if (string.IsNullOrEmpty(rfcEmisor))
                throw new System.Exception("Debe de especificar el RfcEmisor");

            #endregion Validaciones

            MiteRia.srvBraladorCancelacion2018.CancelacionClient client = new MiteRia.srvBraladorCancelacion2018.CancelacionClient();
            switch (target)
            {
                case ServiceEndpoints.EndpointTarget.Production:
                    if (Settings.Default.GvalCanxUriDesarrollo.StartsWith("https"))
                    {
                        var productionBinding = new System.ServiceModel.BasicHttpBinding();
                        productionBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriDesarrollo);
                        client.Endpoint.Binding = productionBinding;
                    }
                    else
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriDesarrollo);
                    break;
                case ServiceEndpoints.EndpointTarget.Development:
                    if (Settings.Default.GvalCanxUriProduccionV3_3.StartsWith("https"))
                    {
                        var developmentBinding = new System.ServiceModel.BasicHttpBinding();
                        developmentBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_3);
                        client.Endpoint.Binding = developmentBinding;
                    }
                    else
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_3);
                    break;
                case ServiceEndpoints.EndpointTarget.Local:
                    if (Settings.Default.GvalCanxUriProduccionV3_2.StartsWith("https"))
                    {
                        var localBinding = new System.ServiceModel.BasicHttpBinding();
                        localBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_2);
                        client.Endpoint.Binding = localBinding;
                    }
                    else
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_2);
                    break;
            }

            string response = "";
            ReturnPeticionesPendientes result = new ReturnPeticionesPendientes();

            try
            {
                // A successful call is followed by parsing. Procesado is set only after parsing
                // succeeds.
                response = client.peticionesPendientes(user, password, rfcEmisor);

                ParsePendingRequestsAcuse(response, ref result);

                result.Procesado = true;
                result.CodigoError = "";
                result.ErrorDetalle = "";

                return result;//Exito
            }
            catch (System.ServiceModel.FaultException<MiteRia.srvBraladorCancelacion2018.braladorServiceFault> fault)
            {
                result.Procesado = false;
                result.CodigoError = fault.Detail.codigo;
                result.ErrorDetalle = fault.Detail.error + " " + fault.Detail.detalle;

                return result;
            }
            catch (System.Exception ex)
            {
                result.Procesado = false;
                result.CodigoError = "Exception";
                result.ErrorDetalle = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// Renames every occurrence of "ListaRespuesta" to "Acuse", including any inside text
        /// content, so the reply matches the deserialization class. AcuseXml keeps the original
        /// reply.
        /// </summary>
        private void ParsePendingRequestsAcuse(string response, ref ReturnPeticionesPendientes result)
        {
            string normalized = response.Replace("ListaRespuesta", "Acuse");

            XmlDocument document = new XmlDocument();
            MiteRia.Cancelacion.Clases.AcusePeticionesPendientes acuse = null;
            try
            {
                document.LoadXml(normalized);
                acuse = DeserializeXml<MiteRia.Cancelacion.Clases.AcusePeticionesPendientes>(normalized);

                result.CodEstatus = acuse.CodEstatus;
                // Derives the description from the two-digit code returned by the service.
                result.CodEstatusDescripcion = GetStatusDescription(result.CodEstatus);
                result.UUID = acuse.UUID;
                result.AcuseXml = response;

            }
            catch (System.Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// DescripcionStatus
        /// </summary>
        private static string GetStatusDescription(string code)
        {
            // Maps "01" through "04" to descriptions. Any other code, including null, gets the
            // "not found" text.
            string description = "";
            switch (code)
            {
                case "01":
                    description = "Peticiones con estatus pendiente por cancelación";
                    break;
                case "02":
                    description = "Facturas libres de cancelación";
                    break;
                case "03":
                    description = "Facturas con solicitud de cancelación aceptado";
                    break;
                case "04":
                    description = "Facturas canceladas";
                    break;
                default:
                    description = "Descripción no encontrada";
                    break;
            }
            return description;
        }
        /// <summary>
        ///  //AceptacionRechazo
        /// </summary>
        public ReturnAceptacionRechazoResult AcceptOrRejectFolios(string user, string password, string rfcReceptor, string pfxPath,
            string pemPath, string certificatePassword, ref string log, MiteRia.srvBraladorCancelacion2018.folios[] requestedFolios, ServiceEndpoints.EndpointTarget target)
        {
            #region validaciones
            // Checks fail with exceptions before any certificate or network work.
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
                throw new System.Exception("Error: usuario y/o PassWord no pueden ser null o empty");

            // A null or empty array throws.
            if (requestedFolios == null || requestedFolios.Length <= 0)
                throw new System.Exception("Debe de especificar al menos un folio para realizar la solicitud de aceptación/rechazo.");

            foreach (var folio in requestedFolios)
            {
                // Each folio must be non-null, have respuestaSpecified true (the serializer flag
                // that makes respuesta part of the request), and have a uuid.
                if (folio == null || !folio.respuestaSpecified || string.IsNullOrEmpty(folio.uuid))
                    throw new System.Exception("Debe de especificar la propiedad uuid y la propiedad respuesta en cada folio a solicitar");
            }

            #endregion validaciones

            string opensslPath = System.IO.Path.Combine(XmlSignatureHelper.GetAssemblyDirectory(), StringPool.GetString(27));
            string pemFile = null;

            if (!FileHelper.FileExistsWithExtension(pfxPath, "pfx") || !FileHelper.FileExistsWithExtension(pemPath, "pem"))
                throw new System.Exception("Debe especificar al menos un certificado para demanda");

            // The certificate is checked against rfcReceptor, because the receiver is the one
            // answering the cancellation requests.
            if (!CertificateHelper.ValidateCertificate(pfxPath, pemPath, certificatePassword, rfcReceptor, System.DateTime.Now, opensslPath, ref log))
                throw new System.Exception("Fallo la comprobacion de la firma " + log);


            // Same pem derivation as the other signing calls. certificatePassword may be changed
            // by reference before it is sent.
            if (!CertificateHelper.CreatePfx(pfxPath, pemPath, ref certificatePassword, pfxPath.Substring(0, pfxPath.Length - 3) + File_Format.Pem, ref log, opensslPath))
                throw new System.Exception("Fallo la generacion del pem" + log);


            //Obteniendo cadena de autenticacio Firmada
            pemFile = pfxPath.Substring(0, pfxPath.Length - 3) + File_Format.Pem;

            if (!File.Exists(pemFile))
                throw new System.Exception("No se encuentra el certificado para la firma");


            MiteRia.srvBraladorCancelacion2018.CancelacionClient client = new MiteRia.srvBraladorCancelacion2018.CancelacionClient();
            switch (target)
            {
                case ServiceEndpoints.EndpointTarget.Production:
                    if (Settings.Default.GvalCanxUriDesarrollo.StartsWith("https"))
                    {
                        var productionBinding = new System.ServiceModel.BasicHttpBinding();
                        productionBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriDesarrollo);
                        client.Endpoint.Binding = productionBinding;
                    }
                    else
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriDesarrollo);
                    break;
                case ServiceEndpoints.EndpointTarget.Development:
                    if (Settings.Default.GvalCanxUriProduccionV3_3.StartsWith("https"))
                    {
                        var developmentBinding = new System.ServiceModel.BasicHttpBinding();
                        developmentBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_3);
                        client.Endpoint.Binding = developmentBinding;
                    }
                    else
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_3);
                    break;
                case ServiceEndpoints.EndpointTarget.Local:
                    if (Settings.Default.GvalCanxUriProduccionV3_2.StartsWith("https"))
                    {
                        var localBinding = new System.ServiceModel.BasicHttpBinding();
                        localBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_2);
                        client.Endpoint.Binding = localBinding;
                    }
                    else
                        client.Endpoint.Address = new EndpointAddress(Settings.Default.GvalCanxUriProduccionV3_2);
                    break;
            }

            string response = "";

            ReturnAceptacionRechazoResult result = new ReturnAceptacionRechazoResult();

            try
            {
                // The folios array is sent exactly as the caller built it.
                response = client.procesarRespuesta(user, password, rfcReceptor, requestedFolios, FileHelper.ReadBytes(pemFile), certificatePassword);

                ParseAcceptRejectAcuse(response, ref result);

                result.Procesado = true;
                result.CodigoError = "";
                result.ErrorDetalle = "";

                return result;
            }
            catch (System.ServiceModel.FaultException<MiteRia.srvBraladorCancelacion2018.braladorServiceFault> fault)
            {
                result.Procesado = false;
                result.CodigoError = fault.Detail.codigo;
                result.ErrorDetalle = fault.Detail.error + " " + fault.Detail.detalle;

                // The fault text is appended to log, as in the cancellation calls.
                log = log + result.ErrorDetalle;
                return result;
            }
            catch (System.Exception ex)
            {
                result.Procesado = false;
                result.CodigoError = "Exception";
                result.ErrorDetalle = ex.Message;
                log = log + "Ocurrio una exception  : " + ex.Message;
                return result;
            }
        }

        private void ParseAcceptRejectAcuse(string response, ref ReturnAceptacionRechazoResult result)
        {
            // Renames "ProcesarRespuestaResult" to "Acuse" so the reply matches
            // AcuseAceptacionRechazo. AcuseXML keeps the unmodified reply.
            string normalized = response.Replace("ProcesarRespuestaResult", "Acuse");

            XmlDocument document = new XmlDocument();
            MiteRia.Cancelacion.Clases.AcuseAceptacionRechazo acuse = null;

            try
            {
                document.LoadXml(normalized);
                acuse = DeserializeXml<MiteRia.Cancelacion.Clases.AcuseAceptacionRechazo>(normalized);

                result.AcuseXML = response;
                result.RfcReceptor = acuse.RfcReceptor;
                result.RfcPac = acuse.RfcPac;
                result.CodEstatus = acuse.CodEstatus;
                result.Fecha = acuse.Fecha;
                // Throws if the acknowledgment has no Signature. The caller then reports code
                // "Exception".
                result.Sello = Convert.ToBase64String(acuse.Signature.SignatureValue);

                // Folios stays null when absent here, whereas the cancellation parser returns an
                // empty list in that case.
                if (acuse.Folios == null)
                    result.Folios = null;
                else
                {
                    result.Folios = new List<DetalleFolios>();
                    DetalleFolios detail;
                    foreach (var folio in acuse.Folios)
                    {
                        detail = new DetalleFolios();
                        detail.UUID = folio.UUID;
                        // The comparison upper-cases with the current culture, so "Aceptacion"
                        // matches ACEPTACION. Any other spelling throws "Respuesta no
                        // identificada" and fails the whole parse, and a null Respuesta throws as
                        // well.
                        switch (folio.Respuesta.ToUpper())
                        {
                            case "RECHAZO":
                                detail.Respuesta = DetalleFolios.TipoRespuesta.Rechazo;
                                break;
                            case "ACEPTACION":
                                detail.Respuesta = DetalleFolios.TipoRespuesta.Aceptacion;
                                break;
                            default:
                                throw new Exception("Respuesta no identificada");
                        }

                        detail.EstatusUUID = folio.EstatusUUID;

                        result.Folios.Add(detail);
                    }
                }

            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true only when sslPolicyErrors is None. A name mismatch, a chain error or a
        /// missing certificate therefore rejects the connection.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
