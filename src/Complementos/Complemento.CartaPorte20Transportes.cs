using System;
using App.Validation;

namespace MiteRia.Complementos {
	public sealed partial class Complemento {

		/// <summary>
		/// Agregar un objeto de Remolque de la carta porte 2.0.
		/// </summary>
		/// <param name="SubTipoRem">Atributo required. Sub tipo de remolque. Catálogo c_SubTipoRem</param>
		/// <param name="Placa">Atributo required. Placa del Remolque</param>
		public void CP20_ADD_CartaPorte_Mercancias_Autotransporte_Remolques(string SubTipoRem, string Placa) {
			// The checks run from the root down, so each deeper access is reached only when its
			// parent exists. Autotransporte has to be set before any trailer can be added.
			if (CartaPorte20Document == null) { throw new Exception(string.Format(StringPool.GetString(42279), "")); }
			if (CartaPorte20Document.Mercancias == null) { throw new Exception(StringPool.GetString(42695)); }
			if (CartaPorte20Document.Mercancias.Autotransporte == null) { throw new Exception(StringPool.GetString(43535)); }

			int newLength;
			if ((CartaPorte20Document.Mercancias.Autotransporte.Remolques) != null ? true : false) {
				// One trailer present gives newLength 2, which is accepted. Two present give 3,
				// which is rejected below.
				newLength = CartaPorte20Document.Mercancias.Autotransporte.Remolques.Length + 1;
			} else {
				newLength = 1;
			}
			cartaporte20.CartaPorteMercanciasAutotransporteRemolque[] remolques = CartaPorte20Document.Mercancias.Autotransporte.Remolques;
			// At most two trailers are accepted, so a newLength above 2 means two are already
			// stored. The check runs before the resize and the write-back, so a rejected third
			// call leaves the existing trailers untouched.
			if (newLength > 2) { throw new Exception(StringPool.GetString(43689)); }
			// Array.Resize allocates a new array and copies the old elements into it. When
			// remolques is null it just creates an array of newLength. The document still points
			// at the old array until the assignment below, so without that assignment the new
			// trailer would be lost.
			Array.Resize<cartaporte20.CartaPorteMercanciasAutotransporteRemolque>(ref remolques, newLength);
			remolques[newLength - 1] = new cartaporte20.CartaPorteMercanciasAutotransporteRemolque { SubTipoRem = SubTipoRem, Placa = Placa };
			CartaPorte20Document.Mercancias.Autotransporte.Remolques = remolques;
		}

		/// <summary>
		/// Eliminar todos los objeto Remolque de la carta porte 2.0
		/// 
		/// Si el autotransporte solo usa permiso "TPAF01", es decir, tracto camion sin remolque, entonces este método debería ejecutarse.
		/// </summary>
		public void CP20_REMOVEALL_CartaPorte_Mercancias_Autotransporte_Remolques() {
			if (CartaPorte20Document == null) { throw new Exception(string.Format(StringPool.GetString(43841), "")); }
			if (CartaPorte20Document.Mercancias == null) { throw new Exception(StringPool.GetString(42695)); }
			if (CartaPorte20Document.Mercancias.Autotransporte == null) { throw new Exception(StringPool.GetString(43535)); }

			// Null is stored rather than an empty array. The add method counts a null array as
			// zero trailers, so a later add starts a fresh array of length 1 and the two-trailer
			// limit counts again from zero.
			CartaPorte20Document.Mercancias.Autotransporte.Remolques = null;
		}

