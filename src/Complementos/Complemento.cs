/*
 * Holds the shared state of the partial Complemento class and builds the local-tax,
 * educational-institution and foreign-trade complements. The constructor fixes the thread culture
 * and optionally creates a catalog repository; every catalog check in the class runs only when
 * that repository exists. The local-tax and foreign-trade complements live in document fields: a
 * Define method creates the document, Agrega methods append to it, and a generate method turns it
 * into an XmlElement, reporting failure through ReturnXmlComplemento. The educational complement
 * is instead built from arguments and serialized in a single call. Each complement's namespace
 * settings are fixed fields that the generators read and the Ns properties expose.
 */
using System;
using System.Xml;
using System.Threading;
using MiteRia.Returns;
using System.Globalization;
using MiteRia.Complementos.Cce11;
using MiteRia.Complementos.Pagos10;
using MiteRia.Complementos.Iedu10;
using App.Validation;

namespace MiteRia.Complementos {
    public sealed partial class Complemento {
        /// <summary>
        /// Catalog repository used for code validation. It is null when no connection string was
        /// given, and then every catalog check is skipped.
        /// </summary>
        CfdiRepository catalog;

        /// <summary>
        /// Local-tax document built by ImpLocal10_Define_ImpuestoLocal. The Agrega methods and the
        /// generator throw while it is null.
        /// </summary>
        internal ImpLocal10.ImpuestosLocales localTaxes;
        internal ComercioExterior ComercioExterior11Document;
        /// <summary>
        /// Public so callers assign the payroll root directly; none of the Nomina12 methods create
        /// it.
        /// </summary>
        public Nomina12.Nomina Nomina12Document;
        /// <summary>
        /// Created only by Det131_Define_Detallista.
        /// </summary>
        internal Detallista131.detallista Detallista131Document;
        internal cartaporte10.CartaPorte CartaPorte10Document;
        internal cartaporte20.CartaPorte CartaPorte20Document;

        /// <summary>
        /// Each namespaces value holds a prefix, a namespace URI and a schemaLocation value.
        /// Generators read Prefijo and UrlNS for serialization and SchemaLocation when stripping
        /// xsi:schemaLocation.
        /// </summary>
        private Utils.namespaces impLocalNamespace = new Utils.namespaces("implocal","http://www.sat.gob.mx/implocal", "http://www.sat.gob.mx/implocal http://www.sat.gob.mx/sitio_internet/cfd/implocal/implocal.xsd");

        private Utils.namespaces iEduNamespace = 
            new Utils.namespaces("iedu", 
                "http://www.sat.gob.mx/iedu", 
                "http://www.sat.gob.mx/iedu http://www.sat.gob.mx/sitio_internet/cfd/iedu/iedu.xsd");

        private Utils.namespaces foreignTradeNamespace =
            new Utils.namespaces("cce11",
                "http://www.sat.gob.mx/ComercioExterior11",
                "http://www.sat.gob.mx/ComercioExterior11 http://www.sat.gob.mx/sitio_internet/cfd/ComercioExterior11/ComercioExterior11.xsd");

        private Utils.namespaces detallistaNamespace =
            new Utils.namespaces("", "", "");

        private Utils.namespaces detallista131Namespace =
            new Utils.namespaces("detallista", "http://www.sat.gob.mx/detallista", "http://www.sat.gob.mx/detallista http://www.sat.gob.mx/sitio_internet/cfd/detallista/detallista.xsd");

        private Utils.namespaces cartaPorte20Namespace =
            new Utils.namespaces("cartaporte20",
                "http://www.sat.gob.mx/CartaPorte20",
                "http://www.sat.gob.mx/CartaPorte20 http://www.sat.gob.mx/sitio_internet/cfd/CartaPorte/CartaPorte20.xsd");
        private Utils.namespaces cartaPorte10Namespace =
            new Utils.namespaces("cartaporte",
                                 "http://www.sat.gob.mx/CartaPorte",
                                 "http://www.sat.gob.mx/CartaPorte http://www.sat.gob.mx/sitio_internet/cfd/CartaPorte/CartaPorte.xsd");
        
