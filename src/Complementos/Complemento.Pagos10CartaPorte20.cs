/*
 * Builds two kinds of CFDI complements on the partial Complemento class: a payments 1.0 document
 * held in pagos10 and a carta porte 2.0 document held in CartaPorte20Document. The add methods
 * validate each argument, build a new node, append it to the parent's array by growing it by one,
 * and return the new index. The generate methods serialize the finished object into an XmlElement
 * through XmlSignatureHelper, strip one attribute, and wrap the result in a ReturnXmlComplemento.
 * The expected call order is: create the parent, add payments, add related documents using the
 * index each payment call returned, then generate.
 */
using App.Validation;
using MiteRia.Complementos.cartaporte20;
using MiteRia.Complementos.Pagos10;
using MiteRia.Returns;
using MiteRia.Utils;
using System;
using System.Xml;

namespace MiteRia.Complementos
{
    public sealed partial class Complemento
    {
        //PAGOS 1.0
        public int Pagos10_addPago(
            DateTime pFechaPago,
            string pFormaDePago,
            string pMoneda,
            decimal? pTipoCambio,
            decimal pMonto,
            string pNumOperacion,
            string pRfcEmisorCtaOrd,
            string pNomBancoOrdExt,
            string pCtaOrdenante,
            string pRfcEmisorCtaBen,
            string pCtaBeneficiario,
            string pTipoCadPago,
            byte[] pCertPago,
            string pCadPago,
            byte[] pSelloPago)
        {
            //Inicializo el pago
            PagosPago pago = new PagosPago();
            // Each call builds a fresh PagosPago, and nothing is written to pagos10 until every
            // check below has passed, so a validation exception leaves the existing payment list
            // untouched.
            pago.FechaPago = pFechaPago;

            //FormaDePago
            if (string.IsNullOrEmpty(pFormaDePago))
                throw new Exception(string.Format("El valor {0} no es valido en la propiedad FormaDePago.", pFormaDePago));

            // The catalog check runs only when a catalog is set; with a null catalog any non-empty
            // value is accepted. A null or empty value fails earlier with a plain Exception, while
            // a catalog rejection throws ArgumentException naming the property.
            if (this.catalog != null && !this.catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind14, pFormaDePago))
                throw new ArgumentException(string.Format("El valor {0} no es valido en la propiedad FormaDePago.", pFormaDePago), "FormaDePago");

            pago.FormaDePagoP = pFormaDePago;

            //Moneda
            if (string.IsNullOrEmpty(pMoneda))
                throw new Exception(string.Format("El valor {0} no es valido en la propiedad Moneda.", pMoneda));

            // The currency is checked against the Kind07 catalog, the same catalog that
            // Pagos10_addDoctoRelacionadoToPago uses for MonedaDR.
            if (this.catalog != null && !this.catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind07, pMoneda))
                throw new ArgumentException(string.Format("El valor {0} no es valido en la propiedad Moneda.", pMoneda), "Moneda");

            pago.MonedaP = pMoneda;

            //TipoCambio
            if (pTipoCambio != null)
            {
                // A supplied rate must be at least 0.000001, so 0 or -1 throws and 0.000001
                // passes. When the rate is null, TipoCambioPSpecified stays false and the value is
                // treated as absent.
                if (pTipoCambio < 0.000001M)
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad TipoCambio.", pTipoCambio));

                pago.TipoCambioP = pTipoCambio.Value;
                // The Specified flag pairs with the value-type field. Without it, the rate just
                // assigned would not count as present.
                pago.TipoCambioPSpecified = true;
            }

            //Monto
            if (!StringValidators.IsImporte(pMonto.ToString()))
                throw new Exception(string.Format("El valor {0} no es valido en la propiedad Monto.", pMonto));

            // Monto is required and is validated through its decimal.ToString form, which uses the
            // current culture, before it is stored.
            pago.Monto = pMonto;

