using System.Xml;
using MiteRia.Timbre11;

namespace MiteRia.Returns
{
    /// <summary>
    /// Clase que contiene el resultado del procesamiento de la generación del CBB
    /// de un XML de Comprobante.
    /// </summary>
    public sealed class ReturnTimbre
    {
        #region Constructor

        /// <summary>
        /// Inicializa una instancia de la clase ReturnTimbre
        /// </summary>
        public ReturnTimbre()
        {
            // These equal the defaults C# already gives each field. A new instance therefore reads
            // as not stamped, with no error, XML, image, stamp node or PDF, and zero for the
            // global invoice request id and consumed folios. Any value a caller leaves unset stays
            // at this state.
            IsTimbrado    = false;
            ErrorDetalle  = null;
            CodigoError   = null;
            Xml           = null;
            Cbb           = null;
            Timbre        = null;
            NodoTimbre    = null;
            // The three global invoice fields are set apart from IsTimbrado and nothing here links
            // them, so each one has to be read on its own.
            EsFacturaGlobalDepositada = false;
            IdPeticionFacturaGlobal   = 0;
            FoliosConsumidosFacturaGlobal = 0;
            Pdf = null;
            ErrorPdf = null;
        }

        #endregion

        #region Propiedades Generales (FISCO y PAC)

        /// <summary>
        /// Indica si el CFDi ha sido timbrado
        /// </summary>
        public bool IsTimbrado { get; set; }

        /// <summary>
        /// Detalle del error que ocurrió en la comunicación con el PAC
        /// </summary>
        public string ErrorDetalle { get; set; }

        /// <summary>
        /// Detalle del código de error del SF o del PAC
        /// </summary>
        public string CodigoError { get; set; }

        /// <summary>
        /// XML con el documento del CFDi timbrado
        /// </summary>
        public XmlDocument Xml { get; set; }
        
        /// <summary>
        /// CBB en bytes de la imagen que contiene el QR del comprobande timbrado
        /// </summary>
        public byte[] Cbb { get; set; }

        /// <summary>
        /// Propiedades del timbre de la información que contiene el QR del comprobante
        /// </summary>
        public TimbreBE Timbre { get; set; }

        /// <summary>
        /// Nodo XML con el timbre
        /// </summary>
        public XmlNode NodoTimbre { get; set; }

        /// <summary>
        /// Indica si la factura global depositada que se emitió produjo un timbrado correcto e inmediato.
        /// </summary>
        public bool EsFacturaGlobalDepositada { get; set; }

        /// <summary>
        /// Identificador de la Petición de Timbrado de la Factura Global Depositada
        /// </summary>
        public long IdPeticionFacturaGlobal { get; set; }

        /// <summary>
        /// Cantidad de Folios asignados como utilizados (consumidos) para la Factura Global
        /// </summary>
        public int FoliosConsumidosFacturaGlobal { get; set; }

        /// <summary>
        /// PDF del timbrado
        /// </summary>
        public byte[] Pdf { set; get; }

        /// <summary>
        /// Error relacionado al pdf
        /// </summary>
        public string ErrorPdf { set; get; }
        #endregion
    }
}
