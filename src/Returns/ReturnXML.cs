using System;
using System.Xml;
using System.Xml.Serialization;

namespace MiteRia.Returns
{
    /// <summary>
    /// Clase que contiene el resultado del proceso de generación de un XML de CFDi
    /// </summary>
    public sealed class ReturnXML
    {
        #region Enumeradores

        /// <summary>
        /// Enumerador con los tipos de errores que se pueden dar en la construcción XML
        /// </summary>
        public enum tipoErrorGeneracionXML
        {
            ErrorConstruccionXML,
            ErrorValidacionXSD,
            ErrorValidacionReglasSAT,
            Excepcion
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor de la clase ReturnXML
        /// </summary>
        public ReturnXML()
        {
            IsXMLCreated     = false;
            ErrorDetalle     = null;
            XML              = null;
            EstaSellado      = false;
            CadenaOriginal   = null;
            Sello            = null;
            NoCert           = null;
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Indica si se creó de manera correcta el XML
        /// </summary>
        public bool IsXMLCreated { get; set; }
        /// <summary>
        /// Código del error ocurrido.
        /// </summary>
        public string ErrorCodigo { get; set; }
        /// <summary>
        /// Detalle del error ocurrido para el <c>ErrorCodigo</c> especificado.
        /// </summary>
        public string ErrorDetalle { get; set; }
        /// <summary>
        /// Representación de la construcción del XML del CFDi
        /// </summary>
        public XmlDocument XML { get; set; }
        /// <summary>
        /// Indica si el XML está sellado
        /// </summary>
        public bool EstaSellado { get; set; }
        /// <summary>
        /// Cadena Original que se genera a partir de la información del XML del CFDi
        /// </summary>
        public string CadenaOriginal { get; set; }
        /// <summary>
        /// Sello del CFDi
        /// </summary>
        public string Sello { get; set; }
        /// <summary>
        /// Número de serie del Certificado del CSD con el que se ha firmado
        /// </summary>
        public string NoCert { get; set; }
        #endregion

        #region Métodos
        /// <summary>
        /// Always marks the XML as not created and replaces both ErrorCodigo and ErrorDetalle, so a
        /// second call overwrites the first error.
        /// </summary>
        public void errorGeneracionXML(tipoErrorGeneracionXML tipoError, string infoAdic)
        {
            IsXMLCreated = false;
            switch (tipoError)
            {
                case tipoErrorGeneracionXML.ErrorConstruccionXML: ErrorCodigo = "Error Construcción XML"; ErrorDetalle = infoAdic; break;
                case tipoErrorGeneracionXML.ErrorValidacionXSD: ErrorCodigo = "Error Validación XSD"; ErrorDetalle = infoAdic; break;
                case tipoErrorGeneracionXML.ErrorValidacionReglasSAT: ErrorCodigo = "Error Validación Reglas SAT"; ErrorDetalle = infoAdic; break;
                // Only Excepcion adds a prefix to the detail; the other kinds store infoAdic
                // unchanged.
                case tipoErrorGeneracionXML.Excepcion: ErrorCodigo = "Excepcion"; ErrorDetalle = "Error General " + Environment.NewLine + infoAdic; break;
                // Reached only by values outside the enum, such as an int cast to
                // tipoErrorGeneracionXML, or a new member with no case of its own.
                default: ErrorCodigo = "Error Desconocido"; ErrorDetalle = infoAdic; break;
            }
        }

        /// <summary>
        /// Marks only the seal as failed. IsXMLCreated is left as it was, so an XML that was built
        /// but not sealed still reports IsXMLCreated true. ErrorCodigo keeps the caller's code
        /// exactly as given.
        /// </summary>
        public void errorSellado(string codigo, string infoAdic)                                                                            
        {
            EstaSellado = false;
            ErrorCodigo = codigo;
            // Matching is exact and case-sensitive, so a code must be spelled as in its case
            // label. Unknown codes keep infoAdic alone as the detail, with no prefix. A null
            // infoAdic then leaves ErrorDetalle null, while the known codes still yield their
            // message followed by a newline.
            switch (codigo)
            {
                case "CERTIFICADO_EXPIRADO": ErrorDetalle = "El certificado se encuentra expirado " + Environment.NewLine + infoAdic; break;
                case "LLAVE_INCORRECTA": ErrorDetalle = "No es posible realizar el sellado con esa llave privada " + Environment.NewLine + infoAdic; break;
                case "PASSWORD_INCORRECTO": ErrorDetalle = "El password para la llave privada es incorrecta " + Environment.NewLine + infoAdic; break;
                case "COMPROBANTE_NO_SELLADO": ErrorDetalle = "El comprobante ya ha sido sellado " + Environment.NewLine + infoAdic; break;
                case "USO_CERTIFICADO_INVALIDO": ErrorDetalle = "El uso del certificado no es válido para sellar comprobantes " + Environment.NewLine + infoAdic; break;
                case "DATOS_INVALIDOS": ErrorDetalle = "La Razón Social ó el RFC del certificado no corresponden con los datos del emisor " + Environment.NewLine + infoAdic; break;
                case "Error_parse": ErrorDetalle = "Error al procesar el XML " + Environment.NewLine + infoAdic; break;
                case "Excepcion": ErrorDetalle = "Error General " + Environment.NewLine + infoAdic; break;
                default: ErrorDetalle = infoAdic; break;
            }
        }
        #endregion
    }
}
