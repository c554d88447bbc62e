using System;
using System.Collections.Generic;

namespace MiteRia.Returns
{
	/// <summary>
	/// Clase que contiene el resultado del proceso de aceptación/rechazo de solicitudes de cancelación
	/// </summary>
	public sealed class ReturnAceptacionRechazoResult
	{
		#region Propiedades
		/// <summary>
		/// Indica si el proceso de aceptación/rechazo se realizó exitosamente. En caso de un error se indica false.
		/// </summary>
		public bool Procesado { get; set; }

		/// <summary>
		/// Código del error ocurrido.
		/// </summary>
		public string CodigoError { get; set; }

		/// <summary>
		/// Detalle del error ocurrido para el <c>CodigoError</c> especificado.
		/// </summary>
		public string ErrorDetalle { get; set; }

		/// <summary>
		/// Cadena XML del Acuse Solicitado al PAC o Timbrador
		/// </summary>
		public string AcuseXML { get; set; }

		/// <summary>
		/// RFC del receptor que da la respuesta
		/// </summary>
		public string RfcReceptor { get; set; }

		/// <summary>
		/// RFC del PAC que envía la respuesta
		/// </summary>
		public string RfcPac { get; set; }

		/// <summary>
		/// Código de estatus de la petición
		/// </summary>
		public string CodEstatus { get; set; }

		/// <summary>
		/// Fecha del acuse
		/// </summary>
		public DateTime Fecha { get; set; }

		/// <summary>
		/// Sello (SignatureValue en base 64) del acuse
		/// </summary>
		public string Sello { get; set; }

		/// <summary>
		/// Detalle de los folios procesados
		/// </summary>
		public List<DetalleFolios> Folios { get; set; }
		#endregion
	}
}