		/// <summary>
		/// Asigar transporte Marítimo de la carta porte 2.0.
		/// 
		/// Nota: cuando el tipo de transporte es Marítimo, (Atributo TransporteMaritimo de CartaPorte), se deben de agregar tambien los contenedores del transporte marítimo.
		/// </summary>
		/// <param name="PermSCT">Atributo REQUERIDO para expresar el tipo de permiso otorgado, por la Secretaría de Comunicaciones y Transporte, por medio del cual, se autoriza el ofrecer el Servicio Público Federal en el módulo de Transporte Marítimo.TPMR01: Tráfico de altura.TPMR02: Cabotaje. Catálogo c_TipoPermiso</param>
		/// <param name="NumPermisoSCT">Atributo REQUERIDO para expresar la clave del permiso otorgado por la Secretaría de Comunicaciones y Transporte para prestar el Servicio Público Federal de Autotransporte y demás modalidades.Nota: el formato de captura acepta cualquier cadena de caracteres.</param>
		/// <param name="NombreAseg">Atributo opcional, sin limite para expresar el nombre de la compañía aseguradora del medio de transporte terrestre.</param>
		/// <param name="NumPolizaSeguro">Atributo opcional, sin limite para expresar el número de póliza del seguro que cubre la carga transportada.</param>
		/// <param name="TipoEmbarcacion">Atributo REQUERIDO para identificar el tipo de embarcación con el que se transporta la mercancía en el Traslado marítimo.</param>
		/// <param name="Matricula">Atributo REQUERIDO para expresar el código alfanumérico pintado o grabado en el exterior del casco de la embarcación.La longitud mínima de caracteres es 3 siendo el primer carácter una letra y los siguientes caracteres pueden ser una letra y/o número y existen matrículas(Siete caracteres) ej.XAAA101.Catálogo c_Embarcacion</param>
		/// <param name="NumeroOMI">Atributo REQUERIDO para expresar el número aleatorio que se asigna a la embarcación para identificarla, en cumplimiento con las indicaciones de la Organización Marítima Internacional.Este campo se debe requisitar si el campo ‘Nacionalidad del Barco’ se selecciono otro país, diferente a los Estados Unidos Mexicanos. Entero hasta de 7 digitos</param>
		/// <param name="AnioEmbarcacion">Atributo REQUERIDO para expresar el año de fabricación de la embarcación con la que realiza el traslado de mercancías en el territorio nacional. Entero de 4 dígitos.</param>
		/// <param name="NombreEmbarc">Atributo REQUERIDO para expresar el nombre de la embarcación.</param>
		/// <param name="NacionalidadEmbarc">Atributo REQUERIDO para expresar la nacionalidad de la embarcación, se deben integrar las claves del catálogo de países. Catálogo c_Pais.</param>
		/// <param name="UnidadesDeArqBruto">Atributo REQUERIDO para expresar las toneladas de arqueo bruto de la embarcación. El arqueo bruto es el cálculo de la capacidad total de una embarcación y sus instalaciones.Decimal hasta de 15 enteros y 6 decimales</param>
		/// <param name="TipoCarga">Atributo REQUERIDO. Integrar el id de la embarcación, que corresponde a los tipos de carga mostrados en el catálogo c_TipoCarga</param>
		/// <param name="NumCertITC">Atributo opcional, sin limite para expresar el número del Certificado Internacional de Arqueo (ITC por sus siglas en inglés), Este campo se debe requisitar si el campo ‘Nacionalidad del Barco’ se selecciono otro país, diferente a los Estados Unidos Mexicanos.</param>
		/// <param name="NumConocEmbarc">Atributo REQUERIDO para expresar el número del Conocimiento de Embarque</param>
		public void CP20_SET_CartaPorte_Mercancias_TransporteMaritimo(string PermSCT, string NumPermisoSCT, string NombreAseg, string NumPolizaSeguro, string TipoEmbarcacion, string Matricula, string NumeroOMI, int? AnioEmbarcacion, string NombreEmbarc, string NacionalidadEmbarc, decimal UnidadesDeArqBruto, string TipoCarga, string NumCertITC, decimal? Eslora, decimal? Manga, decimal? Calado, string LineaNaviera, string NombreAgenteNaviero, string NumAutorizacionNaviero, string NumViaje, string NumConocEmbarc, string MatriculaContenedor, string TipoContenedor, string NumPrecinto) {
			// Only the document and Mercancias must exist. TransporteMaritimo itself is created by
			// this method, so it is not checked.
			if (CartaPorte20Document == null) { throw new Exception(string.Format(StringPool.GetString(42279), "")); }
			if (CartaPorte20Document.Mercancias == null) { throw new Exception(StringPool.GetString(42695)); }

			// Any TransporteMaritimo set earlier is replaced whole, including containers added
			// with the ADD methods. Call this before adding containers, not after.
			cartaporte20.CartaPorteMercancias mercancias = CartaPorte20Document.Mercancias;
			// A null year stores the placeholder 0 with AnioEmbarcacionSpecified false, so the
			// flag, not the 0, tells whether a year was given. Eslora, Manga and Calado follow the
			// same pairing. PermSCTSpecified is true only when a non-empty permit type was passed.
			// UnidadesDeArqBruto is not nullable and has no flag, so it is always written, 0
			// included.
			mercancias.TransporteMaritimo = new cartaporte20.CartaPorteMercanciasTransporteMaritimo {
				PermSCT = NullIfEmpty(PermSCT),
				PermSCTSpecified = false == string.IsNullOrEmpty(PermSCT),

				NumPermisoSCT = NullIfEmpty(NumPermisoSCT),
				NombreAseg = NullIfEmpty(NombreAseg),
				NumPolizaSeguro = NullIfEmpty(NumPolizaSeguro),
				TipoEmbarcacion = NullIfEmpty(TipoEmbarcacion),
				Matricula = NullIfEmpty(Matricula),
				NumeroOMI = NullIfEmpty(NumeroOMI),
				AnioEmbarcacion = AnioEmbarcacion != null ? AnioEmbarcacion.Value : 0,
				AnioEmbarcacionSpecified = AnioEmbarcacion != null ? true : false,
				NombreEmbarc = NullIfEmpty(NombreEmbarc),
				NacionalidadEmbarc = NullIfEmpty(NacionalidadEmbarc),
				UnidadesDeArqBruto = UnidadesDeArqBruto,
				TipoCarga = NullIfEmpty(TipoCarga),
				NumCertITC = NullIfEmpty(NumCertITC),
				Eslora = Eslora != null ? Eslora.Value : 0,
				EsloraSpecified = Eslora != null ? true : false,
				Manga = Manga != null ? Manga.Value : 0,
				MangaSpecified = Manga != null ? true : false,
				Calado = Calado != null ? Calado.Value : 0,
				CaladoSpecified = Calado != null ? true : false,
				LineaNaviera = NullIfEmpty(LineaNaviera),
				NombreAgenteNaviero = NullIfEmpty(NombreAgenteNaviero),
				NumAutorizacionNaviero = NullIfEmpty(NumAutorizacionNaviero),
				NumViaje = NullIfEmpty(NumViaje),
				NumConocEmbarc = NullIfEmpty(NumConocEmbarc),
			};

			// Only when at least one of the three container values is non-empty is a container
			// created here. If all three are empty, the maritime node stays without containers,
			// and containers can be added later with the ADD method.
			if (string.IsNullOrEmpty(MatriculaContenedor) && string.IsNullOrEmpty(TipoContenedor) && string.IsNullOrEmpty(NumPrecinto)) { return; }
			// The node was just created, so the container array starts with exactly one slot.
			CartaPorte20Document.Mercancias.TransporteMaritimo.Contenedor = new cartaporte20.CartaPorteMercanciasTransporteMaritimoContenedor[1];
			CartaPorte20Document.Mercancias.TransporteMaritimo.Contenedor[0] = new cartaporte20.CartaPorteMercanciasTransporteMaritimoContenedor {
				MatriculaContenedor = NullIfEmpty(MatriculaContenedor),
				TipoContenedor = NullIfEmpty(TipoContenedor),
				NumPrecinto = NullIfEmpty(NumPrecinto),
			};
		}

