using App.Validation;
using MiteRia.Complementos.cartaporte20;
using System;
using System.Text;

namespace MiteRia.Complementos
{
    /// <summary>
    /// CLASE AUXILIAR
    /// Sirve para simplificar la adición de complementos al objeto representativo del CFDi
    /// </summary>
    public sealed partial class Complemento
    {
        #region CARTAPORTE20
        /// <summary>
        /// Establece el origen o destino de un complemento CARTAPORTE v2.0.
        /// </summary>
        /// <param name="indexUbicacion">Indice del origen/destino.</param>
        /// <param name="domic">Información del domicilio afiliado.</param>
        public void CP20_SET_CartaPorte_Ubicacion_Domicilio(int indexUbicacion, CartaPorte10_Domicilio domic) {
            // The complement must be created before any Ubicacion can be edited. The message is
            // formatted with an empty argument.
            if (this.CartaPorte20Document == null)
                throw new Exception(String.Format(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_COMPLEMENTO, ""));
            // The conditions short-circuit in order. The null check comes before Length, and the
            // range check comes before indexing. An empty slot also counts as missing, which
            // guards against a NullReferenceException on the assignment below.
            if (this.CartaPorte20Document.Ubicaciones == null || indexUbicacion < 0 || indexUbicacion > (this.CartaPorte20Document.Ubicaciones.Length - 1) || this.CartaPorte20Document.Ubicaciones[indexUbicacion] == null)
                throw new Exception(String.Format(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_UBICACION, indexUbicacion));
            CartaPorteUbicacion ubic = this.CartaPorte20Document.Ubicaciones[indexUbicacion];
            // This replaces any previous Domicilio at this position. Empty fields become null
            // instead of empty attributes.
            ubic.Domicilio = new CartaPorteUbicacionDomicilio {
                Calle = NullIfEmpty(domic.Calle),
                NumeroExterior = NullIfEmpty(domic.NumeroExterior),
                NumeroInterior = NullIfEmpty(domic.NumeroInterior),
                Colonia = NullIfEmpty(domic.Colonia),
                Localidad = NullIfEmpty(domic.Localidad),
                Referencia = NullIfEmpty(domic.Referencia),
                Municipio = NullIfEmpty(domic.Municipio),
                Estado = NullIfEmpty(domic.Estado),
                Pais = NullIfEmpty(domic.Pais),
                CodigoPostal = NullIfEmpty(domic.CodigoPostal),
            };
        }

        /// <summary>
        /// Establece las mercancías que viajan, así como el peso de las mercancías de una CARTAPORTE v2.0.
        /// </summary>
        /// <param name="PesoBrutoTotal">Peso bruto total de las mercancías que se trasladan en el autotransporte. Representa la suma de los pesos brutos de las mercancías + el peso bruto del embalaje. Se debe registrar con tres decimales.</param>
        /// <param name="UnidadPeso">La Clave de la unidad de medida estandarizada aplicable para la cantidad expresada. El sistema de unidades de medida podrá ser el que se tenga registrado en el aplicativo del contribuyente, por lo que se recomienda usar el catálogo de c_ClaveUnidad publicado en el portal del SAT.</param>
        /// <param name="PesoNetoTotal">Peso total neto de las mercancías registradas en el complemento (sin incluir los pesos del embalaje). Se debe registrar con tres decimales.</param>
        /// <param name="NumTotalMercancias">Total de Mercancía(s) transportada(s).</param>
        /// <param name="CargoPorTasacion">Se debe registrar el cargo por tasación de una mercancía, cuando hayan dos cargos por tasación debe sumarse el total. Se puede registrar con dos decimales.</param>
        public void CP20_SET_CartaPorte_Mercancias(decimal PesoBrutoTotal, string UnidadPeso, decimal? PesoNetoTotal, int NumTotalMercancias, decimal? CargoPorTasacion) {
            if (this.CartaPorte20Document == null)
                throw new Exception(String.Format(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_COMPLEMENTO, ""));
            CartaPorte cp = this.CartaPorte20Document;
            // This replaces the whole Mercancias node, which drops any Mercancia items,
            // Autotransporte and Seguros added earlier. Call it before those methods, never after
            // them.
            cp.Mercancias = new CartaPorteMercancias {
                PesoBrutoTotal = PesoBrutoTotal,
                UnidadPeso = NullIfEmpty(UnidadPeso),
                PesoNetoTotal = PesoNetoTotal.HasValue ? PesoNetoTotal.Value : 0,
                PesoNetoTotalSpecified = PesoNetoTotal.HasValue,
                NumTotalMercancias = NumTotalMercancias,
                CargoPorTasacion = CargoPorTasacion.HasValue ? CargoPorTasacion.Value : 0,
                CargoPorTasacionSpecified = CargoPorTasacion.HasValue,
            };
        }

