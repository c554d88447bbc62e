/*
 * Holds one UUID's cancellation status; setting Status replaces Mensaje with the StatusCatalog
 * text, so a Mensaje set before Status is lost.
 */
using App.Validation;

namespace MiteRia.Cancelacion
{
	public sealed class AcuseDetalle
	{
		public string UUID
		{
			get
			{
				return this.uuid;
			}
			set
			{
				this.uuid = value;
			}
		}

		public string Status
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
				this.mensaje = StatusCatalog.GetMessage(this.status);
			}
		}

		public string Mensaje
		{
			get
			{
				return this.mensaje;
			}
			set
			{
				this.mensaje = value;
			}
		}

		private string uuid;

		private string status;

		private string mensaje;
	}
}
