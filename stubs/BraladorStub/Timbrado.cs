// BraladorStub replaces the PAC (Bralador) and SAT web services for local runs.
// The stamping operations of the timbrador (srvBraladorTimbrador) and retenciones
// (srvBraladorTimbradorRetenciones) services, both in namespace http://MApeados/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using App.Validation;

namespace BraladorStub
{
    internal static class Timbrado
    {
        private const string Namespace = "http://MApeados/";

        /// <summary>First value of a getCFDIProcesa reply when the global invoice was accepted (StringPool id 75221 of the SDK).</summary>
        public const string GlobalInvoiceAccepted = "Factura global recibida, en espera de ser timbrada";

        public static void Register(IDictionary<string, Func<SoapRequest, string>> operations, Pac pac)
        {
            operations[Namespace + " getCFDI"] = request => Cfdi(request, () =>
            {
                pac.Authenticate(request.Text("Usuario"), request.Text("Password"));
                StampRecord record;
                XmlDocument stamped = pac.Stamp(DocumentKind.Cfdi, request.Bytes("archivoXMLZip"), 0, out record);
                return Soap.Response(request, Convert.ToBase64String(XmlZipArchive.Compress(stamped)));
            });
            operations[Namespace + " getXML"] = request => Cfdi(request, () =>
            {
                pac.Authenticate(request.Text("rfc"), request.Text("pass"));
                return Soap.Response(request, Find(pac.Store.ByHash(request.Text("hash")), DocumentKind.Cfdi, "hash").Tfd);
            });
            operations[Namespace + " getCFDIProcesa"] = request => Cfdi(request, () =>
            {
                pac.Authenticate(request.Text("Usuario"), request.Text("Password"));
                try
                {
                    StampRecord record;
                    pac.Stamp(DocumentKind.Cfdi, request.Bytes("archivoXMLZip"), pac.Store.NextRequestId(), out record);
                    return Soap.Response(request, GlobalInvoiceAccepted, record.RequestId.ToString(CultureInfo.InvariantCulture));
                }
                catch (PacError error)
                {
                    // The client reads a rejected global invoice from the two values themselves.
                    return Soap.Response(request, error.Codigo, error.Error + ": " + error.Message);
                }
            });
            operations[Namespace + " getXMLProceso"] = request => Cfdi(request, () =>
            {
                pac.Authenticate(request.Text("rfc"), request.Text("pass"));
                long requestId;
                long.TryParse(request.Text("idseguimiento"), NumberStyles.Integer, CultureInfo.InvariantCulture, out requestId);
                StampRecord record = Find(pac.Store.ByRequest(requestId), DocumentKind.Cfdi, "id de seguimiento");
                return Soap.Response(request, record.Tfd, "1");
            });

            operations[Namespace + " getRetencion"] = request => Retencion(request, () =>
            {
                pac.Authenticate(request.Text("Usuario"), request.Text("Password"));
                StampRecord record;
                XmlDocument stamped = pac.Stamp(DocumentKind.Retencion, request.Bytes("archivoXMLZip"), 0, out record);
                return Soap.Response(request, Convert.ToBase64String(XmlZipArchive.Compress(stamped)));
            });
            operations[Namespace + " getTimbrePorHash"] = request => Retencion(request, () =>
            {
                pac.Authenticate(request.Text("rfc"), request.Text("pass"));
                return Soap.Response(request, Find(pac.Store.ByHash(request.Text("hash")), DocumentKind.Retencion, "hash").Tfd);
            });
        }

        private static StampRecord Find(StampRecord record, DocumentKind kind, string key)
        {
            if (record == null || record.Kind != kind)
            {
                throw new PacError("602", "Comprobante no encontrado", "No existe un timbre para el " + key + " indicado.");
            }
            return record;
        }

        /// <summary>Timbrador faults: the real JAX-WS detail, which the SDK's IXmlSerializable BraladorException reads.</summary>
        internal static string Cfdi(SoapRequest request, Func<string> operation)
        {
            try
            {
                return operation();
            }
            catch (PacError error)
            {
                throw new SoapFault("S:Server", error.Error, writer =>
                {
                    writer.WriteStartElement("ns2", "BraladorException", Namespace);
                    writer.WriteElementString("codigo", "", error.Codigo);
                    writer.WriteElementString("error", "", error.Error);
                    writer.WriteElementString("message", "", error.Message);
                    writer.WriteEndElement();
                });
            }
        }

        /// <summary>
        /// Retenciones faults. Mono's WCF client reads a fault detail only with the DataContractSerializer, so the
        /// JAX-WS detail would surface as SerializationException for the SDK's [Serializable] retenciones
        /// BraladorException; this sends that class's DataContract shape instead (SERVICES.md §4.3).
        /// </summary>
        private static string Retencion(SoapRequest request, Func<string> operation)
        {
            try
            {
                return operation();
            }
            catch (PacError error)
            {
                throw new SoapFault("S:Server", error.Error, writer =>
                {
                    const string ns = "http://schemas.datacontract.org/2004/07/MiteRia.srvBraladorTimbradorRetenciones";
                    writer.WriteStartElement("BraladorException", ns);
                    writer.WriteAttributeString("xmlns", "i", null, "http://www.w3.org/2001/XMLSchema-instance");
                    writer.WriteStartElement("PropertyChanged", ns);
                    writer.WriteAttributeString("i", "nil", "http://www.w3.org/2001/XMLSchema-instance", "true");
                    writer.WriteEndElement();
                    writer.WriteElementString("codigoField", ns, error.Codigo);
                    writer.WriteElementString("errorField", ns, error.Error);
                    writer.WriteElementString("messageField", ns, error.Message);
                    writer.WriteEndElement();
                });
            }
        }
    }
}
