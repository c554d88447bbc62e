namespace MiteRia.Returns
{
	/// <summary>
	/// Clase que contiene las disposiciones de respuesta de los Métodos Delegados de Validación de Cancelación
	/// </summary>
	public sealed class ReturnPeticionesPendientes
	{

		/// <summary>
		/// Indica si el procesamiento de los delegados de validación se llevó a cabo exitosamente.
		/// </summary>
		public bool Procesado { get; set; }

		/// <summary>
		/// Si hubo error al efectuar el proceso, se especifica el código de error
		/// </summary>
		public string CodigoError { get; set; }

		/// <summary>
		/// Detalle del error ocurrido para el <c>CodigoError</c> especificado.
		/// </summary>
		public string ErrorDetalle { get; set; }

		#region Parámetros de Respuesta del Delegado GetUUIDsEnProcesoCancelacion
		/// <summary>
		/// Si el WS pudo procesar la Consulta no hay errores se obtienen UUIDs
		/// En caso contrario se proporciona un mensaje con errores.
		/// </summary>
		public string CodEstatus { get; set; }

		/// <summary>
		/// Mensaje de descripción del estatus de respuesta de procesamiento
		/// </summary>
		public string CodEstatusDescripcion { get; set; }

		/// <summary>
		/// Arreglo de UUIDs.
		/// </summary>
		public string[] UUID { get; set; }

		/// <summary>
		/// Cadena XML del Acuse Solicitado al PAC o Timbrador
		/// </summary>
		public string AcuseXml { get; set; }
		#endregion
	}
}
