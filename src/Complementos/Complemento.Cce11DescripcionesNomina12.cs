/*
 * Fills two complement documents held on this partial class: it appends a specific description
 * (brand, model, submodel, serial) to an existing merchandise entry of ComercioExterior11Document,
 * and it builds Nomina12Document step by step. Nomina12_DefineNomina must run first because it
 * creates a fresh document. Nomina12_setEmisor must precede Nomina12_setEntidadSNCF, and
 * Nomina12_setReceptor needs only the defined document. Text values go through StringValidators
 * pattern checks, and catalog codes are checked with catalog.TryValidateByDocumentKind only when
 * catalog is not null. Any failure throws Exception or ArgumentException with a formatted message,
 * and optional values set a paired *Specified flag only when present.
 */
using System;
using System.Text;
using App.Validation;

namespace MiteRia.Complementos
{
    public sealed partial class Complemento
    {
        #region Cce11
        /// <summary>
        /// Requires an existing ComercioExterior11Document and a non-null merchandise at
        /// pIndexMercancia. Marca is always validated, while model, submodel and serial number are
        /// optional. Every successful call grows that merchandise's DescripcionesEspecificas array
        /// by exactly one entry.
        /// </summary>
        public void Cce11_addDescripcionEspecifica(
            int pIndexMercancia, string pMarca, 
            string pModelo, string pSubmodelo, string pNumSerie)
        {
            // The document check comes first, so the index checks below can safely dereference
            // ComercioExterior11Document.
            if (ComercioExterior11Document == null)
            {                
                throw new Exception(string.Format(Complementos.Cce11.Cce11_msgs.msg_noComercioExterior,""));
            }
            
            // Rejects a null array or an index past the end; for example, with 3 merchandise
            // entries the last valid index is 2, so index 3 throws here.
            if (ComercioExterior11Document.Mercancias == null
                        || (pIndexMercancia > ComercioExterior11Document.Mercancias.Length - 1))
            {               
                throw new Exception(string.Format(Complementos.Cce11.Cce11_msgs.msg_ex_IndexMercancia,pIndexMercancia));
            }

            Complementos.Cce11.ComercioExteriorMercancia oMercancia =
                this.ComercioExterior11Document.Mercancias[pIndexMercancia];

            // A slot can hold null even when the index is in range, and the same index message is
            // reused for that case.
            if (oMercancia == null)
            {              
                throw new Exception(string.Format(Complementos.Cce11.Cce11_msgs.msg_ex_IndexMercancia,pIndexMercancia));
            }
            /****VALAIDACIONES**/

            if (StringValidators.IsMarca(pMarca) != true)
                throw new Exception(string.Format(StringPool.GetString(28870), pMarca));
            // Optional fields are validated only when non-empty; Marca above has no such guard, so
            // an empty brand goes straight to IsMarca.
            if (!string.IsNullOrEmpty(pModelo) && StringValidators.IsModelo(pModelo) != true)
                throw new Exception(string.Format(StringPool.GetString(28961), pModelo));
            if (!string.IsNullOrEmpty(pSubmodelo) && StringValidators.IsSubmodelo(pSubmodelo) != true)
                throw new Exception(string.Format(StringPool.GetString(29054), pSubmodelo));
            if (!string.IsNullOrEmpty(pNumSerie) && StringValidators.IsNumeroSerie(pNumSerie) != true)
                throw new Exception(string.Format(StringPool.GetString(29153), pNumSerie));

            /*************************/

            Complementos.Cce11.ComercioExteriorMercanciaDescripcionesEspecificas[] oDescs =
                this.ComercioExterior11Document.Mercancias[pIndexMercancia].DescripcionesEspecificas;

            // Array.Resize on a null reference allocates a new one-element array; otherwise it
            // copies into a new array one longer, e.g. 2 existing entries become length 3.
            if (oDescs == null)
            {
                Array.Resize(ref oDescs, 1); //primera vez
            }
            else
            {
                Array.Resize(ref oDescs, oDescs.Length + 1);
            }

            // The new entry fills the last slot, and empty optional strings are stored as null
            // rather than as empty text.
            oDescs[oDescs.Length - 1] =
                new Cce11.ComercioExteriorMercanciaDescripcionesEspecificas()
                {
                    Marca = pMarca,
                    Modelo = (string.IsNullOrEmpty(pModelo)) ? null : pModelo,
                    SubModelo = (string.IsNullOrEmpty(pSubmodelo)) ? null : pSubmodelo,
                    NumeroSerie = (string.IsNullOrEmpty(pNumSerie)) ? null : pNumSerie
                };

            // Array.Resize produces a new array, so it must be assigned back; without this line
            // the merchandise would keep the old, shorter array.
            this.ComercioExterior11Document.Mercancias[pIndexMercancia].DescripcionesEspecificas = oDescs;
        }
        #endregion

