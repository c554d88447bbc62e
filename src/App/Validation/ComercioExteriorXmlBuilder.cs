/*
 * Converts an in-memory Cce11 ComercioExterior object graph into a System.Xml element.
 * BuildXmlElement is the entry point: it asks BuildComercioExterior for an XElement tree, wraps it
 * in an XDocument, reloads it through an XmlReader into an XmlDocument and returns that document's
 * root element. BuildComercioExterior calls one builder per child type (Emisor, Propietario,
 * Receptor, Destinatario, Mercancia with its DescripcionesEspecificas, and three Domicilio
 * overloads), and each builder returns null for a null input so its caller skips it. All elements
 * share the cce11 namespace held in static fields, and every attribute goes through AddAttribute,
 * which drops null values.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using Complementos = MiteRia.Complementos;

namespace App.Validation{
    /// <summary>
    /// Holds no instance state; every builder is static, so no instance is needed to produce XML.
    /// </summary>
    internal sealed class ComercioExteriorXmlBuilder {
        public ComercioExteriorXmlBuilder() {
        }
        private static string ComercioExteriorNamespaceUri = "http://www.sat.gob.mx/ComercioExterior11";
        private static string XmlSchemaInstanceUri = "http://www.w3.org/2001/XMLSchema-instance";
        /// <summary>
        /// Implicit string-to-XNamespace conversions; adding a local name to these, as in
        /// Cce11Namespace + "Mercancia", yields the qualified name of every element built here.
        /// </summary>
        private static XNamespace Cce11Namespace = ComercioExteriorNamespaceUri;
        private static XNamespace XsiNamespace = XmlSchemaInstanceUri;
        /// <summary>
        /// Returns the ComercioExterior element as an XmlElement, or null on failure. The error
        /// parameter is written only when an exception is thrown, and it receives that exception's
        /// Message; on success it keeps whatever value the caller passed in. A null
        /// comercioExterior fails as soon as BuildComercioExterior reads Version, so it lands in
        /// the catch and yields null plus a message.
        /// </summary>
        public static XmlElement BuildXmlElement(Complementos.Cce11.ComercioExterior comercioExterior, ref string error) {
            XmlDocument xmlDocument = new XmlDocument();
            XElement root = null;
            XDocument document = new XDocument(new XDeclaration("1.0", "utf-8", null));
            try {
                root = BuildComercioExterior(comercioExterior);
                if (root != null) {
                    document.Add(root);
                    // Reading the XDocument through CreateReader moves the LINQ to XML tree into
                    // the XmlDocument DOM. The returned element belongs to xmlDocument, so a
                    // caller must import it before inserting it into a different XmlDocument.
                    using (var reader = document.CreateReader()) {
                        xmlDocument.Load(reader);
                    }
                    return xmlDocument.DocumentElement;
                }
                return null;
            } catch (Exception ex) {
                error = ex.Message;
                return null;
            }
        }
        private static XElement BuildComercioExterior(Complementos.Cce11.ComercioExterior comercioExterior) {
            XName rootName = Cce11Namespace + "ComercioExterior";
            XElement child, root;
            XElement mercancias;
            // Declaring the prefixes on the root makes serialization write cce11: on this element
            // and on every descendant in the same namespace, rather than a default xmlns. The xsi
            // prefix is declared here as well.
            root = new XElement(rootName, new XAttribute(XNamespace.Xmlns + "cce11", ComercioExteriorNamespaceUri), new XAttribute(XNamespace.Xmlns + "xsi", XmlSchemaInstanceUri));
            // Attribute order in the output follows the order of these calls. A field with a
            // Specified flag is written only when that flag is true; the other fields are written
            // whenever they are non-null.
            AddAttribute(ref root, "Version", comercioExterior.Version);
            if (comercioExterior.MotivoTrasladoSpecified) {
                AddAttribute(ref root, "MotivoTraslado", comercioExterior.MotivoTraslado);
            }
            AddAttribute(ref root, "TipoOperacion", comercioExterior.TipoOperacion);
            if (comercioExterior.ClaveDePedimentoSpecified) {
                AddAttribute(ref root, "ClaveDePedimento", comercioExterior.ClaveDePedimento);
            }
            if (comercioExterior.CertificadoOrigenSpecified) {
                // Numeric values are formatted with the invariant culture, so for example 1234.5
                // is written as "1234.5" even when the current culture uses a comma as the decimal
                // separator.
                AddAttribute(ref root, "CertificadoOrigen", comercioExterior.CertificadoOrigen.ToString(null, System.Globalization.NumberFormatInfo.InvariantInfo));
            }
            AddAttribute(ref root, "NumCertificadoOrigen", comercioExterior.NumCertificadoOrigen);
            AddAttribute(ref root, "NumeroExportadorConfiable", comercioExterior.NumeroExportadorConfiable);
            if (comercioExterior.IncotermSpecified) {
                AddAttribute(ref root, "Incoterm", comercioExterior.Incoterm);
            }
            if (comercioExterior.SubdivisionSpecified) {
                AddAttribute(ref root, "Subdivision", comercioExterior.Subdivision.ToString(null, System.Globalization.NumberFormatInfo.InvariantInfo));
            }
            AddAttribute(ref root, "Observaciones", comercioExterior.Observaciones);
            if (comercioExterior.TipoCambioUSDSpecified) {
                AddAttribute(ref root, "TipoCambioUSD", comercioExterior.TipoCambioUSD.ToString(null, System.Globalization.NumberFormatInfo.InvariantInfo));
            }
            if (comercioExterior.TotalUSDSpecified) {
                AddAttribute(ref root, "TotalUSD", comercioExterior.TotalUSD.ToString(null, System.Globalization.NumberFormatInfo.InvariantInfo));
            }
            // The sequence below fixes child order: Emisor, every Propietario, Receptor, every
            // Destinatario, then Mercancias. Moving these calls reorders the output.
            child = BuildEmisor(comercioExterior.Emisor);
            if (child != null) {
                root.Add(child);
            }
            if (comercioExterior.Propietario != null) {
                // Null entries inside the collection are skipped because BuildPropietario returns
                // null for them. The same rule applies to Destinatario and Mercancia entries.
                foreach (Complementos.Cce11.ComercioExteriorPropietario propietario in comercioExterior.Propietario) {
                    child = BuildPropietario(propietario);
                    if (child != null) {
                        root.Add(child);
                    }
                }
            }
            child = BuildReceptor(comercioExterior.Receptor);
            if (child != null) {
                root.Add(child);
            }
            if (comercioExterior.Destinatario != null) {
                foreach (Complementos.Cce11.ComercioExteriorDestinatario destinatario in comercioExterior.Destinatario) {
                    child = BuildDestinatario(destinatario);
                    if (child != null) {
                        root.Add(child);
                    }
                }
            }
            // Mercancia children are grouped under a Mercancias wrapper, while Propietario and
            // Destinatario sit directly under the root. A non-null but empty collection still
            // produces an empty Mercancias element; only a null collection omits it.
            if (comercioExterior.Mercancias != null) {
                mercancias = new XElement(Cce11Namespace + "Mercancias");
                foreach (Complementos.Cce11.ComercioExteriorMercancia mercancia in comercioExterior.Mercancias) {
                    child = BuildMercancia(mercancia);
                    if (child != null) {
                        mercancias.Add(child);
                    }
                }
                root.Add(mercancias);
            }
            return root;
        }
        /// <summary>
        /// ValorDolares is written unconditionally, unlike the optional customs fields that are
        /// guarded by Specified flags. Each non-null DescripcionesEspecificas entry becomes a
        /// nested child after the attributes.
        /// </summary>
        private static XElement BuildMercancia(Complementos.Cce11.ComercioExteriorMercancia mercancia) {
            if (mercancia == null) {
                return null;
            }
            XElement element = new XElement(Cce11Namespace + "Mercancia");
            AddAttribute(ref element, "NoIdentificacion", mercancia.NoIdentificacion);
            if (mercancia.FraccionArancelariaSpecified) {
                AddAttribute(ref element, "FraccionArancelaria", mercancia.FraccionArancelaria);
            }
            if (mercancia.CantidadAduanaSpecified) {
                AddAttribute(ref element, "CantidadAduana", mercancia.CantidadAduana.ToString(null, System.Globalization.NumberFormatInfo.InvariantInfo));
            }
            if (mercancia.UnidadAduanaSpecified) {
                AddAttribute(ref element, "UnidadAduana", mercancia.UnidadAduana);
            }
            if (mercancia.ValorUnitarioAduanaSpecified) {
                AddAttribute(ref element, "ValorUnitarioAduana", mercancia.ValorUnitarioAduana.ToString(null, System.Globalization.NumberFormatInfo.InvariantInfo));
            }
            AddAttribute(ref element, "ValorDolares", mercancia.ValorDolares.ToString(null, System.Globalization.NumberFormatInfo.InvariantInfo));
            if (mercancia.DescripcionesEspecificas != null) {
                foreach (Complementos.Cce11.ComercioExteriorMercanciaDescripcionesEspecificas descripcion in mercancia.DescripcionesEspecificas) {
                    XElement child = BuildDescripcionesEspecificas(descripcion);
                    if (child != null) {
                        element.Add(child);
                    }
                }
            }
            return element;
        }
        /// <summary>
        /// Each of the four attributes is omitted when its value is null, so an entry whose fields
        /// are all null yields an empty DescripcionesEspecificas element.
        /// </summary>
        private static XElement BuildDescripcionesEspecificas(Complementos.Cce11.ComercioExteriorMercanciaDescripcionesEspecificas descripcion) {
            if (descripcion == null) {
                return null;
            }
            XElement element = new XElement(Cce11Namespace + "DescripcionesEspecificas");
            AddAttribute(ref element, "Marca", descripcion.Marca);
            AddAttribute(ref element, "Modelo", descripcion.Modelo);
            AddAttribute(ref element, "SubModelo", descripcion.SubModelo);
            AddAttribute(ref element, "NumeroSerie", descripcion.NumeroSerie);
            return element;
        }
        /// <summary>
        /// Receptor and Emisor hold a single Domicilio, but a Destinatario carries a collection,
        /// and each non-null entry becomes its own Domicilio child.
        /// </summary>
        private static XElement BuildDestinatario(Complementos.Cce11.ComercioExteriorDestinatario destinatario) {
            if (destinatario == null) {
                return null;
            }
            XElement element = new XElement(Cce11Namespace + "Destinatario");
            AddAttribute(ref element, "NumRegIdTrib", destinatario.NumRegIdTrib);
            AddAttribute(ref element, "Nombre", destinatario.Nombre);
            if (destinatario.Domicilio != null) {
                foreach (Complementos.Cce11.ComercioExteriorDestinatarioDomicilio domicilio in destinatario.Domicilio) {
                    XElement child = BuildDomicilio(domicilio);
                    if (child != null) {
                        element.Add(child);
                    }
                }
            }
            return element;
        }
        /// <summary>
        /// There are three BuildDomicilio overloads, one per address type, and the compiler chooses
        /// among them by argument type; this one serves Destinatario addresses. It writes every
        /// non-null field without checking any Specified flag.
        /// </summary>
        private static XElement BuildDomicilio(Complementos.Cce11.ComercioExteriorDestinatarioDomicilio domicilio) {
            if (domicilio == null) {
                return null;
            }
            XElement element = new XElement(Cce11Namespace + "Domicilio");
            AddAttribute(ref element, "Calle", domicilio.Calle);
            AddAttribute(ref element, "NumeroExterior", domicilio.NumeroExterior);
            AddAttribute(ref element, "NumeroInterior", domicilio.NumeroInterior);
            AddAttribute(ref element, "Colonia", domicilio.Colonia);
            AddAttribute(ref element, "Localidad", domicilio.Localidad);
            AddAttribute(ref element, "Referencia", domicilio.Referencia);
            AddAttribute(ref element, "Municipio", domicilio.Municipio);
            AddAttribute(ref element, "Estado", domicilio.Estado);
            AddAttribute(ref element, "Pais", domicilio.Pais);
            AddAttribute(ref element, "CodigoPostal", domicilio.CodigoPostal);
            return element;
        }
        private static XElement BuildReceptor(Complementos.Cce11.ComercioExteriorReceptor receptor) {
            if (receptor == null) {
                return null;
            }
            XElement element = new XElement(Cce11Namespace + "Receptor");
            AddAttribute(ref element, "NumRegIdTrib", receptor.NumRegIdTrib);
            XElement child = BuildDomicilio(receptor.Domicilio);
            if (child != null) {
                element.Add(child);
            }
            return element;
        }
        /// <summary>
        /// The Receptor overload writes the same attributes in the same order as the Destinatario
        /// version, and it also checks no Specified flags.
        /// </summary>
        private static XElement BuildDomicilio(Complementos.Cce11.ComercioExteriorReceptorDomicilio domicilio) {
            if (domicilio == null) {
                return null;
            }
            XElement element = new XElement(Cce11Namespace + "Domicilio");
            AddAttribute(ref element, "Calle", domicilio.Calle);
            AddAttribute(ref element, "NumeroExterior", domicilio.NumeroExterior);
            AddAttribute(ref element, "NumeroInterior", domicilio.NumeroInterior);
            AddAttribute(ref element, "Colonia", domicilio.Colonia);
            AddAttribute(ref element, "Localidad", domicilio.Localidad);
            AddAttribute(ref element, "Referencia", domicilio.Referencia);
            AddAttribute(ref element, "Municipio", domicilio.Municipio);
            AddAttribute(ref element, "Estado", domicilio.Estado);
            AddAttribute(ref element, "Pais", domicilio.Pais);
            AddAttribute(ref element, "CodigoPostal", domicilio.CodigoPostal);
            return element;
        }
        /// <summary>
        /// Writes only the NumRegIdTrib and ResidenciaFiscal attributes, each omitted when null; a
        /// Propietario element never has children.
        /// </summary>
        private static XElement BuildPropietario(Complementos.Cce11.ComercioExteriorPropietario propietario) {
            if (propietario == null) {
                return null;
            }
            XElement element = new XElement(Cce11Namespace + "Propietario");
            AddAttribute(ref element, "NumRegIdTrib", propietario.NumRegIdTrib);
            AddAttribute(ref element, "ResidenciaFiscal", propietario.ResidenciaFiscal);
            return element;
        }
        /// <summary>
        /// Writes Curp and at most one Domicilio. When emisor is null this returns null, and the
        /// root then gets no Emisor element.
        /// </summary>
        private static XElement BuildEmisor(Complementos.Cce11.ComercioExteriorEmisor emisor) {
            if (emisor == null) {
                return null;
            }
            XElement element = new XElement(Cce11Namespace + "Emisor");
            AddAttribute(ref element, "Curp", emisor.Curp);
            XElement child = BuildDomicilio(emisor.Domicilio);
            if (child != null) {
                element.Add(child);
            }
            return element;
        }
        /// <summary>
        /// The Emisor overload writes Colonia, Localidad and Municipio only when their Specified
        /// flags are true, even if their values are non-null. The remaining fields follow the plain
        /// non-null rule.
        /// </summary>
        private static XElement BuildDomicilio(Complementos.Cce11.ComercioExteriorEmisorDomicilio domicilio) {
            if (domicilio == null) {
                return null;
            }
            XElement element = new XElement(Cce11Namespace + "Domicilio");
            AddAttribute(ref element, "Calle", domicilio.Calle);
            AddAttribute(ref element, "NumeroExterior", domicilio.NumeroExterior);
            AddAttribute(ref element, "NumeroInterior", domicilio.NumeroInterior);
            if (domicilio.ColoniaSpecified) {
                AddAttribute(ref element, "Colonia", domicilio.Colonia);
            }
            if (domicilio.LocalidadSpecified) {
                AddAttribute(ref element, "Localidad", domicilio.Localidad);
            }
            AddAttribute(ref element, "Referencia", domicilio.Referencia);
            if (domicilio.MunicipioSpecified) {
                AddAttribute(ref element, "Municipio", domicilio.Municipio);
            }
            AddAttribute(ref element, "Estado", domicilio.Estado);
            AddAttribute(ref element, "Pais", domicilio.Pais);
            AddAttribute(ref element, "CodigoPostal", domicilio.CodigoPostal);
            return element;
        }
        /// <summary>
        /// Every attribute passes through this null filter: a null value adds nothing, which is how
        /// optional attributes disappear from the output. A non-null value is handed to the
        /// XAttribute constructor, which turns it into text. An empty string still produces an
        /// attribute, with an empty value.
        /// </summary>
        private static void AddAttribute(ref XElement element, string name, object value) {
            if (value != null) {
                element.Add(new XAttribute(name, value));
            }
        }
    }
}