            //NumOperacion
            if (!string.IsNullOrEmpty(pNumOperacion))
            {
                // For each optional string from here on, a null or empty value skips both the
                // check and the assignment, leaving the property null. A non-empty value must pass
                // its StringValidators method or the call throws.
                if (!StringValidators.IsNumOperacion(pNumOperacion))
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad NumOperacion.", pNumOperacion));

                pago.NumOperacion = pNumOperacion;
            }

            //RfcEmisorCtaOrd
            if (!string.IsNullOrEmpty(pRfcEmisorCtaOrd))
            {
                if (!StringValidators.IsRfcEmisorCtaOrd(pRfcEmisorCtaOrd))
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad RfcEmisorCtaOrd.", pRfcEmisorCtaOrd));

                pago.RfcEmisorCtaOrd = pRfcEmisorCtaOrd;
            }

            //NomBancoOrdExt
            if (!string.IsNullOrEmpty(pNomBancoOrdExt))
            {
                if (!StringValidators.IsNomBancoOrdExt(pNomBancoOrdExt))
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad NomBancoOrdExt.", pNomBancoOrdExt));

                pago.NomBancoOrdExt = pNomBancoOrdExt;
            }

            //CtaOrdenante
            if (!string.IsNullOrEmpty(pCtaOrdenante))
            {
                if (!StringValidators.IsCtaOrdenante(pCtaOrdenante))
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad CtaOrdenante.", pCtaOrdenante));

                pago.CtaOrdenante = pCtaOrdenante;
            }

            //RfcEmisorCtaBen
            if (!string.IsNullOrEmpty(pRfcEmisorCtaBen))
            {
                // The beneficiary's RFC is checked with IsRfcMoral rather than with a validator
                // specific to the field.
                if (!StringValidators.IsRfcMoral(pRfcEmisorCtaBen))
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad RfcEmisorCtaBen.", pRfcEmisorCtaBen));

                pago.RfcEmisorCtaBen = pRfcEmisorCtaBen;
            }

            //CtaBeneficiario
            if (!string.IsNullOrEmpty(pCtaBeneficiario))
            {
                if (!StringValidators.IsCtaBeneficiario(pCtaBeneficiario))
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad CtaBeneficiario.", pCtaBeneficiario));

                pago.CtaBeneficiario = pCtaBeneficiario;
            }

            //TipoCadPago
            if (!string.IsNullOrEmpty(pTipoCadPago))
            {
                // TipoCadPago is optional. When it is given and a catalog is set, it must pass the
                // Kind39 catalog check, and its Specified flag is set only in this branch.
                if (this.catalog != null && !this.catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind39, pTipoCadPago))
                    throw new ArgumentException(string.Format("El valor {0} no es valido en la propiedad TipoCadPago.", pTipoCadPago), "TipoCadPago");

