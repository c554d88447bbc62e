/*
 * Holds a cancellation acknowledgment: its raw XML, date, Rfc, seal, overall status and per-UUID
 * details. Setting Status replaces Mensaje with the StatusCatalog text, so a message set before
 * the status is overwritten.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using App.Validation;

namespace MiteRia.Cancelacion
{
	public sealed class Acuse
	{
		public Acuse()
		{
			// Constructing an Acuse switches the calling thread's culture to es-MX, which changes
			// how later date and number formatting and parsing behave on that thread.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX", false);
			this.acuseXml = "";
			this.detalles = new List<AcuseDetalle>();
			this.status = "";
			this.rfc = "";
			this.sello = "";
		}

		public string AcuseXml
		{
			get
			{
				return this.acuseXml;
			}
			set
			{
				this.acuseXml = value;
			}
		}

		public DateTime Fecha
		{
			get
			{
				return this.fecha;
			}
			set
			{
				this.fecha = value;
			}
		}

		public string Rfc
		{
			get
			{
				return this.rfc;
			}
			set
			{
				this.rfc = value;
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
				// Assigning Mensaje after Status keeps a custom message in place of the catalog
				// text.
				this.mensaje = StatusCatalog.GetMessage(this.status);
			}
		}

		public string Sello
		{
			get
			{
				return this.sello;
			}
			set
			{
				this.sello = value;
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

		public List<AcuseDetalle> AcuseDetalle
		{
			get
			{
				return this.detalles;
			}
			set
			{
				this.detalles = value;
			}
		}

		private string acuseXml;

		private DateTime fecha;

		private string rfc;

		private string status;

		private string sello;

		private string mensaje;

		private List<AcuseDetalle> detalles;
	}
}
