/*
 * Covers Carta Porte 2.0 built through Complemento's CP20 methods. A full road traslado must
 * generate, and each variant must fail with only the rule code for the one thing it breaks:
 * distance or weight totals, figure or shipper identifiers, or a missing FiguraTransporte.
 * Traslado's defaults give a consistent document: 1500 km to the destination, goods of 20.5 + 1000
 * kg, and one operator. It requires the complement itself to generate, so every failure checked
 * comes from the comprobante's GenerateXml. A last test builds a maritime complement alone to
 * check its containers.
 */
using System;
using System.Xml;
using MiteRia.Complementos;
using MiteRia.Returns;
using MiteRia.Version3_3;
using Xunit;

namespace MiteRia.Tests
{
    [Collection("catalogos")]
    public class CartaPorteTests
    {
        private const string Ns = "http://www.sat.gob.mx/CartaPorte20";
        private readonly CatalogDatabase db;

        public CartaPorteTests(CatalogDatabase db) { this.db = db; }

        [Fact]
        public void GeneraTrasladoConCartaPorte20PorAutotransporte()
        {
            ReturnXML result = Traslado(1500m, 1020.5m).GenerateXml(db.ConnectionString);

            Assert.True(result.IsXMLCreated, result.ErrorDetalle);
            XmlNamespaceManager ns = new XmlNamespaceManager(result.XML.NameTable);
            ns.AddNamespace("cfdi", "http://www.sat.gob.mx/cfd/3");
            ns.AddNamespace("cartaporte20", Ns);
            XmlElement cp = (XmlElement)result.XML.SelectSingleNode("/cfdi:Comprobante/cfdi:Complemento/cartaporte20:CartaPorte", ns);
            Assert.NotNull(cp);
            Assert.Equal("cartaporte20", cp.Prefix);
            Assert.Equal("2.0", cp.GetAttribute("Version"));
            // The schema location comes from comp.NsCartaPorte20, which Traslado adds to the
            // comprobante.
            Assert.Contains(Ns + " http://www.sat.gob.mx/sitio_internet/cfd/CartaPorte/CartaPorte20.xsd",
                result.XML.DocumentElement.GetAttribute("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance"));
            Assert.Equal(2, cp.SelectNodes("cartaporte20:Ubicaciones/cartaporte20:Ubicacion/cartaporte20:Domicilio", ns).Count);
            Assert.Equal(2, cp.SelectNodes("cartaporte20:Mercancias/cartaporte20:Mercancia", ns).Count);
            Assert.Equal("C2", ((XmlElement)cp.SelectSingleNode("cartaporte20:Mercancias/cartaporte20:Autotransporte/cartaporte20:IdentificacionVehicular", ns)).GetAttribute("ConfigVehicular"));
            // following-sibling requires FiguraTransporte to be written after Mercancias, as a
            // sibling inside CartaPorte.
            XmlElement operador = (XmlElement)cp.SelectSingleNode("cartaporte20:Mercancias/following-sibling::cartaporte20:FiguraTransporte/cartaporte20:TiposFigura", ns);
            Assert.NotNull(operador);
            Assert.Equal("01", operador.GetAttribute("TipoFigura"));
            Assert.Equal("VAAM130719H60", operador.GetAttribute("RFCFigura"));
            Assert.Equal("a234567890", operador.GetAttribute("NumLicencia"));
            Assert.Equal("ALBA VARGAS", operador.GetAttribute("NombreFigura"));
            // The test expects the attribute to be left out, not written empty.
            Assert.False(operador.HasAttribute("ResidenciaFiscalFigura"));
        }

        [Fact]
        public void AutotransporteSinFiguraTransporteSeRechazaConCP162()
        {
            // Without the operator no TiposFigura is added, so Autotransporte is present with no
            // FiguraTransporte.
            ReturnXML result = Traslado(1500m, 1020.5m, conOperador: false).GenerateXml(db.ConnectionString);
            Assert.False(result.IsXMLCreated);
            Assert.Contains("CP162 - El nodo FiguraTransporte debe incluirse si existe el nodo Autotransporte.", result.ErrorDetalle);
        }

