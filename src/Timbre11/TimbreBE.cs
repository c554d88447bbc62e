namespace MiteRia.Timbre11
{
    /// <summary>
    /// Datos del Timbre Fiscal Digital (tfd:TimbreFiscalDigital) de un comprobante timbrado.
    /// </summary>
    public sealed class TimbreBE
    {
        #region Constructor

        /// <summary>
        /// Inicializa una instancia de la clase TimbreBE con los atributos del timbre.
        /// </summary>
        /// <param name="version">Versión del timbre fiscal digital.</param>
        /// <param name="uuid">Folio fiscal (UUID) asignado al comprobante.</param>
        /// <param name="fechaTimbrado">Fecha y hora de la certificación.</param>
        /// <param name="rfcProvCertif">RFC del proveedor de certificación.</param>
        /// <param name="leyenda">Leyenda del timbre (opcional).</param>
        /// <param name="selloCFD">Sello digital del comprobante.</param>
        /// <param name="noCertificadoSAT">Número de serie del certificado del SAT.</param>
        /// <param name="selloSAT">Sello digital del SAT.</param>
        /// <param name="cadenaOriginal">Cadena original del complemento de certificación digital del SAT.</param>
        public TimbreBE(string version, string uuid, string fechaTimbrado, string rfcProvCertif, string leyenda,
            string selloCFD, string noCertificadoSAT, string selloSAT, string cadenaOriginal)
        {
            Version          = version;
            UUID             = uuid;
            FechaTimbrado    = fechaTimbrado;
            RfcProvCertif    = rfcProvCertif;
            Leyenda          = leyenda;
            SelloCFD         = selloCFD;
            NoCertificadoSAT = noCertificadoSAT;
            SelloSAT         = selloSAT;
            CadenaOriginal   = cadenaOriginal;
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Versión del timbre fiscal digital
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Folio fiscal (UUID) del comprobante
        /// </summary>
        public string UUID { get; set; }

        /// <summary>
        /// Fecha y hora de la certificación
        /// </summary>
        public string FechaTimbrado { get; set; }

        /// <summary>
        /// RFC del proveedor de certificación
        /// </summary>
        public string RfcProvCertif { get; set; }

        /// <summary>
        /// Leyenda del timbre
        /// </summary>
        public string Leyenda { get; set; }

        /// <summary>
        /// Sello digital del comprobante
        /// </summary>
        public string SelloCFD { get; set; }

        /// <summary>
        /// Número de serie del certificado del SAT
        /// </summary>
        public string NoCertificadoSAT { get; set; }

        /// <summary>
        /// Sello digital del SAT
        /// </summary>
        public string SelloSAT { get; set; }

        /// <summary>
        /// Cadena original del complemento de certificación digital del SAT
        /// </summary>
        public string CadenaOriginal { get; set; }

        #endregion
    }
}
