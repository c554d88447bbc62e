/*
 * Holds XML parsing state as both XmlDocument and XDocument, plus a namespace manager, repository,
 * current value and rounding mode; the constructor leaves all of these at their defaults.
 */
namespace App.Validation {
sealed class XmlDocumentHost {
    // Fields
    private System.Xml.XmlDocument xmlDocument = null;

    private System.Xml.Linq.XDocument xDocument = null;

    private System.Xml.XmlNamespaceManager namespaceManager = null;

    private App.Validation.CfdiRepository repository;

    private string currentValue = "";

    /// <summary>
    /// Defaults to away from zero, so 2.5 rounds to 3 instead of banker's 2.
    /// </summary>
    private System.MidpointRounding roundingMode = System.MidpointRounding.AwayFromZero;

    internal static readonly string LineSeparator = System.Environment.NewLine;
    // Methods
    public XmlDocumentHost() {
    }
}
}