        [Fact]
        public void TotalesQueNoCuadranSeReportanConSuRegla()
        {
            // 1400 against the destination's 1500 gives CP122. The weight is still 20.5 + 1000 =
            // 1020.5, so CP233 must not appear.
            ReturnXML distancia = Traslado(1400m, 1020.5m).GenerateXml(db.ConnectionString);
            Assert.False(distancia.IsXMLCreated);
            Assert.Contains("CP122 - El valor del atributo TotalDistRec (1400)", distancia.ErrorDetalle);
            Assert.DoesNotContain("CP233", distancia.ErrorDetalle);

            // A PesoBrutoTotal of 1000 against goods weighing 1020.5 gives CP233, and the correct
            // distance keeps CP122 out.
            ReturnXML peso = Traslado(1500m, 1000m).GenerateXml(db.ConnectionString);
            Assert.False(peso.IsXMLCreated);
            Assert.Contains("CP233 - El valor del atributo PesoBrutoTotal (1000)", peso.ErrorDetalle);
            Assert.DoesNotContain("CP122", peso.ErrorDetalle);
        }

        [Fact]
        public void FiguraConRfcYNumRegIdTribOSinNingunoSeReportaUnaVez()
        {
            // The figure with both an RFC and a tax id, and the figure with neither, are each
            // expected to be reported by one rule only: CP164 in the first case, CP166 in the
            // second.
            ReturnXML ambos = Traslado(1500m, 1020.5m, numRegIdTribFigura: "123456789").GenerateXml(db.ConnectionString);
            Assert.Contains("CP164 - ", ambos.ErrorDetalle);
            Assert.DoesNotContain("CP166", ambos.ErrorDetalle);

            ReturnXML ninguno = Traslado(1500m, 1020.5m, rfcFigura: null).GenerateXml(db.ConnectionString);
            Assert.Contains("CP166 - ", ninguno.ErrorDetalle);
            Assert.DoesNotContain("CP164", ninguno.ErrorDetalle);
        }

        [Fact]
        public void EmbarcadorConRfcYNumRegIdTribOSinNingunoSeReportaUnaVez()
        {
            // The callback adds air transport to the road transport. The first call passes both
            // "VAAM130719H60" and "123456789", and is expected to give CP157 only. The second call
            // passes neither, and is expected to give CP158 only.
            ReturnXML ambos = Traslado(1500m, 1020.5m, aereo: c => c.CP20_SET_CartaPorte_Mercancias_TransporteAereo("TPAF01", "0X2XTXZ0X5X0X3X2X1X0", null, null, null, "G-1", null, "CA001", "VAAM130719H60", "123456789", null, null)).GenerateXml(db.ConnectionString);
            Assert.Contains("CP157 - ", ambos.ErrorDetalle);
            Assert.DoesNotContain("CP158", ambos.ErrorDetalle);

            ReturnXML ninguno = Traslado(1500m, 1020.5m, aereo: c => c.CP20_SET_CartaPorte_Mercancias_TransporteAereo("TPAF01", "0X2XTXZ0X5X0X3X2X1X0", null, null, null, "G-1", null, "CA001", null, null, null, null)).GenerateXml(db.ConnectionString);
            Assert.Contains("CP158 - ", ninguno.ErrorDetalle);
            Assert.DoesNotContain("CP157", ninguno.ErrorDetalle);
        }

        [Fact]
        public void TransporteMaritimoSinContenedorTomaSoloLosAgregados()
        {
            // The maritime node is set with null for most fields, and one container is added
            // afterwards. The test expects exactly that one Contenedor in the output.
            Complemento comp = new Complemento(db.ConnectionString, new DateTime(2023, 5, 10));
            comp.CP20_SET_CartaPorte("No", null, null, null, null);
            comp.CP20_SET_CartaPorte_Mercancias(1000m, "KGM", null, 1, null);
            comp.CP20_SET_CartaPorte_Mercancias_TransporteMaritimo("TPMR01", "PERM-1", null, null, "B01", "XAAA101", null, 2015, "ALBA", "MEX", 500m, "CGS", null, null, null, null, null, null, null, null, "CE-1", null, null, null);
            comp.CP20_ADD_CartaPorte_Mercancias_TransporteMaritimo_Contenedor("ABCU1234567", "CM001", "PR-1");
            ReturnXmlComplemento generated = comp.CartaPorte20_generaComplemento();
            Assert.True(generated.IsXmlComplementoCreated, generated.ErrorDetalle);
            // XMLComplemento is an element, so the name table comes from its owning document.
            XmlNamespaceManager ns = new XmlNamespaceManager(generated.XMLComplemento.OwnerDocument.NameTable);
            ns.AddNamespace("cartaporte20", Ns);
            XmlNodeList contenedores = generated.XMLComplemento.SelectNodes("cartaporte20:Mercancias/cartaporte20:TransporteMaritimo/cartaporte20:Contenedor", ns);
            Assert.Equal(1, contenedores.Count);
            Assert.Equal("ABCU1234567", ((XmlElement)contenedores[0]).GetAttribute("MatriculaContenedor"));
        }