        /// <summary>
        /// Agrega una mercancía que será transportada por el vehículo en una CARTAPORTE v2.0.
        /// </summary>
        /// <param name="BienesTransp">Este campo sólo se permite hasta 10 instancias del campo <see cref="CartaPorteMercanciasMercancia"/> para registrar la misma cantidad de bienes/productos. Deberá corresponder a la clave de la nomenclatura de la STCC, siempre y cuando sea un bien/producto aplicable a la nomenclatura, de otra manera se deberá registrar la clave {BIENES/PRODUCTOS}S que corresponda. Este atributo se valida contra el catálogo publicado por el SAT en la versión correspondiente.</param>
        /// <param name="ClaveSTCC">Debe existir la clave del caso en el catálogo de materiales y productos peligrosos (o la clave de material/producto peligroso ONU equivalente). Atributo requerido cuando la mercancía sea material o producto peligroso. Incluir la clave del caso correspondiente registrado en el catálogo. Se puede expresar en formato {#}{#}{#}{#}{#}{.}{#}{#}.</param>
        /// <param name="Descripcion">Descripción de la mercancía (como lo indique la guía del producto si aplica la información del campo). Atributo opcional.</param>
        /// <param name="Cantidad">Registrar la cantidad con dos decimales.</param>
        /// <param name="ClaveUnidad">Catálogo c_ClaveUnidad.</param>
        /// <param name="Unidad">Tipos de unidad a la que corresponda la clave de unidad de medida registrada, de manera manual, por lo que se recomienda que se consulte el catálogo de c_ClaveUnidad publicado en el portal del SAT.</param>
        /// <param name="Dimensiones">Dimensiones de la mercancía, 2 decimales. Atributo opcional.</param>
        /// <param name="MaterialPeligroso">Obligatorio sí la mercancía fuera catalogada como material peligroso, Catálogos c_MaterialPeligroso.</param>
        /// <param name="CveMaterialPeligroso">Obligatorio sí el campo MaterialPeligroso fuera igual a Sí, texto expresado con secuencias de caractéres que empiezan por un número primero. Catálogos c_MaterialPeligroso.</param>
        /// <param name="Embalaje">Atributo requerido para describir el tipo de embalaje. Incluir la clave correspondiente del catalogo c_TipoEmbalaje publicado en el portal del SAT. El dato indicado debe reflejar el utilizado por la mercancía. Atributo requerido cuando el atributo material peligroso es True.</param>
        /// <param name="DescripEmbalaje">Este atributo será requerido cuando el atributo "Embalaje" contenga el valor "99", de otra manera no se deberá registrar.</param>
        /// <param name="PesoEnKg">Conversion del peso en KG del campo mercancía, con 3 decimales.</param>
        /// <param name="ValorMercancia">Dos decimales.</param>
        /// <param name="Moneda">Atributo opcional para precisar la clave del tipo de moneda utilizada para expresar el valor de las mercancías. Catálogo c_Moneda publicado en el portal del SAT.</param>
        /// <param name="FraccionArancelaria">Registrar la fracción arancelaria al menos a 10 dígitos, Atributo requerido cuando en la Carta Porte se registre como Tipo de Figura la clave 01, En caso de que la información esté contenida en el texto literal registrar sólo los dígitos. las fracciones arancelarias deberán estar registradas en números, en caso contrario el CFDI será rechazado por el SAT, valor mayor a 666666.</param>
        /// <param name="UUIDComercioExt">Registrar el UUID de la factura de exportación relacionada a la mercancía. Atributo opcional.</param>
        /// <returns>Índice de la mercancía agregada</returns>
        public int CP20_ADD_CartaPorte_Mercancias_Mercancia(String BienesTransp, string ClaveSTCC, String Descripcion, decimal Cantidad, string ClaveUnidad, string Unidad, string Dimensiones, string MaterialPeligroso, string CveMaterialPeligroso, string Embalaje, string DescripEmbalaje, decimal PesoEnKg, decimal? ValorMercancia, string Moneda, string FraccionArancelaria, string UUIDComercioExt) {
            // The item is built before any document check. If the complement or Mercancias node is
            // missing, the overload below throws and the built object is discarded.
            CartaPorteMercanciasMercancia m = new CartaPorteMercanciasMercancia {
                BienesTransp = NullIfEmpty(BienesTransp),
                ClaveSTCC = NullIfEmpty(ClaveSTCC),
                Descripcion = NullIfEmpty(Descripcion),
                Cantidad = Cantidad,
                ClaveUnidad = NullIfEmpty(ClaveUnidad),
                Unidad = NullIfEmpty(Unidad),
                Dimensiones = NullIfEmpty(Dimensiones),
                MaterialPeligroso = NullIfEmpty(MaterialPeligroso),
                MaterialPeligrosoSpecified = !String.IsNullOrEmpty(MaterialPeligroso),
                CveMaterialPeligroso = NullIfEmpty(CveMaterialPeligroso),
                CveMaterialPeligrosoSpecified = !String.IsNullOrEmpty(CveMaterialPeligroso),
                Embalaje = NullIfEmpty(Embalaje),
                EmbalajeSpecified = !String.IsNullOrEmpty(Embalaje),
                DescripEmbalaje = NullIfEmpty(DescripEmbalaje),
                PesoEnKg = PesoEnKg,
                ValorMercancia = ValorMercancia.HasValue ? ValorMercancia.Value : 0,
                ValorMercanciaSpecified = ValorMercancia.HasValue,
                Moneda = NullIfEmpty(Moneda),
                MonedaSpecified = !String.IsNullOrEmpty(Moneda),
                FraccionArancelaria = NullIfEmpty(FraccionArancelaria),
                FraccionArancelariaSpecified = !String.IsNullOrEmpty(FraccionArancelaria),
                UUIDComercioExt = NullIfEmpty(UUIDComercioExt),
            };
            // The overload returns the position in the Mercancia array, which callers can use as
            // the item's index.
            return CP20_ADD_CartaPorte_Mercancias_Mercancia(m);
        }

