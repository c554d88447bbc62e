/*
 * Tests three complements: Detallista 1.3.1, ImpuestosLocales 1.0 and iedu 1.0. Detallista and
 * ImpuestosLocales are built on a Complemento, generated, and attached at document level with
 * AddComplemento. Iedu is attached to the first concept with AddConceptoComplemento. Genera
 * finishes each case: it registers the namespace, generates and validates the CFDI, checks the
 * schema location, and returns the complement element for the assertions. The last two tests pass
 * a null connection string and check two things: builder calls made before their defining call
 * throw, and count and format limits are enforced.
 */
using System;
using System.Xml;
using MiteRia.Complementos;
using MiteRia.Complementos.Detallista131;
using MiteRia.Complementos.Iedu10;
using MiteRia.Returns;
using MiteRia.Utils;
using MiteRia.Version3_3;
using Xunit;

namespace MiteRia.Tests
{
    [Collection("catalogos")]
    public class ComplementosTests
    {
        private readonly CatalogDatabase db;

        public ComplementosTests(CatalogDatabase db) { this.db = db; }

        /// <summary>Generates the CFDI with the complement's namespace and returns the complement element found at <paramref name="ruta"/>.</summary>
        private XmlElement Genera(Comprobante cfdi, namespaces ns, string ruta, out XmlNamespaceManager nsm)
        {
            // The namespace must be registered before GenerateXml so the prefix and schema
            // location appear in the output.
            cfdi.AddNamespace(ns);
            ReturnXML result = cfdi.GenerateXml(db.ConnectionString);
            Assert.True(result.IsXMLCreated, result.ErrorDetalle);
            // The complement's namespace and schema pair is expected last in the space-separated
            // xsi:schemaLocation, after the CFDI's own entries.
            Assert.EndsWith(" " + ns.SchemaLocation, result.XML.DocumentElement.GetAttribute("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance"));
            nsm = new XmlNamespaceManager(result.XML.NameTable);
            nsm.AddNamespace("cfdi", "http://www.sat.gob.mx/cfd/3");
            // The same prefix must be registered here for the XPath in ruta to resolve.
            nsm.AddNamespace(ns.Prefijo, ns.UrlNS);
            XmlElement element = (XmlElement)result.XML.DocumentElement.SelectSingleNode(ruta, nsm);
            Assert.NotNull(element);
            return element;
        }

        [Fact]
        public void DetallistaSeAgregaAlCfdiYPasaValidacion()
        {
            Complemento comp = new Complemento(db.ConnectionString, new DateTime(2023, 5, 10));
            // Define must come first; AgregarAntesDeDefinirSeRechaza shows the other Det131 calls
            // throw without it.
            comp.Det131_Define_Detallista(detallistaDocumentStatus.ORIGINAL);
            comp.Det131_Agrega_RequestForPaymentIdentification_Detallista(detallistaRequestForPaymentIdentificationEntityType.INVOICE);
            int instruccion = comp.Det131_AgregaSpecialInstruction(detallistaSpecialInstructionCode.AAB, "Pago a 30 días");
            comp.Det131_AgregaTextASpecialInstruction(instruccion, "Sin cargo de flete");
            comp.Det131_AgregaSpecialInstruction(detallistaSpecialInstructionCode.DUT, "Impuestos incluidos");
            comp.Det131_SetOrderIdentification(new DateTime(2023, 5, 1), "PO-001");
            comp.Det131_AddReferenceIdentificationToOrderIdentification("PO-002");
            comp.Det131_AddReferenceIdentificationToAdditionalInformation(detallistaReferenceIdentificationType.ATZ, "ATZ-1");
            comp.Det131_AddReferenceIdentificationToAdditionalInformation(detallistaReferenceIdentificationType.IV, "IV-2");
            comp.Det131_SetDeliveryNote(new DateTime(2023, 5, 2), "DN-001");
            comp.Det131_AddReferenceIdentificationToDeliveryNote("DN-002");
            comp.Det131_SetBuyer("7504000000001", "Compras");
            comp.Det131_SetSeller("7501234567890", detallistaSellerAlternatePartyIdentificationType.SELLER_ASSIGNED_IDENTIFIER_FOR_A_PARTY, "PROV-77");
            comp.Det131_SetShipTo("7504000000002", "Tienda 12", "Av. Juárez 10", "Guadalajara", "44100");
            ReturnXmlComplemento ret = comp.Det131_generaComplemento();
            Assert.True(ret.IsXmlComplementoCreated, ret.ErrorDetalle);
            Comprobante cfdi = Invoices.TwoConcepts(db.ConnectionString);
            cfdi.AddComplemento(ret.XMLComplemento);

            XmlElement det = Genera(cfdi, comp.NsDetallista131, "cfdi:Complemento/detallista:detallista", out XmlNamespaceManager nsm);

            Assert.Equal("ORIGINAL", det.GetAttribute("documentStatus"));
            Assert.Equal("INVOICE", det.SelectSingleNode("detallista:requestForPaymentIdentification/detallista:entityType", nsm).InnerText);
            Assert.Equal(2, det.SelectNodes("detallista:specialInstruction[@code='AAB']/detallista:text", nsm).Count);
            Assert.Equal(1, det.SelectNodes("detallista:specialInstruction[@code='DUT']", nsm).Count);
            Assert.Equal("PO-002", det.SelectSingleNode("detallista:orderIdentification/detallista:referenceIdentification[@type='ON'][2]", nsm).InnerText);
            // The reference date is written as yyyy-MM-dd with no time part.
            Assert.Equal("2023-05-01", det.SelectSingleNode("detallista:orderIdentification/detallista:ReferenceDate", nsm).InnerText);
            Assert.Equal("IV-2", det.SelectSingleNode("detallista:AdditionalInformation/detallista:referenceIdentification[@type='IV']", nsm).InnerText);
            Assert.Equal(2, det.SelectNodes("detallista:DeliveryNote/detallista:referenceIdentification", nsm).Count);
            Assert.Equal("Compras", det.SelectSingleNode("detallista:buyer/detallista:contactInformation/detallista:personOrDepartmentName/detallista:text", nsm).InnerText);
            Assert.Equal("PROV-77", det.SelectSingleNode("detallista:seller/detallista:alternatePartyIdentification", nsm).InnerText);
            Assert.Equal("44100", det.SelectSingleNode("detallista:shipTo/detallista:nameAndAddress/detallista:postalCode", nsm).InnerText);
        }

