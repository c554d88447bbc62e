namespace MiteRia.Cancelacion.Cancelacion2018
{
	/// <summary>
	/// Indica quién solicita la consulta de documentos relacionados.
	/// </summary>
	public enum tipoConsultaRelacionados
	{
		/// <summary>
		/// La consulta la solicita el emisor.
		/// </summary>
		Emisor,

		/// <summary>
		/// La consulta la solicita el receptor.
		/// </summary>
		Receptor
	}
}