        /// <summary>
        /// Agrega una mercancía que será transportada por el vehículo en una CARTAPORTE v2.0.
        /// </summary>
        /// <param name="mercancia">Información de la mercancía que se anexa</param>
        /// <returns>Índice de la mercancía agregada</returns>
        public int CP20_ADD_CartaPorte_Mercancias_Mercancia(CartaPorteMercanciasMercancia mercancia) {
            if (this.CartaPorte20Document == null)
                throw new Exception(String.Format(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_COMPLEMENTO, ""));
            // Mercancias must be set first. This method only appends to an existing Mercancias
            // node and never creates one.
            if (this.CartaPorte20Document.Mercancias == null)
                throw new Exception(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_MERCANCIAS);
            CartaPorteMercanciasMercancia[] mers = this.CartaPorte20Document.Mercancias.Mercancia;
            // A missing Mercancia array counts as empty.
            int newLength = (mers != null ? mers.Length : 0) + 1;
            // Array.Resize allocates a new array and copies into it, so the document still points
            // at the old array until the write-back below. A null array is treated as length 0, so
            // the first item lands at index 0.
            Array.Resize(ref mers, newLength);
            mers[newLength - 1] = mercancia;
            // This write-back is required. Without it, the new item exists only in the local copy
            // and is lost from the document.
            this.CartaPorte20Document.Mercancias.Mercancia = mers;
            // Items are only ever appended, so the index stays valid for later lookups. For
            // example, with 2 items already present, newLength is 3 and the method returns 2.
            return newLength - 1;
        }

