// BraladorStub replaces the PAC (Bralador) and SAT web services for local runs.
// Cancellation and status: the timbrador's cancelaCFDI (http://MApeados/), the 2018 cancellation service
// (http://service.bralador.cancelacion/: cancelaCFDI, peticionesPendientes, procesarRespuesta, cfdiRelacionado)
// and the SAT status query Consulta (http://tempuri.org/), all answered from the stamps in the shared store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text.RegularExpressions;
using System.Xml;

namespace BraladorStub
{
    internal static class Cancelacion
    {
        private const string Namespace2018 = "http://service.bralador.cancelacion/";
        private const string AcuseNamespace = "http://cancelacfd.sat.gob.mx";
        private const string SatNamespace = "http://tempuri.org/";
        private const string SatAcuseNamespace = "http://schemas.datacontract.org/2004/07/Sat.Cfdi.Negocio.ConsultaCfdi.Servicio";
        private const string XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";
        private const string EnProceso = "En proceso";

        /// <summary>SAT 2018 rule: above this total a CFDI to a named receiver is cancelled only when the receiver accepts.</summary>
        private const decimal AcceptanceThreshold = 5000m;

        public static void Register(IDictionary<string, Func<SoapRequest, string>> operations, Pac pac)
        {
            operations["http://MApeados/ cancelaCFDI"] = request => Timbrado.Cfdi(request, () =>
            {
                pac.Authenticate(request.Text("usuarioBRALADOR"), request.Text("passUser"));
                return Soap.Response(request, Cancel(pac, request.Text("rfc"), request.Bytes("pfx"), request.Text("passPFX"), request.Texts("UUIDS")));
            });
            operations[Namespace2018 + " cancelaCFDI"] = request => Service2018(() =>
            {
                pac.Authenticate(request.Text("usuarioBRALADOR"), request.Text("passwordBralador"));
                return Soap.Response(request, Cancel(pac, request.Text("rfcEmisor"), request.Bytes("pfx"), request.Text("passwordPfx"), request.Texts("uuids")));
            });
            operations[Namespace2018 + " peticionesPendientes"] = request => Service2018(() =>
            {
                pac.Authenticate(request.Text("usuarioBRALADOR"), request.Text("passwordBRALADOR"));
                XmlDocument lista = NewAcuse("ListaRespuesta");
                lista.DocumentElement.SetAttribute("CodEstatus", "01");
                foreach (StampRecord record in pac.Store.All().Where(r => r.EstatusCancelacion == EnProceso && Same(r.ReceiverRfc, request.Text("rfcReceptor"))))
                {
                    Add(lista.DocumentElement, "UUID", record.Uuid);
                }
                return Soap.Response(request, lista.DocumentElement.OuterXml);
            });
            operations[Namespace2018 + " procesarRespuesta"] = request => Service2018(() =>
            {
                pac.Authenticate(request.Text("usuarioBRALADOR"), request.Text("passwordBRALADOR"));
                return Soap.Response(request, Answer(pac, request));
            });
            operations[Namespace2018 + " cfdiRelacionado"] = request => Service2018(() =>
            {
                pac.Authenticate(request.Text("usuarioBRALADOR"), request.Text("passwordBRALADOR"));
                return Soap.Response(request, Related(pac, request));
            });
            operations[SatNamespace + " Consulta"] = request => Consulta(pac, request);
        }

