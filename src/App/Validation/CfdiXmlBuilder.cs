/*
 * Turns a Comprobante object graph into an XmlDocument whose root and structural elements sit in
 * the cfdi namespace. BuildXmlDocument calls newComprobante, which writes the root's attributes
 * and then appends each section built by a get* helper. Each helper returns null for a null input,
 * so absent sections are left out. All attribute writes go through setAttr, which drops null
 * values; value-type fields that are optional are gated by their *Specified flags instead. The
 * tree is built with LINQ to XML and then loaded into an XmlDocument, and any exception on the way
 * is reported through the error parameter.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Security.Cryptography;
using System.Globalization;
using System.Reflection.Emit;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using MiteRia.Utils;
using MiteRia.Version3_3;
using System.Linq;
using System.Xml.Linq;

namespace App.Validation
{
    internal sealed class CfdiXmlBuilder
    {
        /// <summary>
        /// Used as the xmlns prefix for the cfdi namespace on the root element.
        /// </summary>
        private static string CFDPrefix = "cfdi";
        private static string CFDUri = "http://www.sat.gob.mx/cfd/3";

        /// <summary>
        /// Static field initializers run in textual order, so CFDUri must stay declared above this
        /// field; otherwise cfdi is built from a null string and every cfdi + "name" call throws.
        /// </summary>
        private static XNamespace cfdi = CFDUri;
        private static XNamespace nsXsi = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>
        /// Returns the finished document, or null when building fails; on failure the exception
        /// message is written to error and the exception is not rethrown.
        /// </summary>
        public static XmlDocument BuildXmlDocument(Comprobante comprobante, ref string error, List<namespaces> namepCollection)
        {
            XmlDocument doc = new XmlDocument();
            XElement element = null;
            // The XDeclaration is kept on the XDocument so it can be copied onto the XmlDocument
            // after loading.
            XDocument xmlCFD = new XDocument(new XDeclaration("1.0", "utf-8", null));
            try
            {
                element = newComprobante(comprobante, namepCollection);
                if (element != null)
                {
                    xmlCFD.Add(element);
                    // The XDocument is converted by reading it through its own XmlReader into the
                    // XmlDocument.
                    using (XmlReader reader = xmlCFD.CreateReader())
                    {
                        doc.Load(reader);
                        // Loading through the reader does not carry the XDeclaration over, so an
                        // equivalent declaration node is built from it and placed before the root.
                        if (xmlCFD.Declaration != null)
                        {
                            XmlNode newChild = doc.CreateXmlDeclaration(xmlCFD.Declaration.Version, xmlCFD.Declaration.Encoding, xmlCFD.Declaration.Standalone);
                            doc.InsertBefore(newChild, doc.FirstChild);
                        }
                    }
                    return doc;
                }
                return null;
            }
            catch (Exception exception)
            {
                // Any failure ends up here, including a null namespace list, a null
                // schemaLocation, a duplicate attribute, or a complement fragment that
                // XElement.Parse rejects.
                error = exception.Message;
                return null;
            }
        }

        private static XElement newComprobante(Comprobante comprobante, List<namespaces> namepCollection)
        {
            // Builds the root element. Attributes are written first and child sections after them,
            // in a fixed order: CfdiRelacionados, Emisor, Receptor, Conceptos, Impuestos, each
            // Complemento, then Addenda. Changing the call order changes the document order.
            XName name = cfdi + "Comprobante";
            XElement element = new XElement(name,
                new XAttribute(XNamespace.Xmlns + CFDPrefix, CFDUri),
                new XAttribute(XNamespace.Xmlns + "xsi", nsXsi));
            // The HashSet removes entries that the namespaces type treats as equal. A null list
            // makes this constructor throw, and a prefix that is still repeated, or that equals
            // cfdi or xsi, makes element.Add throw a duplicate-attribute error.
            HashSet<namespaces> listanamespaces = new HashSet<namespaces>(namepCollection);

            foreach (namespaces ns in listanamespaces)
            {
                element.Add(new XAttribute(XNamespace.Xmlns + ns.Prefijo, ns.UrlNS));
            }

            // Unlike setAttr, the XAttribute constructor throws when given a null value, so
            // schemaLocation has to be set for the build to succeed.
            element.Add(new XAttribute(nsXsi + "schemaLocation", comprobante.schemaLocation));

            setAttr(ref element, "Version", comprobante.Version);
            setAttr(ref element, "Serie", comprobante.Serie);
            setAttr(ref element, "Folio", comprobante.Folio);
            // The "s" format gives year-month-day, a T, then hour:minute:second, with no fraction
            // and no time zone.
            setAttr(ref element, "Fecha", comprobante.Fecha.ToString("s"));
            setAttr(ref element, "Sello", comprobante.Sello);
            // Optional value-type fields would never be null and so would always pass setAttr,
            // which is why each is written only when its Specified flag is true.
            if (comprobante.FormaPagoSpecified)
            {
                setAttr(ref element, "FormaPago", comprobante.FormaPago);
            }
            setAttr(ref element, "NoCertificado", comprobante.NoCertificado);
            setAttr(ref element, "Certificado", comprobante.Certificado);
            setAttr(ref element, "CondicionesDePago", comprobante.CondicionesDePago);
            // Amounts are formatted with the invariant culture so the decimal separator is always
            // a period. For example, 1500.75 stays "1500.75" even on a machine whose culture would
            // write "1500,75".
            setAttr(ref element, "SubTotal", comprobante.SubTotal.ToString(NumberFormatInfo.InvariantInfo));
            if (comprobante.DescuentoSpecified)
            {
                setAttr(ref element, "Descuento", comprobante.Descuento.ToString(NumberFormatInfo.InvariantInfo));
            }
            setAttr(ref element, "Moneda", comprobante.Moneda);
            if (comprobante.TipoCambioSpecified)
            {
                setAttr(ref element, "TipoCambio", comprobante.TipoCambio.ToString(NumberFormatInfo.InvariantInfo));
            }
            setAttr(ref element, "Total", comprobante.Total.ToString(NumberFormatInfo.InvariantInfo));
            setAttr(ref element, "TipoDeComprobante", comprobante.TipoDeComprobante);
            if (comprobante.MetodoPagoSpecified)
            {
                setAttr(ref element, "MetodoPago", comprobante.MetodoPago);
            }
            setAttr(ref element, "LugarExpedicion", comprobante.LugarExpedicion);
            setAttr(ref element, "Confirmacion", comprobante.Confirmacion);

            XElement tmpElement;

            tmpElement = getCFDIRelacionados(comprobante.CfdiRelacionados);
            if (tmpElement != null) element.Add(tmpElement);

            tmpElement = getEmisor(comprobante.Emisor);
            if (tmpElement != null) element.Add(tmpElement);

            tmpElement = getReceptor(comprobante.Receptor);
            if (tmpElement != null) element.Add(tmpElement);

            // A non-null but empty Conceptos collection still produces an empty cfdi:Conceptos
            // element. Null entries inside it are skipped.
            if (comprobante.Conceptos != null)
            {
                XElement childElement1 = new XElement(cfdi + "Conceptos");
                foreach (ComprobanteConcepto concepto in comprobante.Conceptos)
                {
                    tmpElement = getConcepto(concepto);
                    if (tmpElement != null) childElement1.Add(tmpElement);
                }
                element.Add(childElement1);
            }

            tmpElement = getImpuestos(comprobante.Impuestos);
            if (tmpElement != null) element.Add(tmpElement);

            // A separate cfdi:Complemento element is added for each entry in the collection.
            if (comprobante.Complemento != null)
            {
                foreach (ComprobanteComplemento complemento in comprobante.Complemento)
                {
                    tmpElement = getComplemento(complemento);
                    if (tmpElement != null) element.Add(tmpElement);
                }
            }
            tmpElement = getAddenda(comprobante.Addenda);
            if (tmpElement != null) element.Add(tmpElement);

            return element;
        }

        /// <summary>
        /// Wraps each non-null element of Any in a cfdi:Addenda element. Returns null only when
        /// addenda itself is null, and returns an empty element when Any is null.
        /// </summary>
        private static XElement getAddenda(ComprobanteAddenda addenda)
        {
            if (addenda == null)
            {
                return null;
            }
            XElement element = new XElement(cfdi + "Addenda");
            if (addenda.Any != null)
            {
                foreach (XmlElement xel in addenda.Any)
                {
                    if (xel != null)
                    {
                        // The fragment is reparsed from its OuterXml text into a new XElement
                        // instead of being attached directly. Malformed markup throws here and
                        // surfaces through BuildXmlDocument's error.
                        element.Add(XElement.Parse(xel.OuterXml));
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Copies the foreign elements of a single complement into cfdi:Complemento, reparsing each
        /// non-null element from its markup.
        /// </summary>
        private static XElement getComplemento(ComprobanteComplemento complemento)
        {
            if (complemento == null)
            {
                return null;
            }
            XElement element = new XElement(cfdi + "Complemento");
            if (complemento.Any != null)
            {
                foreach (XmlElement xel in complemento.Any)
                {
                    if (xel != null)
                    {
                        element.Add(XElement.Parse(xel.OuterXml));
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// This overload handles the document-level taxes. The totals are optional attributes, and
        /// Retenciones is appended before Traslados, which is the reverse of the order used by the
        /// concept-level overload.
        /// </summary>
        private static XElement getImpuestos(ComprobanteImpuestos impuestos)
        {
            if (impuestos == null)
            {
                return null;
            }
            XElement element = new XElement(cfdi + "Impuestos");
            if (impuestos.TotalImpuestosRetenidosSpecified)
            {
                setAttr(ref element, "TotalImpuestosRetenidos", impuestos.TotalImpuestosRetenidos.ToString(NumberFormatInfo.InvariantInfo));

            }
            if (impuestos.TotalImpuestosTrasladadosSpecified)
            {
                setAttr(ref element, "TotalImpuestosTrasladados", impuestos.TotalImpuestosTrasladados.ToString(NumberFormatInfo.InvariantInfo));
            }

            // The wrapper is created whenever the list is non-null, even if it is empty or all of
            // its entries are null.
            if (impuestos.Retenciones != null)
            {
                XElement element2 = new XElement(cfdi + "Retenciones");
                foreach (ComprobanteImpuestosRetencion retencion in impuestos.Retenciones)
                {
                    XElement tmpelement = getRetencion(retencion);
                    if (tmpelement != null) element2.Add(tmpelement);
                }
                element.Add(element2);
            }

            if (impuestos.Traslados != null)
            {
                XElement element3 = new XElement(cfdi + "Traslados");
                foreach (ComprobanteImpuestosTraslado traslado in impuestos.Traslados)
                {
                    XElement tmpelement = getTraslado(traslado);
                    if (tmpelement != null) element3.Add(tmpelement);
                }
                element.Add(element3);
            }

            return element;
        }

        /// <summary>
        /// Document-level transfer: it has no Base attribute, and TasaOCuota and Importe are always
        /// written. Overload resolution on the argument's static type picks this version or the
        /// concept-level one.
        /// </summary>
        private static XElement getTraslado(ComprobanteImpuestosTraslado traslado)
        {
            if (traslado == null)
            {
                return null;
            }
            XElement element = new XElement(cfdi + "Traslado");
            setAttr(ref element, "Impuesto", traslado.Impuesto);
            setAttr(ref element, "TipoFactor", traslado.TipoFactor);
            setAttr(ref element, "TasaOCuota", traslado.TasaOCuota.ToString(NumberFormatInfo.InvariantInfo));
            setAttr(ref element, "Importe", traslado.Importe.ToString(NumberFormatInfo.InvariantInfo));

            return element;
        }

        /// <summary>
        /// Document-level retention carries only Impuesto and Importe.
        /// </summary>
        private static XElement getRetencion(ComprobanteImpuestosRetencion retencion)
        {
            if (retencion == null)
            {
                return null;
            }
            XElement element = new XElement(cfdi + "Retencion");
            setAttr(ref element, "Impuesto", retencion.Impuesto);
            setAttr(ref element, "Importe", retencion.Importe.ToString(NumberFormatInfo.InvariantInfo));

            return element;
        }

        /// <summary>
        /// Builds one cfdi:Concepto from its attributes, then appends children in this order:
        /// Impuestos, one InformacionAduanera per non-null entry, CuentaPredial, and
        /// ComplementoConcepto.
        /// </summary>
        private static XElement getConcepto(ComprobanteConcepto compconcepto)
        {
            if (compconcepto == null) return null;
            XElement element = new XElement(cfdi + "Concepto");
            setAttr(ref element, "ClaveProdServ", compconcepto.ClaveProdServ);
            setAttr(ref element, "NoIdentificacion", compconcepto.NoIdentificacion);
            setAttr(ref element, "Cantidad", compconcepto.Cantidad.ToString(NumberFormatInfo.InvariantInfo));
            setAttr(ref element, "ClaveUnidad", compconcepto.ClaveUnidad);
            setAttr(ref element, "Unidad", compconcepto.Unidad);
            setAttr(ref element, "Descripcion", compconcepto.Descripcion);
            setAttr(ref element, "ValorUnitario", compconcepto.ValorUnitario.ToString(NumberFormatInfo.InvariantInfo));
            setAttr(ref element, "Importe", compconcepto.Importe.ToString(NumberFormatInfo.InvariantInfo));
            if (compconcepto.DescuentoSpecified)
            {
                setAttr(ref element, "Descuento", compconcepto.Descuento.ToString(NumberFormatInfo.InvariantInfo));
            }

            // Calls the ComprobanteConceptoImpuestos overload, because the static type of the
            // argument selects it.
            XElement tmpelement = getImpuestos(compconcepto.Impuestos);
            if (tmpelement != null) element.Add(tmpelement);

            if (compconcepto.InformacionAduanera != null)
            {
                foreach (ComprobanteConceptoInformacionAduanera aduan in compconcepto.InformacionAduanera)
                {
                    tmpelement = getInfoAduanera(aduan);
                    if (tmpelement != null) element.Add(tmpelement);
                }
            }

            tmpelement = getCuentaPredial(compconcepto.CuentaPredial);
            if (tmpelement != null) element.Add(tmpelement);

            tmpelement = getComplementoConcepto(compconcepto.ComplementoConcepto);
            if (tmpelement != null) element.Add(tmpelement);

            return element;
        }

        /// <summary>
        /// Same reparse-and-wrap approach as the Complemento and Addenda helpers, applied to a
        /// single concept's complement.
        /// </summary>
        private static XElement getComplementoConcepto(ComprobanteConceptoComplementoConcepto complementoConcepto)
        {
            if (complementoConcepto == null)
            {
                return null;
            }
            XElement element = new XElement(cfdi + "ComplementoConcepto");
            if (complementoConcepto.Any != null)
            {
                foreach (XmlElement xel in complementoConcepto.Any)
                {
                    if (xel != null)
                    {
                        element.Add(XElement.Parse(xel.OuterXml));
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Only Numero is written; when it is null the element is emitted with no attributes.
        /// </summary>
        private static XElement getCuentaPredial(ComprobanteConceptoCuentaPredial cuentaPredial)
        {
            if (cuentaPredial == null)
            {
                return null;
            }
            XElement element = new XElement(cfdi + "CuentaPredial");
            setAttr(ref element, "Numero", cuentaPredial.Numero);
            return element;
        }

        /// <summary>
        /// Emits one cfdi:InformacionAduanera element; the caller calls this once per list entry.
        /// </summary>
        private static XElement getInfoAduanera(ComprobanteConceptoInformacionAduanera aduan)
        {
            if (aduan == null)
            {
                return null;
            }
            XElement element = new XElement(cfdi + "InformacionAduanera");
            setAttr(ref element, "NumeroPedimento", aduan.NumeroPedimento);

            return element;
        }

        /// <summary>
        /// Concept-level taxes: there are no total attributes, and Traslados comes before
        /// Retenciones. Each wrapper is emitted whenever its list is non-null.
        /// </summary>
        private static XElement getImpuestos(ComprobanteConceptoImpuestos impuestos)
        {
            if (impuestos == null)
            {
                return null;
            }
            XElement element = new XElement(cfdi + "Impuestos");
            if (impuestos.Traslados != null)
            {
                XElement element2 = new XElement(cfdi + "Traslados");
                foreach (ComprobanteConceptoImpuestosTraslado traslado in impuestos.Traslados)
                {
                    XElement tmpelement = getTraslado(traslado);
                    if (tmpelement != null) element2.Add(tmpelement);
                }
                element.Add(element2);
            }
            if (impuestos.Retenciones != null)
            {
                XElement element3 = new XElement(cfdi + "Retenciones");
                foreach (ComprobanteConceptoImpuestosRetencion retencion in impuestos.Retenciones)
                {
                    XElement tmpelement = getRetencion(retencion);
                    if (tmpelement != null) element3.Add(tmpelement);
                }
                element.Add(element3);
            }
            return element;
        }

        /// <summary>
        /// Concept-level retention: unlike the document-level form, it adds Base, TipoFactor and
        /// TasaOCuota, and all five attributes are written unconditionally.
        /// </summary>
        private static XElement getRetencion(ComprobanteConceptoImpuestosRetencion retencion)
        {
            if (retencion == null)
            {
                return null;
            }
            XElement element = new XElement(cfdi + "Retencion");
            setAttr(ref element, "Base", retencion.Base.ToString(NumberFormatInfo.InvariantInfo));
            setAttr(ref element, "Impuesto", retencion.Impuesto);
            setAttr(ref element, "TipoFactor", retencion.TipoFactor);
            setAttr(ref element, "TasaOCuota", retencion.TasaOCuota.ToString(NumberFormatInfo.InvariantInfo));
            setAttr(ref element, "Importe", retencion.Importe.ToString(NumberFormatInfo.InvariantInfo));

            return element;
        }

        /// <summary>
        /// Concept-level transfer: Base, Impuesto and TipoFactor are always written, while
        /// TasaOCuota and Importe appear only when their Specified flags are set.
        /// </summary>
        private static XElement getTraslado(ComprobanteConceptoImpuestosTraslado traslado)
        {
            if (traslado == null)
            {
                return null;
            }
            XElement element = new XElement(cfdi + "Traslado");
            setAttr(ref element, "Base", traslado.Base.ToString(NumberFormatInfo.InvariantInfo));
            setAttr(ref element, "Impuesto", traslado.Impuesto);
            setAttr(ref element, "TipoFactor", traslado.TipoFactor);
            if (traslado.TasaOCuotaSpecified)
            {
                setAttr(ref element, "TasaOCuota", traslado.TasaOCuota.ToString(NumberFormatInfo.InvariantInfo));
            }
            if (traslado.ImporteSpecified)
            {
                setAttr(ref element, "Importe", traslado.Importe.ToString(NumberFormatInfo.InvariantInfo));
            }

            return element;
        }

        /// <summary>
        /// Writes the receiver. ResidenciaFiscal is gated by its Specified flag, while NumRegIdTrib
        /// is omitted simply by being null, through setAttr.
        /// </summary>
        private static XElement getReceptor(ComprobanteReceptor receptor)
        {
            if (receptor == null)
            {
                return null;
            }
            XElement element = new XElement(cfdi + "Receptor");
            setAttr(ref element, "Rfc", receptor.Rfc);
            setAttr(ref element, "Nombre", receptor.Nombre);
            if (receptor.ResidenciaFiscalSpecified)
            {
                setAttr(ref element, "ResidenciaFiscal", receptor.ResidenciaFiscal);
            }
            setAttr(ref element, "NumRegIdTrib", receptor.NumRegIdTrib);
            setAttr(ref element, "UsoCFDI", receptor.UsoCFDI);
            return element;
        }

        /// <summary>
        /// Writes the issuer's three attributes; any that are null are left out.
        /// </summary>
        private static XElement getEmisor(ComprobanteEmisor emisor)
        {
            if (emisor == null)
            {
                return null;
            }
            XElement element = new XElement(cfdi + "Emisor");
            setAttr(ref element, "Rfc", emisor.Rfc);
            setAttr(ref element, "Nombre", emisor.Nombre);
            setAttr(ref element, "RegimenFiscal", emisor.RegimenFiscal);

            return element;
        }

        /// <summary>
        /// Emits TipoRelacion and then one cfdi:CfdiRelacionado child, carrying its UUID, for each
        /// non-null entry.
        /// </summary>
        private static XElement getCFDIRelacionados(ComprobanteCfdiRelacionados cfdrel)
        {
            if (cfdrel == null)
            {
                return null;
            }
            XElement element = new XElement(cfdi + "CfdiRelacionados");
            setAttr(ref element, "TipoRelacion", cfdrel.TipoRelacion);
            if (cfdrel.CfdiRelacionado != null)
            {

                foreach (ComprobanteCfdiRelacionadosCfdiRelacionado cfdreldo in cfdrel.CfdiRelacionado)
                {
                    if (cfdreldo != null)
                    {
                        XElement element2 = new XElement(cfdi + "CfdiRelacionado");
                        setAttr(ref element2, "UUID", cfdreldo.UUID);
                        element.Add(element2);

                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Central attribute writer. The attribute name has no namespace, so attributes stay
        /// unqualified while elements are in cfdi.
        /// </summary>
        private static void setAttr(ref XElement elem, string attr, object value)
        {
            // Skipping nulls is what makes reference-typed optional fields disappear from the
            // output instead of being written as empty attributes.
            if (value != null)
            {
                // A non-string value is converted to text by XAttribute itself, so callers format
                // numbers and dates before passing them in when a specific text form is needed.
                elem.Add(new XAttribute(attr, value));
            }
        }
    }
}