        /// <summary>
        /// Establece un número de pedimiento afiliado a la última mercancía registrada en una CARTAPORTE v2.0.
        /// </summary>
        /// <param name="pedim">Número del pedimiento</param>
        public void CP20_ADD_CartaPorte_Mercancias_Mercancia_Pedimento_UltimaMercancia(String pedim) {
            if (this.CartaPorte20Document == null)
                throw new Exception(String.Format(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_COMPLEMENTO, ""));
            if (this.CartaPorte20Document.Mercancias == null)
                throw new Exception(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_MERCANCIAS);
            // Every "UltimaMercancia" method works on whatever item is currently last in the
            // array. Its Pedimentos, guides, quantities and detail must be added before the next
            // Mercancia is appended, or they attach to the wrong item.
            if (this.CartaPorte20Document.Mercancias.Mercancia == null || this.CartaPorte20Document.Mercancias.Mercancia.Length == 0 || this.CartaPorte20Document.Mercancias.Mercancia[this.CartaPorte20Document.Mercancias.Mercancia.Length - 1] == null)
                throw new Exception(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_MERCANCIA);
            CartaPorteMercanciasMercanciaPedimentos[] pedims = this.CartaPorte20Document.Mercancias.Mercancia[this.CartaPorte20Document.Mercancias.Mercancia.Length - 1].Pedimentos;
            // A missing Pedimentos array counts as empty, so the first number goes at index 0.
            int newLength = (pedims != null ? pedims.Length : 0) + 1;
            Array.Resize(ref pedims, newLength);
            // An empty number is stored as null, not as an empty attribute.
            pedims[newLength - 1] = new CartaPorteMercanciasMercanciaPedimentos { Pedimento = NullIfEmpty(pedim) };
            // The resized Pedimentos array is written back into the last item; otherwise the new
            // entry is lost.
            this.CartaPorte20Document.Mercancias.Mercancia[this.CartaPorte20Document.Mercancias.Mercancia.Length - 1].Pedimentos = pedims;
        }

        /// <summary>
        /// Establece los datos de identificación de la guía registrados en una CARTAPORTE v2.0 para la última mercancía.
        /// </summary>
        /// <param name="pNumeroGuiaIdentificacion">Registrar la identificación de la guía (número) para rastrear el producto transportado en el autotransporte, estas guías serán generadas por la paquetería correspondiente. Este campo, debe registrarse sólo los dígitos sin puntos, comas o algún otro carácter y deberá ser igual o mayor a 20 dígitos.</param>
        /// <param name="pDescripGuiaIdentificacion">Descripción de la guía</param>
        /// <param name="pPesoGuiaIdentificacion">Se debe registrar el peso de la guía, registrar con tres decimales.</param>
        public void CP20_ADD_CartaPorte_Mercancias_Mercancia_GuiasIdentificacion_UltimaMercancia(String pNumeroGuiaIdentificacion, String pDescripGuiaIdentificacion, decimal pPesoGuiaIdentificacion) {
            // The guide is built before any checks. The overload below throws if there is no last
            // Mercancia.
            CartaPorteMercanciasMercanciaGuiasIdentificacion infoGuia = new CartaPorteMercanciasMercanciaGuiasIdentificacion {
                NumeroGuiaIdentificacion = NullIfEmpty(pNumeroGuiaIdentificacion),
                DescripGuiaIdentificacion = NullIfEmpty(pDescripGuiaIdentificacion),
                PesoGuiaIdentificacion = pPesoGuiaIdentificacion,
            };
            CP20_ADD_CartaPorte_Mercancias_Mercancia_GuiasIdentificacion_UltimaMercancia(infoGuia);
        }

