using MiteRia.Cancelacion;

namespace MiteRia.Returns
{
	/// <summary>
	/// Clase para almacenar los resultados del procesamiento de los Métodos Públicos de Cancelación
	/// </summary>
	public sealed class ReturnCancelacion
	{
		#region Propiedades
		/// <summary>
		/// Indica si el Proceso de Cancelación se realizó exitosamente. En caso de un error se indica false.
		/// </summary>
		public bool IsCancelado { get; set; }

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
		#endregion
	}
}