        /// <summary>Cancels folios of the issuer whose certificate (PKCS#12) comes with the request: the SAT acuse, signed.</summary>
        private static string Cancel(Pac pac, string rfc, byte[] pfx, string password, List<string> entries)
        {
            XmlDocument acuse = NewAcuse("Acuse");
            acuse.DocumentElement.SetAttribute("RfcEmisor", rfc);
            if (!CertificateOf(rfc, pfx, password))
            {
                acuse.DocumentElement.SetAttribute("CodEstatus", "303");
                return Sign(pac, acuse);
            }
            foreach (string entry in entries)
            {
                // CancelCfdisByQr sends "UUID:{u}|MotivoCancel:{m}|UUIDSustitucion:{s}", the others the bare UUID.
                string uuid = (entry ?? "").Split('|')[0];
                uuid = uuid.StartsWith("UUID:", StringComparison.Ordinal) ? uuid.Substring(5) : uuid;
                StampRecord record = pac.Store.ByUuid(uuid);
                string status;
                if (record == null || record.Kind != DocumentKind.Cfdi)
                {
                    status = "205";
                }
                else if (!Same(record.IssuerRfc, rfc))
                {
                    status = "203";
                }
                else if (record.State == "Cancelado")
                {
                    status = "202";
                }
                else
                {
                    status = "201";
                    if (NeedsAcceptance(record))
                    {
                        // The folio then stays En proceso until procesarRespuesta answers it. The
                        // SAT instead cancels a folio whose receiver gives no answer within the
                        // set term, a step this stub never takes.
                        record.EstatusCancelacion = EnProceso;
                    }
                    else
                    {
                        record.State = "Cancelado";
                        record.EstatusCancelacion = "Cancelado sin aceptación";
                    }
                }
                XmlElement folios = Add(acuse.DocumentElement, "Folios", null);
                Add(folios, "UUID", uuid);
                Add(folios, "EstatusUUID", status);
            }
            return Sign(pac, acuse);
        }

        /// <summary>The receiver accepts or rejects the cancellations awaiting its answer: a signed acuse with one answer a folio.</summary>
        private static string Answer(Pac pac, SoapRequest request)
        {
            string rfc = request.Text("rfcReceptor");
            XmlDocument acuse = NewAcuse("ProcesarRespuestaResult");
            acuse.DocumentElement.SetAttribute("RfcReceptor", rfc);
            acuse.DocumentElement.SetAttribute("RfcPac", Pac.Rfc);
            if (!CertificateOf(rfc, request.Bytes("pfx"), request.Text("passwordPfx")))
            {
                acuse.DocumentElement.SetAttribute("CodEstatus", "1003"); // Sello no corresponde al RFC receptor
                return Sign(pac, acuse);
            }
            acuse.DocumentElement.SetAttribute("CodEstatus", "1000");
            foreach (XmlElement folio in request.Wrapper.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "folios"))
            {
                string uuid = Child(folio, "uuid"), answer = Child(folio, "respuesta");
                StampRecord record = pac.Store.ByUuid(uuid);
                string status = "1001"; // no hay petición de cancelación en espera de respuesta para el UUID
                if (record != null && record.EstatusCancelacion == EnProceso && Same(record.ReceiverRfc, rfc))
                {
                    status = "1000";
                    bool accepted = answer == "Aceptacion";
                    record.State = accepted ? "Cancelado" : record.State;
                    record.EstatusCancelacion = accepted ? "Cancelado con aceptación" : "Solicitud rechazada";
                }
                XmlElement folios = Add(acuse.DocumentElement, "Folios", null);
                Add(folios, "UUID", uuid);
                Add(folios, "EstatusUUID", status);
                Add(folios, "Respuesta", answer);
            }
            return Sign(pac, acuse);
        }

