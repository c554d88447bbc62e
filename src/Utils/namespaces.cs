namespace MiteRia.Utils
{
    /// <summary>
    /// Summary description for namespaces.
    /// </summary>
    public sealed class namespaces
    {
        #region Propertys
        private string schemaLocation;
        private string urlNS;
        private string prefijo;

        public namespaces()
        {
            // Changes the culture of the whole calling thread, not just this object, so later
            // formatting and parsing on that thread follow it. Passing false ignores the user's
            // customised regional settings.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(App.Validation.StringPool.GetString(16), false);
        }
        /// <summary>
        /// Stores the values as given, with no check for null or empty, and leaves the thread
        /// culture unchanged.
        /// </summary>
        public namespaces(string prefijo, string urlNS, string schemaLoc)
        {
            Prefijo = prefijo;
            UrlNS = urlNS;
            schemaLocation = schemaLoc;
        }

        /// <summary>
        /// Es la colsta de schemaLocation al elemento XML
        /// </summary>
        /// <value>The SchemaLocation.</value>
        public string SchemaLocation
        {
            get
            {
                return schemaLocation;
            }
            set
            {
                schemaLocation = value;
            }
        }

        /// <summary>
        /// Es la dirección URL del namespace
        /// </summary>
        /// <value>The URL NS.</value>
        public string UrlNS
        {
            get
            {
                return urlNS;
            }
            set
            {
                urlNS = value;
            }
        }

        /// <summary>
        /// Prefijo del NS XML
        /// </summary>
        /// <value>The prefijo.</value>
        public string Prefijo
        {
            get
            {
                return prefijo;
            }
            set
            {
                prefijo = value;
            }
        }
        #endregion
    }
}
