using ZXing;

namespace MiteRia.Returns
{
    /// <summary>
    /// Clase que contiene el resultado del procesamiento de para el Código QR que aparece en el Acuse de Cancelación
    /// </summary>
    public sealed class ReturnQrAcuse
    {
        #region Propiedades

        /// <summary>
        /// Indica el estatus del comprobante, vigente o cancelado.
        /// </summary>
        public string CodigoEstatus { get; set; }

        /// <summary>
        /// Expresión impresa que representa la cancelabilidad del comprobante para cancelar de forma inmediata (Cancelable sin aceptación)
        /// cancelar posterior a un proceso de aceptación (Cancelable con aceptación) o no cancelable.
        /// </summary>
        public string EsCancelable { get; set; }

        /// <summary>
        /// Representa la cadena de caracteres obtenida del complemento de timbrado \ TimbreFiscalDigital \ @Sello.
        /// </summary>
        public string Estado { get; set; }

        /// <summary>
        /// Si el Comprobante se encuentra cancelado, debe mostrar el estatus de la cancelación con base en la
        /// siguiente tabla: 
        /// <para>• Plazo vencido </para>
        /// <para>• En Proceso</para>
        /// <para>• Solicitada</para>
        /// <para>• Rechazada</para>
        /// <para>• Proceso en máximo</para>
        /// </summary>
        public string EstatusCancelacion { get; set; }

        /// <summary>
        /// Acuse solicitado al PAC o Timbrador
        /// </summary>
        public string AcuseXml { get; set; }

        /// <summary>
        /// Código del error ocurrido.
        /// </summary>
        public string CodigoError { get; set; }

        /// <summary>
        /// Detalle del error ocurrido para el <c>CodigoError</c> especificado.
        /// </summary>
        public string ErrorDetalle { get; set; }

        /// <summary>
        /// Indica si se procesó de forma correcta
        /// </summary>
        public bool Procesado { get; set; }
        #endregion
    }
}