        /// <summary>
        /// Unlike the other documents, the payment complement is created together with the
        /// instance.
        /// </summary>
        internal Pagos pagos10=new Pagos();
        private Utils.namespaces nominaNamespace = new Utils.namespaces("nomina12", "http://www.sat.gob.mx/nomina12", "http://www.sat.gob.mx/nomina12 http://www.sat.gob.mx/sitio_internet/cfd/nomina/nomina12.xsd");
        public Utils.namespaces NsImpLocal10 { get { return impLocalNamespace; } }

        /// <summary>
        /// connString may be null or empty to skip catalog validation. pFecha goes to the
        /// repository together with the connection string.
        /// </summary>
        public Complemento(string connString, DateTime pFecha) {
            // Sets the culture of the calling thread, not just this object. It therefore affects
            // later culture-sensitive formatting on that thread, including the decimal ToString
            // calls in Cce11_Define_ComercioExterior.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX", false);
            if (string.IsNullOrEmpty(connString)) {
                catalog = null;
            } else {
                catalog = new CfdiRepository(connString, pFecha);
            }
        }

        public void ImpLocal10_Define_ImpuestoLocal(decimal totalTraslado, decimal totalRetencion) {

            // Creates a fresh document and discards any retentions or transfers added before. The
            // totals are stored as given and are not recomputed when entries are added.
            localTaxes = new ImpLocal10.ImpuestosLocales();

            try {

                localTaxes.TotaldeRetenciones = totalRetencion;
                localTaxes.TotaldeTraslados = totalTraslado;

            } catch (Exception ex) {
                // Failures are rethrown as a plain Exception whose message gets an "Error: "
                // prefix.
                throw new Exception(string.Format("Error: " + ex.Message));
            }
        }

        public void ImpLocal10_Agrega_RetencionImpuestoLocal(string nombre, decimal importe, decimal tasa) {

            // ImpLocal10_Define_ImpuestoLocal must have run first.
            if (localTaxes == null) {
                throw new Exception(string.Format("Se debe definir la Variable ImpuestosLocales"));
            }

            ImpLocal10.ImpuestosLocalesRetencionesLocales RetenLoc = new ImpLocal10.ImpuestosLocalesRetencionesLocales();

            // The name is required; importe and tasa are accepted without range checks.
            if (string.IsNullOrEmpty(nombre)) {
                throw new Exception(string.Format("El campo nombre no debe ser nulo", nombre));
            }

            try {

                RetenLoc.ImpLocRetenido = nombre;
                RetenLoc.Importe = importe;
                RetenLoc.TasadeRetencion = tasa;

                ImpLocal10.ImpuestosLocalesRetencionesLocales[] tempArray = localTaxes.RetencionesLocales;

                // Array.Resize allocates when the array is null and copies into a larger array
                // otherwise. For example, with 2 retentions the new array holds 3 and the entry
                // goes in slot 2. The new array must be written back to RetencionesLocales for the
                // entry to stay.
                if (tempArray == null) {
                    Array.Resize(ref tempArray, 1);
                } else {
                    Array.Resize(ref tempArray, tempArray.Length + 1);
                }

                tempArray[tempArray.Length - 1] = RetenLoc;
                localTaxes.RetencionesLocales = tempArray;

            } catch (Exception ex) {
                throw new Exception(string.Format("Error: " + ex.Message));
            }
        }

