/*
 * Sends invoice and retention XML documents to a remote stamping service over WCF and turns the
 * replies into ReturnTimbre results. Public entry points validate their inputs, point a generated
 * client at a production, development or local address, compress the document and call the
 * service, closing the client in a finally block once the call is under way. A stamped reply
 * arrives either as a zipped document that is decompressed, or as a stamp fragment that
 * AppendStampNode or AppendRetentionStampNode inserts into the caller's document. BuildStampResult
 * and BuildRetentionStampResult then read the stamp attributes, build a QR image and fill a
 * TimbreBE. The constructor changes the static ServicePointManager protocol setting, so the change
 * reaches other web requests in the same process.
 */
using System;
using System.IO;
using System.Text;

namespace App.Validation {
    /// <summary>
    /// Has no instance fields, only constants. Every public method that reaches the service creates
    /// its own client and closes it before returning.
    /// </summary>
    public sealed class BraladorStamper {
        private const System.Security.Authentication.SslProtocols
          DefaultSslProtocols = System.Security.Authentication.SslProtocols.Tls12;
        /// <summary>
        /// Protocol flag that the constructor ORs into the process-wide ServicePointManager
        /// setting.
        /// </summary>
        private const System.Net.SecurityProtocolType
          DefaultSecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        public BraladorStamper() {
            // The protocol setting is printed before and after the change, so the console shows
            // which protocols were enabled and whether Tls12 was added.
            Console.WriteLine(StringPool.GetString(5376) + System.Net.ServicePointManager.SecurityProtocol);

            // The |= keeps every protocol that was already enabled and only adds Tls12.
            // ServicePointManager is static, so the change outlives this instance and applies to
            // later connections it governs, whichever code opens them.
            System.Net.ServicePointManager.SecurityProtocol |= DefaultSecurityProtocol;

            Console.WriteLine(StringPool.GetString(5376) + System.Net.ServicePointManager.SecurityProtocol);
        }

