namespace MiteRia.Complementos.cartaporte20 {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.sat.gob.mx/CartaPorte20", IsNullable=false)]
    public partial class CartaPorte {
        
        private CartaPorteUbicacion[] ubicacionesField;
        
        private CartaPorteMercancias mercanciasField;
        
        private CartaPorteTiposFigura[] figuraTransporteField;
        
        private string versionField;
        
        private string transpInternacField;
        
        private string entradaSalidaMercField;
        
        private bool entradaSalidaMercFieldSpecified;
        
        private string paisOrigenDestinoField;
        
        private bool paisOrigenDestinoFieldSpecified;
        
        private string viaEntradaSalidaField;
        
        private bool viaEntradaSalidaFieldSpecified;
        
        private decimal totalDistRecField;
        
        private bool totalDistRecFieldSpecified;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Ubicacion", IsNullable=false)]
        public CartaPorteUbicacion[] Ubicaciones {
            get {
                return this.ubicacionesField;
            }
            set {
                this.ubicacionesField = value;
            }
        }
        
        public CartaPorteMercancias Mercancias {
            get {
                return this.mercanciasField;
            }
            set {
                this.mercanciasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("TiposFigura", IsNullable=false)]
        public CartaPorteTiposFigura[] FiguraTransporte {
            get {
                return this.figuraTransporteField;
            }
            set {
                this.figuraTransporteField = value;
            }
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
        public string TranspInternac {
            get {
                return this.transpInternacField;
            }
            set {
                this.transpInternacField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EntradaSalidaMerc {
            get {
                return this.entradaSalidaMercField;
            }
            set {
                this.entradaSalidaMercField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntradaSalidaMercSpecified {
            get {
                return this.entradaSalidaMercFieldSpecified;
            }
            set {
                this.entradaSalidaMercFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PaisOrigenDestino {
            get {
                return this.paisOrigenDestinoField;
            }
            set {
                this.paisOrigenDestinoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaisOrigenDestinoSpecified {
            get {
                return this.paisOrigenDestinoFieldSpecified;
            }
            set {
                this.paisOrigenDestinoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ViaEntradaSalida {
            get {
                return this.viaEntradaSalidaField;
            }
            set {
                this.viaEntradaSalidaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ViaEntradaSalidaSpecified {
            get {
                return this.viaEntradaSalidaFieldSpecified;
            }
            set {
                this.viaEntradaSalidaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal TotalDistRec {
            get {
                return this.totalDistRecField;
            }
            set {
                this.totalDistRecField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalDistRecSpecified {
            get {
                return this.totalDistRecFieldSpecified;
            }
            set {
                this.totalDistRecFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteUbicacion {
        
        private CartaPorteUbicacionDomicilio domicilioField;
        
        private string tipoUbicacionField;
        
        private string iDUbicacionField;
        
        private string rFCRemitenteDestinatarioField;
        
        private string nombreRemitenteDestinatarioField;
        
        private string numRegIdTribField;
        
        private string residenciaFiscalField;
        
        private bool residenciaFiscalFieldSpecified;
        
        private string numEstacionField;
        
        private bool numEstacionFieldSpecified;
        
        private string nombreEstacionField;
        
        private string navegacionTraficoField;
        
        private bool navegacionTraficoFieldSpecified;
        
        private System.DateTime fechaHoraSalidaLlegadaField;
        
        private string tipoEstacionField;
        
        private bool tipoEstacionFieldSpecified;
        
        private decimal distanciaRecorridaField;
        
        private bool distanciaRecorridaFieldSpecified;
        
        public CartaPorteUbicacionDomicilio Domicilio {
            get {
                return this.domicilioField;
            }
            set {
                this.domicilioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TipoUbicacion {
            get {
                return this.tipoUbicacionField;
            }
            set {
                this.tipoUbicacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IDUbicacion {
            get {
                return this.iDUbicacionField;
            }
            set {
                this.iDUbicacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RFCRemitenteDestinatario {
            get {
                return this.rFCRemitenteDestinatarioField;
            }
            set {
                this.rFCRemitenteDestinatarioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NombreRemitenteDestinatario {
            get {
                return this.nombreRemitenteDestinatarioField;
            }
            set {
                this.nombreRemitenteDestinatarioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumRegIdTrib {
            get {
                return this.numRegIdTribField;
            }
            set {
                this.numRegIdTribField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ResidenciaFiscal {
            get {
                return this.residenciaFiscalField;
            }
            set {
                this.residenciaFiscalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResidenciaFiscalSpecified {
            get {
                return this.residenciaFiscalFieldSpecified;
            }
            set {
                this.residenciaFiscalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumEstacion {
            get {
                return this.numEstacionField;
            }
            set {
                this.numEstacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumEstacionSpecified {
            get {
                return this.numEstacionFieldSpecified;
            }
            set {
                this.numEstacionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NombreEstacion {
            get {
                return this.nombreEstacionField;
            }
            set {
                this.nombreEstacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NavegacionTrafico {
            get {
                return this.navegacionTraficoField;
            }
            set {
                this.navegacionTraficoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NavegacionTraficoSpecified {
            get {
                return this.navegacionTraficoFieldSpecified;
            }
            set {
                this.navegacionTraficoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime FechaHoraSalidaLlegada {
            get {
                return this.fechaHoraSalidaLlegadaField;
            }
            set {
                this.fechaHoraSalidaLlegadaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TipoEstacion {
            get {
                return this.tipoEstacionField;
            }
            set {
                this.tipoEstacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoEstacionSpecified {
            get {
                return this.tipoEstacionFieldSpecified;
            }
            set {
                this.tipoEstacionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal DistanciaRecorrida {
            get {
                return this.distanciaRecorridaField;
            }
            set {
                this.distanciaRecorridaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DistanciaRecorridaSpecified {
            get {
                return this.distanciaRecorridaFieldSpecified;
            }
            set {
                this.distanciaRecorridaFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteUbicacionDomicilio {
        
        private string calleField;
        
        private string numeroExteriorField;
        
        private string numeroInteriorField;
        
        private string coloniaField;
        
        private string localidadField;
        
        private string referenciaField;
        
        private string municipioField;
        
        private string estadoField;
        
        private string paisField;
        
        private string codigoPostalField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Calle {
            get {
                return this.calleField;
            }
            set {
                this.calleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumeroExterior {
            get {
                return this.numeroExteriorField;
            }
            set {
                this.numeroExteriorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumeroInterior {
            get {
                return this.numeroInteriorField;
            }
            set {
                this.numeroInteriorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Colonia {
            get {
                return this.coloniaField;
            }
            set {
                this.coloniaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Localidad {
            get {
                return this.localidadField;
            }
            set {
                this.localidadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Referencia {
            get {
                return this.referenciaField;
            }
            set {
                this.referenciaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Municipio {
            get {
                return this.municipioField;
            }
            set {
                this.municipioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Estado {
            get {
                return this.estadoField;
            }
            set {
                this.estadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Pais {
            get {
                return this.paisField;
            }
            set {
                this.paisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CodigoPostal {
            get {
                return this.codigoPostalField;
            }
            set {
                this.codigoPostalField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercancias {
        
        private CartaPorteMercanciasMercancia[] mercanciaField;
        
        private CartaPorteMercanciasAutotransporte autotransporteField;
        
        private CartaPorteMercanciasTransporteMaritimo transporteMaritimoField;
        
        private CartaPorteMercanciasTransporteAereo transporteAereoField;
        
        private CartaPorteMercanciasTransporteFerroviario transporteFerroviarioField;
        
        private decimal pesoBrutoTotalField;
        
        private string unidadPesoField;
        
        private decimal pesoNetoTotalField;
        
        private bool pesoNetoTotalFieldSpecified;
        
        private int numTotalMercanciasField;
        
        private decimal cargoPorTasacionField;
        
        private bool cargoPorTasacionFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("Mercancia")]
        public CartaPorteMercanciasMercancia[] Mercancia {
            get {
                return this.mercanciaField;
            }
            set {
                this.mercanciaField = value;
            }
        }
        
        public CartaPorteMercanciasAutotransporte Autotransporte {
            get {
                return this.autotransporteField;
            }
            set {
                this.autotransporteField = value;
            }
        }
        
        public CartaPorteMercanciasTransporteMaritimo TransporteMaritimo {
            get {
                return this.transporteMaritimoField;
            }
            set {
                this.transporteMaritimoField = value;
            }
        }
        
        public CartaPorteMercanciasTransporteAereo TransporteAereo {
            get {
                return this.transporteAereoField;
            }
            set {
                this.transporteAereoField = value;
            }
        }
        
        public CartaPorteMercanciasTransporteFerroviario TransporteFerroviario {
            get {
                return this.transporteFerroviarioField;
            }
            set {
                this.transporteFerroviarioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PesoBrutoTotal {
            get {
                return this.pesoBrutoTotalField;
            }
            set {
                this.pesoBrutoTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UnidadPeso {
            get {
                return this.unidadPesoField;
            }
            set {
                this.unidadPesoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PesoNetoTotal {
            get {
                return this.pesoNetoTotalField;
            }
            set {
                this.pesoNetoTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PesoNetoTotalSpecified {
            get {
                return this.pesoNetoTotalFieldSpecified;
            }
            set {
                this.pesoNetoTotalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NumTotalMercancias {
            get {
                return this.numTotalMercanciasField;
            }
            set {
                this.numTotalMercanciasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CargoPorTasacion {
            get {
                return this.cargoPorTasacionField;
            }
            set {
                this.cargoPorTasacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CargoPorTasacionSpecified {
            get {
                return this.cargoPorTasacionFieldSpecified;
            }
            set {
                this.cargoPorTasacionFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasMercancia {
        
        private CartaPorteMercanciasMercanciaPedimentos[] pedimentosField;
        
        private CartaPorteMercanciasMercanciaGuiasIdentificacion[] guiasIdentificacionField;
        
        private CartaPorteMercanciasMercanciaCantidadTransporta[] cantidadTransportaField;
        
        private CartaPorteMercanciasMercanciaDetalleMercancia detalleMercanciaField;
        
        private string bienesTranspField;
        
        private string claveSTCCField;
        
        private string descripcionField;
        
        private decimal cantidadField;
        
        private string claveUnidadField;
        
        private string unidadField;
        
        private string dimensionesField;
        
        private string materialPeligrosoField;
        
        private bool materialPeligrosoFieldSpecified;
        
        private string cveMaterialPeligrosoField;
        
        private bool cveMaterialPeligrosoFieldSpecified;
        
        private string embalajeField;
        
        private bool embalajeFieldSpecified;
        
        private string descripEmbalajeField;
        
        private decimal pesoEnKgField;
        
        private decimal valorMercanciaField;
        
        private bool valorMercanciaFieldSpecified;
        
        private string monedaField;
        
        private bool monedaFieldSpecified;
        
        private string fraccionArancelariaField;
        
        private bool fraccionArancelariaFieldSpecified;
        
        private string uUIDComercioExtField;
        
        [System.Xml.Serialization.XmlElementAttribute("Pedimentos")]
        public CartaPorteMercanciasMercanciaPedimentos[] Pedimentos {
            get {
                return this.pedimentosField;
            }
            set {
                this.pedimentosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GuiasIdentificacion")]
        public CartaPorteMercanciasMercanciaGuiasIdentificacion[] GuiasIdentificacion {
            get {
                return this.guiasIdentificacionField;
            }
            set {
                this.guiasIdentificacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CantidadTransporta")]
        public CartaPorteMercanciasMercanciaCantidadTransporta[] CantidadTransporta {
            get {
                return this.cantidadTransportaField;
            }
            set {
                this.cantidadTransportaField = value;
            }
        }
        
        public CartaPorteMercanciasMercanciaDetalleMercancia DetalleMercancia {
            get {
                return this.detalleMercanciaField;
            }
            set {
                this.detalleMercanciaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BienesTransp {
            get {
                return this.bienesTranspField;
            }
            set {
                this.bienesTranspField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ClaveSTCC {
            get {
                return this.claveSTCCField;
            }
            set {
                this.claveSTCCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Cantidad {
            get {
                return this.cantidadField;
            }
            set {
                this.cantidadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ClaveUnidad {
            get {
                return this.claveUnidadField;
            }
            set {
                this.claveUnidadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Unidad {
            get {
                return this.unidadField;
            }
            set {
                this.unidadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dimensiones {
            get {
                return this.dimensionesField;
            }
            set {
                this.dimensionesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MaterialPeligroso {
            get {
                return this.materialPeligrosoField;
            }
            set {
                this.materialPeligrosoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaterialPeligrosoSpecified {
            get {
                return this.materialPeligrosoFieldSpecified;
            }
            set {
                this.materialPeligrosoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CveMaterialPeligroso {
            get {
                return this.cveMaterialPeligrosoField;
            }
            set {
                this.cveMaterialPeligrosoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CveMaterialPeligrosoSpecified {
            get {
                return this.cveMaterialPeligrosoFieldSpecified;
            }
            set {
                this.cveMaterialPeligrosoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Embalaje {
            get {
                return this.embalajeField;
            }
            set {
                this.embalajeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmbalajeSpecified {
            get {
                return this.embalajeFieldSpecified;
            }
            set {
                this.embalajeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DescripEmbalaje {
            get {
                return this.descripEmbalajeField;
            }
            set {
                this.descripEmbalajeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PesoEnKg {
            get {
                return this.pesoEnKgField;
            }
            set {
                this.pesoEnKgField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ValorMercancia {
            get {
                return this.valorMercanciaField;
            }
            set {
                this.valorMercanciaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValorMercanciaSpecified {
            get {
                return this.valorMercanciaFieldSpecified;
            }
            set {
                this.valorMercanciaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Moneda {
            get {
                return this.monedaField;
            }
            set {
                this.monedaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MonedaSpecified {
            get {
                return this.monedaFieldSpecified;
            }
            set {
                this.monedaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FraccionArancelaria {
            get {
                return this.fraccionArancelariaField;
            }
            set {
                this.fraccionArancelariaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FraccionArancelariaSpecified {
            get {
                return this.fraccionArancelariaFieldSpecified;
            }
            set {
                this.fraccionArancelariaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UUIDComercioExt {
            get {
                return this.uUIDComercioExtField;
            }
            set {
                this.uUIDComercioExtField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasMercanciaPedimentos {
        
        private string pedimentoField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Pedimento {
            get {
                return this.pedimentoField;
            }
            set {
                this.pedimentoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasMercanciaGuiasIdentificacion {
        
        private string numeroGuiaIdentificacionField;
        
        private string descripGuiaIdentificacionField;
        
        private decimal pesoGuiaIdentificacionField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumeroGuiaIdentificacion {
            get {
                return this.numeroGuiaIdentificacionField;
            }
            set {
                this.numeroGuiaIdentificacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DescripGuiaIdentificacion {
            get {
                return this.descripGuiaIdentificacionField;
            }
            set {
                this.descripGuiaIdentificacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PesoGuiaIdentificacion {
            get {
                return this.pesoGuiaIdentificacionField;
            }
            set {
                this.pesoGuiaIdentificacionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasMercanciaCantidadTransporta {
        
        private decimal cantidadField;
        
        private string iDOrigenField;
        
        private string iDDestinoField;
        
        private string cvesTransporteField;
        
        private bool cvesTransporteFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Cantidad {
            get {
                return this.cantidadField;
            }
            set {
                this.cantidadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IDOrigen {
            get {
                return this.iDOrigenField;
            }
            set {
                this.iDOrigenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IDDestino {
            get {
                return this.iDDestinoField;
            }
            set {
                this.iDDestinoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CvesTransporte {
            get {
                return this.cvesTransporteField;
            }
            set {
                this.cvesTransporteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CvesTransporteSpecified {
            get {
                return this.cvesTransporteFieldSpecified;
            }
            set {
                this.cvesTransporteFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasMercanciaDetalleMercancia {
        
        private string unidadPesoMercField;
        
        private decimal pesoBrutoField;
        
        private decimal pesoNetoField;
        
        private decimal pesoTaraField;
        
        private int numPiezasField;
        
        private bool numPiezasFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UnidadPesoMerc {
            get {
                return this.unidadPesoMercField;
            }
            set {
                this.unidadPesoMercField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PesoBruto {
            get {
                return this.pesoBrutoField;
            }
            set {
                this.pesoBrutoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PesoNeto {
            get {
                return this.pesoNetoField;
            }
            set {
                this.pesoNetoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PesoTara {
            get {
                return this.pesoTaraField;
            }
            set {
                this.pesoTaraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NumPiezas {
            get {
                return this.numPiezasField;
            }
            set {
                this.numPiezasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumPiezasSpecified {
            get {
                return this.numPiezasFieldSpecified;
            }
            set {
                this.numPiezasFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasAutotransporte {
        
        private CartaPorteMercanciasAutotransporteIdentificacionVehicular identificacionVehicularField;
        
        private CartaPorteMercanciasAutotransporteSeguros segurosField;
        
        private CartaPorteMercanciasAutotransporteRemolque[] remolquesField;
        
        private string permSCTField;
        
        private string numPermisoSCTField;
        
        public CartaPorteMercanciasAutotransporteIdentificacionVehicular IdentificacionVehicular {
            get {
                return this.identificacionVehicularField;
            }
            set {
                this.identificacionVehicularField = value;
            }
        }
        
        public CartaPorteMercanciasAutotransporteSeguros Seguros {
            get {
                return this.segurosField;
            }
            set {
                this.segurosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Remolque", IsNullable=false)]
        public CartaPorteMercanciasAutotransporteRemolque[] Remolques {
            get {
                return this.remolquesField;
            }
            set {
                this.remolquesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PermSCT {
            get {
                return this.permSCTField;
            }
            set {
                this.permSCTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumPermisoSCT {
            get {
                return this.numPermisoSCTField;
            }
            set {
                this.numPermisoSCTField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasAutotransporteIdentificacionVehicular {
        
        private string configVehicularField;
        
        private string placaVMField;
        
        private int anioModeloVMField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ConfigVehicular {
            get {
                return this.configVehicularField;
            }
            set {
                this.configVehicularField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PlacaVM {
            get {
                return this.placaVMField;
            }
            set {
                this.placaVMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int AnioModeloVM {
            get {
                return this.anioModeloVMField;
            }
            set {
                this.anioModeloVMField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasAutotransporteSeguros {
        
        private string aseguraRespCivilField;
        
        private string polizaRespCivilField;
        
        private string aseguraMedAmbienteField;
        
        private string polizaMedAmbienteField;
        
        private string aseguraCargaField;
        
        private string polizaCargaField;
        
        private decimal primaSeguroField;
        
        private bool primaSeguroFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AseguraRespCivil {
            get {
                return this.aseguraRespCivilField;
            }
            set {
                this.aseguraRespCivilField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PolizaRespCivil {
            get {
                return this.polizaRespCivilField;
            }
            set {
                this.polizaRespCivilField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AseguraMedAmbiente {
            get {
                return this.aseguraMedAmbienteField;
            }
            set {
                this.aseguraMedAmbienteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PolizaMedAmbiente {
            get {
                return this.polizaMedAmbienteField;
            }
            set {
                this.polizaMedAmbienteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AseguraCarga {
            get {
                return this.aseguraCargaField;
            }
            set {
                this.aseguraCargaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PolizaCarga {
            get {
                return this.polizaCargaField;
            }
            set {
                this.polizaCargaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PrimaSeguro {
            get {
                return this.primaSeguroField;
            }
            set {
                this.primaSeguroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrimaSeguroSpecified {
            get {
                return this.primaSeguroFieldSpecified;
            }
            set {
                this.primaSeguroFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasAutotransporteRemolque {
        
        private string subTipoRemField;
        
        private string placaField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SubTipoRem {
            get {
                return this.subTipoRemField;
            }
            set {
                this.subTipoRemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Placa {
            get {
                return this.placaField;
            }
            set {
                this.placaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasTransporteMaritimo {
        
        private CartaPorteMercanciasTransporteMaritimoContenedor[] contenedorField;
        
        private string permSCTField;
        
        private bool permSCTFieldSpecified;
        
        private string numPermisoSCTField;
        
        private string nombreAsegField;
        
        private string numPolizaSeguroField;
        
        private string tipoEmbarcacionField;
        
        private string matriculaField;
        
        private string numeroOMIField;
        
        private int anioEmbarcacionField;
        
        private bool anioEmbarcacionFieldSpecified;
        
        private string nombreEmbarcField;
        
        private string nacionalidadEmbarcField;
        
        private decimal unidadesDeArqBrutoField;
        
        private string tipoCargaField;
        
        private string numCertITCField;
        
        private decimal esloraField;
        
        private bool esloraFieldSpecified;
        
        private decimal mangaField;
        
        private bool mangaFieldSpecified;
        
        private decimal caladoField;
        
        private bool caladoFieldSpecified;
        
        private string lineaNavieraField;
        
        private string nombreAgenteNavieroField;
        
        private string numAutorizacionNavieroField;
        
        private string numViajeField;
        
        private string numConocEmbarcField;
        
        [System.Xml.Serialization.XmlElementAttribute("Contenedor")]
        public CartaPorteMercanciasTransporteMaritimoContenedor[] Contenedor {
            get {
                return this.contenedorField;
            }
            set {
                this.contenedorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PermSCT {
            get {
                return this.permSCTField;
            }
            set {
                this.permSCTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PermSCTSpecified {
            get {
                return this.permSCTFieldSpecified;
            }
            set {
                this.permSCTFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumPermisoSCT {
            get {
                return this.numPermisoSCTField;
            }
            set {
                this.numPermisoSCTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NombreAseg {
            get {
                return this.nombreAsegField;
            }
            set {
                this.nombreAsegField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumPolizaSeguro {
            get {
                return this.numPolizaSeguroField;
            }
            set {
                this.numPolizaSeguroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TipoEmbarcacion {
            get {
                return this.tipoEmbarcacionField;
            }
            set {
                this.tipoEmbarcacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Matricula {
            get {
                return this.matriculaField;
            }
            set {
                this.matriculaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumeroOMI {
            get {
                return this.numeroOMIField;
            }
            set {
                this.numeroOMIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int AnioEmbarcacion {
            get {
                return this.anioEmbarcacionField;
            }
            set {
                this.anioEmbarcacionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnioEmbarcacionSpecified {
            get {
                return this.anioEmbarcacionFieldSpecified;
            }
            set {
                this.anioEmbarcacionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NombreEmbarc {
            get {
                return this.nombreEmbarcField;
            }
            set {
                this.nombreEmbarcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NacionalidadEmbarc {
            get {
                return this.nacionalidadEmbarcField;
            }
            set {
                this.nacionalidadEmbarcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal UnidadesDeArqBruto {
            get {
                return this.unidadesDeArqBrutoField;
            }
            set {
                this.unidadesDeArqBrutoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TipoCarga {
            get {
                return this.tipoCargaField;
            }
            set {
                this.tipoCargaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumCertITC {
            get {
                return this.numCertITCField;
            }
            set {
                this.numCertITCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Eslora {
            get {
                return this.esloraField;
            }
            set {
                this.esloraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EsloraSpecified {
            get {
                return this.esloraFieldSpecified;
            }
            set {
                this.esloraFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Manga {
            get {
                return this.mangaField;
            }
            set {
                this.mangaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MangaSpecified {
            get {
                return this.mangaFieldSpecified;
            }
            set {
                this.mangaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Calado {
            get {
                return this.caladoField;
            }
            set {
                this.caladoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CaladoSpecified {
            get {
                return this.caladoFieldSpecified;
            }
            set {
                this.caladoFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LineaNaviera {
            get {
                return this.lineaNavieraField;
            }
            set {
                this.lineaNavieraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NombreAgenteNaviero {
            get {
                return this.nombreAgenteNavieroField;
            }
            set {
                this.nombreAgenteNavieroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumAutorizacionNaviero {
            get {
                return this.numAutorizacionNavieroField;
            }
            set {
                this.numAutorizacionNavieroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumViaje {
            get {
                return this.numViajeField;
            }
            set {
                this.numViajeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumConocEmbarc {
            get {
                return this.numConocEmbarcField;
            }
            set {
                this.numConocEmbarcField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasTransporteMaritimoContenedor {
        
        private string matriculaContenedorField;
        
        private string tipoContenedorField;
        
        private string numPrecintoField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MatriculaContenedor {
            get {
                return this.matriculaContenedorField;
            }
            set {
                this.matriculaContenedorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TipoContenedor {
            get {
                return this.tipoContenedorField;
            }
            set {
                this.tipoContenedorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumPrecinto {
            get {
                return this.numPrecintoField;
            }
            set {
                this.numPrecintoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasTransporteAereo {
        
        private string permSCTField;
        
        private string numPermisoSCTField;
        
        private string matriculaAeronaveField;
        
        private string nombreAsegField;
        
        private string numPolizaSeguroField;
        
        private string numeroGuiaField;
        
        private string lugarContratoField;
        
        private string codigoTransportistaField;
        
        private string rFCEmbarcadorField;
        
        private string numRegIdTribEmbarcField;
        
        private string residenciaFiscalEmbarcField;
        
        private bool residenciaFiscalEmbarcFieldSpecified;
        
        private string nombreEmbarcadorField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PermSCT {
            get {
                return this.permSCTField;
            }
            set {
                this.permSCTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumPermisoSCT {
            get {
                return this.numPermisoSCTField;
            }
            set {
                this.numPermisoSCTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MatriculaAeronave {
            get {
                return this.matriculaAeronaveField;
            }
            set {
                this.matriculaAeronaveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NombreAseg {
            get {
                return this.nombreAsegField;
            }
            set {
                this.nombreAsegField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumPolizaSeguro {
            get {
                return this.numPolizaSeguroField;
            }
            set {
                this.numPolizaSeguroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumeroGuia {
            get {
                return this.numeroGuiaField;
            }
            set {
                this.numeroGuiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LugarContrato {
            get {
                return this.lugarContratoField;
            }
            set {
                this.lugarContratoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CodigoTransportista {
            get {
                return this.codigoTransportistaField;
            }
            set {
                this.codigoTransportistaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RFCEmbarcador {
            get {
                return this.rFCEmbarcadorField;
            }
            set {
                this.rFCEmbarcadorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumRegIdTribEmbarc {
            get {
                return this.numRegIdTribEmbarcField;
            }
            set {
                this.numRegIdTribEmbarcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ResidenciaFiscalEmbarc {
            get {
                return this.residenciaFiscalEmbarcField;
            }
            set {
                this.residenciaFiscalEmbarcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResidenciaFiscalEmbarcSpecified {
            get {
                return this.residenciaFiscalEmbarcFieldSpecified;
            }
            set {
                this.residenciaFiscalEmbarcFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NombreEmbarcador {
            get {
                return this.nombreEmbarcadorField;
            }
            set {
                this.nombreEmbarcadorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasTransporteFerroviario {
        
        private CartaPorteMercanciasTransporteFerroviarioDerechosDePaso[] derechosDePasoField;
        
        private CartaPorteMercanciasTransporteFerroviarioCarro[] carroField;
        
        private string tipoDeServicioField;
        
        private string tipoDeTraficoField;
        
        private string nombreAsegField;
        
        private string numPolizaSeguroField;
        
        [System.Xml.Serialization.XmlElementAttribute("DerechosDePaso")]
        public CartaPorteMercanciasTransporteFerroviarioDerechosDePaso[] DerechosDePaso {
            get {
                return this.derechosDePasoField;
            }
            set {
                this.derechosDePasoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Carro")]
        public CartaPorteMercanciasTransporteFerroviarioCarro[] Carro {
            get {
                return this.carroField;
            }
            set {
                this.carroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TipoDeServicio {
            get {
                return this.tipoDeServicioField;
            }
            set {
                this.tipoDeServicioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TipoDeTrafico {
            get {
                return this.tipoDeTraficoField;
            }
            set {
                this.tipoDeTraficoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NombreAseg {
            get {
                return this.nombreAsegField;
            }
            set {
                this.nombreAsegField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumPolizaSeguro {
            get {
                return this.numPolizaSeguroField;
            }
            set {
                this.numPolizaSeguroField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasTransporteFerroviarioDerechosDePaso {
        
        private string tipoDerechoDePasoField;
        
        private decimal kilometrajePagadoField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TipoDerechoDePaso {
            get {
                return this.tipoDerechoDePasoField;
            }
            set {
                this.tipoDerechoDePasoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal KilometrajePagado {
            get {
                return this.kilometrajePagadoField;
            }
            set {
                this.kilometrajePagadoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasTransporteFerroviarioCarro {
        
        private CartaPorteMercanciasTransporteFerroviarioCarroContenedor[] contenedorField;
        
        private string tipoCarroField;
        
        private string matriculaCarroField;
        
        private string guiaCarroField;
        
        private decimal toneladasNetasCarroField;
        
        [System.Xml.Serialization.XmlElementAttribute("Contenedor")]
        public CartaPorteMercanciasTransporteFerroviarioCarroContenedor[] Contenedor {
            get {
                return this.contenedorField;
            }
            set {
                this.contenedorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TipoCarro {
            get {
                return this.tipoCarroField;
            }
            set {
                this.tipoCarroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MatriculaCarro {
            get {
                return this.matriculaCarroField;
            }
            set {
                this.matriculaCarroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string GuiaCarro {
            get {
                return this.guiaCarroField;
            }
            set {
                this.guiaCarroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ToneladasNetasCarro {
            get {
                return this.toneladasNetasCarroField;
            }
            set {
                this.toneladasNetasCarroField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteMercanciasTransporteFerroviarioCarroContenedor {
        
        private string tipoContenedorField;
        
        private decimal pesoContenedorVacioField;
        
        private decimal pesoNetoMercanciaField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TipoContenedor {
            get {
                return this.tipoContenedorField;
            }
            set {
                this.tipoContenedorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PesoContenedorVacio {
            get {
                return this.pesoContenedorVacioField;
            }
            set {
                this.pesoContenedorVacioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PesoNetoMercancia {
            get {
                return this.pesoNetoMercanciaField;
            }
            set {
                this.pesoNetoMercanciaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteTiposFigura {
        
        private CartaPorteTiposFiguraPartesTransporte[] partesTransporteField;
        
        private CartaPorteUbicacionDomicilio domicilioField;
        
        private string tipoFiguraField;
        
        private string rFCFiguraField;
        
        private string numLicenciaField;
        
        private string nombreFiguraField;
        
        private string numRegIdTribFiguraField;
        
        private string residenciaFiscalFiguraField;
        
        private bool residenciaFiscalFiguraFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("PartesTransporte")]
        public CartaPorteTiposFiguraPartesTransporte[] PartesTransporte {
            get {
                return this.partesTransporteField;
            }
            set {
                this.partesTransporteField = value;
            }
        }
        
        public CartaPorteUbicacionDomicilio Domicilio {
            get {
                return this.domicilioField;
            }
            set {
                this.domicilioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TipoFigura {
            get {
                return this.tipoFiguraField;
            }
            set {
                this.tipoFiguraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RFCFigura {
            get {
                return this.rFCFiguraField;
            }
            set {
                this.rFCFiguraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumLicencia {
            get {
                return this.numLicenciaField;
            }
            set {
                this.numLicenciaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NombreFigura {
            get {
                return this.nombreFiguraField;
            }
            set {
                this.nombreFiguraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumRegIdTribFigura {
            get {
                return this.numRegIdTribFiguraField;
            }
            set {
                this.numRegIdTribFiguraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ResidenciaFiscalFigura {
            get {
                return this.residenciaFiscalFiguraField;
            }
            set {
                this.residenciaFiscalFiguraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResidenciaFiscalFiguraSpecified {
            get {
                return this.residenciaFiscalFiguraFieldSpecified;
            }
            set {
                this.residenciaFiscalFiguraFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sat.gob.mx/CartaPorte20")]
    public partial class CartaPorteTiposFiguraPartesTransporte {
        
        private string parteTransporteField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ParteTransporte {
            get {
                return this.parteTransporteField;
            }
            set {
                this.parteTransporteField = value;
            }
        }
    }
}
