using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace MiteRia.Addendas
{
	[DebuggerStepThrough]
	[GeneratedCode("xsd", "4.0.30319.17929")]
	[XmlType(AnonymousType = true)]
	[XmlRoot(Namespace = "", IsNullable = false)]
	[Serializable]
	[DesignerCategory("code")]
	public sealed class braladorRecepcion
	{
		public string owner
		{
			get
			{
				return this.ownerField;
			}
			set
			{
				this.ownerField = value;
			}
		}

		public string emailTo
		{
			get
			{
				return this.emailToField;
			}
			set
			{
				this.emailToField = value;
			}
		}

		public string incluirPdf
		{
			get
			{
				return this.incluirPdfField;
			}
			set
			{
				this.incluirPdfField = value;
			}
		}

		public string pdfImpl
		{
			get
			{
				return this.pdfImplField;
			}
			set
			{
				this.pdfImplField = value;
			}
		}

		public string emailImpl
		{
			get
			{
				return this.emailImplField;
			}
			set
			{
				this.emailImplField = value;
			}
		}

		public string cpp
		{
			get
			{
				return this.cppField;
			}
			set
			{
				this.cppField = value;
			}
		}

		public string asunto
		{
			get
			{
				return this.asuntoField;
			}
			set
			{
				this.asuntoField = value;
			}
		}

		public string cuerpo
		{
			get
			{
				return this.cuerpoField;
			}
			set
			{
				this.cuerpoField = value;
			}
		}

		public string etiqueta
		{
			get
			{
				return this.etiquetaField;
			}
			set
			{
				this.etiquetaField = value;
			}
		}

		public string sucursal
		{
			get
			{
				return this.sucursalField;
			}
			set
			{
				this.sucursalField = value;
			}
		}

		public string pdfUseCustomColor
		{
			get
			{
				return this.pdfUseCustomColorField;
			}
			set
			{
				this.pdfUseCustomColorField = value;
			}
		}

		public string pdfMainColor
		{
			get
			{
				return this.pdfMainColorField;
			}
			set
			{
				this.pdfMainColorField = value;
			}
		}

		public string pdfSecundaryColor
		{
			get
			{
				return this.pdfSecundaryColorField;
			}
			set
			{
				this.pdfSecundaryColorField = value;
			}
		}

		public string pdfUseCustomLogo
		{
			get
			{
				return this.pdfUseCustomLogoField;
			}
			set
			{
				this.pdfUseCustomLogoField = value;
			}
		}

		public string pdfLogoURL
		{
			get
			{
				return this.pdfLogoURLField;
			}
			set
			{
				this.pdfLogoURLField = value;
			}
		}

		[XmlArrayItem("campo", IsNullable = false)]
		public braladorRecepcionCampo[] camposAdicionales
		{
			get
			{
				return this.camposAdicionalesField;
			}
			set
			{
				this.camposAdicionalesField = value;
			}
		}

		public braladorRecepcionDireccion direccion
		{
			get
			{
				return this.direccionField;
			}
			set
			{
				this.direccionField = value;
			}
		}

		[XmlAttribute]
		public decimal version
		{
			get
			{
				return this.versionField;
			}
			set
			{
				this.versionField = value;
			}
		}

		private string ownerField;

		private string emailToField;

		private string incluirPdfField;

		private string pdfImplField;

		private string emailImplField;

		private string cppField;

		private string asuntoField;

		private string cuerpoField;

		private string etiquetaField;

		private string sucursalField;

		private string pdfUseCustomColorField;

		private string pdfMainColorField;

		private string pdfSecundaryColorField;

		private string pdfUseCustomLogoField;

		private string pdfLogoURLField;

		private braladorRecepcionCampo[] camposAdicionalesField;

		private braladorRecepcionDireccion direccionField;

		private decimal versionField;
	}
}
