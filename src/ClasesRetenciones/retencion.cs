/*
 * Builds one retention document step by step in memory, serializes it to XML, checks it, and hands
 * it to signing and stamping helpers. It also builds a platform-services complement as a separate
 * XML element. The constructor fixes the thread culture and the catalog repository.
 * setIdentificacionBralador stores the stamping credentials and endpoint. Reten_Define_Retenciones
 * creates the document, the Reten_Set and Reten_Add methods fill it, and Reten_GeneraXML
 * serializes and validates it. The Plat methods fill a separate ServiciosPlataformasTecnologicas
 * object, which Plat_generaComplemento turns into an element and then clears; sellaRetencion and
 * timbraRetencion reuse the stored credentials and document.
 */
namespace MiteRia.ClasesRetenciones
{
    using System;
    using System.Collections.Generic;
    using MiteRia.Returns;
    using System.Xml;
    using System.IO;
    using System.Threading;
    using System.Globalization;
    using App.Validation;

    /// <summary>
    /// Every call changes fields on the instance, so call order matters. A Reten_Define_Retenciones
    /// call replaces the whole document, discarding any emitter, receptor, period, totals and
    /// complements set before it.
    /// </summary>
    public sealed class retencion
    {
        /// <summary>
        /// Set to true once Reten_GeneraXML has serialized a document, or once sellaRetencion or
        /// Plat_generaComplemento have seen a non-empty stamp user. While it is true, those two
        /// methods skip their stamp-user check. Only the default branch of
        /// setIdentificacionBralador resets it, and that branch runs only for a value outside the
        /// three named tipoTimbrado members.
        /// </summary>
        private bool identityChecked;
        /// <summary>
        /// The retention being built. It is null until Reten_Define_Retenciones runs, and most
        /// Reten methods throw while it is null. sellaRetencion passes it by ref, so the signing
        /// helper can assign a different object to it.
        /// </summary>
        internal Retenciones document;
        /// <summary>
        /// Kept only for ReportValidator2 in Reten_GeneraXML; the catalog repository receives the
        /// same string at construction.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Built once in the constructor with the date passed there. Every catalog lookup goes
        /// through it: the retention key, periodicity, payment form, service type and subtype, and
        /// paying entity.
        /// </summary>
        private CfdiRepository catalogRepository;
        /// <summary>
        /// The platform-services complement under construction.
        /// Plat_Define_ServiciosPlataformasTecnologicas creates it, Plat_Add_DetallesDelServicio
        /// grows it, and a successful Plat_generaComplemento sets it back to null.
        /// </summary>
        internal ServiciosPlataformasTecnologicas platformServices;
        /// <summary>
        /// Empty until setIdentificacionBralador runs. While it is empty, Reten_GeneraXML always
        /// throws. sellaRetencion and Plat_generaComplemento also throw while identityChecked is
        /// still false.
        /// </summary>
        private string stampUser = "";
        private string stampPassword = "";
        /// <summary>
        /// Stays Local when setIdentificacionBralador has not been called; timbraRetencion uses it
        /// as it stands.
        /// </summary>
        private ServiceEndpoints.EndpointTarget endpointTarget = ServiceEndpoints.EndpointTarget.Local;
        /// <summary>
        /// Its first two pooled strings are the same prefix and URI that Reten_GeneraXML registers
        /// with its XmlNamespaceManager. This lets the XPath lookups there use the prefix the root
        /// was serialized with.
        /// </summary>
        private MiteRia.Utils.namespaces retentionNamespace = new MiteRia.Utils.namespaces(StringPool.GetString(51945), StringPool.GetString(51968), StringPool.GetString(56000));
        /// <summary>
        /// Filled by Reten_AddNamespace and appended after the three fixed namespaces at
        /// serialization. Nothing removes entries, so they stay for every later document built by
        /// this instance.
        /// </summary>
        private List<MiteRia.Utils.namespaces> additionalNamespaces = new List<MiteRia.Utils.namespaces>();
        /// <summary>
        /// Prefix and URI for the platform-services complement. Plat_generaComplemento serializes
        /// under them and getNsPlataformasTecnologicas10 returns this field. Reten_GeneraXML
        /// registers the same pooled prefix and URI pair with its namespace manager.
        /// </summary>
        private MiteRia.Utils.namespaces platformNamespace = new MiteRia.Utils.namespaces(StringPool.GetString(52061), StringPool.GetString(52108), StringPool.GetString(56228));

        /// <summary>
        /// Each member maps to one endpoint target: Productivo to Production, Pruebas to
        /// Development and PruebasInternas to Local. The mapping is the same in
        /// setIdentificacionBralador and in recuperaTimbreRetencion.
        /// </summary>
        public enum tipoTimbrado
        {
            Productivo,
            Pruebas,
            PruebasInternas
        }

        /// <summary>
        /// CreateItemImpTras turns these into the fixed rates 0.160000 and 0.080000; no other rate
        /// can be expressed.
        /// </summary>
        public enum tipoTasaOCuota
        {
            IVA_16,
            IVA_8
        }

        /// <summary>
        /// Reten_Add_ImpRetenidos maps Definitivo to Pagodefinitivo and Provisional to
        /// Pagoprovisional.
        /// </summary>
        public enum tipoPago
        {
            Definitivo,
            Provisional
        }

        public retencion(string connString, DateTime pFecha)
        {
            // This runs before the argument check, so the thread culture changes even when the
            // constructor then throws. The culture belongs to the calling thread, not to the
            // instance. Every later decimal.ToString() handed to StringValidators or
            // SupplementaryValidators formats with it, which decides the decimal separator those
            // validators see.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(StringPool.GetString(16), false);
            if(string.IsNullOrEmpty(connString))
                throw new ArgumentException(StringPool.GetString(56600), StringPool.GetString(56661));
            connectionString = connString;

            // pFecha is used only here, to build the repository.
            catalogRepository = new CfdiRepository(connString, pFecha);
        }

