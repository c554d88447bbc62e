using MiteRia.Cancelacion.Clases;

namespace MiteRia.Returns
{
	/// <summary>
	/// Informe de Documentos Relacionados a partir de un UUID dado
	/// </summary>
	public sealed class ReturnDocumentosRelacionados
	{
		/// <summary>
		/// Indica si el procesamiento de obtención de Documentos Relacionados se llevó a cabo exitosamente
		/// </summary>
		public bool Procesado { get; set; }

		/// <summary>
		/// Si hubo error al efectuar el proceso de obtención de Documentos Relacionados, se especifica el código de error
		/// </summary>
		public string CodigoError { get; set; }

		/// <summary>
		/// Detalle del error ocurrido para el <c>CodigoError</c> especificado.
		/// </summary>
		public string ErrorDetalle { get; set; }

		/// <summary>
		/// Resultado con la lista de UUIDs de los Documentos Relacionados
		/// </summary>
		public ConsultaRelacionados Result { get; set; }

		/// <summary>
		/// Cadena XML del Acuse Solicitado al PAC o Timbrador
		/// </summary>
		public string AcuseXml { get; set; }
	}
}
