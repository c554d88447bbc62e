namespace MiteRia.Returns
{
	/// <summary>
	/// Detalle de un folio del acuse de aceptación/rechazo de cancelación
	/// </summary>
	public sealed class DetalleFolios
	{
		/// <summary>
		/// Respuesta dada a la solicitud de cancelación
		/// </summary>
		public enum TipoRespuesta
		{
			/// <summary>
			/// Se rechaza la cancelación
			/// </summary>
			Rechazo,

			/// <summary>
			/// Se acepta la cancelación
			/// </summary>
			Aceptacion
		}

		#region Propiedades
		/// <summary>
		/// UUID del CFDI
		/// </summary>
		public string UUID { get; set; }

		/// <summary>
		/// Respuesta (aceptación o rechazo) dada para el UUID
		/// </summary>
		public TipoRespuesta Respuesta { get; set; }

		/// <summary>
		/// Código de estatus devuelto para el UUID
		/// </summary>
		public string EstatusUUID { get; set; }
		#endregion
	}
}
