using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace MiteRia.Addendas
{
	[Serializable]
	[GeneratedCode("xsd", "4.0.30319.17929")]
	[XmlType(AnonymousType = true)]
	[DesignerCategory("code")]
	[DebuggerStepThrough]
	public sealed class braladorRecepcionDireccion
	{
		public string pais
		{
			get
			{
				return this.paisField;
			}
			set
			{
				this.paisField = value;
			}
		}

		public string estado
		{
			get
			{
				return this.estadoField;
			}
			set
			{
				this.estadoField = value;
			}
		}

		public string cp
		{
			get
			{
				return this.cpField;
			}
			set
			{
				this.cpField = value;
			}
		}

		public string calle
		{
			get
			{
				return this.calleField;
			}
			set
			{
				this.calleField = value;
			}
		}

		public string colonia
		{
			get
			{
				return this.coloniaField;
			}
			set
			{
				this.coloniaField = value;
			}
		}

		public string ciudad
		{
			get
			{
				return this.ciudadField;
			}
			set
			{
				this.ciudadField = value;
			}
		}

		private string paisField;

		private string estadoField;

		private string cpField;

		private string calleField;

		private string coloniaField;

		private string ciudadField;
	}
}
