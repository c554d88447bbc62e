using System.Collections.Generic;
using MiteRia.Cancelacion;

namespace MiteRia.Returns
{
	/// <summary>
	/// Clase que contiene el resultado de un proceso de cancelación de CFDI 2018
	/// </summary>
	public sealed class ReturnCancelacion2018
	{
		#region Propiedades
		/// <summary>
		/// Indica si el Proceso de Cancelación se realizó exitosamente. En caso de un error se indica false.
		/// </summary>
		public bool Procesado { get; set; }

		/// <summary>
		/// Acuse de Cancelación generado por el SAT.
		/// </summary>
		public Acuse AcuseBE { get; set; }

		/// <summary>
		/// Código del error ocurrido.
		/// </summary>
		public string CodigoError { get; set; }

		/// <summary>
		/// Detalle del error ocurrido para el <c>CodigoError</c> especificado.
		/// </summary>
		public string ErrorDetalle { get; set; }

		/// <summary>
		/// UUIDs de los CFDI 3.3 no cancelados al estar relacionados con CFDI 2018
		/// </summary>
		public List<string> UuidsNoProcesados { get; set; }
		#endregion
	}
}
