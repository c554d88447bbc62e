namespace MiteRia.Cancelacion.Cancelacion2018
{
	/// <summary>
	/// Datos de un CFDI a cancelar previa consulta de su estatus en el servicio QR del SAT.
	/// </summary>
	public class estructuraConsultaQr
	{
		/// <summary>
		/// UUID del CFDI a cancelar.
		/// </summary>
		public string uuid { get; set; }

		/// <summary>
		/// RFC del receptor del CFDI.
		/// </summary>
		public string rfcReceptor { get; set; }

		/// <summary>
		/// Total del CFDI.
		/// </summary>
		public decimal total { get; set; }

		/// <summary>
		/// Últimos 8 caracteres del sello digital del CFDI, en minúsculas.
		/// </summary>
		public string selloCfd8 { get; set; }

		/// <summary>
		/// Clave del motivo de cancelación.
		/// </summary>
		public string motivoCancelacion { get; set; }

		/// <summary>
		/// UUID del CFDI que sustituye al cancelado, cuando aplica.
		/// </summary>
		public string uuidSustituye { get; set; }
	}
}