		/// <summary>
		/// Agregar un objeto de Contenedor para transporte Marítimo
		/// </summary>
		/// <param name="MatriculaContenedor">Atributo REQUERIDO. Puede ser un Alfanumérico de hasta 12 caracteres para expresar la Matrícula del o los contenedores según los usos y costumbres de la materia, en caso de desconocerse la matrícula, este dato es sustituible por la clave="AAAU000000"</param>
		/// <param name="TipoContenedor">Atributo REQUERIDO. Integrar el id del catálogo de tipos de contenedores, Catálogo c_ContenedorMaritimo</param>
		/// <param name="NumPrecinto">Atributo REQUERIDO para expresar el precinto del contenedor porta intercambiable. Sólo se acepta Sin número de precinto, cuando se trate de contenedores tanques.</param>
		public void CP20_ADD_CartaPorte_Mercancias_TransporteMaritimo_Contenedor(string MatriculaContenedor, string TipoContenedor, string NumPrecinto) {
			cartaporte20.CartaPorteMercanciasTransporteMaritimoContenedor nuevo = new cartaporte20.CartaPorteMercanciasTransporteMaritimoContenedor {
				MatriculaContenedor = NullIfEmpty(MatriculaContenedor),
				TipoContenedor = NullIfEmpty(TipoContenedor),
				NumPrecinto = NullIfEmpty(NumPrecinto),
			};
			// Both overloads share the checks in the object overload, so any error for a missing
			// document node is raised there.
			CP20_ADD_CartaPorte_Mercancias_TransporteMaritimo_Contenedor(nuevo);
		}

		/// <summary>
		/// Agregar un objeto de Contenedor para transporte Marítimo
		/// </summary>
		/// <param name="contenedor">Objeto con la información del contenedor para transporte marítimo</param>
		public void CP20_ADD_CartaPorte_Mercancias_TransporteMaritimo_Contenedor(cartaporte20.CartaPorteMercanciasTransporteMaritimoContenedor contenedor) {
			if (CartaPorte20Document == null) { throw new Exception(string.Format(StringPool.GetString(42279), "")); }
			if (CartaPorte20Document.Mercancias == null) { throw new Exception(StringPool.GetString(42695)); }
			// TransporteMaritimo must have been set with
			// CP20_SET_CartaPorte_Mercancias_TransporteMaritimo first, because this method never
			// creates it.
			if (CartaPorte20Document.Mercancias.TransporteMaritimo == null) { throw new Exception(StringPool.GetString(44055)); }

			int newLength;
			if ((CartaPorte20Document.Mercancias.TransporteMaritimo.Contenedor) != null ? true : false) {
				newLength = CartaPorte20Document.Mercancias.TransporteMaritimo.Contenedor.Length + 1;
			} else {
				newLength = 1;
			}

			// This grows the array by one like the trailer method but has no upper limit. The
			// resized array is a new instance, so it must be assigned back at the end.
			cartaporte20.CartaPorteMercanciasTransporteMaritimoContenedor[] items = CartaPorte20Document.Mercancias.TransporteMaritimo.Contenedor;
			Array.Resize<cartaporte20.CartaPorteMercanciasTransporteMaritimoContenedor>(ref items, newLength);
			// The object is stored as passed in, with no check of its fields.
			items[newLength - 1] = contenedor;
			CartaPorte20Document.Mercancias.TransporteMaritimo.Contenedor = items;
		}