        /// <summary>
        /// Stores the credentials before it looks at pTipo, so for an out-of-range value the
        /// default branch must clear them again before throwing. Reten_GeneraXML checks stampUser,
        /// so this call has to come before serialization.
        /// </summary>
        public void setIdentificacionBralador(string pUsuarioBralador, string pPasswordBralador, tipoTimbrado pTipo)
        {
            if (string.IsNullOrEmpty(pUsuarioBralador))
                throw new ArgumentException(StringPool.GetString(5419), StringPool.GetString(5472));
            if (string.IsNullOrEmpty(pPasswordBralador))
                throw new ArgumentException(StringPool.GetString(5499), StringPool.GetString(5554));
            stampUser = pUsuarioBralador;
            stampPassword = pPasswordBralador;

            switch (pTipo)
            {
                case tipoTimbrado.Productivo:
                    {
                        endpointTarget = ServiceEndpoints.EndpointTarget.Production;
                        break;
                    }
                case tipoTimbrado.Pruebas:
                    {
                        endpointTarget = ServiceEndpoints.EndpointTarget.Development;
                        break;
                    }
                case tipoTimbrado.PruebasInternas:
                    {
                        endpointTarget = ServiceEndpoints.EndpointTarget.Local;
                        break;
                    }
                default:
                    {
                        // Reached only for a tipoTimbrado cast from an integer outside the three
                        // members. It wipes the stored credentials and the identityChecked flag,
                        // so no partly set identity remains after the exception.
                        identityChecked = false;
                        stampUser = "";
                        stampPassword = "";
                        throw new ArgumentException(StringPool.GetString(17433), StringPool.GetString(5638));
                    }
            }
        }