        [Fact]
        public void ImpuestosLocalesSeAgreganAlCfdiYCuentanEnElTotal()
        {
            Complemento comp = new Complemento(db.ConnectionString, new DateTime(2023, 5, 10));
            // The declared totals must equal the item sums: traslados 20 + 10 = 30 and retenciones
            // 15 + 5 = 20. Each Agrega call takes the name, then the importe, then the rate.
            comp.ImpLocal10_Define_ImpuestoLocal(30m, 20m);
            comp.ImpLocal10_Agrega_RetencionImpuestoLocal("ISN", 15m, 1m);
            comp.ImpLocal10_Agrega_RetencionImpuestoLocal("Cedular", 5m, 0.5m);
            comp.ImpLocal10_Agrega_TrasladoImpuestoLocal("Hospedaje", 20m, 2m);
            comp.ImpLocal10_Agrega_TrasladoImpuestoLocal("Saneamiento", 10m, 1m);
            ReturnXmlComplemento ret = comp.ImpLocal10_generaComplemento();
            Assert.True(ret.IsXmlComplementoCreated, ret.ErrorDetalle);
            // 1740 + 30 trasladados locales - 20 retenidos locales (CFDI33118 counts them)
            Comprobante cfdi = Invoices.TwoConcepts(db.ConnectionString, total: 1750m);
            cfdi.AddComplemento(ret.XMLComplemento);

            XmlElement imp = Genera(cfdi, comp.NsImpLocal10, "cfdi:Complemento/implocal:ImpuestosLocales", out XmlNamespaceManager nsm);

            // Version is written in a lowercase attribute, "version", in this complement.
            Assert.Equal("1.0", imp.GetAttribute("version"));
            Assert.Equal("30", imp.GetAttribute("TotaldeTraslados"));
            Assert.Equal("20", imp.GetAttribute("TotaldeRetenciones"));
            Assert.Equal("5", ((XmlElement)imp.SelectSingleNode("implocal:RetencionesLocales[@ImpLocRetenido='Cedular']", nsm)).GetAttribute("Importe"));
            Assert.Equal("2", ((XmlElement)imp.SelectSingleNode("implocal:TrasladosLocales[@ImpLocTrasladado='Hospedaje']", nsm)).GetAttribute("TasadeTraslado"));
            Assert.Equal(2, imp.SelectNodes("implocal:RetencionesLocales", nsm).Count);
            Assert.Equal(2, imp.SelectNodes("implocal:TrasladosLocales", nsm).Count);
        }