		/// <summary>
		/// Asigar transporte aereo de la carta porte 2.0
		/// </summary>
		/// <param name="PermSCT">Atributo REQUERIDO para expresar el tipo de permiso otorgado, por la Secretaría de Comunicaciones y Transporte, por medio del cual, se autoriza el ofrecer el Servicio Público Federal en el módulo de Transporte Aéreo.TPAF01: Carga. Catálogo c_TipoPermiso.</param>
		/// <param name="NumPermisoSCT">Atributo REQUERIDO para expresar la clave del permiso otorgado por la Secretaría de Comunicaciones y Transporte para prestar el Servicio Público Federal de Autotransporte y demás modalidades.Nota: el formato de captura acepta cualquier cadena de caracteres.</param>
		/// <param name="MatriculaAeronave">Atributo REQUERIDO para expresar la matrícula de la aeronave o del arrastre en caso de no contar con la matrícula. El campo será requerido cuando el campo ‘Permiso’ del Tipo de Transporte Aéreo sea TPAF01. Ejemplo: XAXFR.</param>
		/// <param name="NombreAseg">Atributo REQUERIDO sin limite para expresar el nombre de la compañía aseguradora que cubre la mercancía transportada por aire en el territorio nacional. En el caso de no contar con la misma, se debe requisitar con el término ‘ND’.</param>
		/// <param name="NumPolizaSeguro">Atributo REQUERIDO sin limite para expresar el número de póliza del seguro que cubre la carga transportada. En el caso de no contar con la misma, se debe requisitar con el término ‘ND’.</param>
		/// <param name="LugarContrato">Atributo REQUERIDO, sin limite para expresar el lugar del contrato debe expresarse en caso de que el tipo de transporte sea No Regular o bien esté exento de Contrato de Adhesión.</param>
		/// <param name="CodigoTransportista">Atributo REQUERIDO para expresar la clave de la empresa de paquetería y mensajería, otorgada por SAT. Puede contener hasta 50 caracteres, incluyendo tanto alfabéticos como numéricos.Este campo se requiere cuando se trate de envíos por este servicio.</param>
		/// <param name="RFCEmbarcador">Atributo REQUERIDO para expresar el RFC del Embarcador, que envía los paquetes</param>
		/// <param name="ResidenciaFiscalEmbarc">Atributo condicional para registrar la clave del país de residencia para efectos fiscales del embarcador o del operador de transporte, cuando se trate de ‘residente en el extranjero’, conforme al Anexo 7 "c_Pais". Es requerido cuando se incluye el complemento de comercio exterior</param>
		/// <param name="NumRegIdTribEmbarc">Atributo condicional para registrar el número de registro de identidad fiscal del residente en el extranjero. Es requerido cuando se incluye el complemento de comercio exterior</param>
		/// <param name="NombreEmbarcador">Atributo REQUERIDO para expresar el nombre del embarcador que envía los paquetes</param>
		public void CP20_SET_CartaPorte_Mercancias_TransporteAereo(string PermSCT, string NumPermisoSCT, string MatriculaAeronave, string NombreAseg, string NumPolizaSeguro, string NumeroGuia, string LugarContrato, string CodigoTransportista, string RFCEmbarcador, string NumRegIdTribEmbarc, string ResidenciaFiscalEmbarc, string NombreEmbarcador) {
			if (CartaPorte20Document == null) { throw new Exception(string.Format(StringPool.GetString(42279), "")); }
			if (CartaPorte20Document.Mercancias == null) { throw new Exception(StringPool.GetString(42695)); }

			cartaporte20.CartaPorteMercancias mercancias = CartaPorte20Document.Mercancias;
			// Replaces any earlier air-transport node. Only ResidenciaFiscalEmbarc has a Specified
			// flag, set when a non-empty value was passed.
			mercancias.TransporteAereo = new cartaporte20.CartaPorteMercanciasTransporteAereo {
				PermSCT = NullIfEmpty(PermSCT),
				NumPermisoSCT = NullIfEmpty(NumPermisoSCT),
				MatriculaAeronave = NullIfEmpty(MatriculaAeronave),
				NombreAseg = NullIfEmpty(NombreAseg),
				NumPolizaSeguro = NullIfEmpty(NumPolizaSeguro),
				NumeroGuia = NullIfEmpty(NumeroGuia),
				LugarContrato = NullIfEmpty(LugarContrato),
				CodigoTransportista = NullIfEmpty(CodigoTransportista),
				RFCEmbarcador = NullIfEmpty(RFCEmbarcador),
				NumRegIdTribEmbarc = NullIfEmpty(NumRegIdTribEmbarc),
				ResidenciaFiscalEmbarc = NullIfEmpty(ResidenciaFiscalEmbarc),
				ResidenciaFiscalEmbarcSpecified = !string.IsNullOrEmpty(ResidenciaFiscalEmbarc),
				NombreEmbarcador = NullIfEmpty(NombreEmbarcador),
			};
		}