        public void ImpLocal10_Agrega_TrasladoImpuestoLocal(string nombre, decimal importe, decimal tasa) {

            // Same preconditions and growth as the retention method, applied to TrasladosLocales.
            if (localTaxes == null) {
                throw new Exception(string.Format("Se debe definir la Variable ImpuestosLocales"));
            }

            ImpLocal10.ImpuestosLocalesTrasladosLocales TraLoc = new ImpLocal10.ImpuestosLocalesTrasladosLocales();

            if (string.IsNullOrEmpty(nombre)) {
                throw new Exception(string.Format("El campo nombre no debe ser nulo", nombre));
            }

            try {

                TraLoc.ImpLocTrasladado = nombre;
                TraLoc.Importe = importe;
                TraLoc.TasadeTraslado = tasa;

                ImpLocal10.ImpuestosLocalesTrasladosLocales[] tempArray = localTaxes.TrasladosLocales;

                if (tempArray == null) {
                    Array.Resize(ref tempArray, 1);
                } else {
                    Array.Resize(ref tempArray, tempArray.Length + 1);
                }

                tempArray[tempArray.Length - 1] = TraLoc;
                localTaxes.TrasladosLocales = tempArray;

            } catch (Exception ex) {
                throw new Exception(string.Format("Error: " + ex.Message));
            }
        }

        public ReturnXmlComplemento ImpLocal10_generaComplemento() {
            string errDetalle = "";
            ReturnXmlComplemento pRetXmlCpt = new ReturnXmlComplemento();

            XmlElement xmlComplemento = null;

            if (localTaxes == null) {
                throw new Exception("Se debe definir la variable del Complemento: [Impuestos Locales]");
            }

            // A serialization error comes back as a null element, with details in errDetalle,
            // rather than as an exception.
            xmlComplemento = XmlSignatureHelper.SerializeToElement(localTaxes, impLocalNamespace.Prefijo, impLocalNamespace.UrlNS, typeof(ImpLocal10.ImpuestosLocales), ref errDetalle);

            if (xmlComplemento == null) {
                pRetXmlCpt.ErrorDetalle = errDetalle;
                pRetXmlCpt.IsXmlComplementoCreated = false;

            } else {
                // Removes the xsi:schemaLocation attribute, passing this complement's own schema
                // location value.
                XmlSignatureHelper.RemoveAttribute(ref xmlComplemento, "xsi:schemaLocation", impLocalNamespace.SchemaLocation);

                pRetXmlCpt.IsXmlComplementoCreated = true;
                pRetXmlCpt.XMLComplemento = xmlComplemento;
            }

            return pRetXmlCpt;
        }

        public Utils.namespaces NsIedu10 { get { return iEduNamespace; } }
        /// <summary>
        /// Builds and serializes the educational complement in one call without storing it, so each
        /// call is independent of earlier ones. Validation errors and anything else thrown inside
        /// are rewrapped with an "Error: " prefix by the catch below.
        /// </summary>
        public ReturnXmlComplemento Iedu10_generaComplemento(string nombreAlumno, string curp, Iedu10.instEducativasNivelEducativo nivelEducativo, string autRVOE, string RfcPago) {
            string errDetalle = "";
            ReturnXmlComplemento pRetXmlCpt = new ReturnXmlComplemento();

            XmlElement xmlComplemento = null;
            try {

                instEducativas iedu = new instEducativas();
                iedu.version = "1.0";

                iedu.nombreAlumno = nombreAlumno;
                if (string.IsNullOrEmpty(iedu.nombreAlumno)) {
                    throw new Exception("El Nombre no puede Ser NULL");
                }

                // The CURP must pass StringValidators.IsCurp, and a value that fails it throws.
                if (StringValidators.IsCurp(curp)) {
                    iedu.CURP = curp;
                } else {
                    throw new Exception(string.Format("CURP Invalido: ", curp));
                }

                iedu.nivelEducativo = nivelEducativo;

                iedu.autRVOE = autRVOE;
                if (string.IsNullOrEmpty(iedu.autRVOE)) {
                    throw new Exception("El Autorizacion no debe Ser NULL");
                }

                // The payer RFC is optional. When given, it must pass IsRfcOfKind with kind "T".
                if (!string.IsNullOrEmpty(RfcPago)) {
                    if (StringValidators.IsRfcOfKind(RfcPago, "T")) {
                        iedu.rfcPago = RfcPago;
                    } else {
                        throw new Exception(string.Format("CURP Invalido: ", RfcPago));
                    }
                }

                // A serialization failure is returned through ErrorDetalle, so the catch below
                // only sees validation errors and unexpected exceptions.
                xmlComplemento = XmlSignatureHelper.SerializeToElement(iedu, iEduNamespace.Prefijo, iEduNamespace.UrlNS, typeof(instEducativas), ref errDetalle);

                if (xmlComplemento == null) {
                    pRetXmlCpt.ErrorDetalle = errDetalle;
                    pRetXmlCpt.IsXmlComplementoCreated = false;
                } else {

                    XmlSignatureHelper.RemoveAttribute(ref xmlComplemento, "xsi:schemaLocation", iEduNamespace.SchemaLocation);

                    pRetXmlCpt.IsXmlComplementoCreated = true;
                    pRetXmlCpt.XMLComplemento = xmlComplemento;

                }
            } catch (Exception ex) {
                throw new Exception(string.Format("Error: " + ex.Message));
            }

            return pRetXmlCpt;
        }