        /// <summary>Traslado (T) of two goods by road from Ciudad de México to Tijuana; destination distance 1500 km, goods 20.5 + 1000 kg.</summary>
        private Comprobante Traslado(decimal totalDistRec, decimal pesoBrutoTotal, bool conOperador = true, string rfcFigura = "VAAM130719H60", string numRegIdTribFigura = null, Action<Complemento> aereo = null)
        {
            string conn = db.ConnectionString;
            DateTime fecha = new DateTime(2023, 5, 10, 12, 0, 0);
            Comprobante cfdi = new Comprobante(conn, "CP", "1", fecha, null, null, 0m, null, "XXX", null, 0m, "T", null, "06600", null, Invoices.Cer);
            cfdi.SetEmisor(Invoices.Rfc, "ESCUELA KEMPER URGATE", "601");
            cfdi.SetReceptor(Invoices.Rfc, "ESCUELA KEMPER URGATE", null, null, "P01");
            cfdi.AddConcepto("43211500", "PC-1", 2m, "H87", "Pieza", "Computadoras", 0m, 0m, null, null);
            cfdi.AddConcepto("50202301", "AG-1", 1000m, "KGM", "Kilogramo", "Agua", 0m, 0m, null, null);

            Complemento comp = new Complemento(conn, fecha);
            // The last argument is TotalDistRec, which is checked against the destination's 1500.
            comp.CP20_SET_CartaPorte("No", null, null, null, totalDistRec);
            comp.CP20_ADD_CartaPorte_Ubicacion("Origen", null, Invoices.Rfc, "ESCUELA KEMPER URGATE", null, null, null, null, null, fecha.AddHours(1), null, null);
            // Domicilio indexes 0 and 1 follow the order in which the Ubicacion entries were
            // added; the 1.0 domicile type is reused here.
            comp.CP20_SET_CartaPorte_Ubicacion_Domicilio(0, new CartaPorte10_Domicilio { Calle = "Versalles", Colonia = "0001", Localidad = "01", Municipio = "015", Estado = "DIF", Pais = "MEX", CodigoPostal = "06600" });
            comp.CP20_ADD_CartaPorte_Ubicacion("Destino", null, Invoices.Rfc, "ESCUELA KEMPER URGATE", null, null, null, null, null, fecha.AddDays(2), null, 1500m);
            comp.CP20_SET_CartaPorte_Ubicacion_Domicilio(1, new CartaPorte10_Domicilio { Calle = "Revolución", Colonia = "0001", Localidad = "04", Municipio = "004", Estado = "BCN", Pais = "MEX", CodigoPostal = "22000" });
            // pesoBrutoTotal is compared with the goods' weights below, 20.5 + 1000 = 1020.5.
            comp.CP20_SET_CartaPorte_Mercancias(pesoBrutoTotal, "KGM", null, 2, null);
            comp.CP20_ADD_CartaPorte_Mercancias_Mercancia("43211500", null, "Computadoras", 2m, "H87", "Pieza", null, null, null, null, null, 20.5m, null, null, null, null);
            comp.CP20_ADD_CartaPorte_Mercancias_Mercancia("50202301", null, "Agua", 1000m, "KGM", "Kilogramo", null, null, null, null, null, 1000m, null, null, null, null);
            comp.CP20_SET_CartaPorte_Mercancias_Autotransporte("TPAF01", "0X2XTXZ0X5X0X3X2X1X0", "C2", "501AAA", 2020);
            comp.CP20_SET_CartaPorte_Mercancias_Autotransporte_Seguros("SEGUROS DEL NORTE", "154647", null, null, null, null, null);
            // The optional transport runs before the figure is added, and null leaves the
            // road-only document.
            aereo?.Invoke(comp);
            if (conOperador) comp.CP20_ADD_CartaPorte_FiguraTransporte_TiposFigura("01", rfcFigura, "a234567890", "ALBA VARGAS", numRegIdTribFigura, null);
            ReturnXmlComplemento generated = comp.CartaPorte20_generaComplemento();
            Assert.True(generated.IsXmlComplementoCreated, generated.ErrorDetalle);

            // The namespace from the complement is registered so the comprobante declares
            // cartaporte20 and its CartaPorte20.xsd location.
            cfdi.AddNamespace(comp.NsCartaPorte20);
            cfdi.AddComplemento(generated.XMLComplemento);
            return cfdi;
        }
    }
}