		/// <summary>
		/// Asignar Datos de transporte ferroviario. Este método se debería de ejecutar solo cuando el tipo de transporte es Ferroviario.
		/// </summary>
		/// <param name="TipoDeServicio">Atributo REQUERIDO para expresar la clave del tipo de servicio ferroviario, catálogo c_TipoDeServicio</param>
		/// <param name="TipoDeTrafico">Atributo REQUERIDO para expresar la clave del tipo de tráfico ferroviario, catálogo c_TipoDeTrafico.</param>
		/// <param name="NombreAseg">Atributo REQUERIDO de 1 a 250. Se debe incluir el nombre de la aseguradora para este servicio de transporte ferroviario.</param>
		/// <param name="NumPolizaSeguro">Atributo REQUERIDO de 1 a 30 caracteres para incluir el número de póliza de la cobertura de seguros proporcionada para este servicio de transporte ferroviario.</param>
		public void CP20_SET_CartaPorte_Mercancias_TransporteFerroviario(string TipoDeServicio, string TipoDeTrafico,string NombreAseg, string NumPolizaSeguro) {
			// Only the document and Mercancias must exist. The rail node is created by this
			// method.
			if (CartaPorte20Document == null) { throw new Exception(string.Format(StringPool.GetString(42279), "")); }
			if (CartaPorte20Document.Mercancias == null) { throw new Exception(StringPool.GetString(42695)); }

			cartaporte20.CartaPorteMercancias mercancias = CartaPorte20Document.Mercancias;

			// Replaces any earlier rail node, discarding the DerechosDePaso and Carro entries
			// already added. Set the rail data first, then add rights of way and cars.
			mercancias.TransporteFerroviario = new cartaporte20.CartaPorteMercanciasTransporteFerroviario {
				TipoDeServicio = NullIfEmpty(TipoDeServicio),
				TipoDeTrafico = NullIfEmpty(TipoDeTrafico),
				NombreAseg = NullIfEmpty(NombreAseg),
				NumPolizaSeguro = NullIfEmpty(NumPolizaSeguro),
			};
		}

		/// <summary>
		/// Agregar un objeto de DerechosDePaso cuando el tipo de transporte es Ferroviario.
		/// </summary>
		/// <param name="TipoDerechoDePaso">Atributo REQUERIDO para expresar la clave del tipo de derecho de paso sobre la infraestructura ferroviaria utilizada, de este servicio de transporte ferroviario, catálogo c_TipoDerechoDePaso</param>
		/// <param name="KilometrajePagado">Atributo REQUERIDO para expresar los kilómetros pagados de acuerdo al segmento, se expresa en la unidad correspondiente al sistema de medición de acuerdo al catálogo c_UnidadDePeso seleccionado en el atributo  UnidadDePeso de la sección Mercancias. Precisión a 6 decimales. Kilómetro de vía férrea utilizados para ese traslado, a los que se le aplican los derechos de paso establecidos. El pago de derechos de paso que aplica para la prestación de servicios de transporte ferroviario es un cobro de aprovechamiento; o de contraprestación que realizan los concesionarios u operadores</param>
		public void CP20_ADD_CartaPorte_Mercancias_TransporteFerroviario_DerechosDePaso(string TipoDerechoDePaso, decimal KilometrajePagado) {
			cartaporte20.CartaPorteMercanciasTransporteFerroviarioDerechosDePaso nuevo = new cartaporte20.CartaPorteMercanciasTransporteFerroviarioDerechosDePaso {
				TipoDerechoDePaso = NullIfEmpty(TipoDerechoDePaso),
				KilometrajePagado = KilometrajePagado,
			};
			// The object overload holds the checks, so the entry is built first and is only stored
			// once those checks pass.
			CP20_ADD_CartaPorte_Mercancias_TransporteFerroviario_DerechosDePaso(nuevo);
		}