        /// <summary>
        /// Establece los datos de identificación de la guía registrados en una CARTAPORTE v2.0 para la última mercancía.
        /// </summary>
        /// <param name="infoGuia">Datos de la guía</param>
        public void CP20_ADD_CartaPorte_Mercancias_Mercancia_GuiasIdentificacion_UltimaMercancia(CartaPorteMercanciasMercanciaGuiasIdentificacion infoGuia) {
            if (this.CartaPorte20Document == null)
                throw new Exception(String.Format(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_COMPLEMENTO, ""));
            if (this.CartaPorte20Document.Mercancias == null)
                throw new Exception(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_MERCANCIAS);
            if (this.CartaPorte20Document.Mercancias.Mercancia == null || this.CartaPorte20Document.Mercancias.Mercancia.Length == 0 || this.CartaPorte20Document.Mercancias.Mercancia[this.CartaPorte20Document.Mercancias.Mercancia.Length - 1] == null)
                throw new Exception(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_MERCANCIA);
            CartaPorteMercanciasMercanciaGuiasIdentificacion[] guis = this.CartaPorte20Document.Mercancias.Mercancia[this.CartaPorte20Document.Mercancias.Mercancia.Length - 1].GuiasIdentificacion;
            // Guides accumulate. Each call appends to the last item's list and never replaces it.
            int newLength = (guis != null ? guis.Length : 0) + 1;
            Array.Resize(ref guis, newLength);
            guis[newLength - 1] = infoGuia;
            // The resized guide array is written back, for the same reason as the Pedimentos
            // array.
            this.CartaPorte20Document.Mercancias.Mercancia[this.CartaPorte20Document.Mercancias.Mercancia.Length - 1].GuiasIdentificacion = guis;
        }

        /// <summary>
        /// Agrega la cantidad que se transporta de la última mercancía registrada en una CARTAPORTE v2.0.
        /// </summary>
        /// <param name="pCantidad">Cantidad de la mercancía que se transporta.</param>
        /// <param name="pIDOrigen">Identificador del origen.</param>
        /// <param name="pIDDestino">Identificador del destino.</param>
        /// <param name="pCvesTransporte">Clave del transporte. Atributo opcional.</param>
        public void CP20_ADD_CartaPorte_Mercancias_Mercancia_CantidadTransporta_UltimaMercancia(decimal pCantidad, String pIDOrigen, String pIDDestino, String pCvesTransporte) {
            // CvesTransporteSpecified is true only when a non-empty key is given.
            CartaPorteMercanciasMercanciaCantidadTransporta cantTransp = new CartaPorteMercanciasMercanciaCantidadTransporta {
                Cantidad = pCantidad,
                IDOrigen = NullIfEmpty(pIDOrigen),
                IDDestino = NullIfEmpty(pIDDestino),
                CvesTransporte = NullIfEmpty(pCvesTransporte),
                CvesTransporteSpecified = !String.IsNullOrEmpty(pCvesTransporte),
            };
            // This runs the same checks on the last item as the other "UltimaMercancia" methods.
            CP20_ADD_CartaPorte_Mercancias_Mercancia_CantidadTransporta_UltimaMercancia(cantTransp);
        }