        #region Nomina12_2
        /// <summary>
        /// Read-only access to the nominaNamespace field; nothing here sets it.
        /// </summary>
        public Utils.namespaces NsNomina12
        {
            get { return nominaNamespace; }
        }

        /// <summary>
        /// Creates Nomina12Document before any validation, so a call that later throws still
        /// discards the previous document and any emisor or receptor set on it. Later Nomina12
        /// methods depend on the document created here.
        /// </summary>
        public void Nomina12_DefineNomina(
                                string pTipoNomina,
                                DateTime pFechaPago, DateTime fechaInicPago,
                                DateTime fechaFinPago, decimal numDiasPag,
                                decimal? totPercepciones, decimal? totDeducciones,
                                decimal? totOtrosPagos)
        {
            this.Nomina12Document = new Complementos.Nomina12.Nomina();

            // The version text comes from two pooled strings passed through NormalizeWhitespace
            // with the flag true.
            Nomina12Document.Version = XmlSignatureHelper.NormalizeWhitespace(
                                StringPool.GetString(29256),
                                StringPool.GetString(29271),
                                true);

            // An empty payroll type is rejected outright, while the catalog check runs only when
            // catalog is set, so without a catalog any non-empty value is accepted.
            if (string.IsNullOrEmpty(pTipoNomina))
                throw new Exception(string.Format(Complementos.Nomina12.Nomina_msgs.msg_tipoN_blanco, pTipoNomina));

            if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind26, pTipoNomina))
                throw new ArgumentException(string.Format(StringPool.GetString(7602),
                                            pTipoNomina), "iTipoNomina");

            Nomina12Document.TipoNomina = pTipoNomina;

            // The three dates are stored as given, with no check of their order relative to each
            // other.
            Nomina12Document.FechaPago = pFechaPago;
            Nomina12Document.FechaInicialPago = fechaInicPago;
            Nomina12Document.FechaFinalPago = fechaFinPago;


            // Values below 0.001 are rejected here, so 0 or 0.0005 fail, as does anything above
            // 36160.
            if (numDiasPag < 0.001M || numDiasPag > 36160.000M)
                throw new Exception(Complementos.Nomina12.Nomina_msgs.msg_numdiasp_gral);

            // The pattern check works on decimal.ToString(), which uses the current culture, so
            // the decimal separator in the checked text depends on it.
            if (!StringValidators.IsNumDiasPagados(numDiasPag.ToString()))
                throw new Exception(string.Format(Complementos.Nomina12.Nomina_msgs.msg_numdiasp_gral2, numDiasPag));

            if (0.001M <= numDiasPag && numDiasPag <= 54900.000M)
            {
                // A value that passed the checks above, such as 15.5, is stored unchanged.
                Nomina12Document.NumDiasPagados = numDiasPag;
            }
            else
            {
                throw new Exception(
                    string.Format(Complementos.Nomina12.Nomina_msgs.msg_numdiasp_gral3, numDiasPag));
            }

            // Each total's Specified flag mirrors HasValue; an explicit 0 is marked as specified,
            // while null leaves the amount unset and the flag false.
            Nomina12Document.TotalPercepcionesSpecified = totPercepciones.HasValue;
            if (Nomina12Document.TotalPercepcionesSpecified)
            {
                Nomina12Document.TotalPercepciones = totPercepciones.Value;
            }

