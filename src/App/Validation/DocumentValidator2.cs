/*
 * Validates an XML document against rules tied to its version. The constructor rejects empty
 * input, reads a version attribute from the root element, picks one of two validation modes, opens
 * a catalog repository dated from a root attribute, and registers two XPath namespace prefixes.
 * TryValidate clears the shared report, runs the mode-specific checks and then the complement
 * checks when their node is present. It succeeds only if no text was left in the report.
 */
namespace App.Validation
{
	internal sealed partial class DocumentValidator2
	{
		private System.Xml.XmlDocument xmlDocument;
		private System.Xml.Linq.XDocument linqDocument;
		private DocumentValidator2.CfdiVersion cfdiVersion;
		private System.Xml.XmlNamespaceManager namespaceManager;
		private CfdiRepository catalogs;
		/// <summary>
		/// TryValidate clears this at the start and treats any remaining text as failure.
		/// </summary>
		private string report = "";
		
		public DocumentValidator2 (System.Xml.XmlDocument document, string connectionString)
		{
			string version = "";
			this.report = "";
			// Runs before the root element is read, so empty input fails with a clear exception.
			if (document == null || document.InnerXml.Length == 0 || string.IsNullOrEmpty (connectionString)) {
				throw new System.Exception (StringPool.GetString (186639));
			}
			// The first attribute takes precedence; the second is read only when the first is
			// absent, and having neither throws.
			if (document.DocumentElement.HasAttribute (StringPool.GetString (79523))) {
				version = document.DocumentElement.Attributes [StringPool.GetString (79523)].Value;
			} else if (document.DocumentElement.HasAttribute (StringPool.GetString (29256))) {
				version = document.DocumentElement.Attributes [StringPool.GetString (29256)].Value;
			} else {
				throw new System.Exception (StringPool.GetString (275490));
			}
			this.xmlDocument = document;
			// Builds a separate LINQ tree from the document's content at construction time.
			this.linqDocument = System.Xml.Linq.XDocument.Load (new System.Xml.XmlNodeReader (this.xmlDocument));
			// Each mode reads its catalog date from a different root attribute, which must be
			// present and convertible to a date or construction fails.
			if (version != null && version == StringPool.GetString (333125)) {
				this.cfdiVersion = DocumentValidator2.CfdiVersion.Disabled;
				this.catalogs = new CfdiRepository (connectionString, System.Convert.ToDateTime (document.DocumentElement.Attributes [StringPool.GetString (276197)].Value));
			} else if (version != null && version == StringPool.GetString (16052)) {
				this.cfdiVersion = DocumentValidator2.CfdiVersion.Enabled;
				this.catalogs = new CfdiRepository (connectionString, System.Convert.ToDateTime (document.DocumentElement.Attributes [StringPool.GetString (1619)].Value));
			} else {
				throw new System.Exception (StringPool.GetString (186746));
			}
			// Must follow the assignment of xmlDocument, because the manager is built on that
			// document's NameTable.
			this.RegisterNamespaces ();
		}
		
		internal static readonly string LineBreak = System.Environment.NewLine;
		
		private string FormatMessage (string code, string message)
		{
			return string.Format (StringPool.GetString (91639), code, message, DocumentValidator2.LineBreak);
		}
		
		private void RegisterNamespaces ()
		{
			this.namespaceManager = new System.Xml.XmlNamespaceManager (this.xmlDocument.NameTable);
			this.namespaceManager.AddNamespace (StringPool.GetString (13408), StringPool.GetString (13417));
			this.namespaceManager.AddNamespace (StringPool.GetString (13914), StringPool.GetString (13925));
		}
		
		public bool TryValidate (ref string messages)
		{
			// Without this reset, a second call would repeat earlier messages and return false.
			this.report = "";
			this.ValidateVersion ();
			switch (this.cfdiVersion) {
			case DocumentValidator2.CfdiVersion.Disabled:
				this.ValidateCfdi32 ();
				break;
			case DocumentValidator2.CfdiVersion.Enabled:
				this.ValidateCfdi33 ();
				break;
			}
			System.Xml.XmlNode comercioExterior = this.xmlDocument.DocumentElement.SelectSingleNode (StringPool.GetString (275692), this.namespaceManager);
			if (comercioExterior != null) {
				this.ValidateComplemento ();
			}
			messages = this.report;
			return this.report == "";
		}
		
		private void ValidateComplemento ()
		{
			this.ValidateComercioExterior ();
			this.ValidateCceEmisor ();
			// The emisor and receptor checks always run, while the other checks run only when at
			// least one matching node exists.
			if (this.xmlDocument.DocumentElement.SelectNodes (StringPool.GetString (275741), this.namespaceManager).Count > 0) {
				this.ValidatePropietarios ();
			}
			this.ValidateCceReceptor ();
			if (this.xmlDocument.DocumentElement.SelectNodes (StringPool.GetString (275893), this.namespaceManager).Count > 0) {
				this.ValidateDestinatarios ();
			}
			if (this.xmlDocument.DocumentElement.SelectNodes (StringPool.GetString (276047), this.namespaceManager).Count > 0) {
				this.ValidateMercanciaConceptos ();
				this.ValidateMercancias ();
			}
		}
	}
}