        /// <summary>
        /// Agrega la cantidad que se transporta de la última mercancía registrada en una CARTAPORTE v2.0.
        /// </summary>
        /// <param name="cantTransp">Datos de la cantidad transportada</param>
        public void CP20_ADD_CartaPorte_Mercancias_Mercancia_CantidadTransporta_UltimaMercancia(CartaPorteMercanciasMercanciaCantidadTransporta cantTransp) {
            if (this.CartaPorte20Document == null)
                throw new Exception(String.Format(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_COMPLEMENTO, ""));
            if (this.CartaPorte20Document.Mercancias == null)
                throw new Exception(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_MERCANCIAS);
            if (this.CartaPorte20Document.Mercancias.Mercancia == null || this.CartaPorte20Document.Mercancias.Mercancia.Length == 0 || this.CartaPorte20Document.Mercancias.Mercancia[this.CartaPorte20Document.Mercancias.Mercancia.Length - 1] == null)
                throw new Exception(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_MERCANCIA);
            CartaPorteMercanciasMercanciaCantidadTransporta[] cants = this.CartaPorte20Document.Mercancias.Mercancia[this.CartaPorte20Document.Mercancias.Mercancia.Length - 1].CantidadTransporta;
            // Quantities accumulate per item. Several origin/destination pairs can be recorded for
            // the same Mercancia.
            int newLength = (cants != null ? cants.Length : 0) + 1;
            Array.Resize(ref cants, newLength);
            cants[newLength - 1] = cantTransp;
            // The resized array must be written back to the last item, or the new quantity is
            // lost.
            this.CartaPorte20Document.Mercancias.Mercancia[this.CartaPorte20Document.Mercancias.Mercancia.Length - 1].CantidadTransporta = cants;
        }

        /// <summary>
        /// Establece el detalle de la última mercancía registrada en una CARTAPORTE v2.0.
        /// </summary>
        /// <param name="pUnidadPesoMerc">Clave de la unidad de peso de la mercancía.</param>
        /// <param name="pPesoBruto">Peso bruto.</param>
        /// <param name="pPesoNeto">Peso neto.</param>
        /// <param name="pPesoTara">Peso tara.</param>
        /// <param name="pNumPiezas">Número de piezas. Atributo opcional.</param>
        public void CP20_SET_CartaPorte_Mercancias_Mercancia_DetalleMercancia_UltimaMercancia(String pUnidadPesoMerc, decimal pPesoBruto, decimal pPesoNeto, decimal pPesoTara, int? pNumPiezas) {
            // These are the same three guards as the other methods, but the messages come from
            // StringPool instead of settings.
            if (this.CartaPorte20Document == null)
                throw new Exception(String.Format(StringPool.GetString(42941), ""));
            if (this.CartaPorte20Document.Mercancias == null)
                throw new Exception(String.Format(StringPool.GetString(43155), ""));
            if (this.CartaPorte20Document.Mercancias.Mercancia == null || this.CartaPorte20Document.Mercancias.Mercancia.Length == 0 || this.CartaPorte20Document.Mercancias.Mercancia[this.CartaPorte20Document.Mercancias.Mercancia.Length - 1] == null)
                throw new Exception(StringPool.GetString(43397));
            CartaPorteMercanciasMercancia mer = this.CartaPorte20Document.Mercancias.Mercancia[this.CartaPorte20Document.Mercancias.Mercancia.Length - 1];
            // This replaces any earlier detail on the last item instead of merging with it.
            mer.DetalleMercancia = new CartaPorteMercanciasMercanciaDetalleMercancia {
                UnidadPesoMerc = NullIfEmpty(pUnidadPesoMerc),
                PesoBruto = pPesoBruto,
                PesoNeto = pPesoNeto,
                PesoTara = pPesoTara,
                NumPiezas = pNumPiezas.HasValue ? pNumPiezas.Value : 0,
                NumPiezasSpecified = pNumPiezas.HasValue,
            };
        }