            Nomina12Document.TotalDeduccionesSpecified = totDeducciones.HasValue;
            if (Nomina12Document.TotalDeduccionesSpecified)
            {
                Nomina12Document.TotalDeducciones = totDeducciones.Value;
            }
            Nomina12Document.TotalOtrosPagosSpecified = totOtrosPagos.HasValue;
            if (Nomina12Document.TotalOtrosPagosSpecified)
            {
                Nomina12Document.TotalOtrosPagos = totOtrosPagos.Value;
            }
        }

        /// <summary>
        /// Requires the defined payroll document. The emitter object is replaced on every call,
        /// which also drops any EntidadSNCF set before. All three values are optional, and an empty
        /// value is skipped rather than validated.
        /// </summary>
        public void Nomina12_setEmisor(
                string pCurp, string pRegPatronal, string pRfcPatronOrigen)
        {
            if (Nomina12Document == null)
            {
                throw new Exception(string.Format(Complementos.Nomina12.Nomina_msgs.msg_noNomina, ""));
            }
            // Emisor is attached before validation, so a rejected value leaves a partly filled
            // emitter in place of the previous one.
            Nomina12Document.Emisor = new Complementos.Nomina12.NominaEmisor();

            if (!string.IsNullOrEmpty(pCurp))
            {
                if (!StringValidators.IsCurpNomina(pCurp))
                {
                    throw new Exception(string.Format(Complementos.Nomina12.Nomina_msgs.msg_emisor_curp, pCurp));
                }
                Nomina12Document.Emisor.Curp = pCurp;
            }

            if (!string.IsNullOrEmpty(pRegPatronal))
            {
                if (!StringValidators.IsRegistroPatronal(pRegPatronal))
                {
                    throw new Exception(
                                string.Format(Complementos.Nomina12.Nomina_msgs.msg_emisor_regpat, pRegPatronal));
                }
                Nomina12Document.Emisor.RegistroPatronal = pRegPatronal;
            }

            if (!string.IsNullOrEmpty(pRfcPatronOrigen))
            {
                if (!StringValidators.IsRfc(pRfcPatronOrigen))
                {
                    throw new Exception(
                        string.Format(Complementos.Nomina12.Nomina_msgs.msg_emisor_rfcpatronorigen, pRfcPatronOrigen));
                }
                Nomina12Document.Emisor.RfcPatronOrigen = pRfcPatronOrigen;
            }
        }

        /// <summary>
        /// Requires both the payroll document and its Emisor, so Nomina12_setEmisor must run first.
        /// The resource origin is mandatory.
        /// </summary>
        public void Nomina12_setEntidadSNCF(
                            string pOrigenRecurso, decimal pMontoRecursoPropio,
                            bool aplicaMontoRecursoPropio)
        {
            if (this.Nomina12Document == null)
            {
                throw new Exception(string.Format(Complementos.Nomina12.Nomina_msgs.msg_noNomina, ""));
            }

            if (Nomina12Document.Emisor == null)
            {
                throw new Exception("Se debe invocar Nomina12_setEmisor");
            }

            /* validar que el origen del recurso pertenezca al catálogo c_OrigenRecurso */
            if (string.IsNullOrEmpty(pOrigenRecurso))
            {
                throw new Exception(
                            string.Format(Complementos.Nomina12.Nomina_msgs.msg_emisor_esncf_origenrecurso,
                            pOrigenRecurso));
            }

            // The origin must belong to the catalog for DocumentKind.Kind27 when a catalog is
            // available.
            if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind27, pOrigenRecurso))
            {
                throw new ArgumentException(
                            string.Format(StringPool.GetString(7602),
                            pOrigenRecurso), "iOrigenRecurso");
            }

            // Each call replaces any earlier entity, so only the last origin and amount remain.
            Nomina12Document.Emisor.EntidadSNCF = new MiteRia.Complementos.Nomina12.NominaEmisorEntidadSNCF();
            Nomina12Document.Emisor.EntidadSNCF.OrigenRecurso = pOrigenRecurso;

            // When aplicaMontoRecursoPropio is false, pMontoRecursoPropio is ignored entirely and
            // the amount stays unspecified.
            Nomina12Document.Emisor.EntidadSNCF.MontoRecursoPropioSpecified = aplicaMontoRecursoPropio;
            if (Nomina12Document.Emisor.EntidadSNCF.MontoRecursoPropioSpecified)
            {
                Nomina12Document.Emisor.EntidadSNCF.MontoRecursoPropio = pMontoRecursoPropio;
            }
        }

        /// <summary>
        /// Builds a new receiver and checks fields in parameter order, throwing on the first
        /// failure. Curp, contract type, regime type, employee number, payment periodicity and
        /// state are mandatory. The remaining fields are stored only when non-empty or non-null.
        /// </summary>
        public void Nomina12_setReceptor(
            string pCurp, string pNumSegSocial,
            Nullable<DateTime> pFechaInicRelLab,
            string pAntiguedad,
            string pTipoContrato,
            Nomina12_pSiNoNoEspecificado esSindicalizado,
            string pTipoJornada,
            string pTipoRegimen,
            string pNumEmpleado,
            string pDepartamento,
            string pPuesto,
            string pRiesgo,
            string pPeriodiciadPago,
            string pBanco,
            string pCuentaBanco,
            Nullable<decimal> pSalarioBaseCotApor,
            Nullable<decimal> pSalarioDiario,
            string pEstado)
        {
            if (this.Nomina12Document == null)
            {
                throw new Exception(string.Format(Complementos.Nomina12.Nomina_msgs.msg_noNomina, ""));
            }

            Complementos.Nomina12.NominaReceptor oReceptor =
                new MiteRia.Complementos.Nomina12.NominaReceptor();
            // The receiver is attached before any check, so a throw part-way through leaves a
            // partly filled receiver that has already replaced the previous one.
            Nomina12Document.Receptor = oReceptor;

            // CURP has no empty-string guard; whether null or empty is rejected depends on
            // IsCurpNomina.
            if (!StringValidators.IsCurpNomina(pCurp))
            {
                throw new Exception(string.Format(Complementos.Nomina12.Nomina_msgs.msg_receptor_curp, pCurp));
            }
            oReceptor.Curp = pCurp;

            if (!string.IsNullOrEmpty(pNumSegSocial))
            {
                if (!StringValidators.IsNumSeguridadSocial(pNumSegSocial))
                {
                    throw new Exception(
                                string.Format(Complementos.Nomina12.Nomina_msgs.msg_receptor_numsegsoc, pNumSegSocial));
                }
                oReceptor.NumSeguridadSocial = pNumSegSocial;
            }

            // The date and its Specified flag are set together; when null, both stay at their
            // defaults.
            if (pFechaInicRelLab != null)
            {
                oReceptor.FechaInicioRelLaboral = pFechaInicRelLab.Value;
                oReceptor.FechaInicioRelLaboralSpecified = true;
            }

            if (!string.IsNullOrEmpty(pAntiguedad))
            {
                // Seniority is accepted if it matches either the weeks format or the period
                // format; anything else throws.
                if (StringValidators.IsAntiguedadSemanas(pAntiguedad) ||
                    StringValidators.IsAntiguedadPeriodo(pAntiguedad))
                {
                    oReceptor.Antigüedad = pAntiguedad;
                }
                else
                {
                    throw new Exception(string.Format(StringPool.GetString(31090),
                                                                    pAntiguedad));
                }
            }

            if (string.IsNullOrEmpty(pTipoContrato))
            {
                throw new Exception(string.Format(Complementos.Nomina12.Nomina_msgs.msg_tipocontrato_blanco,
                                                  pTipoContrato));
            }

            // Contract type is checked against the DocumentKind.Kind28 catalog, with the parameter
            // name given to ArgumentException.
            if (catalog != null &&
                 !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind28, pTipoContrato))
            {
                throw new ArgumentException(string.Format(StringPool.GetString(7602),
                                                          pTipoContrato), "iTipoContrato");
            }
            oReceptor.TipoContrato = pTipoContrato;

            // SI and NO set the flag and the matching enum value. NoEspecificado clears the flag,
            // and any other enum value matches no case, leaving the flag at its default.
            switch (esSindicalizado)
            {
                case Nomina12_pSiNoNoEspecificado.SI:
                    oReceptor.SindicalizadoSpecified = true;
                    oReceptor.Sindicalizado = Complementos.Nomina12.NominaReceptorSindicalizado.Sí;
                    break;
                case Nomina12_pSiNoNoEspecificado.NO:
                    oReceptor.SindicalizadoSpecified = true;
                    oReceptor.Sindicalizado = Complementos.Nomina12.NominaReceptorSindicalizado.No;
                    break;
                case Nomina12_pSiNoNoEspecificado.NoEspecificado:
                    oReceptor.SindicalizadoSpecified = false;
                    break;
            }

            // Workday type is optional; when given and a catalog exists, it must be in the
            // DocumentKind.Kind29 catalog.
            if (!string.IsNullOrEmpty(pTipoJornada))
            {
                if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind29, pTipoJornada))
                {
                    throw new ArgumentException(
                        string.Format(StringPool.GetString(7602), pTipoJornada),
                        "iTipoJornada");
                }
                oReceptor.TipoJornada = pTipoJornada;
                oReceptor.TipoJornadaSpecified = true;
            }

            // Regime type is mandatory and, with a catalog, must belong to DocumentKind.Kind30.
            if (string.IsNullOrEmpty(pTipoRegimen))
            {
                throw new Exception(string.Format(Complementos.Nomina12.Nomina_msgs.msg_tiporegimen_blanco,
                                                  pTipoRegimen));
            }

            if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind30, pTipoRegimen))
            {
                throw new ArgumentException(string.Format(StringPool.GetString(7602),
                                            pTipoRegimen), "iTipoRegimen");

            }
            oReceptor.TipoRegimen = pTipoRegimen;

            // The employee number has no empty-string guard, so an empty value is accepted or
            // rejected by IsNumEmpleado alone.
            if (StringValidators.IsNumEmpleado(pNumEmpleado))
            {
                oReceptor.NumEmpleado = pNumEmpleado;
            }
            else
            {
                throw new Exception(
                    string.Format(Complementos.Nomina12.Nomina_msgs.msg_numempleado_error, pNumEmpleado));
            }

            // Department and position are optional; each is stored only if its validator accepts
            // it.
            if (!string.IsNullOrEmpty(pDepartamento))
            {
                if (StringValidators.IsDepartamento(pDepartamento))
                {
                    oReceptor.Departamento = pDepartamento;
                }
                else
                {
                    throw new Exception(
                        string.Format(Complementos.Nomina12.Nomina_msgs.msg_receptor_departamento_error, pDepartamento));
                }
            }

            if (!string.IsNullOrEmpty(pPuesto))
            {
                if (StringValidators.IsPuesto(pPuesto))
                {
                    oReceptor.Puesto = pPuesto;
                }
                else
                {
                    throw new Exception(
                        string.Format(Complementos.Nomina12.Nomina_msgs.msg_receptor_puesto_error, pPuesto));
                }
            }

            // Job risk is optional and is checked against DocumentKind.Kind31; its Specified flag
            // is set only when a value is stored.
            if (!string.IsNullOrEmpty(pRiesgo))
            {
                if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind31, pRiesgo))
                {
                    throw new ArgumentException(
                        string.Format(StringPool.GetString(7602), pRiesgo), "iRiesgo");
                }
                oReceptor.RiesgoPuestoSpecified = true;
                oReceptor.RiesgoPuesto = pRiesgo;
            }

            // Payment periodicity is mandatory and is checked against the DocumentKind.Kind32
            // catalog.
            if (string.IsNullOrEmpty(pPeriodiciadPago))
            {
                throw new Exception(
                    string.Format(Complementos.Nomina12.Nomina_msgs.msg_periodicidad_blanco, pPeriodiciadPago));
            }

            if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind32, pPeriodiciadPago))
            {
                throw new ArgumentException(
                    string.Format(StringPool.GetString(7602), pPeriodiciadPago),
                    "iPeriodicidadPago");
            }
            oReceptor.PeriodicidadPago = pPeriodiciadPago;

            // Bank is optional and, when given, must be in the DocumentKind.Kind33 catalog; the
            // account number below is validated independently of it.
            if (!string.IsNullOrEmpty(pBanco))
            {
                if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind33, pBanco))
                {
                    throw new ArgumentException(
                        string.Format(StringPool.GetString(7602), pBanco), "iBanco");
                }
                oReceptor.BancoSpecified = true;
                oReceptor.Banco = pBanco;
            }

            if (!string.IsNullOrEmpty(pCuentaBanco))
            {
                if (!StringValidators.IsCuentaBancaria(pCuentaBanco))
                {
                    throw new Exception(
                        string.Format(Complementos.Nomina12.Nomina_msgs.msg_cuenta_error, pCuentaBanco));
                }
                oReceptor.CuentaBancaria = pCuentaBanco;
            }

            // Each salary sets its value and Specified flag only when non-null; pSalarioDiario is
            // stored as SalarioDiarioIntegrado.
            if (pSalarioBaseCotApor != null)
            {
                oReceptor.SalarioBaseCotApor = pSalarioBaseCotApor.Value;
                oReceptor.SalarioBaseCotAporSpecified = true;
            }
            if (pSalarioDiario != null)
            {
                oReceptor.SalarioDiarioIntegrado = pSalarioDiario.Value;
                oReceptor.SalarioDiarioIntegradoSpecified = true;
            }

            // State is mandatory, is checked against DocumentKind.Kind03, and is stored as
            // ClaveEntFed.
            if (string.IsNullOrEmpty(pEstado))
            {
                throw new Exception(
                            string.Format(Complementos.Nomina12.Nomina_msgs.msg_estado_error, pEstado));
            }
            if (catalog != null && !catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind03, pEstado))
            {
                throw new ArgumentException(
                    string.Format(StringPool.GetString(7602), pEstado), "iEstado");
            }
            oReceptor.ClaveEntFed = pEstado;
        }
        #endregion
    }
}