        public Utils.namespaces NsComercioExterior1_1 { get { return foreignTradeNamespace; } }
        /// <summary>
        /// Requires Cce11_Define_ComercioExterior first. The XML comes from
        /// ComercioExteriorXmlBuilder rather than the generic serializer used for the other
        /// complements.
        /// </summary>
        public ReturnXmlComplemento Cce11_generaComplemento() {
            string errDetalle = "";
            ReturnXmlComplemento pRetXmlCpt = new ReturnXmlComplemento();

            if (ComercioExterior11Document == null)
            { throw new Exception("Se debe definir la variable del Complemento: Comercio Exterior"); }

            XmlElement xmlComplemento = ComercioExteriorXmlBuilder.BuildXmlElement(ComercioExterior11Document, ref errDetalle);

            if (xmlComplemento == null)
            {
                pRetXmlCpt.ErrorDetalle = errDetalle;
                pRetXmlCpt.IsXmlComplementoCreated = false;
            }
            else
            {
                XmlSignatureHelper.RemoveAttribute(ref xmlComplemento, "xsi:schemaLocation", foreignTradeNamespace.SchemaLocation);

                pRetXmlCpt.IsXmlComplementoCreated = true;
                pRetXmlCpt.XMLComplemento = xmlComplemento;
            }

            return pRetXmlCpt;
        }

        /// <summary>
        /// Replaces ComercioExterior11Document before validating, so if a later check throws, the
        /// field keeps a partly filled new document and the previous one is gone. Only
        /// pTipoOperacion is required. Every other argument is applied only when present and valid,
        /// and sets its matching Specified flag where one exists.
        /// </summary>
        public void Cce11_Define_ComercioExterior(string pMotivoTrasl, string pTipoOperacion, string pClavePedim,
                                                  Nullable<int> pCertifOrigen, string pNumCertifOrigen, string pNumExportadorConf,
                                                  string pIncoterm, Nullable<int> pSubdivision, string pObservaciones,
                                                  Nullable<decimal> pTipoCambioUSD, Nullable<decimal> pTotalUSD)
        {

            ComercioExterior11Document = new ComercioExterior();
            int subdivision = -1;
            ComercioExterior11Document.Version = "1.1";

            //Validaciones ============================================
            if (!string.IsNullOrEmpty(pMotivoTrasl))
            {
                // Catalog checks run only with a loaded catalog; without one, any non-empty value
                // is accepted.
                if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind08, pMotivoTrasl))
                    throw new ArgumentException(string.Format("Motivo traslado Inválido: {0}", pMotivoTrasl), "pMotivoTrasl");
                ComercioExterior11Document.MotivoTrasladoSpecified = true;
                ComercioExterior11Document.MotivoTraslado = pMotivoTrasl;
            }