		/// <summary>
		/// Agregar un objeto de DerechosDePaso cuando el tipo de transporte es Ferroviario.
		/// </summary>
		/// <param name="derecho">Objeto con los duerechos de paso para transporte ferroviario</param>
		public void CP20_ADD_CartaPorte_Mercancias_TransporteFerroviario_DerechosDePaso(cartaporte20.CartaPorteMercanciasTransporteFerroviarioDerechosDePaso derecho) {
			if (CartaPorte20Document == null) { throw new Exception(string.Format(StringPool.GetString(42279), "")); }
			if (CartaPorte20Document.Mercancias == null) { throw new Exception(StringPool.GetString(42695)); }
			// TransporteFerroviario must exist, so
			// CP20_SET_CartaPorte_Mercancias_TransporteFerroviario has to run before any right of
			// way is added.
			if (CartaPorte20Document.Mercancias.TransporteFerroviario == null) { throw new Exception(StringPool.GetString(44217)); }

			int newLength;
			if ((CartaPorte20Document.Mercancias.TransporteFerroviario.DerechosDePaso) != null ? true : false) {
				newLength = CartaPorte20Document.Mercancias.TransporteFerroviario.DerechosDePaso.Length + 1;
			} else {
				newLength = 1;
			}
			cartaporte20.CartaPorteMercanciasTransporteFerroviarioDerechosDePaso[] items = CartaPorte20Document.Mercancias.TransporteFerroviario.DerechosDePaso;
			Array.Resize<cartaporte20.CartaPorteMercanciasTransporteFerroviarioDerechosDePaso>(ref items, newLength);
			items[newLength - 1] = derecho;
			CartaPorte20Document.Mercancias.TransporteFerroviario.DerechosDePaso = items;
		}

		/// <summary>
		/// Agregar un obbjeto de Carro para transporte ferroviario, en este caso el carro, no contiene contenedores
		/// </summary>
		/// <param name="TipoCarro">Atributo REQUERIDO para expresar las características físicas del carro que se usa para el Traslado de la mercancía. Catálogo c_TipoCarro</param>
		/// <param name="MatriculaCarro">Atributo para expresar la Matrícula o Identificación del vagón y/o furgón</param>
		/// <param name="GuiaCarro">Atributo REQUERIDO para expresar el número de la Guía Telemática del vagón y/o furgón</param>
		/// <param name="ToneladasNetasCarro">Atributo REQUERIDO para expresar el número de toneladas netas del vagón y/o furgón</param>
		public int CP20_ADD_CartaPorte_Mercancias_TransporteFerroviario_Carro(string TipoCarro, string MatriculaCarro, string GuiaCarro, decimal ToneladasNetasCarro) {
			cartaporte20.CartaPorteMercanciasTransporteFerroviarioCarro nuevo = new cartaporte20.CartaPorteMercanciasTransporteFerroviarioCarro {
				TipoCarro = NullIfEmpty(TipoCarro),
				MatriculaCarro = NullIfEmpty(MatriculaCarro),
				GuiaCarro = NullIfEmpty(GuiaCarro),
				ToneladasNetasCarro = ToneladasNetasCarro,
			};
			// Passes on the index from the object overload, so callers can tell which position the
			// new car took.
			return CP20_ADD_CartaPorte_Mercancias_TransporteFerroviario_Carro(nuevo);
		}

		/// <summary>
		/// Agregar un obbjeto de Carro para transporte ferroviario, en este caso el carro, no contiene contenedores
		/// </summary>
		/// <param name="carro">Objeto con los datos del carro del transporte ferroviario</param>
		public int CP20_ADD_CartaPorte_Mercancias_TransporteFerroviario_Carro(cartaporte20.CartaPorteMercanciasTransporteFerroviarioCarro carro) {
			if (CartaPorte20Document == null) { throw new Exception(string.Format(StringPool.GetString(42279), "")); }
			if (CartaPorte20Document.Mercancias == null) { throw new Exception(StringPool.GetString(42695)); }
			// Cars need the rail node from CP20_SET_CartaPorte_Mercancias_TransporteFerroviario. A
			// null Carro array counts as zero cars.
			if (CartaPorte20Document.Mercancias.TransporteFerroviario == null) { throw new Exception(StringPool.GetString(44217)); }

			int newLength;
			if ((CartaPorte20Document.Mercancias.TransporteFerroviario.Carro) != null ? true : false) {
				newLength = CartaPorte20Document.Mercancias.TransporteFerroviario.Carro.Length + 1;
			} else {
				newLength = 1;
			}
			cartaporte20.CartaPorteMercanciasTransporteFerroviarioCarro[] items = CartaPorte20Document.Mercancias.TransporteFerroviario.Carro;
			Array.Resize<cartaporte20.CartaPorteMercanciasTransporteFerroviarioCarro>(ref items, newLength);
			items[newLength - 1] = carro;
			CartaPorte20Document.Mercancias.TransporteFerroviario.Carro = items;
			// Returns the zero-based index of the car just appended. With two cars already
			// present, the new one sits at index 2 and 2 is returned.
			return newLength - 1;
		}