        /// <summary>
        /// Starts a fresh document, replacing any earlier one together with everything attached to
        /// it. The certificate file must exist with the pooled extension before anything is built.
        /// Because the new document is assigned before the remaining checks, a failing check leaves
        /// this partly filled document in place of the previous one.
        /// </summary>
        public void Reten_Define_Retenciones(string pRutaCert, string pFolioInt, DateTime pFechaExp, string pCveRetenc, string pDescRetenc)
        {
            if (!FileHelper.FileExistsWithExtension(pRutaCert, StringPool.GetString(74)))
                throw new Exception(string.Format(StringPool.GetString(16059), (object)pRutaCert));

            document = new Retenciones();

            if (!string.IsNullOrEmpty(pFolioInt))
            {
                // A folio of 1 to 20 characters is stored. A null or empty folio leaves FolioInt
                // unset, and a 21-character folio throws.
                if (pFolioInt.Length > 20)
                    throw new Exception(StringPool.GetString(47717));
                document.FolioInt = pFolioInt;
            }

            document.Sello = StringPool.GetString(16176);
            // NumCert and Cert both come from the same certificate file: its decoded serial number
            // and its base64 content. Sello gets a fixed pooled string at this stage.
            document.NumCert = CertificateHelper.DecodeSerialNumber(pRutaCert);
            document.Cert = CertificateHelper.GetCertificateBase64(pRutaCert);
            document.Version = StringPool.GetString(7588);
            if (pFechaExp < new DateTime(2014, 1, 1))
                throw new Exception(StringPool.GetString(47824));
            // Rebuilding from the date's parts keeps Kind but drops the sub-second part; for
            // example, 10:15:30.750 becomes 10:15:30.
            document.FechaExp = new DateTime(pFechaExp.Year, pFechaExp.Month, pFechaExp.Day, pFechaExp.Hour, pFechaExp.Minute, pFechaExp.Second, pFechaExp.Kind);
            // The retention key must be found in the Kind40 catalog, and it is stored only after
            // that check passes.
            if (!catalogRepository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind40, pCveRetenc))
                throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pCveRetenc), StringPool.GetString(47907));

            document.CveRetenc = pCveRetenc;

            if (!string.IsNullOrEmpty(pDescRetenc))
            {
                // Descriptions of up to 100 characters are stored. A null or empty description
                // leaves DescRetenc unset.
                if (pDescRetenc.Length > 100)
                    throw new ArgumentException(StringPool.GetString(47928));
                document.DescRetenc = pDescRetenc;
            }            
        }

        /// <summary>
        /// Informacion del emisor de la retención.
        /// </summary>
        /// <param name="pRFCEmisor">RFC que emitió el CFDI de retención, es 12 caracteres para PM,13 caracteres para PF.</param>
        /// <param name="pNombDenRazSocE">Nombre de la Persona Moral, Denominación o Razón Social de Persona Física del Emisor de la retención.</param>
        /// <param name="pCURPE">
        /// Alfanumérico de tamaño de 18 caracteres. Cuando el RFC del emisor es persona física, este atributo contiene la CURP del Emisor.
        /// Cuando el RFC del emisor es persona moral, este atributo no se expresa.
        /// </param>
        public void Reten_Set_Emisor(string pRFCEmisor, string pNombDenRazSocE, string pCURPE)
        {
            if (document == null)
                throw new Exception(StringPool.GetString(48047));
            // Emisor is cleared before validation. A rejected RFC, name or CURP therefore leaves
            // the document without an emitter rather than with the previous one, and
            // Reten_GeneraXML refuses to run until a later call succeeds.
            document.Emisor = null;
            RetencionesEmisor pEmisor = new RetencionesEmisor();
            if (!StringValidators.IsRfc(pRFCEmisor))
                throw new Exception(string.Format(StringPool.GetString(48253), (object)pRFCEmisor));
            pEmisor.RFCEmisor = pRFCEmisor;
            if (!string.IsNullOrEmpty(pNombDenRazSocE))
            {
                // The name may be up to 300 characters. An empty name is allowed and is simply not
                // set.
                if (pNombDenRazSocE.Length > 300)
                    throw new ArgumentException(StringPool.GetString(48389));
                pEmisor.NomDenRazSocE = pNombDenRazSocE;
            }

            // The CURP is optional; when it is given, it must pass IsCurp.
            if (!string.IsNullOrEmpty(pCURPE))
            {
                if (!StringValidators.IsCurp(pCURPE))
                    throw new Exception(string.Format(StringPool.GetString(48531), (object)pCURPE));
                pEmisor.CURPE = pCURPE;
            }

            document.Emisor = pEmisor;
        }

        /// <summary>
        /// Establece la información de las caracteristicas fiscales del cliente nacional (receptor de la retención).
        /// </summary>
        /// <param name="pRFCRecep">RFC del cliente receptor de la retención.</param>
        /// <param name="pNombDenRazSocR">
        /// Nombre completo.
        /// </param>
        /// <param name="pCURPR">CURP del receptor de la retención.</param>
        public void Reten_Set_ReceptorNacional(string pRFCRecep, string pNombDenRazSocR, string pCURPR)
        {
            if (document == null)
                throw new Exception(StringPool.GetString(48047));
            // Uses the same clear-first pattern as Reten_Set_Emisor. Receptor.Item holds either
            // the national or the foreign branch, so this call and Reten_Set_ReceptorExtranjero
            // replace each other.
            document.Receptor = null;

            RetencionesReceptor pReceptor = new RetencionesReceptor();
            RetencionesReceptorNacional pReceptorNacional = new RetencionesReceptorNacional();
            pReceptor.Nacionalidad = RetencionesReceptorNacionalidad.Nacional;

            if (!StringValidators.IsRfc(pRFCRecep))
                throw new Exception(string.Format(StringPool.GetString(48663), (object)pRFCRecep));
            pReceptorNacional.RFCRecep = pRFCRecep;

            if (!string.IsNullOrEmpty(pNombDenRazSocR))
            {
                if (pNombDenRazSocR.Length > 300)
                    throw new ArgumentException(StringPool.GetString(48819));

                pReceptorNacional.NomDenRazSocR = pNombDenRazSocR;
            }

            if (!string.IsNullOrEmpty(pCURPR))
            {
                if (!StringValidators.IsCurp(pCURPR))
                    throw new Exception(string.Format(StringPool.GetString(48983), (object)pCURPR));
                pReceptorNacional.CURPR = pCURPR;
            }
            pReceptor.Item = pReceptorNacional;
            document.Receptor = pReceptor;
        }

        /// <summary>
        /// Establece la información de las caracteristicas fiscales del cliente extrangero (receptor de la retención).
        /// </summary>
        /// <param name="pNumRegIdTrib">es el identificador del cliente extranjero.</param>
        /// <param name="pNomDenRazSocR">
        /// Nombre completo.
        /// </param>
        public void Reten_Set_ReceptorExtranjero(string pNumRegIdTrib, string pNomDenRazSocR)
        {
            if (document == null)
                throw new Exception(StringPool.GetString(48047));
            // Unlike the national receptor, this one requires the name, while the tax identifier
            // is optional and limited to 20 characters.
            document.Receptor = null;

            RetencionesReceptor pReceptor = new RetencionesReceptor();
            RetencionesReceptorExtranjero pReceptorExtranjero = new RetencionesReceptorExtranjero();
            pReceptor.Nacionalidad = RetencionesReceptorNacionalidad.Extranjero;

            if (!string.IsNullOrEmpty(pNumRegIdTrib))
            {
                if (pNumRegIdTrib.Length > 20)
                    throw new ArgumentException(StringPool.GetString(49137));
                pReceptorExtranjero.NumRegIdTrib = pNumRegIdTrib;
            }

            if (string.IsNullOrEmpty(pNomDenRazSocR))
                throw new ArgumentException(StringPool.GetString(49299));

            if (pNomDenRazSocR.Length > 300)
                throw new ArgumentException(StringPool.GetString(49392));

            pReceptorExtranjero.NomDenRazSocR = pNomDenRazSocR;
            pReceptor.Item = pReceptorExtranjero;
            document.Receptor = pReceptor;
        }

        public void Reten_Set_Periodo(int pMesIni, int pMesFin, int pEjerc)
        {
            if (document == null)
                throw new Exception(StringPool.GetString(48047));
            // Periodo is cleared first, so any rejected value leaves the document without a
            // period. Each month is checked against 1 to 12 on its own and the year against 2004
            // to 2099. The two months are not compared here, so MesIni 3 with MesFin 1 passes.
            document.Periodo = null;
            RetencionesPeriodo pPeriodo = new RetencionesPeriodo();
            if (pMesIni < 1 || pMesIni > 12)
                throw new ArgumentException(string.Format(StringPool.GetString(49558), (object)pMesIni));
            pPeriodo.MesIni = pMesIni;
            if (pMesFin < 1 || pMesFin > 12)
                throw new ArgumentException(string.Format(StringPool.GetString(49700), (object)pMesFin));
            pPeriodo.MesFin = pMesFin;
            if (pEjerc < 2004 || pEjerc > 2099)
                throw new ArgumentException(string.Format(StringPool.GetString(49842), (object)pEjerc));
            pPeriodo.Ejerc = pEjerc;

            document.Periodo = pPeriodo;
        }

        /// <summary>
        /// Define los totales de la retención.
        /// </summary>
        /// <param name="pmontoTotOperacion">suma de las columnas montoRet de las operaciones relacionadas.</param>
        /// <param name="pmontoTotGrav">suma de la columna montoRetGrav de las operaciones relacionadas.</param>
        /// <param name="pmontoTotExent">suma de la columna montoRetExen de las operaciones relacionadas.</param>
        /// <param name="pmontoTotRet">suma de los montos de retenciones a pagar en el periodo, desglosadas por impuesto.</param>
        public void Reten_Set_Totales(decimal pmontoTotOperacion, decimal pmontoTotGrav, decimal pmontoTotExent, decimal pmontoTotRet)
        {
            if (document == null)
                throw new Exception(StringPool.GetString(48047));
            // Replacing Totales also drops any ImpRetenidos already added, because they live
            // inside the totals object. This method therefore has to run before
            // Reten_Add_ImpRetenidos.
            document.Totales = null;

            RetencionesTotales pTotales = new RetencionesTotales();

            // Each amount is validated through its ToString text, which is formatted with the
            // thread culture set in the constructor.
            if (!StringValidators.IsImporte(pmontoTotOperacion.ToString()))
                throw new Exception(string.Format(StringPool.GetString(49992), (object)pmontoTotOperacion));
            pTotales.montoTotOperacion = pmontoTotOperacion;

            if (!StringValidators.IsImporte(pmontoTotGrav.ToString()))
                throw new Exception(string.Format(StringPool.GetString(50146), (object)pmontoTotGrav));
            pTotales.montoTotGrav = pmontoTotGrav;

            if (!StringValidators.IsImporte(pmontoTotExent.ToString()))
                throw new Exception(string.Format(StringPool.GetString(50290), (object)pmontoTotExent));
            pTotales.montoTotExent = pmontoTotExent;

            if (!StringValidators.IsImporte(pmontoTotRet.ToString()))
                throw new Exception(string.Format(StringPool.GetString(50436), (object)pmontoTotRet));
            pTotales.montoTotRet = pmontoTotRet;

            document.Totales = pTotales;
        }

        /// <summary>
        /// Permite desglosar los impuestos retenidos, especificando si la retención 
        /// corresponde a un pago definitivo o provisional.
        /// </summary>
        /// <param name="pBaseRet">Base  del impuesto retenido cuando el c_Tipo de Impuesto es ISR.</param>
        /// <param name="pImpuesto">13 Cve_impuesto	c_Impuesto** Clave de impuestos SAT.</param>
        /// <param name="pmontoRet">monto del impuesto retenido.</param>
        /// <param name="pTipoPagoRet">Indica si el CFDI de retención se expide por un pago provisional o por un pago definitivo.</param>
        public void Reten_Add_ImpRetenidos(decimal? pBaseRet, string pImpuesto, decimal pmontoRet, tipoPago pTipoPagoRet)
        {
            if (document == null)
                throw new Exception(StringPool.GetString(48047));
            // Each withheld tax is appended to the ImpRetenidos array inside Totales, so
            // Reten_Set_Totales must already have run.
            if (document.Totales == null)
                throw new Exception(StringPool.GetString(50578));
            RetencionesTotalesImpRetenidos pImp = new RetencionesTotalesImpRetenidos();

            // BaseRet is optional. When it is null, BaseRetSpecified stays false and XmlSerializer
            // omits the attribute.
            if (pBaseRet != null)
            {
                if (!StringValidators.IsImporte(pBaseRet.Value.ToString()))
                    throw new Exception(string.Format(StringPool.GetString(50786), (object)pBaseRet.Value));
                pImp.BaseRet = pBaseRet.Value;
                pImp.BaseRetSpecified = true;
            }

            // An empty tax key is allowed and leaves ImpuestoSpecified false. A non-empty key must
            // equal one of three pooled codes, which map in order to Item01, Item02 and Item03;
            // any other key throws. CreateItemImpTras uses the same three codes.
            if (!string.IsNullOrEmpty(pImpuesto))
            {
                switch(pImpuesto)
                {
                    case var sw when sw == StringPool.GetString(50930):
                        {
                            pImp.Impuesto = RetencionesTotalesImpRetenidosImpuesto.Item01;
                            pImp.ImpuestoSpecified = true;
                            break;
                        }
                    case var sw when sw == StringPool.GetString(50935):
                        {
                            pImp.Impuesto = RetencionesTotalesImpRetenidosImpuesto.Item02;
                            pImp.ImpuestoSpecified = true;
                            break;
                        }
                        case var sw when sw == StringPool.GetString(50940):
                        {
                            pImp.Impuesto = RetencionesTotalesImpRetenidosImpuesto.Item03;
                            pImp.ImpuestoSpecified = true;
                            break;
                        }
                    default:
                        throw new Exception(string.Format(StringPool.GetString(50945), (object)pImpuesto));
                }
            }

            if (!StringValidators.IsImporte(pmontoRet.ToString()))
                throw new Exception(string.Format(StringPool.GetString(51091), (object)pmontoRet));
            pImp.montoRet = pmontoRet;

            // The default branch runs only for a tipoPago cast from an integer outside the two
            // members.
            switch (pTipoPagoRet)
            {
                case tipoPago.Definitivo:
                    {
                        pImp.TipoPagoRet = RetencionesTotalesImpRetenidosTipoPagoRet.Pagodefinitivo;
                        break;
                    }
                case tipoPago.Provisional:
                    {
                        pImp.TipoPagoRet = RetencionesTotalesImpRetenidosTipoPagoRet.Pagoprovisional;
                        break;
                    }
                default:
                    throw new Exception(StringPool.GetString(51237));
            }

            // Appends by growing the array by one. An array of 2 becomes 3 with the new entry at
            // index 2, and a null array becomes a single-element array. Array.Resize allocates a
            // new array, so the result has to be written back to Totales.
            RetencionesTotalesImpRetenidos[] pLImp = document.Totales.ImpRetenidos;
            if (pLImp == null)
                Array.Resize(ref pLImp, 1);
            else
                Array.Resize(ref pLImp, pLImp.Length + 1);
            pLImp[pLImp.Length - 1] = pImp;
            document.Totales.ImpRetenidos = pLImp;
        }

        /// <summary>
        /// Este método devuelve el XML sin timbre de acuerdo a la estructura Retenciones según tu instancia..
        /// </summary>
        /// <param name="aplicaValidacionesMatrizSat">si es true se realizan validaciones acorde con matriz SAT para descartar inconsistencias.</param>
        /// <returns>Devuelve un ReturnXML, en sus propiedades XML y ErrorDetalle se obtiene, respectivamente; el XML o el detalle del error. La propiedad: IsXMLCreated, devuelve true en caso de éxito al crear el CFDI de retención, de lo contrario false.</returns>
        public ReturnXML Reten_GeneraXML(bool aplicaValidacionesMatrizSat = true, MidpointRounding pTipoRedondeo = MidpointRounding.AwayFromZero)
        {
            // These two checks sit outside the try block, so they throw to the caller instead of
            // being reported in the returned object. After them, every failure comes back as
            // ErrorDetalle with IsXMLCreated false. pTipoRedondeo matters only when
            // ReportValidator2 runs.
            if (string.IsNullOrEmpty(stampUser))
                throw new Exception(StringPool.GetString(17518));

            if (document == null || document.Emisor == null || document.Receptor == null || document.Periodo == null || document.Totales == null)
                throw new Exception(string.Format(StringPool.GetString(51377), (object)""));

            string errorDetalle = "";
            // The schema path is resolved against the directory returned by the helper, so the
            // schema file must be deployed there.
            string rutaXsd = Path.Combine(XmlSignatureHelper.GetAssemblyDirectory(), StringPool.GetString(51472));

            List<MiteRia.Utils.namespaces> vNamespace = new List<MiteRia.Utils.namespaces>();
            ReturnXML retVal = new ReturnXML();

            bool tieneComplemento = false;
            bool esValido = false;
            string cveRetenc = "";
            ReportValidator2 validador = null;

            try
            {
                // Namespace order is the retention namespace first, then two fixed entries sharing
                // one pooled prefix with empty schema locations, then anything added through
                // Reten_AddNamespace.
                vNamespace.Add(retentionNamespace);
                vNamespace.Add(new MiteRia.Utils.namespaces(StringPool.GetString(51549), StringPool.GetString(51556), ""));
                vNamespace.Add(new MiteRia.Utils.namespaces(StringPool.GetString(51549), StringPool.GetString(51690), ""));
                vNamespace.AddRange(additionalNamespaces);

                XmlDocument doc = XmlSignatureHelper.SerializeToDocument(document, vNamespace.ToArray(), typeof(Retenciones), ref errorDetalle);

                // A null document means serialization failed, and the helper's error text is
                // returned as it stands.
                if (doc == null)
                {
                    retVal.ErrorDetalle = errorDetalle;
                    retVal.IsXMLCreated = false;
                    return retVal;
                }

                errorDetalle = "";
                // Plat_generaComplemento removes the same pooled element and attribute pair from
                // the platform complement.
                XmlSignatureHelper.RemoveAttribute(ref doc, StringPool.GetString(51773), StringPool.GetString(51886));
                // Marks the identity as checked, which lets later sellaRetencion and
                // Plat_generaComplemento calls skip their stamp-user check.
                identityChecked = true;

                // XML is set before the schema check, so callers still receive the document when
                // IsXMLCreated later turns false.
                retVal.XML = doc;
                retVal.IsXMLCreated = true;

                errorDetalle = "";
                // MATRIZ SAT: Validación Estructura XML
                if(!XmlSignatureHelper.ValidateAgainstRetencionesSchemas(doc, ref errorDetalle, rutaXsd))
                {
                    // Schema errors are prefixed with a pooled header, and the method stops here,
                    // so the report validator never sees a schema-invalid document.
                    retVal.ErrorDetalle = StringPool.GetString(13633) + errorDetalle;
                    retVal.IsXMLCreated = false;
                    return retVal;
                }

                // With validation switched off, a schema-valid document returns here without the
                // key-based and complement-based checks.
                if(!aplicaValidacionesMatrizSat)
                    return retVal;

                errorDetalle = "";
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace(StringPool.GetString(51945), StringPool.GetString(51968));
                nsmgr.AddNamespace(StringPool.GetString(52061), StringPool.GetString(52108));

                // Reads the retention key back from the serialized root. If the attribute were
                // absent, the resulting exception would be caught below and reported in
                // ErrorDetalle.
                cveRetenc = doc.DocumentElement.Attributes[StringPool.GetString(52254)].Value.ToString();

                tieneComplemento = doc.DocumentElement.SelectNodes(StringPool.GetString(52273), nsmgr).Count > 0;

                // ReportValidator2 runs only when the key equals one pooled code or when the
                // pooled XPath finds at least one node. Otherwise the document counts as valid
                // once the schema check has passed.
                if(cveRetenc == StringPool.GetString(52485) || tieneComplemento)
                {
                    validador = new ReportValidator2(doc, connectionString, pTipoRedondeo);
                    errorDetalle = "";
                    if(!validador.ValidateReport(ref errorDetalle))
                    {
                        // Appends to whatever ErrorDetalle already holds, adding a pooled header
                        // and a line break before the validator's own details.
                        retVal.ErrorDetalle = retVal.ErrorDetalle + StringPool.GetString(52490) + Environment.NewLine + errorDetalle;
                        esValido = false;
                    }
                    else
                    {
                        esValido = true;
                    }
                }
                else
                {
                    esValido = true;
                }

                retVal.IsXMLCreated = esValido;
                return retVal;

            }
            catch(Exception ex)
            {
                // Joins only the outer message and the first inner message, one per line; deeper
                // inner exceptions are not read. XML may already be set even though IsXMLCreated
                // is false.
                retVal.ErrorDetalle = ex.Message;
                if(ex.InnerException != null)
                    retVal.ErrorDetalle = retVal.ErrorDetalle + Environment.NewLine + ex.InnerException.Message;

                retVal.IsXMLCreated = false;
                return retVal;
            }
        }

        /// <summary>
        /// Appends the element to the complement list, creating the list on first use; two
        /// complements become three, with the new one last. The element is attached to the current
        /// document, so a later Reten_Define_Retenciones discards it.
        /// </summary>
        public void Reten_AddComplementoComprobante(XmlElement pComplemento)
        {
            if (document.Complemento == null)
                document.Complemento = new RetencionesComplemento();

            XmlElement[] lComplemento = document.Complemento.Any;
            int Lng = 1;

            if (lComplemento != null)
                Lng = (lComplemento.Length + 1);

            Array.Resize(ref lComplemento, Lng);
            lComplemento[Lng - 1] = pComplemento;
            document.Complemento.Any = lComplemento;
        }

        /// <summary>
        /// Records the namespace for the next Reten_GeneraXML and appends its schema location text
        /// exactly as given, so any separator must already be part of ns.SchemaLocation. The
        /// namespace list lives on the instance while schemaLocation lives on the document. A new
        /// Reten_Define_Retenciones therefore keeps the namespaces but loses the appended schema
        /// text.
        /// </summary>
        public void Reten_AddNamespace(MiteRia.Utils.namespaces ns)
        {
            additionalNamespaces.Add(ns);
            document.schemaLocation += ns.SchemaLocation;
        }

        /// <summary>
        /// Checks the stamp user only when no earlier call has marked the identity as checked, then
        /// hands signing entirely to the helper. The document field is passed by ref so the helper
        /// can change or reassign it. asignaFechaEmisionActual and validaXsds pass through
        /// unchanged.
        /// </summary>
        public ReturnXML sellaRetencion(XmlDocument xml, string rutaCert, string rutaKey, string pwdCert, bool asignaFechaEmisionActual, bool validaXsds)
        {
            if (!identityChecked)
            {
                if (string.IsNullOrEmpty(stampUser))
                    throw new Exception(StringPool.GetString(17518));
                identityChecked = true;
            }
            return XmlSignatureHelper.SignRetentionDocument(xml, rutaCert, rutaKey, pwdCert, asignaFechaEmisionActual, validaXsds, ref document);
        }

        /// <summary>
        /// Sends the given XML to the stamping service with the credentials and endpoint stored by
        /// setIdentificacionBralador. It reads neither the document field nor identityChecked, so
        /// it works on whatever XmlDocument the caller supplies.
        /// </summary>
        public ReturnTimbre timbraRetencion(string serie, string idEquipo, XmlDocument retencion)
        {
            string errD = "";
            BraladorStamper stamper = new BraladorStamper();
            return stamper.StampRetention(endpointTarget, retencion, stampUser, stampPassword, serie, idEquipo, ref errD);
        }

        /// <summary>
        /// Static, so it uses only its arguments and none of the instance state. The target starts
        /// at Production and the switch has no default. A tipoTimbrado outside the three members
        /// therefore stays on Production instead of throwing, as setIdentificacionBralador does.
        /// </summary>
        public static ReturnTimbre recuperaTimbreRetencion(string usuario, string password, XmlDocument xml, tipoTimbrado TipoTimbrado)
        {
            string errDesc = "";
            BraladorStamper stamper = new BraladorStamper();
            ServiceEndpoints.EndpointTarget target = ServiceEndpoints.EndpointTarget.Production;
            switch (TipoTimbrado)
            {
                case tipoTimbrado.Productivo:
                    {
                        target = ServiceEndpoints.EndpointTarget.Production;
                        break;
                    }
                case tipoTimbrado.Pruebas:
                    {
                        target = ServiceEndpoints.EndpointTarget.Development;
                        break;
                    }
                case tipoTimbrado.PruebasInternas:
                    {
                        target = ServiceEndpoints.EndpointTarget.Local;
                        break;
                    }
            }

            return stamper.StampRetentionFromXmlDocument(target, xml, usuario, password, ref errDesc);
        }

        /// <summary>
        /// Returns the namespace object that Plat_generaComplemento serializes the complement
        /// under.
        /// </summary>
        public MiteRia.Utils.namespaces getNsPlataformasTecnologicas10()
        {
            return platformNamespace;
        }

        /// <summary>
        /// Validates every argument before building anything, so a rejected value leaves any
        /// earlier platformServices untouched. On success it replaces that object, dropping
        /// services already added to it. The periodicity must be in the Kind41 catalog and at least
        /// one service must be declared; every amount goes through IsImporte on its
        /// culture-formatted text.
        /// </summary>
        public void Plat_Define_ServiciosPlataformasTecnologicas(string pPeriodicidad, int pNumServ, decimal pMonTotServSIVA, decimal pTotalIVATrasladado, decimal pTotalIVARetenido, decimal pTotalISRRetenido, decimal pDifIVAEntregadoPrestServ, decimal pMonTotalporUsoPlataforma, decimal? pMonTotalContribucionGubernamental)
        {
            if (!catalogRepository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind41, pPeriodicidad))
                throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pPeriodicidad), StringPool.GetString(52658));

            if (pNumServ < 1)
                throw new ArgumentException(string.Format(StringPool.GetString(52685), (object)pNumServ), StringPool.GetString(52796));

            if (!StringValidators.IsImporte(pMonTotServSIVA.ToString()))
                throw new Exception(string.Format(StringPool.GetString(52813), (object)pMonTotServSIVA));

            if (!StringValidators.IsImporte(pTotalIVATrasladado.ToString()))
                throw new Exception(string.Format(StringPool.GetString(53021), (object)pTotalIVATrasladado));

            if (!StringValidators.IsImporte(pTotalIVARetenido.ToString()))
                throw new Exception(string.Format(StringPool.GetString(53237), (object)pTotalIVARetenido));

            if (!StringValidators.IsImporte(pTotalISRRetenido.ToString()))
                throw new Exception(string.Format(StringPool.GetString(53449), (object)pTotalISRRetenido));

            if (!StringValidators.IsImporte(pDifIVAEntregadoPrestServ.ToString()))
                throw new Exception(string.Format(StringPool.GetString(53661), (object)pDifIVAEntregadoPrestServ));

            if (!StringValidators.IsImporte(pMonTotalporUsoPlataforma.ToString()))
                throw new Exception(string.Format(StringPool.GetString(53889), (object)pMonTotalporUsoPlataforma));

            // The government contribution total is optional. When it is null, its Specified flag
            // stays false and the serializer leaves it out.
            if (pMonTotalContribucionGubernamental != null)
            {
                if (!StringValidators.IsImporte(pMonTotalContribucionGubernamental.ToString()))
                    throw new Exception(string.Format(StringPool.GetString(54117), (object)pMonTotalContribucionGubernamental));
            }

            platformServices = new ServiciosPlataformasTecnologicas();

            // Uses the same pooled version string as Reten_Define_Retenciones. NumServ is stored
            // as text, so 3 becomes "3".
            platformServices.Version = StringPool.GetString(7588);
            platformServices.Periodicidad = pPeriodicidad;
            platformServices.NumServ = pNumServ.ToString();
            platformServices.MonTotServSIVA = pMonTotServSIVA;
            platformServices.TotalIVATrasladado = pTotalIVATrasladado;
            platformServices.TotalIVARetenido = pTotalIVARetenido;
            platformServices.TotalISRRetenido = pTotalISRRetenido;
            platformServices.DifIVAEntregadoPrestServ = pDifIVAEntregadoPrestServ;
            platformServices.MonTotalporUsoPlataforma = pMonTotalporUsoPlataforma;
            if (pMonTotalContribucionGubernamental != null)
            {
                platformServices.MonTotalContribucionGubernamental = pMonTotalContribucionGubernamental.Value;
                platformServices.MonTotalContribucionGubernamentalSpecified = true;
            }
        }

        /// <summary>
        /// Requires Plat_Define_ServiciosPlataformasTecnologicas first. Each of the three optional
        /// groups is built only when its integra flag is true. When a flag is false, that group's
        /// arguments are not read, so any values may be passed there.
        /// </summary>
        public void Plat_Add_DetallesDelServicio(string pFormaPagoServ, string pTipoDeServ, string pSubTipServ, string pRFCTerceroAutorizado, DateTime pFechaServ, decimal pPrecioServSinIVA
            , bool integraImpTrasServ, decimal pImpTras_Base, string pImpTras_Impuesto, tipoTasaOCuota pImpTras_TasaCuota, decimal pImpTras_Importe
            , bool integraComServ, decimal? pComServ_Base, decimal? pComServ_Porcentaje, decimal pComServ_Importe
            , bool integraContribucionGubernamental, decimal? pContrGub_ImpContrib, string pContrGub_EntidadDondePaga)
        {
            ServiciosPlataformasTecnologicasDetallesDelServicio pServicio = new ServiciosPlataformasTecnologicasDetallesDelServicio();

            if (platformServices == null)
                throw new Exception(StringPool.GetString(54363));

            if (!catalogRepository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind42, pFormaPagoServ))
                throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pFormaPagoServ), StringPool.GetString(54637));
            pServicio.FormaPagoServ = pFormaPagoServ;

            if (!catalogRepository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind43, pTipoDeServ))
                throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pTipoDeServ), StringPool.GetString(54666));
            pServicio.TipoDeServ = pTipoDeServ;

            // The subtype is optional; when it is given, it must be in the Kind44 catalog and its
            // Specified flag is set.
            if (!string.IsNullOrEmpty(pSubTipServ))
            {
                if (!catalogRepository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind44, pSubTipServ))
                    throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pSubTipServ), StringPool.GetString(54689));
                pServicio.SubTipServ = pSubTipServ;
                pServicio.SubTipServSpecified = true;
            }

            // The third-party RFC is optional and is checked with IsRfcTerceroAutorizado rather
            // than IsRfc.
            if (!string.IsNullOrEmpty(pRFCTerceroAutorizado))
            {
                if (!StringValidators.IsRfcTerceroAutorizado(pRFCTerceroAutorizado))
                    throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pRFCTerceroAutorizado), StringPool.GetString(54712));
                pServicio.RFCTerceroAutorizado = pRFCTerceroAutorizado;
            }

            // The service date is stored as given, with no range check and no trimming of seconds,
            // unlike FechaExp.
            pServicio.FechaServ = pFechaServ;

            if (!StringValidators.IsImporte(pPrecioServSinIVA.ToString()))
                throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pPrecioServSinIVA), StringPool.GetString(54755));

            pServicio.PrecioServSinIVA = pPrecioServSinIVA;

            if (integraImpTrasServ)
                pServicio.ImpuestosTrasladadosdelServicio = CreateItemImpTras(pImpTras_Base, pImpTras_Impuesto, pImpTras_TasaCuota, pImpTras_Importe);

            if (integraComServ)
                pServicio.ComisionDelServicio = CreateItemCom(pComServ_Base, pComServ_Porcentaje, pComServ_Importe);

            if (integraContribucionGubernamental)
            {
                // The contribution amount is nullable in the signature but required once the group
                // is requested. The paying entity is validated inside
                // CreateItemContribucionGubernamental.
                if (pContrGub_ImpContrib == null)
                    throw new ArgumentException(string.Format(StringPool.GetString(54790), (object)""), StringPool.GetString(54946));
                pServicio.ContribucionGubernamental = CreateItemContribucionGubernamental(pContrGub_ImpContrib.Value, pContrGub_EntidadDondePaga);
            }

            // Uses the same grow-by-one append as the withheld taxes. Cont ends as the last index,
            // which is 0 for the first service and 2 when two already exist.
            int Cont = 0;
            ServiciosPlataformasTecnologicasDetallesDelServicio[] aux = platformServices.Servicios;
            if (aux != null)
            {
                Array.Resize(ref aux, aux.Length + 1);
                Cont = (aux.Length - 1);
            }
            else
            {
                Array.Resize(ref aux, 1);
                Cont = 0;
            }
            aux[Cont] = pServicio;
            platformServices.Servicios = aux;
        }

        /// <summary>
        /// Checks the amount format first, then requires a non-empty paying entity found in the
        /// Kind45 catalog. Both entity failures report the same pooled parameter name.
        /// </summary>
        private ServiciosPlataformasTecnologicasDetallesDelServicioContribucionGubernamental CreateItemContribucionGubernamental(decimal pImpContrib, string pEntidadDondePaga)
        {
            ServiciosPlataformasTecnologicasDetallesDelServicioContribucionGubernamental item = new ServiciosPlataformasTecnologicasDetallesDelServicioContribucionGubernamental();
            if (!StringValidators.IsImporte(pImpContrib.ToString()))
                throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pImpContrib), StringPool.GetString(54946));
            item.ImpContrib = pImpContrib;

            if (string.IsNullOrEmpty(pEntidadDondePaga))
                throw new ArgumentException(string.Format(StringPool.GetString(54987), (object)""), StringPool.GetString(55155));
            if (!catalogRepository.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind45, pEntidadDondePaga))
                throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pEntidadDondePaga), StringPool.GetString(55155));
            item.EntidadDondePagaLaContribucion = pEntidadDondePaga;
            return item;
        }

        /// <summary>
        /// Base and percentage are each optional and are marked Specified only when given. The
        /// amount is always required and is only format-checked.
        /// </summary>
        private ServiciosPlataformasTecnologicasDetallesDelServicioComisionDelServicio CreateItemCom(decimal? pComServ_Base, decimal? pComServ_Porcentaje, decimal pComServ_Importe)
        {
            ServiciosPlataformasTecnologicasDetallesDelServicioComisionDelServicio item = new ServiciosPlataformasTecnologicasDetallesDelServicioComisionDelServicio();

            if (pComServ_Base != null)
            {
                if (!SupplementaryValidators.IsBaseComision(pComServ_Base.Value.ToString()))
                    throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pComServ_Base.Value), StringPool.GetString(55208));

                // Besides its format check, the base must be at least 0.000001, so 0 is rejected
                // and 0.000001 passes.
                if (pComServ_Base.Value < 0.000001M)
                    throw new ArgumentException(string.Format(StringPool.GetString(55235), (object)pComServ_Base.Value), StringPool.GetString(55208));

                item.Base = pComServ_Base.Value;
                item.BaseSpecified = true;
            }

            if (pComServ_Porcentaje != null)
            {
                // The percentage is a fraction from 0.001 to 1.0 inclusive with at most three
                // decimals: 0.125 passes, 0.0005 fails the range and 0.1255 fails the decimal
                // count. decimal.ToString keeps the value's scale, so 0.1250M is rendered as
                // 0.1250 before counting.
                if (pComServ_Porcentaje.Value < 0.001M || pComServ_Porcentaje.Value > 1.0M)
                    throw new ArgumentException(string.Format(StringPool.GetString(55352), (object)pComServ_Porcentaje.Value), StringPool.GetString(55469));

                if (StringValidators.CountDecimals(pComServ_Porcentaje.Value.ToString()) > 3)
                    throw new ArgumentException(string.Format(StringPool.GetString(55508), (object)pComServ_Porcentaje.Value), StringPool.GetString(55469));

                item.Porcentaje = pComServ_Porcentaje.Value;
                item.PorcentajeSpecified = true;
            }

            if (!StringValidators.IsImporte(pComServ_Importe.ToString()))
                throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pComServ_Importe), StringPool.GetString(55627));

            item.Importe = pComServ_Importe;

            return item;
        }

        /// <summary>
        /// Unlike Reten_Add_ImpRetenidos, this requires the tax key: null or empty matches no case
        /// and throws. The rate comes only from the enum.
        /// </summary>
        private ServiciosPlataformasTecnologicasDetallesDelServicioImpuestosTrasladadosdelServicio CreateItemImpTras(decimal pImpTras_Base, string pImpTras_Impuesto, tipoTasaOCuota pImpTras_TasaCuota, decimal pImpTras_Importe)
        {
            ServiciosPlataformasTecnologicasDetallesDelServicioImpuestosTrasladadosdelServicio item = new ServiciosPlataformasTecnologicasDetallesDelServicioImpuestosTrasladadosdelServicio();

            if (!SupplementaryValidators.IsBaseTraslado(pImpTras_Base.ToString()))
                throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pImpTras_Base), StringPool.GetString(55660));

            // Uses the same lower bound and the same pooled message as the commission base, so 0
            // is rejected here too.
            if (pImpTras_Base < 0.000001M)
                throw new ArgumentException(string.Format(StringPool.GetString(55235), (object)pImpTras_Base), StringPool.GetString(55660));

            item.Base = pImpTras_Base;

            switch (pImpTras_Impuesto)
            {
                case var sw when sw == StringPool.GetString(50930):
                    {
                        item.Impuesto = c_TipoImpuesto.Item01;
                        break;
                    }
                case var sw when sw == StringPool.GetString(50935):
                    {
                        item.Impuesto = c_TipoImpuesto.Item02;
                        break;
                    }
                case var sw when sw == StringPool.GetString(50940):
                    {
                        item.Impuesto = c_TipoImpuesto.Item03;
                        break;
                    }
                default:
                    throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pImpTras_Impuesto), StringPool.GetString(55687));
            }

            switch (pImpTras_TasaCuota)
            {
                case tipoTasaOCuota.IVA_16:
                    {
                        item.TasaCuota = 0.160000M;
                        break;
                    }
                case tipoTasaOCuota.IVA_8:
                    {
                        item.TasaCuota = 0.080000M;
                        break;
                    }
                default:
                    throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pImpTras_TasaCuota), StringPool.GetString(55722));
            }

            // The amount is checked only for format and is not compared with base times rate. A
            // base of 1000 at IVA_16 therefore accepts any well-formed amount, not just 160.
            if (!StringValidators.IsImporte(pImpTras_Importe.ToString()))
                throw new ArgumentException(string.Format(StringPool.GetString(7602), (object)pImpTras_Importe), StringPool.GetString(55759));

            item.Importe = pImpTras_Importe;
            return item;
        }

        /// <summary>
        /// Needs at least one service with a non-null first entry. On success it sets
        /// platformServices to null, so the next complement starts again with
        /// Plat_Define_ServiciosPlataformasTecnologicas. On failure, platformServices is kept for
        /// another attempt. The returned element is the kind of value
        /// Reten_AddComplementoComprobante appends.
        /// </summary>
        public ReturnXmlComplemento Plat_generaComplemento()
        {
            string errorDetalle = "";
            if (platformServices == null || platformServices.Servicios == null || platformServices.Servicios.Length == 0 || platformServices.Servicios[0] == null)
                throw new Exception(string.Format(StringPool.GetString(55792), (object)""));

            // Applies the same one-time stamp-user check as sellaRetencion; a Reten_GeneraXML call
            // beforehand skips it.
            if(!identityChecked)
            {             
                if(string.IsNullOrEmpty(stampUser))
                    throw new Exception(StringPool.GetString(17518));
                errorDetalle = "";
                identityChecked = true;
            }

            ReturnXmlComplemento retComplemento = new ReturnXmlComplemento();

            // Serialized under the platform prefix and URI rather than the retention namespaces. A
            // null result means failure, and the helper's error text is returned.
            XmlElement complemento = XmlSignatureHelper.SerializeToElement(platformServices, platformNamespace.Prefijo, platformNamespace.UrlNS, typeof(ServiciosPlataformasTecnologicas), ref errorDetalle);

            if(complemento == null)
            {
                retComplemento.ErrorDetalle = errorDetalle;
                retComplemento.IsXmlComplementoCreated = false;
                return retComplemento;
            }
            else
            {
                string elemento = StringPool.GetString(51773);
                string atributoAEliminar = StringPool.GetString(51886);

                // Strips the same pooled element and attribute pair that Reten_GeneraXML removes
                // from the full document.
                XmlSignatureHelper.RemoveAttribute(ref complemento, elemento, atributoAEliminar);

                retComplemento.IsXmlComplementoCreated = true;
                retComplemento.XMLComplemento = complemento;
                platformServices = null;
            }
            return retComplemento;
        }
    }


}