            // The operation type is mandatory in every case, so a null or empty value throws even
            // without a catalog.
            if (string.IsNullOrEmpty(pTipoOperacion))
                throw new Exception(string.Format("Tipo Operación Inválida: {0}", pTipoOperacion));
            else if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind12, pTipoOperacion))
                throw new ArgumentException(string.Format("Tipo Operación Inválida: {0}", pTipoOperacion), "pTipoOperacion");
            ComercioExterior11Document.TipoOperacion = pTipoOperacion;

            if (!string.IsNullOrEmpty(pClavePedim))
            {
                if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind00, pClavePedim))
                    throw new ArgumentException(string.Format("Clave Pedimento Inválida: {0}", pClavePedim), "pClavePedim");
                ComercioExterior11Document.ClaveDePedimentoSpecified = true;
                ComercioExterior11Document.ClaveDePedimento = pClavePedim;
            }

            // The origin certificate value is taken without any range check.
            if (pCertifOrigen.HasValue)
            {
                ComercioExterior11Document.CertificadoOrigenSpecified = true;
                ComercioExterior11Document.CertificadoOrigen = pCertifOrigen.Value;
            }

            if (!string.IsNullOrEmpty(pNumCertifOrigen))
            {
                if (!StringValidators.IsNumCertificadoOrigen(pNumCertifOrigen))
                    throw new Exception(string.Format("Numero certificado origen Inválido: {0}", pNumCertifOrigen));
                ComercioExterior11Document.NumCertificadoOrigen = pNumCertifOrigen;
            }

            if (!string.IsNullOrEmpty(pNumExportadorConf))
            {
                if (!StringValidators.IsNumExportadorConfiable(pNumExportadorConf))
                    throw new Exception(string.Format("Numero exportador confiable Inválido: {0}", pNumExportadorConf));
                ComercioExterior11Document.NumeroExportadorConfiable = pNumExportadorConf;
            }

            if (!string.IsNullOrEmpty(pIncoterm))
            {
                if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind05, pIncoterm))
                    throw new ArgumentException(string.Format("Incoterm Inválida: {0}", pIncoterm), "Incoterm");
                ComercioExterior11Document.IncotermSpecified = true;
                ComercioExterior11Document.Incoterm = pIncoterm;
            }

            if (pSubdivision.HasValue)
            {
                subdivision = pSubdivision.Value;//0..1
                // Only 0 and 1 are accepted; for example, 2 reaches the else branch and throws.
                if ((subdivision == 0) || (subdivision == 1))
                {
                    ComercioExterior11Document.SubdivisionSpecified = true;
                    ComercioExterior11Document.Subdivision = subdivision;
                }
                else
                    throw new Exception(string.Format("Subdivicion Inválida: {0}", pSubdivision));
            }

            if (!string.IsNullOrEmpty(pObservaciones))
            {
                if (!StringValidators.IsObservaciones(pObservaciones))
                    throw new Exception(string.Format("Observaciones Inválido: {0}", pObservaciones));
                ComercioExterior11Document.Observaciones = pObservaciones;
            }

            if (pTipoCambioUSD.HasValue)
            {
                // The validator receives the culture-formatted text of the value, so its result
                // depends on the thread culture set in the constructor.
                if (!StringValidators.IsTipoCambioUsd(pTipoCambioUSD.ToString()))
                    throw new Exception(string.Format("Tipo de cambio USD Inválido: {0}", pTipoCambioUSD));
                ComercioExterior11Document.TipoCambioUSDSpecified = true;
                ComercioExterior11Document.TipoCambioUSD = pTipoCambioUSD.Value;
            }

            if (pTotalUSD.HasValue)
            {
                // The total is validated the same way, as culture-formatted text, by IsImporte.
                if (!StringValidators.IsImporte(pTotalUSD.ToString()))
                    throw new Exception(string.Format("Total USD Inválido: {0}", pTotalUSD));
                ComercioExterior11Document.TotalUSDSpecified = true;
                ComercioExterior11Document.TotalUSD = pTotalUSD.Value;
            }
        }

    }
}