        /// <summary>
        /// Deposits a document through the service's batch operation getCFDIProcesa and returns a
        /// request id rather than a stamp. Invalid input returns null and sets error. After the
        /// service has been called, outcomes, faults and exceptions are reported in a ReturnTimbre
        /// with EsFacturaGlobalDepositada and an error code. series is passed through unchecked, so
        /// null or empty is allowed.
        /// </summary>
        public MiteRia.Returns.ReturnTimbre StampGlobalInvoice(
          ServiceEndpoints.EndpointTarget target, System.Xml.XmlDocument xmlDocument, string user, string password,
          string series, string terminalId, ref string error) {
            if (xmlDocument == null || xmlDocument.InnerXml.Length == 0) {
                error = StringPool.GetString(74549);
                return null;
            }
            if (string.IsNullOrEmpty(user)) {
                error = StringPool.GetString(74612);
                return null;
            }
            if (string.IsNullOrEmpty(password)) {
                error = StringPool.GetString(74673);
                return null;
            }
            if (string.IsNullOrEmpty(terminalId)) {
                error = StringPool.GetString(74720);
                return null;
            }
            // The generated client starts with its configured endpoint. The switch only overrides
            // the address and, in the transport case, the binding. An unrecognised target falls to
            // default and keeps the configured endpoint unchanged.
            MiteRia.srvBraladorTimbrador.BRALADORClient client = new MiteRia.srvBraladorTimbrador.BRALADORClient();

            Byte[] compressedXml = null;
            bool versionStamped = false;
            MiteRia.Returns.ReturnTimbre result = new MiteRia.Returns.ReturnTimbre();

            #region Create service and add timbre by pack
            switch (target) {
                case ServiceEndpoints.EndpointTarget.Production:
                    // When the address begins with the prefix from pool entry 434, a
                    // BasicHttpBinding with Transport security replaces the configured binding.
                    // Otherwise only the address changes and the configured binding stays.
                    if (StringPool.GetString(341).StartsWith(StringPool.GetString(434))) {
                        System.ServiceModel.BasicHttpBinding productionBinding = new System.ServiceModel.BasicHttpBinding();
                        productionBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(341));
                        client.Endpoint.Binding = productionBinding;
                    } else {
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(341));
                    }
                    break;
                case ServiceEndpoints.EndpointTarget.Development:
                    if (StringPool.GetString(445).StartsWith(StringPool.GetString(434))) {
                        System.ServiceModel.BasicHttpBinding developmentBinding = new System.ServiceModel.BasicHttpBinding();
                        developmentBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(445));
                        client.Endpoint.Binding = developmentBinding;
                    } else {
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(445));
                    }
                    break;
                case ServiceEndpoints.EndpointTarget.Local:
                    // The local address comes from application settings rather than the string
                    // pool, so it can be changed without rebuilding.
                    if (MiteRia.Properties.Settings.Default.UrlTimbradoLocal.StartsWith(StringPool.GetString(434))) {
                        System.ServiceModel.BasicHttpBinding localBinding = new System.ServiceModel.BasicHttpBinding();
                        localBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(MiteRia.Properties.Settings.Default.UrlTimbradoLocal);
                        client.Endpoint.Binding = localBinding;
                    } else {
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(MiteRia.Properties.Settings.Default.UrlTimbradoLocal);
                    }
                    break;
                default:
                    break;
            }
            #endregion
            Console.WriteLine(string.Format(StringPool.GetString(74858), DateTime.Now));
            // StampVersion may rewrite the document passed by ref and reports through
            // versionStamped whether it did. The false argument selects the invoice variant, while
            // StampRetention passes true. Compression must come after it so the bytes sent include
            // the change.
            XmlVersionStamper.StampVersion(ref xmlDocument, ref versionStamped, false);
            compressedXml = XmlZipArchive.Compress(xmlDocument);
            Console.WriteLine(string.Format(StringPool.GetString(74913), DateTime.Now));
            // Compress signals failure with null rather than an exception, so this check is the
            // only guard before the bytes go to the service.
            if (compressedXml == null) {
                error = StringPool.GetString(74970);
                return null;
            }
            #region TimbreLote
            try {
                Console.WriteLine(string.Format(StringPool.GetString(75073), DateTime.Now));
                // The batch operation returns an array of strings instead of a stamp, and the code
                // below expects exactly two entries.
                string[] response = client.getCFDIProcesa(user, password, compressedXml, series, terminalId);
                Console.WriteLine(string.Format(StringPool.GetString(75146), DateTime.Now));
                if (response.Length == 2) {
                    // The first entry is compared with pool entry 75221, ignoring case. On a
                    // match, the second entry is parsed as the request id. A non-numeric id makes
                    // Convert.ToInt64 throw, which ends in the general catch with the exception
                    // message as detail.
                    if (response[0].ToUpper() == StringPool.GetString(75221).ToUpper()) {
                        result.EsFacturaGlobalDepositada = true;
                        result.IdPeticionFacturaGlobal = Convert.ToInt64(response[1]);
                    } else {
                        result.EsFacturaGlobalDepositada = false;
                        result.CodigoError = StringPool.GetString(75322);
                        result.ErrorDetalle = string.Format(StringPool.GetString(75331), response[0], response[1]);
                    }
                } else {
                    // Any other length is reported as a header with the count, followed by each
                    // entry on its own line. For example, a reply of three items gives a header
                    // containing 3 and then three lines. A null reply throws at response.Length
                    // and ends in the general catch.
                    result.EsFacturaGlobalDepositada = false;
                    result.CodigoError = StringPool.GetString(75322);
                    result.ErrorDetalle = StringPool.GetString(75350) + response.Length + StringPool.GetString(75449)
                      + System.Environment.NewLine;
                    foreach (string item in response) {
                        result.ErrorDetalle = result.ErrorDetalle + item + System.Environment.NewLine;
                    }
                }
                return result;
            } catch (System.ServiceModel.FaultException<MiteRia.srvBraladorTimbrador.BraladorException> fault) {
                result.EsFacturaGlobalDepositada = false;
                result.CodigoError = fault.Detail.codigo;
                result.ErrorDetalle = fault.Detail.error;
                // The message is appended only when it differs from the error text ignoring case,
                // so identical texts appear once in ErrorDetalle.
                if (fault.Detail.error.ToUpper() != fault.Detail.message.ToUpper()) {
                    result.ErrorDetalle = result.ErrorDetalle + StringPool.GetString(629) + fault.Detail.message;
                }
                return result;
            } catch (System.ServiceModel.FaultException faultException) {
                result.EsFacturaGlobalDepositada = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(75452) + faultException.Message;
                return result;
            } catch (System.ServiceModel.CommunicationException communicationException) {
                result.EsFacturaGlobalDepositada = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(75535) + communicationException.Message;
                return result;
            } catch (System.TimeoutException timeoutException) {
                result.EsFacturaGlobalDepositada = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(75614) + timeoutException.Message;
                return result;
            } catch (System.Exception exception) {
                result.EsFacturaGlobalDepositada = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = exception.Message;
                return result;
            } finally {
                // Runs after every return in the try and catches, so the client is closed or
                // aborted whether the call succeeded, faulted or threw.
                CloseClient(client);
            }
            #endregion
        }

        /// <summary>
        /// Second step of the batch flow. It fetches the stamp for a positive request id, such as
        /// the one StampGlobalInvoice stores in IdPeticionFacturaGlobal, and merges it into the
        /// supplied document. Unlike StampGlobalInvoice it needs no terminal id or series, and it
        /// reports through IsTimbrado rather than EsFacturaGlobalDepositada.
        /// </summary>
        public MiteRia.Returns.ReturnTimbre StampProcessedXml(
          ServiceEndpoints.EndpointTarget target, long requestId, string user, string password,
          ref string error, System.Xml.XmlDocument xmlDocument) {
            // Zero and negative ids are rejected before any other input is checked, so this
            // message wins when several inputs are bad.
            if (requestId <= 0) {
                error = StringPool.GetString(75693);
                return null;
            }
            if (xmlDocument == null || xmlDocument.InnerXml.Length == 0) {
                error = StringPool.GetString(74549);
                return null;
            }
            if (string.IsNullOrEmpty(user)) {
                error = StringPool.GetString(74612);
                return null;
            }
            if (string.IsNullOrEmpty(password)) {
                error = StringPool.GetString(74673);
                return null;
            }
            // This result only carries errors. On success it is replaced by the object
            // BuildStampResult creates.
            MiteRia.Returns.ReturnTimbre result = new MiteRia.Returns.ReturnTimbre();

            System.Xml.XmlDocument stampedXml = null;
            string mergeError = "";
            MiteRia.srvBraladorTimbrador.BRALADORClient client = new MiteRia.srvBraladorTimbrador.BRALADORClient();

            #region Create service and add timbre by pack
            // Same endpoint and binding selection as StampGlobalInvoice. An unrecognised target
            // keeps the client's configured endpoint.
            switch (target) {
                case ServiceEndpoints.EndpointTarget.Production:
                    if (StringPool.GetString(341).StartsWith(StringPool.GetString(434))) {
                        System.ServiceModel.BasicHttpBinding productionBinding = new System.ServiceModel.BasicHttpBinding();
                        productionBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(341));
                        client.Endpoint.Binding = productionBinding;
                    } else {
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(341));
                    }
                    break;
                case ServiceEndpoints.EndpointTarget.Development:
                    if (StringPool.GetString(445).StartsWith(StringPool.GetString(434))) {
                        System.ServiceModel.BasicHttpBinding developmentBinding = new System.ServiceModel.BasicHttpBinding();
                        developmentBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(445));
                        client.Endpoint.Binding = developmentBinding;
                    } else {
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(445));
                    }
                    break;
                case ServiceEndpoints.EndpointTarget.Local:
                    if (MiteRia.Properties.Settings.Default.UrlTimbradoLocal.StartsWith(StringPool.GetString(434))) {
                        System.ServiceModel.BasicHttpBinding localBinding = new System.ServiceModel.BasicHttpBinding();
                        localBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(MiteRia.Properties.Settings.Default.UrlTimbradoLocal);
                        client.Endpoint.Binding = localBinding;
                    } else {
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(MiteRia.Properties.Settings.Default.UrlTimbradoLocal);
                    }
                    break;
                default:
                    break;
            }
            #endregion
            try {
                Console.WriteLine(string.Format(StringPool.GetString(75732), DateTime.Now));
                // A good reply has two entries: the stamp XML fragment first, and the
                // consumed-folio count second.
                string[] response = client.getXMLProceso(user, password, requestId);
                Console.WriteLine(string.Format(StringPool.GetString(75803), DateTime.Now));
                if (response.Length == 2) {
                    // An empty fragment is reported as a failure without touching the caller's
                    // document.
                    if (string.IsNullOrEmpty(response[0])) {
                        result.IsTimbrado = false;
                        result.CodigoError = StringPool.GetString(75322);
                        result.ErrorDetalle = StringPool.GetString(75876);
                        return result;
                    }
                    // AppendStampNode edits xmlDocument in place, so the caller's document gains
                    // the stamp node even if a later step fails. It returns null on a parse error
                    // or a seal mismatch, with any exception text appended to mergeError.
                    stampedXml = AppendStampNode(xmlDocument, response[0], ref mergeError);

                    if (stampedXml == null) {
                        result.IsTimbrado = false;
                        result.CodigoError = StringPool.GetString(75322);
                        result.ErrorDetalle = StringPool.GetString(75937) + mergeError;
                        return result;
                    }
                    // Passes false, so BuildStampResult calls RemoveStamp even though this method
                    // never called StampVersion. BuildStampResult creates a new result, so the
                    // folio count has to be set afterwards; set earlier, it would be lost.
                    result = BuildStampResult(stampedXml, false, user, target);
                    // Convert.ToInt32 throws on a non-numeric count. The exception goes to the
                    // general catch, and the stamp result already built is discarded in favour of
                    // an error result.
                    result.FoliosConsumidosFacturaGlobal = Convert.ToInt32(response[1]);
                    return result;
                }
                // Any reply length other than two reaches this point and is reported with the
                // count and each entry on its own line.
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(75350) + response.Length + StringPool.GetString(75449)
                  + System.Environment.NewLine;
                foreach (string item in response) {
                    result.ErrorDetalle = result.ErrorDetalle + item + System.Environment.NewLine;
                }
                return result;
            } catch (System.ServiceModel.FaultException<MiteRia.srvBraladorTimbrador.BraladorException> fault) {
                result.IsTimbrado = false;
                result.CodigoError = fault.Detail.codigo;
                result.ErrorDetalle = fault.Detail.error;
                if (fault.Detail.error.ToUpper() != fault.Detail.message.ToUpper()) {
                    result.ErrorDetalle = result.ErrorDetalle + StringPool.GetString(629) + fault.Detail.message;
                }
                return result;
            } catch (System.ServiceModel.FaultException faultException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(76024) + faultException.Message;
                return result;
            } catch (System.ServiceModel.CommunicationException communicationException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(75535) + communicationException.Message;
                return result;
            } catch (System.TimeoutException timeoutException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(75614) + timeoutException.Message;
                return result;
            } catch (System.Exception exception) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = exception.Message;
                return result;
            } finally {
                CloseClient(client);
            }
        }

        /// <summary>
        /// Stamps one invoice with getCFDI, which returns the stamped document as zipped bytes.
        /// Unlike the other entry points, validation failures do not return null. They return a
        /// result with IsTimbrado false and the code from pool entry 76141, and error carries the
        /// same message. A fault with the code from pool entry 734 starts a recovery path that asks
        /// the service for the stamp by hash of the original chain.
        /// </summary>
        public MiteRia.Returns.ReturnTimbre StampCfdi(
          ServiceEndpoints.EndpointTarget target, System.Xml.XmlDocument xmlDocument, string user, string password,
          string series, string terminalId, ref string error) {
            MiteRia.Returns.ReturnTimbre result = new MiteRia.Returns.ReturnTimbre();

            #region Validate vars
            if (xmlDocument == null || xmlDocument.InnerXml.Length == 0) {
                error = StringPool.GetString(74549);
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(76141);
                result.ErrorDetalle = error;
                return result;
            }
            if (string.IsNullOrEmpty(user)) {
                error = StringPool.GetString(74612);
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(76141);
                result.ErrorDetalle = error;
                return result;
            }
            if (string.IsNullOrEmpty(password)) {
                error = StringPool.GetString(74673);
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(76141);
                result.ErrorDetalle = error;
                return result;
            }
            if (string.IsNullOrEmpty(terminalId)) {
                error = StringPool.GetString(74720);
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(76141);
                result.ErrorDetalle = error;
                return result;
            }
            #endregion

            // The client is created only after validation passes, so rejected input never builds
            // one.
            MiteRia.srvBraladorTimbrador.BRALADORClient client = new MiteRia.srvBraladorTimbrador.BRALADORClient();

            Byte[] compressedXml = null;
            Byte[] stampedZip = null;
            System.Xml.XmlDocument stampedXml = null;
            bool versionStamped = false;
            #region Create service and add timbre by pack
            switch (target) {
                case ServiceEndpoints.EndpointTarget.Production:
                    if (StringPool.GetString(341).StartsWith(StringPool.GetString(434))) {
                        System.ServiceModel.BasicHttpBinding productionBinding = new System.ServiceModel.BasicHttpBinding();
                        productionBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(341));
                        client.Endpoint.Binding = productionBinding;
                    } else {
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(341));
                    }
                    break;
                case ServiceEndpoints.EndpointTarget.Development:
                    if (StringPool.GetString(445).StartsWith(StringPool.GetString(434))) {
                        System.ServiceModel.BasicHttpBinding developmentBinding = new System.ServiceModel.BasicHttpBinding();
                        developmentBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(76150));
                        client.Endpoint.Binding = developmentBinding;
                    } else {
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(445));
                    }
                    break;
                case ServiceEndpoints.EndpointTarget.Local:
                    if (MiteRia.Properties.Settings.Default.UrlTimbradoLocal.StartsWith(StringPool.GetString(434))) {
                        System.ServiceModel.BasicHttpBinding localBinding = new System.ServiceModel.BasicHttpBinding();
                        localBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(MiteRia.Properties.Settings.Default.UrlTimbradoLocal);
                        client.Endpoint.Binding = localBinding;
                    } else {
                        client.Endpoint.Address = new System.ServiceModel.EndpointAddress(MiteRia.Properties.Settings.Default.UrlTimbradoLocal);
                    }
                    break;
                default:
                    break;
            }
            Console.WriteLine(string.Format(StringPool.GetString(74858), DateTime.Now));

            // versionStamped is handed on to BuildStampResult, which strips the version stamp only
            // when it is false, so a document that got a version stamp keeps it.
            XmlVersionStamper.StampVersion(ref xmlDocument, ref versionStamped, false);
            compressedXml = XmlZipArchive.Compress(xmlDocument);
            Console.WriteLine(string.Format(StringPool.GetString(74913), DateTime.Now));
            // A failed compression returns a result with the validation code from pool entry 76141
            // rather than null, in line with the checks above.
            if (compressedXml == null) {
                error = StringPool.GetString(74970);
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(76141);
                result.ErrorDetalle = error;
                return result;
            }
            #endregion
            #region Timbrar documento
            // Only the service call is inside this try. Decompression and result building run
            // after the finally, so an exception from them is not turned into a result and reaches
            // the caller.
            try {
                Console.WriteLine(string.Format(StringPool.GetString(76255), DateTime.Now));
                stampedZip = client.getCFDI(user, password, compressedXml, series, terminalId);
                Console.WriteLine(string.Format(StringPool.GetString(76314), DateTime.Now));
            } catch (System.ServiceModel.FaultException<MiteRia.srvBraladorTimbrador.BraladorException> fault) {
                result.IsTimbrado = false;
                result.CodigoError = fault.Detail.codigo;
                result.ErrorDetalle = fault.Detail.error;
                if (fault.Detail.error.ToUpper() != fault.Detail.message.ToUpper()) {
                    result.ErrorDetalle = result.ErrorDetalle + StringPool.GetString(629) + fault.Detail.message;
                }
                // For this one fault code, the original chain is built from the document using the
                // stylesheet file from pool entry 76452 in the assembly's directory, and the stamp
                // is fetched by its hash. This runs inside the catch, before the finally closes
                // the client, because RetrieveStampedXml reuses the same client.
                if (result.CodigoError == StringPool.GetString(734)) {
                    Console.WriteLine(string.Format(StringPool.GetString(76375), DateTime.Now));
                    string originalChain = XmlSignatureHelper.TransformToString(ref error, xmlDocument,
                      System.IO.Path.Combine(XmlSignatureHelper.GetAssemblyDirectory(), StringPool.GetString(76452)));
                    Console.WriteLine(string.Format(StringPool.GetString(76517), DateTime.Now));
                    // An empty chain, or one equal to pool entry 76596, counts as a failed
                    // transform. The transform's error text is appended and the fault result is
                    // returned.
                    if (originalChain == "" || originalChain == StringPool.GetString(76596)) {
                        result.ErrorDetalle = result.ErrorDetalle + StringPool.GetString(76603) + error;
                    } else {
                        Console.WriteLine(string.Format(StringPool.GetString(76773), DateTime.Now));
                        // The recovered result replaces the fault result entirely, including
                        // IsTimbrado, CodigoError and ErrorDetalle.
                        result = RetrieveStampedXml(user, password, xmlDocument, originalChain, client, versionStamped, target);
                        Console.WriteLine(string.Format(StringPool.GetString(76844), DateTime.Now));
                    }
                }
                return result;
            } catch (System.ServiceModel.FaultException faultException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(76917) + faultException.Message;
                return result;
            } catch (System.ServiceModel.CommunicationException communicationException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(75535) + communicationException.Message;
                return result;
            } catch (System.TimeoutException timeoutException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(75614) + timeoutException.Message;
                return result;
            } catch (System.Exception exception) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = exception.Message;
                return result;
            } finally {
                CloseClient(client);
            }
            #endregion
            // Reached only when getCFDI returned normally, since every catch above returns.
            Console.WriteLine(string.Format(StringPool.GetString(76996), DateTime.Now));
            stampedXml = XmlZipArchive.Decompress(stampedZip, ref error);
            Console.WriteLine(string.Format(StringPool.GetString(77093), DateTime.Now));
            // On failure the decompression error is prefixed with pool entry 77192, and the result
            // carries the code from pool entry 77281.
            if (stampedXml == null) {
                error = StringPool.GetString(77192) + error;
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(77281);
                result.ErrorDetalle = error;
                return result;
            }
            Console.WriteLine(string.Format(StringPool.GetString(77290), DateTime.Now));
            // versionStamped decides whether the version stamp is removed. An exception while
            // reading attributes, such as Convert.ToDecimal on an empty amount, propagates from
            // here to the caller.
            return BuildStampResult(stampedXml, versionStamped, user, target);
        }

        #region Methods
        /// <summary>
        /// Turns a stamped invoice document into a ReturnTimbre with IsTimbrado set to true. It
        /// optionally strips the version stamp and moves the complement node, then reads issuer,
        /// receiver, amount, stamp id and seal for the QR image. Finally it fills TimbreBE from the
        /// stamp element's attributes. It does not check that any attribute exists before using it.
        /// </summary>
        private MiteRia.Returns.ReturnTimbre BuildStampResult(
          System.Xml.XmlDocument stampedXml, bool keepVersionStamp, string user, ServiceEndpoints.EndpointTarget target) {
            string transformError = "";
            MiteRia.Returns.ReturnTimbre result = new MiteRia.Returns.ReturnTimbre();

            #region Init ReturnTimbre
            result.IsTimbrado = true;
            result.ErrorDetalle = null;
            result.CodigoError = null;
            // When keepVersionStamp is false the version stamp is removed. The false argument
            // picks the same invoice variant that StampVersion was called with.
            if (!keepVersionStamp) {
                XmlVersionStamper.RemoveStamp(ref stampedXml, false);
            }
            #endregion
            #region Obtener archivo y datos de timbre
            // MoveComplementoNode runs before result.Xml is set and before any attribute is read,
            // so both see the rearranged document. The ref parameter lets it replace the
            // reference.
            XmlSignatureHelper.MoveComplementoNode(ref stampedXml);
            result.Xml = stampedXml;

            // The third argument is a namespace prefix. Pool entry 13408 is the prefix
            // AppendStampNode binds to the document namespace, and 77491 is the one it binds for
            // the stamp namespace.
            string issuerRfc = XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77381),
              StringPool.GetString(77394), StringPool.GetString(13408));
            string receiverRfc = XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77401),
              StringPool.GetString(77394), StringPool.GetString(13408));
            string amount = XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77418),
              StringPool.GetString(77441), StringPool.GetString(13408));
            string stampId = XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452),
              StringPool.GetString(1683), StringPool.GetString(77491));
            string seal = XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77418),
              StringPool.GetString(77498), StringPool.GetString(13408));
            #endregion
            // Convert.ToDecimal throws on an empty or non-numeric amount, and nothing in this
            // method catches it.
            result.Cbb = QrCodeGenerator.GenerateQrCode(issuerRfc, receiverRfc, Convert.ToDecimal(amount), stampId, seal);
            // Each argument reads one attribute of the stamp element named by pool entry 77452.
            // The last argument is the first stamp node rendered by TransformToString, whose error
            // text goes into transformError.
            result.Timbre = new MiteRia.Timbre11.TimbreBE(
              XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452), StringPool.GetString(29256), StringPool.GetString(77491)),
              XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452), StringPool.GetString(1683), StringPool.GetString(77491)),
              XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452), StringPool.GetString(77509), StringPool.GetString(77491)),
              XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452), StringPool.GetString(77536), StringPool.GetString(77491)),
              XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452), StringPool.GetString(77563), StringPool.GetString(77491)),
              XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452), StringPool.GetString(77578), StringPool.GetString(77491)),
              XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452), StringPool.GetString(77595), StringPool.GetString(77491)),
              XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452), StringPool.GetString(77628), StringPool.GetString(77491)),
              XmlSignatureHelper.TransformToString(stampedXml.GetElementsByTagName(StringPool.GetString(77645))[0], ref transformError));
            // GetElementsByTagName returns matches in document order, so index 0 is the first
            // stamp node. NodoTimbre refers to the live node inside result.Xml, not a copy.
            result.NodoTimbre = stampedXml.GetElementsByTagName(StringPool.GetString(77645))[0];
            return result;
        }

        /// <summary>
        /// Asks the service for an already issued stamp using the SHA-256 hex of the original
        /// chain, merges the returned fragment into the document and builds the result. It never
        /// closes the client; callers own it and close it in their finally blocks. A failure at any
        /// step becomes a result with IsTimbrado false.
        /// </summary>
        private MiteRia.Returns.ReturnTimbre RetrieveStampedXml(
          string user, string password, System.Xml.XmlDocument xmlDocument, string originalChain,
          MiteRia.srvBraladorTimbrador.BRALADORClient client, bool keepVersionStamp, ServiceEndpoints.EndpointTarget target) {
            string stampXml = "";
            MiteRia.Returns.ReturnTimbre result = new MiteRia.Returns.ReturnTimbre();
            System.Xml.XmlDocument stampedXml = null;
            string mergeError = "";

            try {
                // A null originalChain makes the hashing throw inside this try, and the general
                // catch turns that into an error result.
                stampXml = client.getXML(user, password, ComputeSha256Hex(originalChain));
            } catch (System.ServiceModel.FaultException<MiteRia.srvBraladorTimbrador.BraladorException> fault) {
                result.IsTimbrado = false;
                result.CodigoError = fault.Detail.codigo;
                result.ErrorDetalle = fault.Detail.error;
                if (fault.Detail.error.ToUpper() != fault.Detail.message.ToUpper()) {
                    result.ErrorDetalle = result.ErrorDetalle + StringPool.GetString(629) + fault.Detail.message;
                }
                return result;
            } catch (System.ServiceModel.FaultException faultException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(76917) + faultException.Message;
                return result;
            } catch (System.ServiceModel.CommunicationException communicationException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(75535) + communicationException.Message;
                return result;
            } catch (System.TimeoutException timeoutException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(75614) + timeoutException.Message;
                return result;
            } catch (System.Exception exception) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = exception.Message;
                return result;
            }

            // Null and empty replies are handled the same way: a failed lookup with the message
            // from pool entry 77692.
            if (string.IsNullOrEmpty(stampXml)) {
                stampXml = "";
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(77692);
                return result;
            }

            // A merge failure uses the code from pool entry 77281, the same code StampCfdi uses
            // for a failed decompression.
            stampedXml = AppendStampNode(xmlDocument, stampXml, ref mergeError);
            if (stampedXml == null) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(77281);
                result.ErrorDetalle = StringPool.GetString(77753) + mergeError;
                return result;
            }
            return BuildStampResult(stampedXml, keepVersionStamp, user, target);
        }

        /// <summary>
        /// Inserts a stamp fragment as the first child of the document's complement element,
        /// creating that element at the end of the root if it is missing. It then checks that the
        /// root's seal equals the matching attribute on the stamp. The passed document is changed
        /// and returned on success. A mismatch returns null without touching error, and an
        /// exception returns null with its message appended to error.
        /// </summary>
        private System.Xml.XmlDocument AppendStampNode(
          System.Xml.XmlDocument xmlDocument, string stampXml, ref string error) {
            try {
                // Every occurrence of the pool entry 77838 text is removed from the fragment
                // before it is parsed.
                stampXml = stampXml.Replace(StringPool.GetString(77838), "");
                // The manager is built on the document's name table and binds the two prefixes
                // that the XPath expression from pool entry 78030 uses.
                System.Xml.XmlNamespaceManager namespaceManager = new System.Xml.XmlNamespaceManager(xmlDocument.NameTable);
                namespaceManager.AddNamespace(StringPool.GetString(13408), StringPool.GetString(13417));
                namespaceManager.AddNamespace(StringPool.GetString(77491), StringPool.GetString(77947));
                System.Xml.XmlNode complementNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(78030), namespaceManager);
                // When no complement element exists, one is created in the document namespace and
                // appended as the root's last child, so the second SelectSingleNode below finds
                // it.
                if (complementNode == null) {
                    xmlDocument.DocumentElement.AppendChild(xmlDocument.CreateNode(System.Xml.XmlNodeType.Element,
                      StringPool.GetString(13408), StringPool.GetString(78063), StringPool.GetString(13417)));
                }
                // The fragment gets its own name table and a parser context that predeclares the
                // prefix from pool entry 51549. A fragment using that prefix without declaring it
                // can therefore still be parsed.
                System.Xml.NameTable nameTable = new System.Xml.NameTable();
                System.Xml.XmlNamespaceManager fragmentNamespaces = new System.Xml.XmlNamespaceManager(nameTable);

                fragmentNamespaces.AddNamespace(StringPool.GetString(51549), StringPool.GetString(51690));
                System.Xml.XmlParserContext parserContext = new System.Xml.XmlParserContext(null, fragmentNamespaces, null,
                  System.Xml.XmlSpace.None);

                System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
                // Fragment conformance lets the reader accept text without a document-level
                // structure. ReadNode then takes only the first node the reader returns, so
                // anything after it is ignored.
                readerSettings.ConformanceLevel = System.Xml.ConformanceLevel.Fragment;
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(
                  new System.IO.StringReader(stampXml), readerSettings, parserContext)) {
                    System.Xml.XmlNode stampNode = xmlDocument.ReadNode(reader);
                    // PrependChild puts the stamp before any existing children of the complement
                    // element. The lookup is repeated because the element may have only just been
                    // created.
                    xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(78030), namespaceManager).PrependChild(stampNode);
                }
                // The root's seal attribute must equal the stamp's attribute from pool entry
                // 77578. The element indexers look up children by name, so a missing complement,
                // stamp or attribute throws NullReferenceException, which the catch handles. On a
                // mismatch the stamp is already inside the caller's document even though null is
                // returned.
                if (xmlDocument.DocumentElement.Attributes[StringPool.GetString(77498)].Value !=
                  xmlDocument.DocumentElement[StringPool.GetString(78030)][StringPool.GetString(77645)]
                  .Attributes[StringPool.GetString(77578)].Value) {
                    xmlDocument = null;
                }
                return xmlDocument;
            } catch (System.Exception exception) {
                // error is appended to rather than replaced, so any text the caller already had is
                // kept.
                error = error + StringPool.GetString(78086) + exception.Message;
                return null;
            }
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the text with SHA-256 and joins the 32 digest bytes, each
        /// formatted with the format from pool entry 78147. RetrieveStampedXml sends the result to
        /// getXML. Equal texts always give equal strings, and changing the encoding or the format
        /// would change the value sent.
        /// </summary>
        private string ComputeSha256Hex(string text) {
            System.Security.Cryptography.SHA256CryptoServiceProvider
              sha256 = new System.Security.Cryptography.SHA256CryptoServiceProvider();
            Byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);

            bytes = sha256.ComputeHash(bytes);
            string hex = "";
            foreach (Byte value in bytes) {
                hex += value.ToString(StringPool.GetString(78147));
            }
            return hex;
        }

        /// <summary>
        /// Same procedure as ComputeSha256Hex with SHA-1, so the digest has 20 bytes.
        /// RetrieveStampedRetention uses it for getTimbrePorHash.
        /// </summary>
        private string ComputeSha1Hex(string text) {
            System.Security.Cryptography.SHA1CryptoServiceProvider
              sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            Byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);

            bytes = sha1.ComputeHash(bytes);
            string hex = "";
            foreach (Byte value in bytes) {
                hex += value.ToString(StringPool.GetString(78147));
            }
            return hex;
        }

        /// <summary>
        /// Recovers the stamp for an invoice that already carries a seal and certificate, without
        /// sending the document. It first verifies the seal against the original chain locally with
        /// RSA-SHA256, then fetches the stamp by hash through RetrieveStampedXml. error is reset to
        /// empty first, and each failed local check returns null with a message.
        /// </summary>
        public MiteRia.Returns.ReturnTimbre StampFromXmlDocument(
          ServiceEndpoints.EndpointTarget target, System.Xml.XmlDocument xmlDocument, string user, string password,
          ref string error) {
            error = "";
            #region Validate vars
            if (xmlDocument == null || xmlDocument.InnerXml.Length == 0) {
                error = StringPool.GetString(74549);
                return null;
            }
            if (string.IsNullOrEmpty(user)) {
                error = StringPool.GetString(74612);
                return null;
            }
            if (string.IsNullOrEmpty(password)) {
                error = StringPool.GetString(74673);
                return null;
            }
            // Indexing the node list with 0 gives null when no element has that name, which the
            // next check reports.
            System.Xml.XmlElement voucher = (System.Xml.XmlElement)xmlDocument.GetElementsByTagName(StringPool.GetString(13472))[0];
            if (voucher == null) {
                error = StringPool.GetString(78152);
                return null;
            }
            // HasAttribute is checked separately because GetAttribute returns an empty string for
            // a missing attribute. This lets a missing seal and an empty seal get different
            // messages.
            if (!voucher.HasAttribute(StringPool.GetString(77498))) {
                error = StringPool.GetString(78207);
                return null;
            }
            string seal = voucher.GetAttribute(StringPool.GetString(77498));

            if (seal.Length == 0) {
                error = StringPool.GetString(78302);
                return null;
            }
            if (!voucher.HasAttribute(StringPool.GetString(78377))) {
                error = StringPool.GetString(78400);
                return null;
            }
            string certificate = voucher.GetAttribute(StringPool.GetString(78377));

            if (certificate.Length == 0) {
                error = StringPool.GetString(78507);
                return null;
            }
            // Uses the same stylesheet as StampCfdi's recovery path, so both compute the same
            // chain and therefore the same lookup hash.
            string originalChain = XmlSignatureHelper.TransformToString(ref error, xmlDocument,
              System.IO.Path.Combine(XmlSignatureHelper.GetAssemblyDirectory(), StringPool.GetString(76452)));
            if (originalChain == "" || originalChain == StringPool.GetString(76596)) {
                error = StringPool.GetString(78594);
                return null;
            }
            // The signature check runs before any client is created, so a document whose seal does
            // not match its chain never reaches the service.
            if (!XmlSignatureHelper.VerifyRsaSha256Signature(seal, originalChain, certificate)) {
                error = StringPool.GetString(78758);
                return null;
            }
            #endregion
            MiteRia.srvBraladorTimbrador.BRALADORClient client = new MiteRia.srvBraladorTimbrador.BRALADORClient();

            MiteRia.Returns.ReturnTimbre stampResult = new MiteRia.Returns.ReturnTimbre();

            MiteRia.Returns.ReturnTimbre result;
            #region Create service and add timbre by pack
            // Only the address is replaced here. The client's configured binding is kept for every
            // target, and an unrecognised target keeps the configured address as well.
            switch (target) {
                case ServiceEndpoints.EndpointTarget.Production:
                    client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(341));
                    break;
                case ServiceEndpoints.EndpointTarget.Development:
                    client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(445));
                    break;
                case ServiceEndpoints.EndpointTarget.Local:
                    client.Endpoint.Address = new System.ServiceModel.EndpointAddress(MiteRia.Properties.Settings.Default.UrlTimbradoLocal);
                    break;
                default:
                    break;
            }
            #endregion
            try {
                // true keeps any version stamp, since this path never calls StampVersion.
                // RetrieveStampedXml handles service exceptions itself; the finally still closes
                // the client if anything else is thrown.
                stampResult = RetrieveStampedXml(user, password, xmlDocument, originalChain, client, true, target);
                result = stampResult;
            } finally {
                CloseClient(client);
            }
            return result;
        }

        /// <summary>
        /// Closes a WCF client gracefully when it can and aborts it otherwise. A null or already
        /// closed client is left alone, and a faulted client skips Close and goes straight to
        /// Abort. If Close throws CommunicationException or TimeoutException, the exception is
        /// swallowed and Abort runs in the finally. Any other exception from Close still triggers
        /// Abort before it propagates.
        /// </summary>
        private void CloseClient(System.ServiceModel.ICommunicationObject client) {
            // closed becomes true only after Close returns, so every path that did not complete
            // Close ends in Abort.
            bool closed = false;
            if (client == null || client.State == System.ServiceModel.CommunicationState.Closed) {
                return;
            }
            try {
                if (client.State != System.ServiceModel.CommunicationState.Faulted) {
                    client.Close();
                    closed = true;
                }
            } catch (System.ServiceModel.CommunicationException) {
            } catch (System.TimeoutException) {
            } finally {
                if (!closed) {
                    AbortClient(client);
                }
            }
        }

        /// <summary>
        /// Every exception from Abort is swallowed. An exception thrown inside a caller's finally
        /// block would replace the result that caller was returning.
        /// </summary>
        private static void AbortClient(System.ServiceModel.ICommunicationObject client) {
            try {
                client.Abort();
            } catch (System.Exception) {
            }
        }

        /// <summary>
        /// Stamps a retention document through the separate retention client, using getRetencion,
        /// which returns zipped bytes. Compared with StampCfdi, validation and decompression
        /// failures return null with error set, and an unrecognised target throws
        /// ArgumentOutOfRangeException. The transport binding is chosen from the final address's
        /// URI. Recovery for the fault code from pool entry 734 hashes the chain with SHA-1 instead
        /// of SHA-256.
        /// </summary>
        public MiteRia.Returns.ReturnTimbre StampRetention(
          ServiceEndpoints.EndpointTarget target, System.Xml.XmlDocument xmlDocument, string user, string password,
          string series, string terminalId, ref string error) {
            if (xmlDocument == null || xmlDocument.InnerXml.Length == 0) {
                error = StringPool.GetString(74549);
                return null;
            }
            if (string.IsNullOrEmpty(user)) {
                error = StringPool.GetString(74612);
                return null;
            }
            if (string.IsNullOrEmpty(password)) {
                error = StringPool.GetString(74673);
                return null;
            }
            if (string.IsNullOrEmpty(terminalId)) {
                error = StringPool.GetString(74720);
                return null;
            }
            MiteRia.srvBraladorTimbradorRetenciones.BRALADORClient client = new
              MiteRia.srvBraladorTimbradorRetenciones.BRALADORClient();

            Byte[] compressedXml = null;
            Byte[] stampedZip = null;
            System.Xml.XmlDocument stampedXml = null;
            MiteRia.Returns.ReturnTimbre result = new MiteRia.Returns.ReturnTimbre();
            bool versionStamped = false;
            #region Create service and add timbre by pack
            switch (target) {
                case ServiceEndpoints.EndpointTarget.Production:
                    client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(78837));
                    break;
                case ServiceEndpoints.EndpointTarget.Development:
                    client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(78942));
                    break;
                case ServiceEndpoints.EndpointTarget.Local:
                    client.Endpoint.Address = new System.ServiceModel.EndpointAddress(MiteRia.Properties.Settings.Default.UrlRetencionesLocal);
                    break;
                default:
                    // Unlike the invoice methods, an unrecognised target is an error rather than a
                    // fall-back to the configured address.
                    throw new System.ArgumentOutOfRangeException("target");
            }
            #endregion
            // Checks the resolved URI once, rather than each address separately, so all three
            // targets share one binding decision.
            if (client.Endpoint.Address.Uri.ToString().StartsWith(StringPool.GetString(434))) {
                System.ServiceModel.BasicHttpBinding transportBinding = new System.ServiceModel.BasicHttpBinding();
                transportBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                client.Endpoint.Binding = transportBinding;
            }
            // true selects the retention variant. BuildRetentionStampResult later calls
            // RemoveStamp with the same flag when the stamp is not kept.
            XmlVersionStamper.StampVersion(ref xmlDocument, ref versionStamped, true);
            compressedXml = XmlZipArchive.Compress(xmlDocument);
            if (compressedXml == null) {
                error = StringPool.GetString(74970);
                return null;
            }
            try {
                stampedZip = client.getRetencion(user, password, compressedXml, series, terminalId);
            } catch (System.ServiceModel.FaultException<MiteRia.srvBraladorTimbradorRetenciones.BraladorException> fault) {
                result.IsTimbrado = false;
                result.CodigoError = fault.Detail.codigo;
                result.ErrorDetalle = fault.Detail.error;
                if (fault.Detail.error.ToUpper() != fault.Detail.message.ToUpper()) {
                    result.ErrorDetalle = result.ErrorDetalle + StringPool.GetString(629) + fault.Detail.message;
                }
                // Recovery builds the chain with the retention stylesheet from pool entry 79154
                // and calls RetrieveStampedRetention, which hashes it with SHA-1. It runs inside
                // the catch, while the client is still open.
                if (result.CodigoError == StringPool.GetString(734)) {
                    Console.WriteLine(string.Format(StringPool.GetString(76375), DateTime.Now));
                    string originalChain = XmlSignatureHelper.TransformToString(ref error, xmlDocument,
                      System.IO.Path.Combine(XmlSignatureHelper.GetAssemblyDirectory(), StringPool.GetString(79154)));
                    Console.WriteLine(string.Format(StringPool.GetString(76517), DateTime.Now));
                    if (originalChain == "" || originalChain == StringPool.GetString(76596)) {
                        result.ErrorDetalle = result.ErrorDetalle + StringPool.GetString(76603) + error;
                    } else {
                        Console.WriteLine(string.Format(StringPool.GetString(76773), DateTime.Now));
                        result = RetrieveStampedRetention(user, password, xmlDocument, originalChain, client, versionStamped, target);
                        Console.WriteLine(string.Format(StringPool.GetString(76844), DateTime.Now));
                    }
                }
                return result;
            } catch (System.ServiceModel.FaultException faultException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(79227) + faultException.Message;
                return result;
            } catch (System.ServiceModel.CommunicationException communicationException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(75535) + communicationException.Message;
                return result;
            } catch (System.TimeoutException timeoutException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(75614) + timeoutException.Message;
                return result;
            } catch (System.Exception exception) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = exception.Message;
                return result;
            } finally {
                CloseClient(client);
            }
            // Reached only when getRetencion returned normally, since every catch above returns.
            Console.WriteLine(string.Format(StringPool.GetString(76996), DateTime.Now));
            stampedXml = XmlZipArchive.Decompress(stampedZip, ref error);

            Console.WriteLine(string.Format(StringPool.GetString(77093), DateTime.Now));
            // A decompression failure here returns null with error prefixed, whereas StampCfdi
            // returns a result object.
            if (stampedXml == null) {
                error = StringPool.GetString(77192) + error;
                return null;
            }
            Console.WriteLine(string.Format(StringPool.GetString(77290), DateTime.Now));
            return BuildRetentionStampResult(stampedXml, versionStamped, user, target);
        }

        /// <summary>
        /// Retention counterpart of BuildStampResult. It follows the same order of version-stamp
        /// removal, complement move and attribute reads, but uses the retention prefix from pool
        /// entry 51945 and a receiver that can be one of two kinds. It calls the retention QR
        /// generator, and builds TimbreBE with null fourth and fifth values and the stamp node
        /// rendered with the alternate stylesheet.
        /// </summary>
        private MiteRia.Returns.ReturnTimbre BuildRetentionStampResult(
          System.Xml.XmlDocument stampedXml, bool keepVersionStamp, string user, ServiceEndpoints.EndpointTarget target) {
            string transformError = "";
            MiteRia.Returns.ReturnTimbre result = new MiteRia.Returns.ReturnTimbre();

            #region Init ReturnTimbre
            result.IsTimbrado = true;
            result.ErrorDetalle = null;
            result.CodigoError = null;
            if (!keepVersionStamp) {
                XmlVersionStamper.RemoveStamp(ref stampedXml, true);
            }
            #endregion
            #region Obtener archivo y datos de timbre
            XmlSignatureHelper.MoveComplementoNode(ref stampedXml);
            result.Xml = stampedXml;

            string issuerRfc = XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77381),
              StringPool.GetString(79316), StringPool.GetString(51945));
            string receiverValue = "";
            string receiverTag = "";
            // The receiver kind decides both the tag and the element the value is read from. When
            // attribute 79335 of element 77401 equals the text of pool entry 79360, the value
            // comes from the element with that same name. Otherwise it comes from element 79404.
            if (XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77401),
              StringPool.GetString(79335), StringPool.GetString(51945)) == StringPool.GetString(79360)) {
                receiverTag = StringPool.GetString(79377);
                receiverValue = XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(79360),
                  StringPool.GetString(79382), StringPool.GetString(51945));
            } else {
                receiverTag = StringPool.GetString(79399);
                receiverValue = XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(79404),
                  StringPool.GetString(79425), StringPool.GetString(51945));
            }
            // As in the invoice path, Convert.ToDecimal throws on an empty or non-numeric amount,
            // and the exception is not caught here.
            string amount = XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(79450),
              StringPool.GetString(79465), StringPool.GetString(51945));
            string stampId = XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452),
              StringPool.GetString(1683), StringPool.GetString(77491));
            string seal = XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(79500),
              StringPool.GetString(77498), StringPool.GetString(51945));
            #endregion
            result.Cbb = QrCodeGenerator.GenerateRetentionQrCode(issuerRfc, receiverTag, receiverValue,
              Convert.ToDecimal(amount), stampId, seal);

            result.Timbre = new MiteRia.Timbre11.TimbreBE(
              XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452), StringPool.GetString(79523), StringPool.GetString(77491)),
              XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452), StringPool.GetString(1683), StringPool.GetString(77491)),
              XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452), StringPool.GetString(77509), StringPool.GetString(77491)),
              null, null,
              XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452), StringPool.GetString(79538), StringPool.GetString(77491)),
              XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452), StringPool.GetString(79555), StringPool.GetString(77491)),
              XmlSignatureHelper.GetElementAttribute(stampedXml, StringPool.GetString(77452), StringPool.GetString(79588), StringPool.GetString(77491)),
              XmlSignatureHelper.TransformWithAlternateStylesheet(stampedXml.GetElementsByTagName(StringPool.GetString(77645))[0], ref transformError));
            result.NodoTimbre = stampedXml.GetElementsByTagName(StringPool.GetString(77645))[0];
            return result;
        }

        /// <summary>
        /// Same flow as RetrieveStampedXml for retentions. The SHA-1 hex of the chain goes to
        /// getTimbrePorHash, AppendRetentionStampNode merges the fragment, and
        /// BuildRetentionStampResult builds the result. The client is left open for the caller to
        /// close. A merge failure here uses code 75322, whereas the invoice path uses 77281.
        /// </summary>
        private MiteRia.Returns.ReturnTimbre RetrieveStampedRetention(
          string user, string password, System.Xml.XmlDocument xmlDocument, string originalChain,
          MiteRia.srvBraladorTimbradorRetenciones.BRALADORClient client, bool keepVersionStamp, ServiceEndpoints.EndpointTarget target) {
            string stampXml = "";
            MiteRia.Returns.ReturnTimbre result = new MiteRia.Returns.ReturnTimbre();

            System.Xml.XmlDocument stampedXml = null;
            string mergeError = "";
            try {
                stampXml = client.getTimbrePorHash(user, password, ComputeSha1Hex(originalChain));
            } catch (System.ServiceModel.FaultException<MiteRia.srvBraladorTimbradorRetenciones.BraladorException> fault) {
                result.IsTimbrado = false;
                result.CodigoError = fault.Detail.codigo;
                result.ErrorDetalle = fault.Detail.error;
                if (fault.Detail.error.ToUpper() != fault.Detail.message.ToUpper()) {
                    result.ErrorDetalle = result.ErrorDetalle + StringPool.GetString(629) + fault.Detail.message;
                }
                return result;
            } catch (System.ServiceModel.FaultException faultException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(79227) + faultException.Message;
                return result;
            } catch (System.ServiceModel.CommunicationException communicationException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(75535) + communicationException.Message;
                return result;
            } catch (System.TimeoutException timeoutException) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(75614) + timeoutException.Message;
                return result;
            } catch (System.Exception exception) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = exception.Message;
                return result;
            }

            // Null and empty replies both count as a failed lookup, reported with the same message
            // the invoice path uses.
            if (string.IsNullOrEmpty(stampXml)) {
                stampXml = "";
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(77692);
                return result;
            }
            stampedXml = AppendRetentionStampNode(xmlDocument, stampXml, ref mergeError);

            if (stampedXml == null) {
                result.IsTimbrado = false;
                result.CodigoError = StringPool.GetString(75322);
                result.ErrorDetalle = StringPool.GetString(77753) + mergeError;
                return result;
            }
            return BuildRetentionStampResult(stampedXml, keepVersionStamp, user, target);
        }

        /// <summary>
        /// Same insertion and seal check as AppendStampNode, but for retentions. It binds the
        /// retention namespace under prefix 51945, finds the complement with the path from pool
        /// entry 79605, and compares the root's seal with the stamp's attribute 79538. A missing
        /// complement element is created with the retention prefix.
        /// </summary>
        private System.Xml.XmlDocument AppendRetentionStampNode(
          System.Xml.XmlDocument xmlDocument, string stampXml, ref string error) {
            try {
                stampXml = stampXml.Replace(StringPool.GetString(77838), "");
                System.Xml.XmlNamespaceManager namespaceManager = new System.Xml.XmlNamespaceManager(xmlDocument.NameTable);
                namespaceManager.AddNamespace(StringPool.GetString(51945), StringPool.GetString(51968));
                namespaceManager.AddNamespace(StringPool.GetString(77491), StringPool.GetString(77947));
                System.Xml.XmlNode complementNode = xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(79605), namespaceManager);

                if (complementNode == null) {
                    xmlDocument.DocumentElement.AppendChild(xmlDocument.CreateNode(System.Xml.XmlNodeType.Element,
                      StringPool.GetString(51945), StringPool.GetString(78063), StringPool.GetString(51968)));
                }
                System.Xml.NameTable nameTable = new System.Xml.NameTable();
                System.Xml.XmlNamespaceManager fragmentNamespaces = new System.Xml.XmlNamespaceManager(nameTable);

                fragmentNamespaces.AddNamespace(StringPool.GetString(51549), StringPool.GetString(51690));
                System.Xml.XmlParserContext parserContext = new System.Xml.XmlParserContext(null, fragmentNamespaces, null,
                  System.Xml.XmlSpace.None);

                System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
                readerSettings.ConformanceLevel = System.Xml.ConformanceLevel.Fragment;
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(
                  new System.IO.StringReader(stampXml), readerSettings, parserContext)) {
                    System.Xml.XmlNode stampNode = xmlDocument.ReadNode(reader);
                    xmlDocument.DocumentElement.SelectSingleNode(StringPool.GetString(79605), namespaceManager).PrependChild(stampNode);
                }
                // As in the invoice version, a missing complement, stamp or attribute throws
                // NullReferenceException, which the catch turns into null. On a mismatch the stamp
                // is already inside the caller's document.
                if (xmlDocument.DocumentElement.Attributes[StringPool.GetString(77498)].Value !=
                  xmlDocument.DocumentElement[StringPool.GetString(79605)][StringPool.GetString(77645)]
                  .Attributes[StringPool.GetString(79538)].Value) {
                    xmlDocument = null;
                }
                return xmlDocument;
            } catch (System.Exception exception) {
                error = error + StringPool.GetString(78086) + exception.Message;
                return null;
            }
        }

        /// <summary>
        /// Retention counterpart of StampFromXmlDocument. It checks the seal and the certificate
        /// (attribute 79942) on the first retention element, verifies them with RSA-SHA1 against
        /// the chain from stylesheet 79154, and fetches the stamp by SHA-1 hash. Unlike
        /// StampRetention, an unrecognised target keeps the configured address instead of throwing.
        /// </summary>
        public MiteRia.Returns.ReturnTimbre StampRetentionFromXmlDocument(
          ServiceEndpoints.EndpointTarget target, System.Xml.XmlDocument xmlDocument, string user, string password,
          ref string error) {
            error = "";
            if (xmlDocument == null || xmlDocument.InnerXml.Length == 0) {
                error = StringPool.GetString(79652);
                return null;
            }
            if (string.IsNullOrEmpty(user)) {
                error = StringPool.GetString(74612);
                return null;
            }
            if (string.IsNullOrEmpty(password)) {
                error = StringPool.GetString(74673);
                return null;
            }
            // Indexing the node list with 0 gives null when the document has no element of that
            // name, and the next check reports it.
            System.Xml.XmlElement retention = (System.Xml.XmlElement)xmlDocument.GetElementsByTagName(StringPool.GetString(79729))[0];
            if (retention == null) {
                error = StringPool.GetString(79859);
                return null;
            }
            if (!retention.HasAttribute(StringPool.GetString(77498))) {
                error = StringPool.GetString(78207);
                return null;
            }
            string seal = retention.GetAttribute(StringPool.GetString(77498));

            if (seal.Length == 0) {
                error = StringPool.GetString(78302);
                return null;
            }
            if (!retention.HasAttribute(StringPool.GetString(79942))) {
                error = StringPool.GetString(79951);
                return null;
            }
            string certificate = retention.GetAttribute(StringPool.GetString(79942));

            if (certificate.Length == 0) {
                error = StringPool.GetString(80044);
                return null;
            }
            string originalChain = XmlSignatureHelper.TransformToString(ref error, xmlDocument,
              System.IO.Path.Combine(XmlSignatureHelper.GetAssemblyDirectory(), StringPool.GetString(79154)));
            if (originalChain == "" || originalChain == StringPool.GetString(76596)) {
                error = StringPool.GetString(78594);
                return null;
            }
            // Verifying with SHA-1 here matches the SHA-1 hash that RetrieveStampedRetention later
            // sends for the lookup.
            if (!XmlSignatureHelper.VerifyRsaSha1Signature(seal, originalChain, certificate)) {
                error = StringPool.GetString(78758);
                return null;
            }
            MiteRia.srvBraladorTimbradorRetenciones.BRALADORClient client = new
              MiteRia.srvBraladorTimbradorRetenciones.BRALADORClient();

            MiteRia.Returns.ReturnTimbre stampResult = new MiteRia.Returns.ReturnTimbre();
            MiteRia.Returns.ReturnTimbre result;
            #region Create service and add timbre by pack
            switch (target) {
                case ServiceEndpoints.EndpointTarget.Production:
                    client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(78837));
                    break;
                case ServiceEndpoints.EndpointTarget.Development:
                    client.Endpoint.Address = new System.ServiceModel.EndpointAddress(StringPool.GetString(78942));
                    break;
                case ServiceEndpoints.EndpointTarget.Local:
                    client.Endpoint.Address = new System.ServiceModel.EndpointAddress(MiteRia.Properties.Settings.Default.UrlRetencionesLocal);
                    break;
                default:
                    break;
            }
            // The binding is decided after the address is set, from the resolved URI, as in
            // StampRetention.
            if (client.Endpoint.Address.Uri.ToString().StartsWith(StringPool.GetString(434))) {
                System.ServiceModel.BasicHttpBinding transportBinding = new System.ServiceModel.BasicHttpBinding();
                transportBinding.Security.Mode = System.ServiceModel.BasicHttpSecurityMode.Transport;
                client.Endpoint.Binding = transportBinding;
            }
            #endregion
            try {
                // true keeps any version stamp, since this path never calls StampVersion. The
                // finally closes the client even if the retrieval throws.
                stampResult = RetrieveStampedRetention(user, password, xmlDocument, originalChain, client, true, target);
                result = stampResult;
            } finally {
                CloseClient(client);
            }
            return result;
        }
        #endregion
    }
}