        [Fact]
        public void IeduSeAgregaAlConceptoDeColegiaturaYPasaValidacion()
        {
            Complemento comp = new Complemento(db.ConnectionString, new DateTime(2023, 5, 10));
            ReturnXmlComplemento ret = comp.Iedu10_generaComplemento("Juan Pérez López", "PELJ100101HDFRPN09", instEducativasNivelEducativo.Primaria, "RVOE-1234", "PELJ800101AB1");
            Assert.True(ret.IsXmlComplementoCreated, ret.ErrorDetalle);
            Comprobante cfdi = Invoices.TwoConcepts(db.ConnectionString);
            // Concepts are reachable through the Conceptos list, so the key is changed after
            // TwoConcepts has built it.
            cfdi.Conceptos[0].ClaveProdServ = "86121500"; // the catalogue requires iedu for this key (CFDI33143)
            // Index 0 is the first concept; the XPath below uses the 1-based Concepto[1] for the
            // same element.
            cfdi.AddConceptoComplemento(0, ret.XMLComplemento);

            XmlElement iedu = Genera(cfdi, comp.NsIedu10, "cfdi:Conceptos/cfdi:Concepto[1]/cfdi:ComplementoConcepto/iedu:instEducativas", out _);

            Assert.Equal("PELJ100101HDFRPN09", iedu.GetAttribute("CURP"));
            Assert.Equal("Primaria", iedu.GetAttribute("nivelEducativo"));
            Assert.Equal("PELJ800101AB1", iedu.GetAttribute("rfcPago"));
            Assert.Equal("Juan Pérez López", iedu.GetAttribute("nombreAlumno"));
        }

        [Fact]
        public void AgregarAntesDeDefinirSeRechaza()
        {
            // A null connection string is enough here, because none of these calls succeed far
            // enough to need the catalogue.
            Complemento comp = new Complemento(null, new DateTime(2023, 5, 10));

            // Assert.Throws<Exception> requires exactly System.Exception, so these builders throw
            // the base type rather than a subclass.
            Assert.Throws<Exception>(() => comp.Det131_Agrega_RequestForPaymentIdentification_Detallista(detallistaRequestForPaymentIdentificationEntityType.INVOICE));
            Assert.Throws<Exception>(() => comp.Det131_AgregaSpecialInstruction(detallistaSpecialInstructionCode.AAB, "texto"));
            Assert.Throws<Exception>(() => comp.Det131_generaComplemento());
            Assert.Throws<Exception>(() => comp.ImpLocal10_Agrega_RetencionImpuestoLocal("ISN", 1m, 1m));
            Assert.Throws<Exception>(() => comp.ImpLocal10_generaComplemento());

            comp.Det131_Define_Detallista(detallistaDocumentStatus.ORIGINAL);
            // Define alone is not enough. References can only be added after
            // SetOrderIdentification or SetDeliveryNote, and text can only be added to an
            // instruction that exists.
            Assert.Throws<Exception>(() => comp.Det131_AddReferenceIdentificationToOrderIdentification("PO-2"));
            Assert.Throws<Exception>(() => comp.Det131_AddReferenceIdentificationToDeliveryNote("DN-2"));
            Assert.Throws<Exception>(() => comp.Det131_AgregaTextASpecialInstruction(0, "texto"));
        }

        [Fact]
        public void LimitesYFormatosDeLosConstructoresSeAplican()
        {
            Complemento comp = new Complemento(null, new DateTime(2023, 5, 10));
            comp.Det131_Define_Detallista(detallistaDocumentStatus.ORIGINAL);
            // Four special instructions are accepted. The fifth throws, and its message mentions
            // the limit of 4.
            for (int i = 0; i < 4; i++) comp.Det131_AgregaSpecialInstruction(detallistaSpecialInstructionCode.ZZZ, "instrucción " + i);
            Exception error = Assert.Throws<Exception>(() => comp.Det131_AgregaSpecialInstruction(detallistaSpecialInstructionCode.ZZZ, "quinta"));
            Assert.Contains("4", error.Message);
            // Instruction 0 already has one text, and this loop adds 14 more for a total of 15;
            // the next one is rejected.
            for (int i = 1; i < 15; i++) comp.Det131_AgregaTextASpecialInstruction(0, "texto " + i);
            Assert.Throws<Exception>(() => comp.Det131_AgregaTextASpecialInstruction(0, "texto 16"));

            // This CURP differs from the valid one only in its eleventh character and is rejected;
            // rfcPago is null here, so the CURP is what fails.
            Assert.Throws<Exception>(() => comp.Iedu10_generaComplemento("Juan", "PELJ100101XDFRPN09", instEducativasNivelEducativo.Primaria, "RVOE-1", null));
            // A nine-character rfcPago is rejected, while the 12-character one on the next line is
            // accepted.
            Assert.Throws<Exception>(() => comp.Iedu10_generaComplemento("Juan", "PELJ100101HDFRPN09", instEducativasNivelEducativo.Primaria, "RVOE-1", "PELJ80010"));
            Assert.True(comp.Iedu10_generaComplemento("Juan", "PELJ100101HDFRPN09", instEducativasNivelEducativo.Primaria, "RVOE-1", "AAA010101AAA").IsXmlComplementoCreated);
        }
    }
}
