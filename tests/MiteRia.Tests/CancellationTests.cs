/*
 * Runs cancellation flows end to end against the replacement PAC and SAT services. Each test
 * stamps fresh invoices through PacStub, cancels them, and queries their SAT status; the
 * acceptance test also answers as the receiver and reads the related-document links. The
 * constructor copies the test certificate and key into a temporary folder for each instance, under
 * the names the 2018 methods expect, and Dispose deletes that folder. The order of calls inside
 * each test matters, because each status query reflects the cancellations made before it.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ServiceModel.Configuration;
using System.Threading;
using App.Validation;
using MiteRia.Cancelacion.Cancelacion2018;
using MiteRia.Returns;
using MiteRia.srvBraladorCancelacion2018;
using MiteRia.Version3_3;
using Xunit;

namespace MiteRia.Tests
{
    /// <summary>
    /// The CatalogDatabase and PacStub the constructor takes are fixtures of the xUnit collection
    /// "catalogos", and xUnit does not run the classes of one collection in parallel with each
    /// other.
    /// </summary>
    [Collection("catalogos")]
    public class CancellationTests : IDisposable
    {
        private const ServiceEndpoints.EndpointTarget Local = ServiceEndpoints.EndpointTarget.Local;
        private const string Receptor = "XIA190128J61"; // Data/otro_rfc.cer is its CSD, with the key of csd.cer
        /// <summary>
        /// Static, so it is shared by every instance xUnit creates, one per test;
        /// Interlocked.Increment in Stamp makes the first folio 7001 and never hands out the same
        /// folio twice.
        /// </summary>
        private static int folio = 7000;
        private readonly CatalogDatabase db;
        private readonly PacStub pac;
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each test instance works in its
        /// own fresh folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "miteria-canx-" + Guid.NewGuid().ToString("N"));
        private readonly SatCancellationService sat = new SatCancellationService();

        // The 2018 methods take the DER certificate under a .pfx name and the DER key under a .pem name (CertificateHelper
        // reads them so), and leave the PKCS#12 they send as <certificate>.pem beside them.
        private string EmisorPfx => Path.Combine(folder, "emisor.pfx");
        private string ReceptorPfx => Path.Combine(folder, "receptor.pfx");
        /// <summary>
        /// The same key file serves both the emisor's and the receptor's certificate, as the
        /// comment on Receptor says.
        /// </summary>
        private string KeyPem => Path.Combine(folder, "llave.pem");

        public CancellationTests(CatalogDatabase db, PacStub pac)
        {
            this.db = db;
            this.pac = pac;
            Directory.CreateDirectory(folder);
            // csd.cer and csd.key keep their real extensions for Comprobante, ValidateXmlDocument
            // and CfdiCancellation, while the copies below use the .pfx and .pem names the 2018
            // methods read.
            File.Copy(Invoices.Cer, Path.Combine(folder, "csd.cer"));
            File.Copy(Invoices.Key, Path.Combine(folder, "csd.key"));
            File.Copy(Invoices.Cer, EmisorPfx);
            File.Copy(Path.Combine(Invoices.Data, "otro_rfc.cer"), ReceptorPfx);
            File.Copy(Invoices.Key, KeyPem);
        }

        /// <summary>
        /// The delete is recursive, so it also removes the PKCS#12 .pem files the 2018 methods
        /// leave beside the certificates.
        /// </summary>
        public void Dispose() { Directory.Delete(folder, true); }

        /// <summary>An invoice of one service with IVA 16 % to the given receiver, optionally related to a CFDI (04, sustitución).</summary>
        private Comprobante Invoice(string receptor, decimal amount, string relatedUuid)
        {
            // Example: an amount of 10000 gives iva 1600 and a total of 11600, and 8000 gives
            // 9280; these are the totals the acceptance test passes to its status queries.
            decimal iva = amount * 0.16m;
            Comprobante cfdi = new Comprobante(db.ConnectionString, "C", "1", DateTime.Now, "03", null, amount, null, "MXN", null, amount + iva,
                "I", "PUE", "06600", null, Path.Combine(folder, "csd.cer"));
            if (relatedUuid != null) cfdi.AddCfdiRelacionados("04", relatedUuid);
            cfdi.SetEmisor(Invoices.Rfc, "ESCUELA KEMPER URGATE", "601");
            cfdi.SetReceptor(receptor, "CLIENTE DE PRUEBA", null, null, "G03");
            int concepto = cfdi.AddConcepto("84111506", "S-01", 1m, "E48", "Servicio", "Servicio de contabilidad", amount, amount, null, null);
            cfdi.AddConceptoImpuestoTraslado(concepto, amount, "002", "Tasa", 0.160000m, iva);
            cfdi.SetImpuestos(null, iva);
            cfdi.AddImpuestoTraslado("002", "Tasa", 0.160000m, iva);
            return cfdi;
        }

        /// <summary>Generates, seals and stamps the invoice (dated now, with a folio of its own) through the replacement PAC.</summary>
        private ReturnTimbre Stamp(Comprobante cfdi)
        {
            // Increment returns the new value, so each stamped invoice gets a folio no other test
            // has used.
            cfdi.Folio = Interlocked.Increment(ref folio).ToString();
            // Round-tripping through the yyyy-MM-ddTHH:mm:ss text drops the sub-second part of
            // DateTime.Now, so Fecha holds whole seconds only.
            cfdi.Fecha = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
            // The steps must run in this order: generate, seal with the certificate and key, then
            // stamp. Each assert passes the step's error detail as its message, so a failure shows
            // its cause.
            ReturnXML generated = cfdi.GenerateXml(db.ConnectionString);
            Assert.True(generated.IsXMLCreated, generated.ErrorDetalle);
            ReturnXML sealed_ = cfdi.ValidateXmlDocument(generated.XML, Path.Combine(folder, "csd.cer"), Path.Combine(folder, "csd.key"),
                Invoices.KeyPassword, true, true, ref cfdi);
            Assert.True(sealed_.EstaSellado, sealed_.ErrorDetalle);
            string error = "";
            ReturnTimbre stamp = new BraladorStamper().StampCfdi(Local, sealed_.XML, pac.User, pac.Password, "C", "EQ1", ref error);
            Assert.True(stamp.IsTimbrado, stamp.CodigoError + " " + stamp.ErrorDetalle);
            return stamp;
        }

        private ReturnQrAcuse Status(ReturnTimbre stamp, string receptor, decimal total)
        {
            string sello = stamp.Timbre.SelloCFD;
            // The query takes the last 8 characters of the CFD seal; a seal ending in
            // "...Xy12AB34" sends "Xy12AB34".
            ReturnQrAcuse status = sat.QueryCfdiStatus(stamp.Timbre.UUID, Invoices.Rfc, receptor, total, sello.Substring(sello.Length - 8), Local);
            Assert.True(status.Procesado, status.CodigoError + " " + status.ErrorDetalle);
            return status;
        }

        private static string Folios(ReturnCancelacion2018 result)
        {
            Assert.True(result.Procesado, result.CodigoError + " " + result.ErrorDetalle);
            Assert.False(string.IsNullOrEmpty(result.AcuseBE.Sello));
            // Returns "UUID=Status" pairs joined by spaces, for example "A=201 B=205", so that a
            // whole acuse can be compared in one assert.
            return string.Join(" ", result.AcuseBE.AcuseDetalle.Select(d => d.UUID + "=" + d.Status));
        }

        [Fact]
        public void CancelacionSinAceptacionDejaElCfdiCanceladoEnElSat()
        {
            ReturnTimbre stamp = Stamp(Invoices.TwoConcepts(db.ConnectionString));
            // unknown is a random UUID that was never stamped, so it tests the not-found answer
            // beside a real one.
            string uuid = stamp.Timbre.UUID, unknown = Guid.NewGuid().ToString().ToUpperInvariant(), log = "";

            // The TwoConcepts invoice is queried with a total of 1740 and receiver AAA010101AAA.
            ReturnQrAcuse before = Status(stamp, "AAA010101AAA", 1740m);
            ReturnCancelacion2018 cancelled = sat.CancelCfdis(ref log, new[] { uuid, unknown }, pac.User, pac.Password, Invoices.Rfc,
                EmisorPfx, KeyPem, Invoices.KeyPassword, Local);
            ReturnQrAcuse after = Status(stamp, "AAA010101AAA", 1740m);
            // This cancels the already cancelled UUID again; the test expects status 202 for it.
            ReturnCancelacion2018 again = sat.CancelCfdis(ref log, new[] { uuid }, pac.User, pac.Password, Invoices.Rfc,
                EmisorPfx, KeyPem, Invoices.KeyPassword, Local);

            Assert.Equal("Vigente", before.Estado);
            Assert.Equal("Cancelable sin aceptación", before.EsCancelable);
            Assert.Equal(uuid + "=201 " + unknown + "=205", Folios(cancelled));
            Assert.Equal(Invoices.Rfc, cancelled.AcuseBE.Rfc);
            Assert.Equal("Cancelado", after.Estado);
            Assert.Contains("<Estado>Cancelado</Estado>", after.AcuseXml);
            Assert.Equal(uuid + "=202", Folios(again));
        }

        [Fact]
        public void CancelacionPorElPacDevuelveElAcuseOElCodigoDelError()
        {
            ReturnTimbre stamp = Stamp(Invoices.TwoConcepts(db.ConnectionString));
            // CfdiCancellation has no Local case: it calls the address of the host's .config, pointed here at the replacement PAC.
            ClientSection client = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            // Single requires exactly one client endpoint with this contract in the config. It is
            // then pointed at the stub's port with the path /DESKTOP33/STAMP.
            client.Endpoints.Cast<ChannelEndpointElement>().Single(e => e.Contract == "srvBraladorTimbrador.BRALADOR").Address =
                new Uri("http://127.0.0.1:" + pac.Port + "/DESKTOP33/STAMP");
            string message = "";
            string cer = Path.Combine(folder, "csd.cer"), key = Path.Combine(folder, "csd.key");

            ReturnCancelacion cancelled = new CfdiCancellation().CancelCfdi(ref message, new[] { stamp.Timbre.UUID }, pac.User, pac.Password,
                Invoices.Rfc, cer, key, Invoices.KeyPassword, Local);
            // With a wrong password the test expects code 300. With a random UUID it expects code
            // 205 and the text "UUID no existe".
            ReturnCancelacion badUser = new CfdiCancellation().CancelCfdi(ref message, new[] { stamp.Timbre.UUID }, pac.User, "otra-clave",
                Invoices.Rfc, cer, key, Invoices.KeyPassword, Local);
            ReturnCancelacion unknown = new CfdiCancellation().CancelCfdi(ref message, new[] { Guid.NewGuid().ToString().ToUpperInvariant() }, pac.User, pac.Password,
                Invoices.Rfc, cer, key, Invoices.KeyPassword, Local);

            Assert.True(cancelled.IsCancelado, cancelled.CodigoError + " " + cancelled.ErrorDetalle);
            Assert.Equal(Invoices.Rfc, cancelled.AcuseBE.Rfc);
            Assert.False(string.IsNullOrEmpty(cancelled.AcuseBE.Sello));
            MiteRia.Cancelacion.AcuseDetalle detalle = Assert.Single(cancelled.AcuseBE.AcuseDetalle);
            Assert.Equal(stamp.Timbre.UUID, detalle.UUID);
            Assert.Equal("201", detalle.Status);
            Assert.Equal("Cancelado", detalle.Mensaje);
            Assert.False(badUser.IsCancelado);
            Assert.Equal("300", badUser.CodigoError);
            Assert.False(unknown.IsCancelado);
            Assert.Equal("205", unknown.CodigoError);
            Assert.Equal("UUID no existe", unknown.ErrorDetalle);
            // This call passes the receiver's RFC as the emisor while signing with the emisor's
            // files. Assert.Throws<Exception> passes only if the exact type Exception is thrown,
            // not a subclass.
            Assert.Throws<Exception>(() => new CfdiCancellation().CancelCfdi(ref message, new[] { stamp.Timbre.UUID }, pac.User, pac.Password,
                Receptor, cer, key, Invoices.KeyPassword, Local));
        }

        [Fact]
        public void CancelacionConAceptacionEsperaLaRespuestaDelReceptor()
        {
            // The second invoice relates to the first with type 04. Their totals are 11600 and
            // 9280, the values the requests and status queries below use.
            ReturnTimbre first = Stamp(Invoice(Receptor, 10000m, null));
            ReturnTimbre second = Stamp(Invoice(Receptor, 8000m, first.Timbre.UUID));
            string a = first.Timbre.UUID, b = second.Timbre.UUID, log = "";
            // Builds a cancellation request with motive 02 for one stamp, taking the same last 8
            // characters of the seal as Status.
            estructuraConsultaQr Request(ReturnTimbre stamp, decimal total) => new estructuraConsultaQr
            {
                uuid = stamp.Timbre.UUID, rfcReceptor = Receptor, total = total, selloCfd8 = stamp.Timbre.SelloCFD.Substring(stamp.Timbre.SelloCFD.Length - 8),
                motivoCancelacion = "02"
            };

            // The test expects both requests to be answered 201, and the first CFDI to stay
            // Vigente with cancellation status "En proceso" until the receiver replies.
            ReturnCancelacion2018 requested = sat.CancelCfdisByQr(ref log, new[] { Request(first, 11600m), Request(second, 9280m) }, pac.User, pac.Password,
                Invoices.Rfc, EmisorPfx, KeyPem, Invoices.KeyPassword, Local);
            ReturnQrAcuse inProcess = Status(first, Receptor, 11600m);
            // The pending list can also hold UUIDs left by other tests. Intersect keeps only a and
            // b, in the list's own order, so the assert also requires a to come before b.
            ReturnPeticionesPendientes pending = sat.GetPendingRequests(pac.User, pac.Password, Receptor, Local);
            // The receiver accepts a and rejects b. The test expects EstatusUUID 1000 for both,
            // after which a is Cancelado and b shows "Solicitud rechazada".
            ReturnAceptacionRechazoResult answered = sat.AcceptOrRejectFolios(pac.User, pac.Password, Receptor, ReceptorPfx, KeyPem, Invoices.KeyPassword, ref log,
                new[] { new folios { uuid = a, respuesta = respuesta.Aceptacion, respuestaSpecified = true },
                        new folios { uuid = b, respuesta = respuesta.Rechazo, respuestaSpecified = true } }, Local);
            // Because b names a in its CfdiRelacionados, querying a should list b as a parent with
            // its receiver RFC, and querying b should list a as its one child.
            ReturnDocumentosRelacionados related = sat.GetRelatedDocuments(pac.User, pac.Password, tipoConsultaRelacionados.Emisor, Invoices.Rfc, null,
                EmisorPfx, KeyPem, Invoices.KeyPassword, a, ref log, Local);
            ReturnDocumentosRelacionados relating = sat.GetRelatedDocuments(pac.User, pac.Password, tipoConsultaRelacionados.Emisor, Invoices.Rfc, null,
                EmisorPfx, KeyPem, Invoices.KeyPassword, b, ref log, Local);

            Assert.Equal(a + "=201 " + b + "=201", Folios(requested));
            Assert.Equal("Cancelable con aceptación", inProcess.EsCancelable);
            Assert.Equal("Vigente", inProcess.Estado);
            Assert.Equal("En proceso", inProcess.EstatusCancelacion);
            Assert.True(pending.Procesado, pending.CodigoError + " " + pending.ErrorDetalle);
            Assert.Equal(new[] { a, b }, pending.UUID.Intersect(new[] { a, b }).ToArray());
            Assert.True(answered.Procesado, answered.CodigoError + " " + answered.ErrorDetalle);
            Assert.Equal(Receptor, answered.RfcReceptor);
            Assert.Equal(a + "=Aceptacion=1000 " + b + "=Rechazo=1000", string.Join(" ", answered.Folios.Select(f => f.UUID + "=" + f.Respuesta + "=" + f.EstatusUUID)));
            Assert.Equal("Cancelado", Status(first, Receptor, 11600m).Estado);
            Assert.Equal("Solicitud rechazada", Status(second, Receptor, 9280m).EstatusCancelacion);
            Assert.True(related.Procesado, related.CodigoError + " " + related.ErrorDetalle);
            Assert.Equal(b + " " + Receptor, string.Join(" ", related.Result.UuidsRelacionadosPadres.Select(r => r.Uuid + " " + r.RfcReceptor)));
            Assert.Equal(a, Assert.Single(relating.Result.UuidsRelacionadosHijos).Uuid);
        }
    }
}