        /// <summary>
        /// Establece los datos del autotransporte y la identificación del vehículo en una CARTAPORTE v2.0.
        /// </summary>
        /// <param name="PermSCT">Clave del tipo de permiso SCT.</param>
        /// <param name="NumPermisoSCT">Número del permiso SCT.</param>
        /// <param name="ConfigVehicular">Clave de la configuración vehicular.</param>
        /// <param name="PlacaVM">Placa del vehículo.</param>
        /// <param name="AnioModeloVM">Año del modelo del vehículo.</param>
        public void CP20_SET_CartaPorte_Mercancias_Autotransporte(string PermSCT, string NumPermisoSCT, string ConfigVehicular, string PlacaVM, int AnioModeloVM) {
            if (this.CartaPorte20Document == null)
                throw new Exception(String.Format(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_COMPLEMENTO, ""));
            if (this.CartaPorte20Document.Mercancias == null)
                throw new Exception(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_MERCANCIAS);
            // A new Autotransporte object replaces the old one, so any Seguros set earlier are
            // discarded. Call this before the Seguros method.
            this.CartaPorte20Document.Mercancias.Autotransporte = new CartaPorteMercanciasAutotransporte {
                PermSCT = NullIfEmpty(PermSCT),
                NumPermisoSCT = NullIfEmpty(NumPermisoSCT),
            };
            // The vehicle identification is attached after the object is created. Both values
            // always come from the same call, so they never mix with an earlier vehicle.
            this.CartaPorte20Document.Mercancias.Autotransporte.IdentificacionVehicular = new CartaPorteMercanciasAutotransporteIdentificacionVehicular {
                ConfigVehicular = NullIfEmpty(ConfigVehicular),
                PlacaVM = NullIfEmpty(PlacaVM),
                AnioModeloVM = AnioModeloVM,
            };
        }

        /// <summary>
        /// Establece los seguros del autotransporte en una CARTAPORTE v2.0.
        /// </summary>
        /// <param name="AseguraRespCivil">Aseguradora de responsabilidad civil.</param>
        /// <param name="PolizaRespCivil">Póliza de responsabilidad civil.</param>
        /// <param name="AseguraMedAmbiente">Aseguradora de daños al medio ambiente.</param>
        /// <param name="PolizaMedAmbiente">Póliza de daños al medio ambiente.</param>
        /// <param name="AseguraCarga">Aseguradora de la carga.</param>
        /// <param name="PolizaCarga">Póliza de la carga.</param>
        /// <param name="PrimaSeguro">Prima del seguro. Atributo opcional.</param>
        public void CP20_SET_CartaPorte_Mercancias_Autotransporte_Seguros(string AseguraRespCivil, string PolizaRespCivil, string AseguraMedAmbiente, string PolizaMedAmbiente, string AseguraCarga, string PolizaCarga, decimal? PrimaSeguro) {
            if (this.CartaPorte20Document == null)
                throw new Exception(String.Format(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_COMPLEMENTO, ""));
            if (this.CartaPorte20Document.Mercancias == null)
                throw new Exception(MiteRia.Properties.Settings.Default.CARTAPORTE_ERROR_NO_EXISTE_MERCANCIAS);
            // Seguros can only hang off an existing Autotransporte, so the Autotransporte method
            // must run first.
            if (this.CartaPorte20Document.Mercancias.Autotransporte == null)
                throw new Exception(StringPool.GetString(43535));
            CartaPorteMercanciasAutotransporte auto = this.CartaPorte20Document.Mercancias.Autotransporte;
            auto.Seguros = new CartaPorteMercanciasAutotransporteSeguros {
                AseguraRespCivil = NullIfEmpty(AseguraRespCivil),
                PolizaRespCivil = NullIfEmpty(PolizaRespCivil),
                AseguraMedAmbiente = NullIfEmpty(AseguraMedAmbiente),
                PolizaMedAmbiente = NullIfEmpty(PolizaMedAmbiente),
                AseguraCarga = NullIfEmpty(AseguraCarga),
                PolizaCarga = NullIfEmpty(PolizaCarga),
                PrimaSeguro = PrimaSeguro.HasValue ? PrimaSeguro.Value : 0,
                PrimaSeguroSpecified = PrimaSeguro.HasValue,
            };
        }

        /// <summary>
        /// Regresa null cuando el valor viene vacío, para que el atributo opcional no se serialice.
        /// </summary>
        private static string NullIfEmpty(string value)
        {
            // Both null and "" become null. Whitespace such as " " is kept as is.
            return string.IsNullOrEmpty(value) ? null : value;
        }
        #endregion
    }
}
