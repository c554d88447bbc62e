namespace App.Validation
{
	/// <summary>
	/// Mensajes de los códigos de estatus del servicio de cancelación del SAT.
	/// </summary>
	internal static class StatusCatalog
	{
		/// <summary>
		/// Devuelve la descripción del código de estatus; cadena vacía si el código no se conoce.
		/// </summary>
		public static string GetMessage(string status)
		{
			// Only the exact codes listed match, so padded or zero-prefixed text such as " 201"
			// falls to default. A null status also reaches default and yields "".
			switch (status)
			{
				case "201":
					return "Solicitud de cancelación exitosa";
				case "202":
					return "Folio Fiscal Previamente Cancelado";
				case "203":
					return "Folio Fiscal No Correspondiente al Emisor";
				case "204":
					return "Folio Fiscal No Aplicable a Cancelación";
				case "205":
					return "Folio Fiscal No Existente";
				case "300":
					return "Usuario No Válido";
				case "301":
					return "XML Mal Formado";
				case "302":
					return "Sello Mal Formado o Inválido";
				case "303":
					return "Sello no corresponde a emisor o Caduco";
				case "304":
					return "Certificado Revocado o Caduco";
				case "305":
					return "La fecha de emisión no está dentro de la vigencia del CSD del Emisor";
				case "306":
					return "El certificado no es de tipo CSD";
				case "307":
					return "El CFDI contiene un timbre previo";
				case "308":
					return "Certificado no expedido por el SAT";
				// An empty string marks an unknown code, so callers cannot tell it apart from a
				// known code with no message.
				default:
					return "";
			}
		}
	}
}