        /// <summary>
        /// The CFDI related to a folio of the requester (issuer or receiver): those that relate it (padres) and those it relates (hijos).
        /// </summary>
        private static string Related(Pac pac, SoapRequest request)
        {
            string issuer = request.Text("rfcEmisor"), receiver = request.Text("rfcReceptor"), uuid = request.Text("uuid");
            string requester = string.IsNullOrEmpty(issuer) ? receiver : issuer;
            if (!CertificateOf(requester, request.Bytes("pfx"), request.Text("passwordPfx")))
            {
                throw new PacError("303", "Sello no corresponde al solicitante", "El certificado no pertenece al RFC " + requester + ".");
            }
            StampRecord record = pac.Store.ByUuid(uuid);
            XmlDocument result = new XmlDocument();
            XmlElement root = result.CreateElement("ProcesarRespuestaResult");
            result.AppendChild(root);
            root.SetAttribute("UuidConsultado", uuid);
            root.SetAttribute("RfcSolicitante", requester);
            if (record == null || !(string.IsNullOrEmpty(issuer) ? Same(record.ReceiverRfc, receiver) : Same(record.IssuerRfc, issuer)))
            {
                root.SetAttribute("Resultado", "Clave: 2002 El folio fiscal no pertenece al solicitante.");
                return root.OuterXml;
            }
            List<StampRecord> parents = pac.Store.All().Where(r => r.Related.Contains(record.Uuid, StringComparer.OrdinalIgnoreCase)).ToList();
            List<StampRecord> children = record.Related.Select(pac.Store.ByUuid).Where(r => r != null).ToList();
            root.SetAttribute("Resultado", parents.Count + children.Count == 0
                ? "Clave: 2001 No existen cfdi relacionados al folio fiscal." : "Clave: 2000 Existen cfdi relacionados al folio fiscal.");
            foreach (var group in new[] { new { Name = "UuidsRelacionadosPadres", Records = parents }, new { Name = "UuidsRelacionadosHijos", Records = children } })
            {
                XmlElement list = Add(root, group.Name, null);
                foreach (StampRecord related in group.Records)
                {
                    XmlElement item = Add(list, "UuidRelacionado", null);
                    item.SetAttribute("Uuid", related.Uuid);
                    item.SetAttribute("RfcEmisor", related.IssuerRfc);
                    item.SetAttribute("RfcReceptor", related.ReceiverRfc);
                }
            }
            return root.OuterXml;
        }

        /// <summary>
        /// SAT status query of "?id=…&amp;re=…&amp;rr=…&amp;tt=…&amp;fe=…": a CFDI is found only when all five match its stamp.
        /// The reply is the DataContract Acuse, members in alphabetical order; EstatusCancelacion is never nil.
        /// </summary>
        private static string Consulta(Pac pac, SoapRequest request)
        {
            string expression = request.Text("expresionImpresa") ?? "";
            Dictionary<string, string> values = new Dictionary<string, string>();
            MatchCollection keys = Regex.Matches(expression, "[?&](id|re|rr|tt|fe)=");
            for (int i = 0; i < keys.Count; i++)
            {
                int start = keys[i].Index + keys[i].Length;
                int end = i + 1 < keys.Count ? keys[i + 1].Index : expression.Length;
                values[keys[i].Groups[1].Value] = expression.Substring(start, end - start).Replace("&amp;", "&");
            }
            Func<string, string> value = key => values.ContainsKey(key) ? values[key] : "";
            StampRecord record = pac.Store.ByUuid(value("id"));
            decimal total, stamped;
            bool found = record != null && record.Kind == DocumentKind.Cfdi && Same(record.IssuerRfc, value("re")) && Same(record.ReceiverRfc, value("rr"))
                && decimal.TryParse(value("tt"), NumberStyles.Number, CultureInfo.InvariantCulture, out total)
                && decimal.TryParse(record.Total, NumberStyles.Number, CultureInfo.InvariantCulture, out stamped) && total == stamped
                && value("fe").Length == 8 && record.Sello.EndsWith(value("fe"), StringComparison.OrdinalIgnoreCase);
            return Soap.Envelope(writer =>
            {
                writer.WriteStartElement("ConsultaResponse", SatNamespace);
                writer.WriteStartElement("ConsultaResult", SatNamespace);
                writer.WriteAttributeString("xmlns", "a", null, SatAcuseNamespace);
                writer.WriteAttributeString("xmlns", "i", null, XsiNamespace);
                writer.WriteElementString("CodigoEstatus", SatAcuseNamespace, found ? "S - Comprobante obtenido satisfactoriamente." : "N - 602: Comprobante no encontrado.");
                writer.WriteElementString("EsCancelable", SatAcuseNamespace,
                    !found ? "" : NeedsAcceptance(record) ? "Cancelable con aceptación" : "Cancelable sin aceptación");
                writer.WriteElementString("Estado", SatAcuseNamespace, found ? record.State : "No Encontrado");
                writer.WriteElementString("EstatusCancelacion", SatAcuseNamespace, found ? record.EstatusCancelacion : "");
                writer.WriteEndElement();
                writer.WriteEndElement();
            });
        }

