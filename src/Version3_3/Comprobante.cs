namespace MiteRia.Version3_3 {
    using System.Xml.Serialization;
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.XPath;
    using System.Collections.Generic;
    using MiteRia.Returns;
    using App.Validation;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/cfd/3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.sat.gob.mx/cfd/3", IsNullable=false)]
    public sealed class Comprobante {
        
        private ComprobanteCfdiRelacionados cfdiRelacionadosField;
        
        private ComprobanteEmisor emisorField;
        
        private ComprobanteReceptor receptorField;
        
        private ComprobanteConcepto[] conceptosField;
        
        private ComprobanteImpuestos impuestosField;
        
        private ComprobanteComplemento[] complementoField;
        
        private ComprobanteAddenda addendaField;
        
        private string versionField;
        
        private string serieField;
        
        private string folioField;
        
        private System.DateTime fechaField;
        
        private string selloField;
        
        private string formaPagoField;
        
        private bool formaPagoFieldSpecified;
        
        private string noCertificadoField;
        
        private string certificadoField;
        
        private string condicionesDePagoField;
        
        private decimal subTotalField;
        
        private decimal descuentoField;
        
        private bool descuentoFieldSpecified;
        
        private string monedaField;
        
        private decimal tipoCambioField;
        
        private bool tipoCambioFieldSpecified;
        
        private decimal totalField;
        
        private string tipoDeComprobanteField;
        
        private string metodoPagoField;
        
        private bool metodoPagoFieldSpecified;
        
        private string lugarExpedicionField;
        
        private string confirmacionField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("schemaLocation", Namespace="http://www.w3.org/2001/XMLSchema-instance")]
        public string schemaLocation = "http://www.sat.gob.mx/cfd/3 http://www.sat.gob.mx/sitio_internet/cfd/3/cfdv33.xsd";

        private CfdiRepository catSat;


        //Lista para agregar los namespaces a los CFDI
        List<MiteRia.Utils.namespaces> lsNamespaces = new List<MiteRia.Utils.namespaces>();


        public Comprobante() {
            this.versionField = "3.3";
        }
        public Comprobante(string CadenaConexion, string Serie, string Folio, DateTime Fecha, string FormaPago, string CondicionesDePago, decimal SubTotal, decimal? Descuento, string Moneda, decimal? TipoCambio, decimal Total, string TipoDeComprobante, string MetodoPago, string LugarExpedicion, string Confirmacion, string RutaCertificado) {
            if (!string.IsNullOrEmpty(CadenaConexion))
                catSat = new CfdiRepository(CadenaConexion, Fecha);
            else
                catSat = null;


            if (!FileHelper.FileExistsWithExtension(RutaCertificado, StringPool.GetString(74)))
                throw new Exception(string.Format("El emisor ({0}) es diferente al certificado, nombre del certificado debe comenzar con RFC del Emisor y llamarse EKU9003173C9.cer / EKU9003173C9.key", RutaCertificado));

            Sello = "";
            NoCertificado = CertificateHelper.DecodeSerialNumber(RutaCertificado);
            Certificado = CertificateHelper.GetCertificateBase64(RutaCertificado);
            Version = "3.3";
            
            if (!string.IsNullOrEmpty(Serie))
            {
                if (!StringValidators.IsSerie(Serie))
                    throw new Exception(string.Format("Valor {0} de la serie incorrecto.", Serie));

                this.Serie = Serie;
            }

            if (!string.IsNullOrEmpty(Folio))
            {
                if (!StringValidators.IsFolio(Folio))
                    throw new Exception(string.Format("Valor {0} del folio incorrecto.", Folio));

                this.Folio = Folio;
            }

            this.Fecha = Convert.ToDateTime(Fecha.ToString("yyyy-MM-ddTHH:mm:ss"));

            if (!string.IsNullOrEmpty(FormaPago))
            {
                if(!string.IsNullOrEmpty(FormaPago.Trim()))
                {
                    FormaPagoSpecified = (true);
                    this.FormaPago = FormaPago;                    
                }
            }

            if (!string.IsNullOrEmpty(CondicionesDePago))
            {
                if (!StringValidators.IsCondicionesDePago(CondicionesDePago))
                    throw new Exception(string.Format("Valor {0} de las condiciones de pago incorrecto.", CondicionesDePago));

                this.CondicionesDePago = CondicionesDePago;
            }

            if (!StringValidators.IsImporte(SubTotal.ToString()))
                throw new Exception(string.Format("Valor {0} del subtotal incorrecto.", SubTotal));

            this.SubTotal = SubTotal;

            if (Descuento.HasValue)
            {
                if (!StringValidators.IsImporte(Descuento.ToString()))
                    throw new Exception(string.Format("Valor {0} del descuento incorrecto.", Descuento));

                this.DescuentoSpecified = (true);
                this.Descuento = Descuento.Value;
            }

            if(string.IsNullOrEmpty(Moneda))            
                throw new Exception(string.Format("Valor {0} de la moneda incorrecto.", Moneda));

            this.Moneda = Moneda;

            if (TipoCambio.HasValue)
            {
                if (TipoCambio.Value < 0.000001m)
                    throw new Exception(string.Format("Valor {0} del tipo cambio incorrecto.", TipoCambio));

                this.TipoCambioSpecified = (true);
                this.TipoCambio = TipoCambio.Value;
            }

            if (!StringValidators.IsImporte(Total.ToString()))
                throw new Exception(string.Format("Valor {0} del campo total incorrecto.", Total));

            this.Total = Total;

            if (string.IsNullOrEmpty(TipoDeComprobante))
                throw new Exception(string.Format("Valor {0} del tipo de comprobante incorrecto.", TipoDeComprobante));

            this.TipoDeComprobante = TipoDeComprobante;

            if (!string.IsNullOrEmpty(MetodoPago))
            {

                this.MetodoPagoSpecified = (true);
                this.MetodoPago = MetodoPago;
            }          

            if (string.IsNullOrEmpty(LugarExpedicion))
                throw new Exception(string.Format("Valor {0} del lugar de expedición incorrecto.", LugarExpedicion));

            this.LugarExpedicion = LugarExpedicion;

            if (!string.IsNullOrEmpty(Confirmacion))
            {
                if (!StringValidators.IsConfirmacion(Confirmacion))
                    throw new Exception(string.Format("Valor {0} del código de confirmación incorrecto.", Confirmacion));

                this.Confirmacion = Confirmacion;
            }

        }

        public ComprobanteCfdiRelacionados CfdiRelacionados {
            get {
                return this.cfdiRelacionadosField;
            }
            set {
                this.cfdiRelacionadosField = value;
            }
        }

        public ComprobanteCfdiRelacionados AddCfdiRelacionados(string TipoRelacion, string UUID) {
            if (string.IsNullOrEmpty(TipoRelacion))
                throw new Exception(string.Format("Valor {0} del campo tipo de relación incorrecto.", TipoRelacion));

            if(catSat != null && !catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind17, TipoRelacion))
                throw new ArgumentException(string.Format("Valor {0} incorrecto",TipoRelacion), "TipoRelacion");

            if (!StringValidators.IsUuid(UUID))
                throw new Exception(string.Format("Valor {0} de UUID de comprobante relacionado incorrecto.", UUID));

            CfdiRelacionados = new ComprobanteCfdiRelacionados();
            CfdiRelacionados.TipoRelacion = TipoRelacion;
            AddCfdiRelacionado(UUID);

            return CfdiRelacionados;
        }

        public ComprobanteCfdiRelacionadosCfdiRelacionado AddCfdiRelacionado(string UUID) {
            if (CfdiRelacionados == null)
                throw new Exception(string.Format("Se debe asignar primero el tipo de relación antes de agregar comprobantes relacionados."));
            if (!StringValidators.IsUuid(UUID))
                throw new Exception(string.Format("Valor {0} de UUID de comprobante relacionado incorrecto.", UUID));


            ComprobanteCfdiRelacionadosCfdiRelacionado[] CFDsRelacioandos = CfdiRelacionados.CfdiRelacionado;

            if (null == CFDsRelacioandos)
                Array.Resize(ref CFDsRelacioandos, 1);
            else
                Array.Resize(ref CFDsRelacioandos, CFDsRelacioandos.Length + 1);
            CFDsRelacioandos[CFDsRelacioandos.Length - 1] = new ComprobanteCfdiRelacionadosCfdiRelacionado();

            if(!string.IsNullOrEmpty(UUID))
               CFDsRelacioandos[CFDsRelacioandos.Length - 1].UUID = UUID;
            CfdiRelacionados.CfdiRelacionado = CFDsRelacioandos;

            return CFDsRelacioandos[CFDsRelacioandos.Length - 1];            
        }
        
        public ComprobanteEmisor Emisor {
            get {
                return this.emisorField;
            }
            set {
                this.emisorField = value;
            }
        }

        public ComprobanteEmisor SetEmisor(string Rfc, string Nombre, string RegimenFiscal) {
            if (!StringValidators.IsRfc(Rfc))
                throw new Exception(string.Format("Valor {0} del RFC emisor incorrecto.", Rfc));

            if (!string.IsNullOrEmpty(Nombre))
            {
                if (!StringValidators.IsNombreEmisor(Nombre))
                    throw new Exception(string.Format("Valor {0} del nombre emisor incorrecto.", Nombre));
            }

            if (string.IsNullOrEmpty(RegimenFiscal))
                throw new Exception(string.Format("Valor {0} de la clave del régimen fiscal incorrecto.", RegimenFiscal));


            if (catSat != null && !catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind11, RegimenFiscal))
                throw new ArgumentException(string.Format("Valor {0} incorrecto", RegimenFiscal), "RegimenFiscal");

            Emisor = new ComprobanteEmisor();
            Emisor.Rfc = Rfc;

            if (!string.IsNullOrEmpty(Nombre))
                Emisor.Nombre = Nombre;

            Emisor.RegimenFiscal = RegimenFiscal;
            return Emisor;
        }
        

        public ComprobanteReceptor Receptor {
            get {
                return this.receptorField;
            }
            set {
                this.receptorField = value;
            }
        }

        public ComprobanteReceptor SetReceptor(string Rfc, string Nombre, string ResidenciaFiscal, string NumRegIdTrib, string UsoCFDI) {
            if (!StringValidators.IsRfc(Rfc))
                throw new Exception(string.Format("Valor {0} del rfc receptor incorrecto.", Rfc));

            if (!string.IsNullOrEmpty(Nombre))
            {
                if (!StringValidators.IsNombreReceptor(Nombre))
                    throw new Exception(string.Format("Valor {0} del nombre del receptor incorrecto.", Nombre));
            }

            if (!string.IsNullOrEmpty(NumRegIdTrib))
            {
                if (0 > NumRegIdTrib.Length || NumRegIdTrib.Length > 40)
                    throw new Exception(string.Format("Valor {0} del numero de registro fiscal de trirbutario incorrecto.", NumRegIdTrib));
            }

            if (string.IsNullOrEmpty(UsoCFDI))
                throw new Exception(string.Format("Valor {0} del uso cfdi incorrecto.", UsoCFDI));

            if(catSat != null && !catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind18, UsoCFDI))
                throw new ArgumentException(string.Format("Valor {0} incorrecto", UsoCFDI), "UsoCFDI");

            Receptor = new ComprobanteReceptor();
            Receptor.Rfc = Rfc;

            Receptor.UsoCFDI = UsoCFDI;

            if (!string.IsNullOrEmpty(Nombre))
                Receptor.Nombre = Nombre;

            if (!string.IsNullOrEmpty(ResidenciaFiscal))
            {
                if(catSat != null && !catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind10, ResidenciaFiscal))
                    throw new ArgumentException(string.Format("Valor {0} incorrecto", ResidenciaFiscal), "ResidenciaFiscal");

                Receptor.ResidenciaFiscalSpecified = true;
                Receptor.ResidenciaFiscal = ResidenciaFiscal;
            }

            if (!string.IsNullOrEmpty(NumRegIdTrib))
                Receptor.NumRegIdTrib = NumRegIdTrib;

            return Receptor;
        }



        [System.Xml.Serialization.XmlArrayItemAttribute("Concepto", IsNullable=false)]
        public ComprobanteConcepto[] Conceptos {
            get {
                return this.conceptosField;
            }
            set {
                this.conceptosField = value;
            }
        }

        /// <summary>
        /// Metodo para agregar un concepto al arreglo de conceptos
        /// </summary>
        /// <returns>Devuelve la posición del comprobante agregado en el arreglo</returns>
        public int  AddConcepto(string ClaveProdServ, string NoIdentificacion, decimal Cantidad, string ClaveUnidad, string Unidad, string Descripcion, decimal ValorUnitario, decimal Importe, decimal? Descuento, string CuentaPredial) {
            ComprobanteConcepto Concepto = new ComprobanteConcepto();

            if(string.IsNullOrEmpty(ClaveProdServ))
                throw new Exception(string.Format(StringPool.GetString(9066), ClaveProdServ));

            if(catSat != null && !catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind19, ClaveProdServ))
                throw new ArgumentException(string.Format("Valor {0} incorrecto", ClaveProdServ), "ClaveProdServ");

            Concepto.ClaveProdServ = ClaveProdServ;
            
            if(!string.IsNullOrEmpty(NoIdentificacion))
            {
                if (!StringValidators.IsNoIdentificacion(NoIdentificacion))
                    throw new Exception(string.Format("Valor {0} del número de identificación del bien o servicio.", NoIdentificacion));

                Concepto.NoIdentificacion = NoIdentificacion;
            }

            if (Cantidad < 0.000001m)
                throw new Exception(string.Format("Valor {0} de la cantidad del concepto incorrecto.", Cantidad));

            Concepto.Cantidad = Cantidad;

            if (String.IsNullOrEmpty(ClaveUnidad))
                throw new Exception(string.Format("Error: el campo ClaveUnidad es necesario para incluir un concepto en el comprobante"));

            if(catSat != null && !catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind20, ClaveUnidad))
                throw new ArgumentException(string.Format("Valor {0} incorrecto", ClaveUnidad), "ClaveUnidad");

            Concepto.ClaveUnidad = ClaveUnidad;

            if(!string.IsNullOrEmpty(Unidad))
            {
                if (!StringValidators.IsUnidad(Unidad))
                    throw new Exception(string.Format("Valor {0} de la unidad de medida.", Unidad));
                
                Concepto.Unidad = Unidad;
            }

            if (!StringValidators.IsDescripcion(Descripcion)) {
                throw new Exception(string.Format("Valor {0} de la descripción del concepto incorrecto.", Descripcion));
            }

            Concepto.Descripcion = Descripcion;

            if (!StringValidators.IsImporte(ValorUnitario.ToString())) {
                throw new Exception(string.Format("Valor {0} del valor unitario incorrecto.", ValorUnitario));
            }

            Concepto.ValorUnitario = ValorUnitario;

            if (!StringValidators.IsImporte(Importe.ToString())) {
               throw new Exception(string.Format("Valor {0} del importe incorrecto.", Importe));
            }

            Concepto.Importe = Importe;

            if (Descuento.HasValue)
            {
                if (!StringValidators.IsImporte(Descuento.Value.ToString()))
                {
                    throw new Exception(string.Format("Valor {0} del descuento del concepto incorrecto.", Descuento.Value));
                }

                Concepto.DescuentoSpecified = true;
                Concepto.Descuento = Descuento.Value;
            }

            if (!string.IsNullOrEmpty(CuentaPredial))
            {
                if (!StringValidators.IsCuentaPredial(CuentaPredial))
                    throw new Exception(string.Format("Valor {0} de la Cuenta del campo cuenta predial incorrecto.", CuentaPredial));

                Concepto.CuentaPredial = new ComprobanteConceptoCuentaPredial();
                Concepto.CuentaPredial.Numero = CuentaPredial;
            }

            ComprobanteConcepto[] conceptos = this.Conceptos;

            if (conceptos == null)
            {
                Array.Resize(ref conceptos, 1);
                conceptos[0] = Concepto;
                this.Conceptos = conceptos;
            }
            else
            {
                Array.Resize(ref conceptos, conceptos.Length + 1);
                conceptos[conceptos.Length - 1] = Concepto;
                this.Conceptos = conceptos;
            }

            return conceptos.Length - 1;            
        }

        public ComprobanteConceptoImpuestosTraslado AddConceptoImpuestoTraslado(int Posicion, decimal Base, string Impuesto, string TipoFactor, decimal? TasaOCuota, decimal? Importe)
        {
            ComprobanteConceptoImpuestosTraslado traslado;

            if (Conceptos == null || Posicion > Conceptos.Length-1 || Conceptos[Posicion] == null)
                throw new Exception(string.Format("Error: La posición del concepto {0} no existe en la lista de conceptos.", Posicion));

            if (string.IsNullOrEmpty(Impuesto))
                throw new Exception(string.Format("Error: El campo Impuesto es necesario para incluir un impuesto traslado del comprobante"));
            
            if(catSat != null && !catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind21, Impuesto))
                throw new ArgumentException(string.Format("Valor {0} incorrecto", Impuesto), "Impuesto");

            if (string.IsNullOrEmpty(TipoFactor))
                throw new Exception(string.Format("Error: El campo TipoFactor es necesario para incluir un impuesto traslado del comprobante"));

            if(catSat != null && !catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind22, TipoFactor))
                throw new ArgumentException(string.Format("Valor {0} incorrecto", TipoFactor), "TipoFactor");

            traslado = new ComprobanteConceptoImpuestosTraslado
            {
                Impuesto = Impuesto,
                TipoFactor = TipoFactor
            };

            if (!StringValidators.IsImporte(Base.ToString()))
                throw new Exception(string.Format("Valor {0} de la base incorrecto.", Base));

            if (Base < 0.000001m)
                throw new Exception(string.Format(StringPool.GetString(10931), Base));

            traslado.Base = Base;

            if(TasaOCuota.HasValue)
            {
                decimal VTasaOCuota = TasaOCuota.Value;
                if(!StringValidators.IsImporte(VTasaOCuota.ToString()))
                    throw new Exception(string.Format("Valor {0} de la tasaocuota incorrecto.", TasaOCuota.Value));

                traslado.TasaOCuotaSpecified = true;
                traslado.TasaOCuota = decimal.Parse(VTasaOCuota.ToString("F6"));
            }

            if(Importe.HasValue)
            {
                if(!StringValidators.IsImporte(Importe.Value.ToString()))
                    throw new Exception(string.Format("Valor {0} de la importe incorrecto.", Importe.Value));

                traslado.ImporteSpecified = true;
                traslado.Importe = Importe.Value;
            }

            if (this.Conceptos[Posicion].Impuestos == null)
                this.Conceptos[Posicion].Impuestos = new ComprobanteConceptoImpuestos();

            ComprobanteConceptoImpuestosTraslado[] trasladosOld = this.Conceptos[Posicion].Impuestos.Traslados;

            if (null == trasladosOld)
                Array.Resize(ref trasladosOld, 1);
            else
                Array.Resize(ref trasladosOld, trasladosOld.Length + 1);

            trasladosOld[trasladosOld.Length - 1] = traslado;
            this.Conceptos[Posicion].Impuestos.Traslados = trasladosOld;
            return traslado;
        }

        public ComprobanteConceptoImpuestosRetencion AddConceptoImpuestoRetencion(int Posicion, decimal Base, string Impuesto, string TipoFactor, decimal TasaOCuota, decimal Importe)
        {
            ComprobanteConceptoImpuestosRetencion retencion;

            if (Conceptos == null || Posicion > Conceptos.Length - 1 || Conceptos[Posicion] == null)
                throw new Exception(string.Format("Error: La posición del concepto {0} no existe en la lista de conceptos.", Posicion));

            if (string.IsNullOrEmpty(Impuesto))
                throw new Exception(string.Format("Error: El campo Impuesto es necesario para incluir un impuesto retención del comprobante"));

            if(catSat != null && !catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind21, Impuesto))
                throw new ArgumentException(string.Format("Valor {0} incorrecto", Impuesto), "Impuesto");

            if (string.IsNullOrEmpty(TipoFactor))
                throw new Exception(string.Format("Error: El campo TipoFactor es necesario para incluir un impuesto retención del comprobante"));

            if (catSat != null && !catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind22, TipoFactor))
                throw new ArgumentException(string.Format("Valor {0} incorrecto", TipoFactor), "TipoFactor");

            retencion = new ComprobanteConceptoImpuestosRetencion
            {
                Impuesto = Impuesto,
                TipoFactor = TipoFactor
            };

            if (!StringValidators.IsImporte(Base.ToString()))
                throw new Exception(string.Format("Valor {0} de la base incorrecto.", Base));

            if (Base < 0.000001m)
                throw new Exception(string.Format(StringPool.GetString(11710), Base));

            retencion.Base = Base;

            if (TasaOCuota < 0m)
                throw new Exception(string.Format("Valor {0} de la tasa o cuota incorrecto.", TasaOCuota));

            retencion.TasaOCuota = decimal.Parse(TasaOCuota.ToString("F6"));

            if(!StringValidators.IsImporte(Importe.ToString()))
                throw new Exception(string.Format("Valor {0} de la importe incorrecto.", Importe));

            retencion.Importe = Importe;

            if (this.Conceptos[Posicion].Impuestos == null)
                this.Conceptos[Posicion].Impuestos = new ComprobanteConceptoImpuestos();

            ComprobanteConceptoImpuestosRetencion[] retOld = this.Conceptos[Posicion].Impuestos.Retenciones;

            if (null == retOld)
                Array.Resize(ref retOld, 1);
            else
                Array.Resize(ref retOld, retOld.Length + 1);

            retOld[retOld.Length - 1] = retencion;
            this.Conceptos[Posicion].Impuestos.Retenciones = retOld;
            return retencion;
        }

        public ComprobanteConceptoInformacionAduanera AddConceptoInformacionAduanera(int Posicion, string NumeroPedimento)
        {
            if (Conceptos == null || Posicion > Conceptos.Length-1 || Conceptos[Posicion] == null)
                throw new Exception(string.Format("Error: La posición del concepto {0} no existe en la lista de conceptos.", Posicion));

            if (!StringValidators.IsNumeroPedimento(NumeroPedimento))
                throw new Exception(string.Format("Valor {0} del número de pedimento incorrecto.", NumeroPedimento));

            ComprobanteConceptoInformacionAduanera informacionAduanera = new ComprobanteConceptoInformacionAduanera
            {
                NumeroPedimento = NumeroPedimento
            };

            ComprobanteConceptoInformacionAduanera[] newInformacionAduanera = this.Conceptos[Posicion].InformacionAduanera;

            if (null == newInformacionAduanera)
                Array.Resize(ref newInformacionAduanera, 1);
            else
                Array.Resize(ref newInformacionAduanera, newInformacionAduanera.Length + 1);

            newInformacionAduanera[newInformacionAduanera.Length - 1] = informacionAduanera;
            this.Conceptos[Posicion].InformacionAduanera = newInformacionAduanera;
            return informacionAduanera;
        }

        public bool AddConceptoComplemento(int Posicion, System.Xml.XmlElement XMLComplemento)
        {
            if (Conceptos == null || Posicion > Conceptos.Length-1 || Conceptos[Posicion] == null)
                throw new Exception(string.Format("Error: La posición del concepto {0} no existe en la lista de conceptos.", Posicion));

            if (this.Conceptos[Posicion].ComplementoConcepto == null)
                this.Conceptos[Posicion].ComplementoConcepto = new ComprobanteConceptoComplementoConcepto();

            System.Xml.XmlElement[] ComplementoOld = this.Conceptos[Posicion].ComplementoConcepto.Any;

            if (null == ComplementoOld)
                Array.Resize(ref ComplementoOld, 1);
            else
                Array.Resize(ref ComplementoOld, ComplementoOld.Length + 1);
            ComplementoOld[ComplementoOld.Length - 1] = XMLComplemento;
            this.Conceptos[Posicion].ComplementoConcepto.Any = ComplementoOld;
            return true;
        }

        public ComprobanteImpuestos Impuestos {
            get {
                return this.impuestosField;
            }
            set {
                this.impuestosField = value;
            }
        }

        public ComprobanteImpuestos SetImpuestos(decimal? TotalImpuestosRetendidos, decimal? TotalImpuestosTrasladados)
        {
            ComprobanteImpuestos imp = new ComprobanteImpuestos();

            if (TotalImpuestosRetendidos.HasValue)
            {
                if (!StringValidators.IsImporte(TotalImpuestosRetendidos.Value.ToString()))
                    throw new Exception(string.Format("Valor {0} del total de impuestos retenidos incorrecto.", TotalImpuestosRetendidos.Value));

                imp.TotalImpuestosRetenidos = TotalImpuestosRetendidos.Value;
                imp.TotalImpuestosRetenidosSpecified = true;
            }         
            if(TotalImpuestosTrasladados.HasValue)
            {
                if(!StringValidators.IsImporte(TotalImpuestosTrasladados.Value.ToString()))
                    throw new Exception(string.Format("Valor {0} del total de impuestos trasladados incorrecto.", TotalImpuestosTrasladados.Value));

                imp.TotalImpuestosTrasladados = TotalImpuestosTrasladados.Value;
                imp.TotalImpuestosTrasladadosSpecified = true;
            }

            this.Impuestos = imp;
            return this.Impuestos;
        }

        public ComprobanteImpuestosRetencion AddImpuestoRetencion(string Impuesto, decimal Importe)
        {
            if (Impuestos == null)
                throw new Exception(string.Format("Error: El campo impuesto es necesario para incluir un impuesto retención del comprobante"));

            if (string.IsNullOrEmpty(Impuesto))
                throw new Exception(string.Format("Error: El campo Impuesto es necesario para incluir un impuesto retención del comprobante"));

            if(catSat != null && !catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind21, Impuesto))
                throw new ArgumentException(string.Format("Valor {0} incorrecto", Impuesto), "Impuesto");

            ComprobanteImpuestosRetencion retencion = new ComprobanteImpuestosRetencion
            {
                Impuesto = Impuesto
            };

            if (!StringValidators.IsImporte(Importe.ToString()))
                throw new Exception(string.Format("Valor {0} de la importe incorrecto.", Importe));

            retencion.Importe = Importe;

            ComprobanteImpuestosRetencion[] retencionesOld = this.Impuestos.Retenciones;

            if (null == retencionesOld)
                Array.Resize(ref retencionesOld, 1);
            else
                Array.Resize(ref retencionesOld, retencionesOld.Length + 1);

            retencionesOld[retencionesOld.Length - 1] = retencion;
            this.Impuestos.Retenciones = retencionesOld;
            return retencion;
        }

        public ComprobanteImpuestosTraslado AddImpuestoTraslado(string Impuesto, string TipoFactor, decimal TasaCuota, decimal Importe)
        {
            if (Impuestos == null)
                throw new Exception(string.Format("Error: El campo impuesto es necesario para incluir un impuesto trasldado del comprobante"));

            if (string.IsNullOrEmpty(Impuesto))
                throw new Exception(string.Format("Error: El campo Impuesto es necesario para incluir un impuesto trasldado del comprobante"));

            if(catSat != null && !catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind21, Impuesto))
                throw new ArgumentException(string.Format("Valor {0} incorrecto", Impuesto), "Impuesto");

            if (string.IsNullOrEmpty(TipoFactor))
                throw new Exception(string.Format("Error: El campo TipoFactor es necesario para incluir un impuesto trasladado del comprobante"));

            if (catSat != null && !catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind22, TipoFactor))
                throw new ArgumentException(string.Format("Valor {0} incorrecto", TipoFactor), "TipoFactor");

            ComprobanteImpuestosTraslado traslado = new ComprobanteImpuestosTraslado
            {
                Impuesto = Impuesto,
                TipoFactor = TipoFactor,
                TasaOCuota = decimal.Parse(TasaCuota.ToString("F6"))
            };

            if (!StringValidators.IsImporte(Importe.ToString()))
                throw new Exception(string.Format("Valor {0} de la importe incorrecto.", Importe));

            traslado.Importe = Importe;

            ComprobanteImpuestosTraslado[] trasladosOld = this.Impuestos.Traslados;

            if (null == trasladosOld)
                Array.Resize(ref trasladosOld, 1);
            else
                Array.Resize(ref trasladosOld, trasladosOld.Length + 1);

            trasladosOld[trasladosOld.Length - 1] = traslado;
            this.Impuestos.Traslados = trasladosOld;
            return traslado;
        }

        [System.Xml.Serialization.XmlElementAttribute("Complemento")]
        public ComprobanteComplemento[] Complemento {
            get {
                return this.complementoField;
            }
            set {
                this.complementoField = value;
            }
        }

        /// <summary>
        /// Metodo para agregar un complemento al arrglo de complementos
        /// </summary>
        /// <param name="XMLComplemento">XMLDocument que contiene el complemento</param>
        public void AddComplemento(System.Xml.XmlElement XMLComplemento) {
            ComprobanteComplemento[] complementosOld = Complemento;

            if (null == complementosOld)
                Array.Resize(ref complementosOld, 1);

            if(null == complementosOld[complementosOld.Length-1])
                complementosOld[complementosOld.Length - 1] = new ComprobanteComplemento();

            XmlElement []xmlElementOld = complementosOld[complementosOld.Length - 1].Any;

            if (null == xmlElementOld)
                Array.Resize(ref xmlElementOld, 1);
            else
                Array.Resize(ref xmlElementOld, xmlElementOld.Length + 1);

            xmlElementOld[xmlElementOld.Length - 1] = XMLComplemento;
            complementosOld[complementosOld.Length - 1].Any = xmlElementOld;
            Complemento = complementosOld;

        }

        public ComprobanteAddenda Addenda {
            get {
                return this.addendaField;
            }
            set {
                this.addendaField = value;
            }
        }

        /// <summary>
        /// Metodo para agregar XML a la adenda
        /// </summary>
        /// <param name="XMLAdenda">Documento XML que contiene la adenda</param>
        public void AddAddenda(System.Xml.XmlElement XMLAdenda) {
            if(null == Addenda)
                Addenda = new ComprobanteAddenda();

            XmlElement[] xmlElementOld = Addenda.Any;

            if (null == xmlElementOld)
                Array.Resize(ref xmlElementOld, 1);
            else
                Array.Resize(ref xmlElementOld, xmlElementOld.Length + 1);

            xmlElementOld[xmlElementOld.Length - 1] = XMLAdenda;
            Addenda.Any = xmlElementOld;            
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Serie {
            get {
                return this.serieField;
            }
            set {
                this.serieField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Folio {
            get {
                return this.folioField;
            }
            set {
                this.folioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime Fecha {
            get {
                return this.fechaField;
            }
            set {
                this.fechaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Sello {
            get {
                return this.selloField;
            }
            set {
                this.selloField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FormaPago
        {
            get
            {
                return this.formaPagoField;
            }
            set
            {
                if((value != null) && (this.catSat != null))
                    if (!this.catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind14, value))
                       throw new System.ArgumentException(string.Format("Valor {0} incorrecto", value), "FormaPago");
                
                this.formaPagoField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FormaPagoSpecified
        {
            get{
                return this.formaPagoFieldSpecified;
            }
            set{
                this.formaPagoFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NoCertificado
        {
            get {
                return this.noCertificadoField;
            }
            set {
                this.noCertificadoField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Certificado
        {
            get {
                return this.certificadoField;
            }
            set {
                this.certificadoField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CondicionesDePago {
            get {
                return this.condicionesDePagoField;
            }
            set {
                this.condicionesDePagoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SubTotal {
            get {
                return this.subTotalField;
            }
            set {
                this.subTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Descuento {
            get {
                return this.descuentoField;
            }
            set {
                this.descuentoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DescuentoSpecified {
            get {
                return this.descuentoFieldSpecified;
            }
            set {
                this.descuentoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Moneda {
            get {
                return this.monedaField;
            }
            set {
                if ((value != null) && (this.catSat != null))
                    if (!this.catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind07, value))
                        throw new System.ArgumentException(string.Format("Valor {0} incorrecto", value), "Moneda");

                this.monedaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal TipoCambio {
            get {
                return this.tipoCambioField;
            }
            set {
                this.tipoCambioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoCambioSpecified {
            get {
                return this.tipoCambioFieldSpecified;
            }
            set {
                this.tipoCambioFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TipoDeComprobante {
            get {
                return this.tipoDeComprobanteField;
            }
            set {
                if ((value != null) && (this.catSat != null))
                    if (!this.catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind15, value))
                        throw new System.ArgumentException(string.Format("Valor {0} incorrecto", value), "TipoDeComprobante");

                this.tipoDeComprobanteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MetodoPago {
            get {
                return this.metodoPagoField;
            }
            set {
                if ((value != null) && (this.catSat != null))
                    if (!this.catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind16, value))
                        throw new System.ArgumentException(string.Format("Valor {0} incorrecto", value), "MetodoPago");

                this.metodoPagoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MetodoPagoSpecified {
            get {
                return this.metodoPagoFieldSpecified;
            }
            set {
                this.metodoPagoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LugarExpedicion {
            get {
                return this.lugarExpedicionField;
            }
            set {
                if ((value != null) && (this.catSat != null))
                    if (!this.catSat.TryValidateByDocumentKind(CfdiRepository.DocumentKind.Kind01, value))
                        throw new System.ArgumentException(string.Format("Valor {0} incorrecto", value), "LugarExpedicion");

                this.lugarExpedicionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Confirmacion {
            get {
                return this.confirmacionField;
            }
            set {
                this.confirmacionField = value;
            }
        }




        //Agrega los namespaces a la lista para despues agregarlos en la generacion del XML
        public void AddNamespace(MiteRia.Utils.namespaces ns)
        {
            lsNamespaces.Add(ns);
            schemaLocation += " " + ns.SchemaLocation;
        }

        //Regresa la lista de namespaces
        public List<MiteRia.Utils.namespaces> GetNamespaces()
        {
            return lsNamespaces;
        }

        public MiteRia.Returns.ReturnXML GenerateXml(string CadenaConexion, bool ValidarReglasSat = true, MidpointRounding typeRoundForConversion = MidpointRounding.AwayFromZero) {
            string ErrorEtapa = "";

            string RutaXsd = System.IO.Path.Combine(XmlSignatureHelper.GetAssemblyDirectory(), StringPool.GetString(12684));

            MiteRia.Returns.ReturnXML RetXML = new ReturnXML();

            bool tieneNomina = false;
            bool tieneComercioExterior = false;
            bool tienePagos = false;
            bool tieneCartaPorte10 = false;
            bool tieneCartaPorte20 = false;

            bool NominaValida = true;
            bool ComercioExteriorValido = true;
            bool PagosValidos = true;
            bool CartaPorte10Valida = true;
            bool CartaPorte20Valida = true;

            try
            {
                Console.WriteLine(string.Format(StringPool.GetString(12721), System.DateTime.Now));
                XmlDocument docCfdi = CfdiXmlBuilder.BuildXmlDocument(this, ref ErrorEtapa, lsNamespaces);
                Console.WriteLine(string.Format(StringPool.GetString(12774), System.DateTime.Now));

                if (null == docCfdi)
                {
                    RetXML.errorGeneracionXML(ReturnXML.tipoErrorGeneracionXML.ErrorConstruccionXML, ErrorEtapa);
                    return RetXML;
                }

                XmlSignatureHelper.RemoveAttribute(ref docCfdi, StringPool.GetString(12829), StringPool.GetString(12872));
                XmlSignatureHelper.RemoveAttribute(ref docCfdi, StringPool.GetString(12905), StringPool.GetString(12956));
                XmlSignatureHelper.RemoveAttribute(ref docCfdi, StringPool.GetString(12985), StringPool.GetString(13024));
                XmlSignatureHelper.RemoveAttribute(ref docCfdi, StringPool.GetString(13045), StringPool.GetString(13090));
                XmlSignatureHelper.RemoveAttribute(ref docCfdi, StringPool.GetString(13113), StringPool.GetString(13144));
                XmlSignatureHelper.RemoveAttribute(ref docCfdi, StringPool.GetString(13173), StringPool.GetString(13198));
                XmlSignatureHelper.RemoveAttribute(ref docCfdi, StringPool.GetString(13223), StringPool.GetString(13266));
                XmlSignatureHelper.RemoveAttribute(ref docCfdi, StringPool.GetString(13299), StringPool.GetString(13346));

                RetXML.XML = docCfdi;
                RetXML.IsXMLCreated = true;

                XmlDocument docValidacion = new XmlDocument();
                docValidacion.LoadXml(docCfdi.OuterXml.ToString());
                ErrorEtapa = "";

                if (docValidacion.GetElementsByTagName(StringPool.GetString(13383)).Count == 1)
                {
                    XmlNamespaceManager nsmValidacion = new XmlNamespaceManager(docValidacion.NameTable);
                    nsmValidacion.AddNamespace(StringPool.GetString(13408), StringPool.GetString(13417));
                    docValidacion.SelectSingleNode(StringPool.GetString(13472), nsmValidacion).RemoveChild(docValidacion.GetElementsByTagName(StringPool.GetString(13383))[0]);
                }

                Console.WriteLine(string.Format(StringPool.GetString(13505), System.DateTime.Now));
                bool esquemasValidos = XmlSignatureHelper.ValidateAgainstSchemas(docValidacion, ref ErrorEtapa, RutaXsd);
                Console.WriteLine(string.Format(StringPool.GetString(13568), System.DateTime.Now));

                if (!esquemasValidos)
                {
                    RetXML.errorGeneracionXML(ReturnXML.tipoErrorGeneracionXML.ErrorValidacionXSD, StringPool.GetString(13633) + ErrorEtapa);
                    return RetXML;
                }

                if (!ValidarReglasSat)
                {
                    Console.WriteLine(string.Format(StringPool.GetString(15799), System.DateTime.Now));
                    return RetXML;
                }

                ErrorEtapa = "";
                ReportValidator reportValidator = new ReportValidator(docCfdi, CadenaConexion, typeRoundForConversion);
                Console.WriteLine(string.Format(StringPool.GetString(13722), System.DateTime.Now));
                bool reporteValido = reportValidator.Validate(ref ErrorEtapa);
                Console.WriteLine(string.Format(StringPool.GetString(13722), System.DateTime.Now));

                if (!reporteValido)
                {
                    RetXML.errorGeneracionXML(ReturnXML.tipoErrorGeneracionXML.ErrorValidacionReglasSAT, StringPool.GetString(13801) + System.Environment.NewLine + ErrorEtapa);
                    return RetXML;
                }

                ErrorEtapa = "";

                XmlNamespaceManager nsm = new XmlNamespaceManager(docCfdi.NameTable);
                nsm.AddNamespace(StringPool.GetString(13408), StringPool.GetString(13417));
                nsm.AddNamespace(StringPool.GetString(13914), StringPool.GetString(13925));
                nsm.AddNamespace(StringPool.GetString(14006), StringPool.GetString(14023));
                nsm.AddNamespace(StringPool.GetString(14084), StringPool.GetString(14091));
                nsm.AddNamespace(StringPool.GetString(14142), StringPool.GetString(14155));
                nsm.AddNamespace(StringPool.GetString(14210), StringPool.GetString(14231));
                nsm.AddNamespace(StringPool.GetString(14296), StringPool.GetString(14321));

                tieneComercioExterior = docCfdi.DocumentElement.SelectNodes(StringPool.GetString(14390), nsm).Count > 0;
                tieneNomina = docCfdi.DocumentElement.SelectNodes(StringPool.GetString(14505), nsm).Count > 0;
                tienePagos = docCfdi.DocumentElement.SelectNodes(StringPool.GetString(14727), nsm).Count > 0;
                tieneCartaPorte10 = docCfdi.DocumentElement.SelectNodes(StringPool.GetString(14859), nsm).Count > 0;
                tieneCartaPorte20 = docCfdi.DocumentElement.SelectNodes(StringPool.GetString(15009), nsm).Count > 0;

                if (tieneNomina)
                {
                    InvoiceValidator invoiceValidator = new InvoiceValidator(docCfdi, CadenaConexion);
                    ErrorEtapa = "";
                    NominaValida = invoiceValidator.TryBuildReport(ref ErrorEtapa);
                    if (!NominaValida)
                        RetXML.ErrorDetalle = RetXML.ErrorDetalle + StringPool.GetString(15163) + System.Environment.NewLine + ErrorEtapa;
                }

                if (tieneComercioExterior)
                {
                    DocumentValidator2 documentValidator2 = new DocumentValidator2(docCfdi, CadenaConexion);
                    ErrorEtapa = "";
                    Console.WriteLine(string.Format(StringPool.GetString(15260), System.DateTime.Now));
                    ComercioExteriorValido = documentValidator2.TryValidate(ref ErrorEtapa);
                    Console.WriteLine(string.Format(StringPool.GetString(15335), System.DateTime.Now));
                    if (!ComercioExteriorValido)
                        RetXML.ErrorDetalle = RetXML.ErrorDetalle + StringPool.GetString(15412) + System.Environment.NewLine + ErrorEtapa;
                }

                if (tienePagos || docCfdi.DocumentElement.Attributes[StringPool.GetString(15523)].Value.Equals(StringPool.GetString(15558)))
                {
                    DocumentValidator documentValidator = new DocumentValidator(docCfdi, CadenaConexion, typeRoundForConversion);
                    ErrorEtapa = "";
                    PagosValidos = documentValidator.TryValidate(ref ErrorEtapa);
                    if (!PagosValidos)
                        RetXML.ErrorDetalle = RetXML.ErrorDetalle + StringPool.GetString(15561) + System.Environment.NewLine + ErrorEtapa;
                }

                if (tieneCartaPorte10)
                {
                    XmlDocumentValidator xmlDocumentValidator = new XmlDocumentValidator(docCfdi, CadenaConexion, typeRoundForConversion);
                    ErrorEtapa = "";
                    CartaPorte10Valida = xmlDocumentValidator.Validate(ref ErrorEtapa);
                    if (!CartaPorte10Valida)
                        RetXML.ErrorDetalle = RetXML.ErrorDetalle + StringPool.GetString(15674) + System.Environment.NewLine + ErrorEtapa;
                }

                if (tieneCartaPorte20)
                {
                    XmlRuleValidator xmlRuleValidator = new XmlRuleValidator(docCfdi, CadenaConexion, typeRoundForConversion);
                    ErrorEtapa = "";
                    CartaPorte20Valida = xmlRuleValidator.Validate(ref ErrorEtapa);
                    if (!CartaPorte20Valida)
                        RetXML.ErrorDetalle = RetXML.ErrorDetalle + StringPool.GetString(15674) + System.Environment.NewLine + ErrorEtapa;
                }

                RetXML.IsXMLCreated = NominaValida && ComercioExteriorValido && PagosValidos && CartaPorte10Valida && CartaPorte20Valida;

                if (!RetXML.IsXMLCreated)
                    RetXML.errorGeneracionXML(ReturnXML.tipoErrorGeneracionXML.ErrorValidacionReglasSAT, RetXML.ErrorDetalle);

                return RetXML;
            }
            catch (Exception ex)
            {
                RetXML.ErrorDetalle = ex.Message + System.Environment.NewLine + ex.StackTrace;
                if (ex.InnerException != null)
                {
                    RetXML.ErrorDetalle = RetXML.ErrorDetalle + System.Environment.NewLine + ex.InnerException.Message + System.Environment.NewLine + ex.InnerException.Source;
                    if (ex.InnerException.StackTrace != null)
                        RetXML.ErrorDetalle = RetXML.ErrorDetalle + System.Environment.NewLine + ex.InnerException.StackTrace;
                }

                RetXML.errorGeneracionXML(ReturnXML.tipoErrorGeneracionXML.Excepcion, RetXML.ErrorDetalle);


                return RetXML;
            }
        }

        public MiteRia.Returns.ReturnXML ValidateXmlDocument(System.Xml.XmlDocument xmlDocument, string rutaCertificado, string rutaLlave, string passwordLlave, bool asignaFechaActual, bool validaXsd, ref Comprobante comprobante)
        {
            return XmlSignatureHelper.SignInvoice(xmlDocument, rutaCertificado, rutaLlave, passwordLlave, asignaFechaActual, validaXsd, ref comprobante);
        }
    }
}