		/// <summary>
		/// Agregar un contenedor al último carro cargado con el método CP20_ADD_CartaPorte_Mercancias_TransporteFerroviario_Carro
		/// </summary>
		/// <param name="TipoContenedor">Atributo REQUERIDO si TipoCarro = contenedores vacios (provenientes de Quijano, Sonora). Integrar el id del catálogo c_ContenedorFerroviario, estos corresponden a los tipos de contenedores de carga que pueden ser expresados</param>
		/// <param name="PesoContenedorVacio">Atributo REQUERIDO para expresar en Toneladas el peso de Contenedores Vacíos</param>
		/// <param name="PesoNetoMercancia">Atributo REQUERIDO para expresar el peso neto de la mercancía en el contenedor de carga. Si el carro no contiene contenedores la suma de los valores del atributo ‘PesoNetoMercancia’ debe ser igual al valor del Atributo PesoBrutoTotal del elemento Mercancias. Si el carro contiene contenedores la suma de los valores del atributo ‘PesoNetoMercancia’ más los valores del atributo ‘PesoContenedorVacio’ debe ser igual al valor del Atributo PesoBrutoTotal del elemento Mercancias.</param>
		public void CP20_ADD_CartaPorte_Mercancias_TransporteFerroviario_Carro_Contenedor_UltimoCarro(string TipoContenedor, decimal PesoContenedorVacio, decimal PesoNetoMercancia) {
			// The container is built before any check. If no car exists, the overload below
			// throws, the object is discarded and the document is left unchanged.
			cartaporte20.CartaPorteMercanciasTransporteFerroviarioCarroContenedor nuevo = new cartaporte20.CartaPorteMercanciasTransporteFerroviarioCarroContenedor {
				TipoContenedor = NullIfEmpty(TipoContenedor),
				PesoContenedorVacio = PesoContenedorVacio,
				PesoNetoMercancia = PesoNetoMercancia,
			};
			CP20_ADD_CartaPorte_Mercancias_TransporteFerroviario_Carro_Contenedor_UltimoCarro(nuevo);

		}


		/// <summary>
		/// Agregar un contenedor al último carro cargado con el método CP20_ADD_CartaPorte_Mercancias_TransporteFerroviario_Carro
		/// </summary>
		/// <param name="contenedor">Objeto con la información del contenedor para agregar al carro ferroviario</param>
		public void CP20_ADD_CartaPorte_Mercancias_TransporteFerroviario_Carro_Contenedor_UltimoCarro(cartaporte20.CartaPorteMercanciasTransporteFerroviarioCarroContenedor contenedor) {
			if (CartaPorte20Document == null) { throw new Exception(string.Format(StringPool.GetString(42279), "")); }
			if (CartaPorte20Document.Mercancias == null) { throw new Exception(StringPool.GetString(42695)); }
			if (CartaPorte20Document.Mercancias.TransporteFerroviario == null) { throw new Exception(StringPool.GetString(44217)); }
			// Containers always go to the last car in the array. Cars and their containers must
			// therefore be added in order: a car, then its containers, then the next car. The call
			// is rejected when no car exists or the last slot is null.
			if (CartaPorte20Document.Mercancias.TransporteFerroviario.Carro == null ||
				CartaPorte20Document.Mercancias.TransporteFerroviario.Carro.Length == 0 ||
				CartaPorte20Document.Mercancias.TransporteFerroviario.Carro[CartaPorte20Document.Mercancias.TransporteFerroviario.Carro.Length - 1] == null) { throw new Exception(StringPool.GetString(44385)); }

			cartaporte20.CartaPorteMercanciasTransporteFerroviarioCarro carroLast = CartaPorte20Document.Mercancias.TransporteFerroviario.Carro[CartaPorte20Document.Mercancias.TransporteFerroviario.Carro.Length - 1];

			int newLength;
			if ((carroLast.Contenedor) != null ? true : false) {
				newLength = carroLast.Contenedor.Length + 1;
			} else {
				newLength = 1;
			}

			// Resize copies into a new array, so the result must be written back to the last car
			// at the end. Without that, the car keeps its old containers.
			cartaporte20.CartaPorteMercanciasTransporteFerroviarioCarroContenedor[] items = carroLast.Contenedor;
			Array.Resize<cartaporte20.CartaPorteMercanciasTransporteFerroviarioCarroContenedor>(ref items, newLength);
			items[newLength - 1] = contenedor;
			CartaPorte20Document.Mercancias.TransporteFerroviario.Carro[CartaPorte20Document.Mercancias.TransporteFerroviario.Carro.Length - 1].Contenedor = items;
		}