        /// <summary>
        /// This decides only from the receiver RFC and the total. The SAT also allows some CFDI to
        /// be cancelled without acceptance whatever their total, such as payroll, egreso and
        /// traslado vouchers or folios cancelled soon after stamping, and this stub does not model
        /// that.
        /// </summary>
        private static bool NeedsAcceptance(StampRecord record)
        {
            decimal total;
            return !Same(record.ReceiverRfc, "XAXX010101000") && !Same(record.ReceiverRfc, "XEXX010101000")
                && decimal.TryParse(record.Total, NumberStyles.Number, CultureInfo.InvariantCulture, out total) && total > AcceptanceThreshold;
        }

        /// <summary>True when the PKCS#12 opens with the password and its certificate is the RFC's.</summary>
        private static bool CertificateOf(string rfc, byte[] pfx, string password)
        {
            try
            {
                return !string.IsNullOrEmpty(rfc) && pfx != null && new X509Certificate2(pfx, password).Subject.Contains(rfc);
            }
            catch (CryptographicException)
            {
                return false;
            }
        }

        private static XmlDocument NewAcuse(string root)
        {
            XmlDocument document = new XmlDocument();
            XmlElement element = document.CreateElement(root, AcuseNamespace);
            element.SetAttribute("Fecha", DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", CultureInfo.InvariantCulture));
            document.AppendChild(element);
            return document;
        }

        /// <summary>Signs the acuse with the PAC key, as SAT signs its acuses: an enveloped xmldsig Signature at its end.</summary>
        private static string Sign(Pac pac, XmlDocument acuse)
        {
            // The acuse is signed with the PAC's own certificate and key. Acuses issued by the SAT
            // carry the SAT's signature, so a client that inspects the KeyInfo certificate here
            // finds the PAC's.
            SignedXml signed = new SignedXml(acuse) { SigningKey = pac.Certificate.GetRSAPrivateKey() };
            Reference reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signed.AddReference(reference);
            signed.KeyInfo = new KeyInfo();
            signed.KeyInfo.AddClause(new KeyInfoX509Data(pac.Certificate));
            signed.ComputeSignature();
            acuse.DocumentElement.AppendChild(acuse.ImportNode(signed.GetXml(), true));
            return acuse.DocumentElement.OuterXml;
        }

        private static XmlElement Add(XmlElement parent, string name, string text)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name, parent.NamespaceURI);
            if (text != null)
            {
                element.InnerText = text;
            }
            parent.AppendChild(element);
            return element;
        }

        private static string Child(XmlElement parent, string name)
        {
            XmlElement child = parent.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == name);
            return child == null ? null : child.InnerText;
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Faults of the 2018 service. Mono's WCF client reads a fault detail only with the DataContractSerializer, so the
        /// JAX-WS detail would surface as SerializationException for the SDK's braladorServiceFault; this sends that
        /// class's DataContract shape instead (SERVICES.md §4.3).
        /// </summary>
        private static string Service2018(Func<string> operation)
        {
            try
            {
                return operation();
            }
            catch (PacError error)
            {
                throw new SoapFault("S:Server", error.Error, writer =>
                {
                    const string ns = "http://schemas.datacontract.org/2004/07/MiteRia.srvBraladorCancelacion2018";
                    writer.WriteStartElement("braladorServiceFault", ns);
                    writer.WriteAttributeString("xmlns", "i", null, XsiNamespace);
                    writer.WriteElementString("codigoField", ns, error.Codigo);
                    writer.WriteElementString("detalleField", ns, error.Message);
                    writer.WriteElementString("errorField", ns, error.Error);
                    writer.WriteStartElement("propertyChangedHandler", ns);
                    writer.WriteAttributeString("i", "nil", XsiNamespace, "true");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                });
            }
        }
    }
}
