namespace App.Validation
{
    /// <summary>
    /// Extensiones de archivo (sin punto).
    /// </summary>
    internal static class File_Format
    {
        /// <summary>
        /// Given without the leading dot, as HasExtension expects.
        /// </summary>
        public const string Pem = "pem";
    }
}