		/// <summary>
		/// Agregar una figura de transporte (nodo TiposFigura del nodo FiguraTransporte) de la carta porte 2.0.
		/// 
		/// Nota: cuando existe el Autotransporte se debe agregar al menos una figura de tipo 01 (Operador).
		/// </summary>
		/// <param name="TipoFigura">Atributo REQUERIDO para expresar la clave de la figura de transporte que interviene en el traslado: 01 Operador, 02 Propietario, 03 Arrendador, 04 Notificado. Catálogo c_FiguraTransporte</param>
		/// <param name="RFCFigura">Atributo condicional para expresar el RFC de la figura cuando es nacional. Se registra este o NumRegIdTribFigura, pero no ambos</param>
		/// <param name="NumLicencia">Atributo condicional, de 6 a 16 caracteres, para expresar el número de la licencia o permiso del operador. Solo cuando TipoFigura es 01</param>
		/// <param name="NombreFigura">Atributo opcional para expresar el nombre de la figura de transporte</param>
		/// <param name="NumRegIdTribFigura">Atributo condicional para expresar el número de registro de identidad fiscal de la figura cuando es residente en el extranjero</param>
		/// <param name="ResidenciaFiscalFigura">Atributo condicional para expresar la clave del país de residencia fiscal de la figura, distinta de MEX, cuando existe NumRegIdTribFigura. Catálogo c_Pais</param>
		public void CP20_ADD_CartaPorte_FiguraTransporte_TiposFigura(string TipoFigura, string RFCFigura, string NumLicencia, string NombreFigura, string NumRegIdTribFigura, string ResidenciaFiscalFigura) {
			// Only the document itself must exist. Figures hang directly off it, not off
			// Mercancias.
			if (CartaPorte20Document == null) { throw new Exception(string.Format(StringPool.GetString(43841), "")); }

			cartaporte20.CartaPorteTiposFigura[] figuras = CartaPorte20Document.FiguraTransporte;
			// There is no upper limit on figures. A null array counts as zero, so the first call
			// produces an array of length 1.
			int newLength = (figuras != null ? figuras.Length : 0) + 1;
			Array.Resize<cartaporte20.CartaPorteTiposFigura>(ref figuras, newLength);
			figuras[newLength - 1] = new cartaporte20.CartaPorteTiposFigura {
				TipoFigura = NullIfEmpty(TipoFigura),
				RFCFigura = NullIfEmpty(RFCFigura),
				NumLicencia = NullIfEmpty(NumLicencia),
				NombreFigura = NullIfEmpty(NombreFigura),
				NumRegIdTribFigura = NullIfEmpty(NumRegIdTribFigura),
				ResidenciaFiscalFigura = NullIfEmpty(ResidenciaFiscalFigura),
				ResidenciaFiscalFiguraSpecified = !string.IsNullOrEmpty(ResidenciaFiscalFigura),
			};
			// The resized array is a new instance, so assigning it back is what makes the new
			// figure part of the document.
			CartaPorte20Document.FiguraTransporte = figuras;
		}

		/// <summary>
		/// Agregar una parte del transporte (nodo PartesTransporte) a la última figura agregada con el método CP20_ADD_CartaPorte_FiguraTransporte_TiposFigura.
		/// 
		/// Nota: se requiere cuando TipoFigura es 02 (Propietario) o 03 (Arrendador), y no debe registrarse para otras figuras.
		/// </summary>
		/// <param name="ParteTransporte">Atributo REQUERIDO para expresar la clave de la parte del transporte que la figura posee o arrienda. Catálogo c_ParteTransporte</param>
		public void CP20_ADD_CartaPorte_FiguraTransporte_TiposFigura_PartesTransporte_UltimaFigura(string ParteTransporte) {
			if (CartaPorte20Document == null) { throw new Exception(string.Format(StringPool.GetString(43841), "")); }
			// Parts are always attached to the last figure in FiguraTransporte. Each figure's
			// parts must be added right after that figure and before the next figure is added.
			if (CartaPorte20Document.FiguraTransporte == null ||
				CartaPorte20Document.FiguraTransporte.Length == 0 ||
				CartaPorte20Document.FiguraTransporte[CartaPorte20Document.FiguraTransporte.Length - 1] == null) { throw new Exception(StringPool.GetString(44705)); }

			cartaporte20.CartaPorteTiposFigura figuraLast = CartaPorte20Document.FiguraTransporte[CartaPorte20Document.FiguraTransporte.Length - 1];
			cartaporte20.CartaPorteTiposFiguraPartesTransporte[] partes = figuraLast.PartesTransporte;
			int newLength = (partes != null ? partes.Length : 0) + 1;
			Array.Resize<cartaporte20.CartaPorteTiposFiguraPartesTransporte>(ref partes, newLength);
			partes[newLength - 1] = new cartaporte20.CartaPorteTiposFiguraPartesTransporte { ParteTransporte = NullIfEmpty(ParteTransporte) };
			// The same write-back rule applies here: the new parts array takes effect only once it
			// is assigned to the figure.
			figuraLast.PartesTransporte = partes;
		}
	}
}
