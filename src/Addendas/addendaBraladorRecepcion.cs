/*
 * Builds a reception addenda as an XML element. The constructor fills a braladorRecepcion with
 * version 1.0 and empty strings, the setter methods overwrite its fields, and extra fields collect
 * in a list. generaXml copies that list into the object, serializes it with XmlSerializer as
 * indented UTF-8 into memory, reloads the text into an XmlDocument and returns its root. Setters
 * may run in any order, but only those called before generaXml show in the element it returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace MiteRia.Addendas
{
	public sealed class addendaBraladorRecepcion
	{
		public addendaBraladorRecepcion()
		{
			// Every string starts as "" rather than null, so the serializer still writes each
			// element, empty, even when its setter is never called.
			this.recepcion = new braladorRecepcion();
			this.recepcion.version = 1.0M;
			this.recepcion.owner = "";
			this.recepcion.emailTo = "";
			this.recepcion.incluirPdf = "";
			this.recepcion.pdfImpl = "";
			this.recepcion.emailImpl = "";
			this.recepcion.cpp = "";
			this.recepcion.asunto = "";
			this.recepcion.cuerpo = "";
			this.recepcion.etiqueta = "";
			this.recepcion.sucursal = "";
			this.recepcion.pdfUseCustomColor = "";
			this.recepcion.pdfMainColor = "";
			this.recepcion.pdfSecundaryColor = "";
			this.recepcion.pdfUseCustomLogo = "";
			this.recepcion.pdfLogoURL = "";
			this.recepcion.direccion = new braladorRecepcionDireccion();
			this.recepcion.direccion.pais = "";
			this.recepcion.direccion.estado = "";
			this.recepcion.direccion.cp = "";
			this.recepcion.direccion.calle = "";
			this.recepcion.direccion.colonia = "";
			this.recepcion.direccion.ciudad = "";
			this.campos = new List<braladorRecepcionCampo>();
		}

		public void setOwner(string value)
		{
			this.recepcion.owner = value;
		}

		public void setPdfImpl(string value)
		{
			this.recepcion.pdfImpl = value;
		}

		public void setEmailImpl(string value)
		{
			this.recepcion.emailImpl = value;
		}

		/// <summary>
		/// The flag is stored as the literal text "true" or "false" because the target property is
		/// a string; for example, incluirPdf = true yields
		/// &lt;incluirPdf&gt;true&lt;/incluirPdf&gt;.
		/// </summary>
		public void setInfoMail(string mailTo, string cpp, string asunto, string cuerpo, bool incluirPdf)
		{
			this.recepcion.emailTo = mailTo;
			if (incluirPdf)
			{
				this.recepcion.incluirPdf = "true";
			}
			else
			{
				this.recepcion.incluirPdf = "false";
			}
			this.recepcion.cpp = cpp;
			this.recepcion.asunto = asunto;
			this.recepcion.cuerpo = cuerpo;
		}

		public void setEtiqueta(string value)
		{
			this.recepcion.etiqueta = value;
		}

		public void setSucursal(string value)
		{
			this.recepcion.sucursal = value;
		}

		public void setPdfCustomValues(bool useCustomColor, string mainColor, string secundaryColor, bool useCustomLogo, string logoUrl)
		{
			if (useCustomColor)
			{
				this.recepcion.pdfUseCustomColor = "true";
			}
			else
			{
				this.recepcion.pdfUseCustomColor = "false";
			}
			this.recepcion.pdfMainColor = mainColor;
			this.recepcion.pdfSecundaryColor = secundaryColor;
			if (useCustomLogo)
			{
				this.recepcion.pdfUseCustomLogo = "true";
			}
			else
			{
				this.recepcion.pdfUseCustomLogo = "false";
			}
			this.recepcion.pdfLogoURL = logoUrl;
		}

		/// <summary>
		/// Each call appends, so duplicate names are kept; fields serialize in call order as
		/// &lt;campo name="..."&gt;value&lt;/campo&gt; inside camposAdicionales.
		/// </summary>
		public void addCampoAdicional(string name, string value)
		{
			this.campos.Add(new braladorRecepcionCampo
			{
				name = name,
				Value = value
			});
		}

		/// <summary>
		/// This replaces the whole address object, so a null argument leaves that part null and its
		/// element is dropped.
		/// </summary>
		public void setDireccion(string pais, string estado, string cp, string calle, string colonia, string ciudad)
		{
			this.recepcion.direccion = new braladorRecepcionDireccion
			{
				pais = pais,
				estado = estado,
				calle = calle,
				colonia = colonia,
				cp = cp,
				ciudad = ciudad
			};
		}

		public XmlElement generaXml()
		{
			// The array is a snapshot taken on each call, so fields added afterwards need another
			// call to appear.
			this.recepcion.camposAdicionales = this.campos.ToArray();
			XmlElement result;
			try
			{
				MemoryStream memoria = new MemoryStream();
				XmlSerializerNamespaces nombresEspacios = new XmlSerializerNamespaces();
				XmlTextWriter escritor = new XmlTextWriter(memoria, System.Text.Encoding.UTF8);
				XmlDocument documentoXML = new XmlDocument();
				escritor.Formatting = Formatting.Indented;
				escritor.Indentation = 4;
				new XmlSerializer(typeof(braladorRecepcion)).Serialize(escritor, this.recepcion, nombresEspacios);
				StreamReader lector = new StreamReader(memoria);
				// Serializing leaves the stream positioned at its end, so it must be rewound for
				// the reader to return the full text.
				memoria.Seek(0L, SeekOrigin.Begin);
				documentoXML.LoadXml(lector.ReadToEnd());
				escritor.Close();
				// The element belongs to documentoXML, so it must be imported before it can go
				// into another document.
				result = documentoXML.DocumentElement;
			}
			catch (Exception)
			{
				throw;
			}
			return result;
		}

		private braladorRecepcion recepcion;

		private List<braladorRecepcionCampo> campos;
	}
}