                pago.TipoCadPago = pTipoCadPago;
                pago.TipoCadPagoSpecified = true;
            }

            //CertPago
            if (pCertPago != null)
                pago.CertPago = pCertPago;

            //CadPago
            if (!string.IsNullOrEmpty(pCadPago))
            {
                // The payment string is capped at 8192 characters: a length of 8192 passes and
                // 8193 throws.
                if (pCadPago.Length > 8192)
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad CadPago.", pCadPago));

                pago.CadPago = pCadPago;
            }

            //SelloPago
            if (pSelloPago != null)
                pago.SelloPago = pSelloPago;


            //Se añade el pago al arreglo            
            PagosPago[] pagos = pagos10.Pago;
            // The payment is appended by growing the array by one. A null array becomes a
            // one-element array; otherwise the array is copied to Length + 1. For example, with
            // two payments already stored, the new one lands at index 2.
            if (pagos == null)
            {
                // Array.Resize on a null reference allocates a new array of the requested size.
                Array.Resize(ref pagos, 1);
            }
            else
            {
                Array.Resize(ref pagos, pagos.Length + 1);
            }
            pagos[pagos.Length - 1] = pago;
            // Resize produces a new array instance, so it must be assigned back to pagos10.Pago or
            // the added payment would be lost.
            pagos10.Pago = pagos;
            // This index is the value that Pagos10_addDoctoRelacionadoToPago expects as indexPago.
            return pagos.Length - 1;
        }

        /// <summary>
        /// Attaches a related document to an existing payment, following the same order as
        /// Pagos10_addPago: validate every argument first, then append.
        /// </summary>
        public void Pagos10_addDoctoRelacionadoToPago(
            int indexPago,
            string pIdDocumento,
            string pSerie,
            string pFolio,
            string pMonedaDR,
            decimal? pTipoCambioDR,
            string pMetodoDePagoDR,
            int? pNumParcialidad,
            decimal? pImpSaldoAnt,
            decimal? pImpPagado,
            decimal? pImpSaldoInsoluto)
        {
            if (pagos10 == null)
                throw new Exception(string.Format("Es necesario crear el objeto Pagos10, con el método Pagos10_generaComplemento(),  antes de añadir doctos relacionados: {0}", ""));

            // Valid indexes run from 0 to Length - 1, so with three payments an index of -1 or 3
            // throws. A null slot is also rejected.
            if (pagos10.Pago == null || indexPago < 0 || indexPago > pagos10.Pago.Length - 1 || pagos10.Pago[indexPago] == null)
                throw new Exception(string.Format("No existe el indice: {0} que quiere añadir ", indexPago));

            // The new document is attached only after all checks pass, so a failed call leaves the
            // payment's list unchanged.
            PagosPagoDoctoRelacionado nDocto = new PagosPagoDoctoRelacionado();


            //IdDocumento
            if (!StringValidators.IsIdDocumento(pIdDocumento))
                throw new Exception(string.Format("El valor {0} no es valido en la propiedad IdDocumento.", pIdDocumento));

            // IdDocumento is mandatory: it is validated even when null or empty, unlike Serie and
            // Folio, which are skipped when empty.
            nDocto.IdDocumento = pIdDocumento;

            //Serie
            if (!string.IsNullOrEmpty(pSerie))
            {
                if (!StringValidators.IsSerieDoctoRelacionado(pSerie))
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad Serie.", pSerie));

                nDocto.Serie = pSerie;
            }

            //Folio
            if (!string.IsNullOrEmpty(pFolio))
            {
                if (!StringValidators.IsFolioDoctoRelacionado(pFolio))
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad Folio.", pFolio));

                nDocto.Folio = pFolio;
            }



            //MonedaDR
            if (string.IsNullOrEmpty(pMonedaDR))
                throw new Exception(string.Format("El valor {0} no es valido en la propiedad MonedaDR.", pMonedaDR));

            // MonedaDR is required and is checked against the same Kind07 catalog as the payment
            // currency.
            if (this.catalog != null && !this.catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind07, pMonedaDR))
                throw new ArgumentException(string.Format("El valor {0} no es valido en la propiedad MonedaDR.", pMonedaDR), "Moneda");

            nDocto.MonedaDR = pMonedaDR;

            //TipoCambioDR
            if (pTipoCambioDR != null)
            {
                // This uses the same minimum of 0.000001 as the payment's TipoCambio, and the
                // Specified flag is set only for a supplied value.
                if (pTipoCambioDR < 0.000001M)
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad TipoCambioDR.", pTipoCambioDR));

                nDocto.TipoCambioDR = pTipoCambioDR.Value;
                nDocto.TipoCambioDRSpecified = true;
            }

            //MetodoDePagoDR
            if (string.IsNullOrEmpty(pMetodoDePagoDR))
                throw new Exception(string.Format("El valor {0} no es valido en la propiedad MetodoDePagoDR.", pMetodoDePagoDR));

            // MetodoDePagoDR is required and, when a catalog is set, must pass the Kind16 check.
            if (this.catalog != null && !this.catalog.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind16, pMetodoDePagoDR))
                throw new ArgumentException(string.Format("El valor {0} no es valido en la propiedad MetodoDePagoDR.", pMetodoDePagoDR), "MetodoDePagoDR");

            nDocto.MetodoDePagoDR = pMetodoDePagoDR;

            //NumParcialidad
            if (pNumParcialidad != null)
            {
                if (!StringValidators.IsNumParcialidad(pNumParcialidad.Value.ToString()))
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad NumParcialidad.", pNumParcialidad.Value.ToString()));

                // The installment number is stored as text, so 3 is validated and stored as "3".
                nDocto.NumParcialidad = pNumParcialidad.Value.ToString();
            }

            //ImpSaldoAnt
            if (pImpSaldoAnt != null)
            {
                // Each of the three amounts is optional. Any amount that is given is validated
                // through its string form, stored, and marked Specified; a null amount stays
                // unspecified.
                if (!StringValidators.IsImporte(pImpSaldoAnt.Value.ToString()))
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad ImpSaldoAnt.", pImpSaldoAnt.Value.ToString()));

                nDocto.ImpSaldoAnt = pImpSaldoAnt.Value;
                nDocto.ImpSaldoAntSpecified = true;
            }

            //ImpPagado
            if (pImpPagado != null)
            {
                if (!StringValidators.IsImporte(pImpPagado.Value.ToString()))
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad ImpPagado.", pImpPagado.Value.ToString()));

                nDocto.ImpPagado = pImpPagado.Value;
                nDocto.ImpPagadoSpecified = true;
            }

            //ImpSaldoInsoluto
            if (pImpSaldoInsoluto != null)
            {
                if (!StringValidators.IsImporte(pImpSaldoInsoluto.Value.ToString()))
                    throw new Exception(string.Format("El valor {0} no es valido en la propiedad ImpSaldoInsoluto.", pImpSaldoInsoluto.Value.ToString()));

                nDocto.ImpSaldoInsoluto = pImpSaldoInsoluto.Value;
                nDocto.ImpSaldoInsolutoSpecified = true;
            }



            // The document is appended to this payment's own DoctoRelacionado array with the same
            // grow-by-one pattern. Unlike the payment method, no index is returned.
            PagosPagoDoctoRelacionado[] doctosRelacionados = pagos10.Pago[indexPago].DoctoRelacionado;
            if (doctosRelacionados == null)
            {
                Array.Resize(ref doctosRelacionados, 1);
            }
            else
            {
                Array.Resize(ref doctosRelacionados, doctosRelacionados.Length + 1);
            }
            doctosRelacionados[doctosRelacionados.Length - 1] = nDocto;
            // The resized array is a new instance and has to be written back onto the payment.
            pagos10.Pago[indexPago].DoctoRelacionado = doctosRelacionados;

        }


        public ReturnXmlComplemento Pagos10_generaComplemento()
        {
            string ErrorResult = "";


            // Generation needs at least one payment, so a null container, a null array or an empty
            // array all throw.
            if (pagos10 == null || pagos10.Pago == null || pagos10.Pago.Length == 0)
                throw new Exception(string.Format("Es necesario primero añadir al menos un pago a la lista : {0} .", ""));

            foreach (PagosPago pago in pagos10.Pago)
            {
                // Any payment with Impuestos set aborts generation, because version 1.0 does not
                // accept taxes.
                if (pago.Impuestos != null)
                    throw new Exception(string.Format("La versión 1.0 de PAGOS no soporta impuestos: {0} .", ""));
            }


            ReturnXmlComplemento returnC = new ReturnXmlComplemento();

            // The whole pagos10 object is serialized as one element with the prefix "pago10" and
            // the SAT Pagos namespace. When serialization fails, the call returns null and
            // ErrorResult, passed by ref, receives the error text.
            XmlElement xmlComplemento = XmlSignatureHelper.SerializeToElement(pagos10, "pago10", "http://www.sat.gob.mx/Pagos", typeof(Pagos), ref ErrorResult);

            if (xmlComplemento != null)
            {
                // Before the element is handed back, one attribute identified by two StringPool
                // entries is removed from it.
                XmlSignatureHelper.RemoveAttribute(ref xmlComplemento, StringPool.GetString(13173), StringPool.GetString(13198));
                returnC.IsXmlComplementoCreated = true;
                returnC.XMLComplemento = xmlComplemento;
            }
            else
            {
                // A serialization failure is not thrown: callers must check
                // IsXmlComplementoCreated and read ErrorDetalle.
                returnC.ErrorDetalle = ErrorResult;
                returnC.IsXmlComplementoCreated = false;
            }


            return returnC;
        }



        /// <summary>
        /// Exposes the namespace whose Prefijo and UrlNS CartaPorte20_generaComplemento uses for
        /// the serialized element.
        /// </summary>
        public namespaces NsCartaPorte20
        {
            get
            {
                return cartaPorte20Namespace;
            }
        }


        public ReturnXmlComplemento CartaPorte20_generaComplemento()
        {
            string ErrorResult = "";


            // CP20_SET_CartaPorte must be called first to create the document.
            if (CartaPorte20Document == null)
                throw new Exception(string.Format("Es necesario primero añadir definir una carta porte 2.0 : {0} .", ""));

            ReturnXmlComplemento returnC = new ReturnXmlComplemento();

            // Unlike the payments element, the prefix and namespace come from
            // cartaPorte20Namespace rather than from fixed literals.
            XmlElement xmlComplemento = XmlSignatureHelper.SerializeToElement(CartaPorte20Document, cartaPorte20Namespace.Prefijo, cartaPorte20Namespace.UrlNS, typeof(CartaPorte), ref ErrorResult);

            if (xmlComplemento != null)
            {
                // The same attribute removal is applied here, using a different pair of StringPool
                // entries.
                XmlSignatureHelper.RemoveAttribute(ref xmlComplemento, StringPool.GetString(13299), StringPool.GetString(13346));
                returnC.IsXmlComplementoCreated = true;
                returnC.XMLComplemento = xmlComplemento;
            }
            else
            {
                returnC.ErrorDetalle = ErrorResult;
                returnC.IsXmlComplementoCreated = false;
            }


            return returnC;
        }

        /// <summary>
        /// Each call replaces CartaPorte20Document with a new object, which discards any locations
        /// added earlier. Call it before CP20_ADD_CartaPorte_Ubicacion.
        /// </summary>
        public void CP20_SET_CartaPorte(string TranspInternac, string EntradaSalidaMerc, string PaisOrigenDest, string ViaEntradaSalida, decimal? TotalDistRec)
        {
            CartaPorte cp20 = new CartaPorte();

            // The version is fixed at "2.0" regardless of the arguments.
            cp20.Version = "2.0";

            // TranspInternac is assigned as given, with no check and no Specified flag.
            cp20.TranspInternac = TranspInternac;

            cp20.EntradaSalidaMerc = EntradaSalidaMerc;
            // Each optional string is flagged Specified only when it is non-empty, but the value
            // itself is assigned in every case, including an empty string.
            cp20.EntradaSalidaMercSpecified = !string.IsNullOrEmpty(EntradaSalidaMerc);

            cp20.PaisOrigenDestino = PaisOrigenDest;
            cp20.PaisOrigenDestinoSpecified = !string.IsNullOrEmpty(PaisOrigenDest);

            cp20.ViaEntradaSalida = ViaEntradaSalida;
            cp20.ViaEntradaSalidaSpecified = !string.IsNullOrEmpty(ViaEntradaSalida);

            // The flag is set before the document is stored. The value is assigned afterwards
            // through the property, which refers to the same object.
            cp20.TotalDistRecSpecified = TotalDistRec != null;

            this.CartaPorte20Document = cp20;

            if (TotalDistRec != null) CartaPorte20Document.TotalDistRec = TotalDistRec.Value;

        }
        /// <summary>
        /// Builds a location from separate values and delegates to the overload, which does the
        /// null checks and the append.
        /// </summary>
        public int CP20_ADD_CartaPorte_Ubicacion(
            string TipoUbicacion,
            string IDUbicacion,
            string RFCRemitenteDestinatario,
            string NombreRemitenteDestinatario,
            string NumRegIdTrib,
            string ResidenciaFiscal,
            string NumEstacion,
            string NombreEstacion,
            string NavegacionTrafico,
            DateTime FechaHoraSalidaLlegada,
            string TipoEstacion,
            decimal? DistanciaRecorrida)
        {


            CartaPorteUbicacion ubicacion = new CartaPorteUbicacion();
            // Each string passes through NullIfEmpty, while the paired Specified flags are
            // computed from the raw argument with string.IsNullOrEmpty.
            ubicacion.TipoUbicacion = NullIfEmpty(TipoUbicacion);
            ubicacion.IDUbicacion = NullIfEmpty(IDUbicacion);
            ubicacion.RFCRemitenteDestinatario = NullIfEmpty(RFCRemitenteDestinatario);
            ubicacion.NombreRemitenteDestinatario = NullIfEmpty(NombreRemitenteDestinatario);
            ubicacion.NumRegIdTrib = NullIfEmpty(NumRegIdTrib);
            ubicacion.ResidenciaFiscal = NullIfEmpty(ResidenciaFiscal);
            ubicacion.ResidenciaFiscalSpecified = !string.IsNullOrEmpty(ResidenciaFiscal);
            ubicacion.NumEstacion = NullIfEmpty(NumEstacion);
            ubicacion.NumEstacionSpecified = !string.IsNullOrEmpty(NumEstacion);
            ubicacion.NombreEstacion = NullIfEmpty(NombreEstacion);
            ubicacion.NavegacionTrafico = NullIfEmpty(NavegacionTrafico);
            ubicacion.NavegacionTraficoSpecified = !string.IsNullOrEmpty(NavegacionTrafico);
            // FechaHoraSalidaLlegada is a non-nullable DateTime, so it is always assigned.
            ubicacion.FechaHoraSalidaLlegada = FechaHoraSalidaLlegada;
            ubicacion.TipoEstacion = NullIfEmpty(TipoEstacion);
            ubicacion.TipoEstacionSpecified = !string.IsNullOrEmpty(TipoEstacion);
            // A missing distance is stored as 0 with Specified false. For example, null gives 0
            // and not specified, while 12.5 gives 12.5 and specified.
            decimal distancia = 0;

            if (DistanciaRecorrida != null)
            {
                distancia = (decimal)DistanciaRecorrida;
            }

            ubicacion.DistanciaRecorrida = distancia;
            ubicacion.DistanciaRecorridaSpecified = DistanciaRecorrida != null;

            return CP20_ADD_CartaPorte_Ubicacion(ubicacion);
        }

        /// <summary>
        /// Accepts a location the caller has already built. This overload checks that a carta porte
        /// document exists and that the location is not null.
        /// </summary>
        public int CP20_ADD_CartaPorte_Ubicacion(CartaPorteUbicacion ubicacion)
        {
            // The carta porte must already exist, created by CP20_SET_CartaPorte.
            if (this.CartaPorte20Document == null)
                throw new Exception(string.Format("Es necesario primero añadir definir una carta porte 2.0 : {0} .", ""));



            if (ubicacion == null)
                throw new ArgumentNullException("ubicacion", @"Ingrese un objeto valido");


            var ubicaciones = this.CartaPorte20Document.Ubicaciones;
            int newLength;


            if (ubicaciones == null)
                newLength = 1;
            else
                newLength = ubicaciones.Length + 1;

            // The array grows by one: a null array becomes length 1, so the first location gets
            // index 0.
            Array.Resize(ref ubicaciones, newLength);
            ubicaciones[newLength - 1] = ubicacion;

            // The resized array is a new instance, so it is stored back on the document.
            this.CartaPorte20Document.Ubicaciones = ubicaciones;
            // Returns the position of the new location within Ubicaciones.
            return newLength - 1;
        }


    }


}
