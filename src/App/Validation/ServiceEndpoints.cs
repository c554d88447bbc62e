/*
 * Holds fixed service URLs as string constants, grouped by service: stamping, cancellation, tax QR
 * lookup, retentions and certificate serial lookup. Most services have production, development and
 * local variants, matching the three values of EndpointTarget, while stamping also has a test
 * variant and the QR lookup has only production and test. No member here maps an EndpointTarget
 * value to a URL, so the caller that picks the environment also picks the constant.
 */
namespace App.Validation
{
    public sealed class ServiceEndpoints
    {
        /// <summary>
        /// The numeric values 0 to 2 are explicit, so code that stores or compares them as integers
        /// depends on this order.
        /// </summary>
        public enum EndpointTarget
        {
            Production = 0,
            Development = 1,
            Local = 2
        }

        internal const string StampServiceProductionUrl = "https://sat.stampprovider.example:8443/STAMP/STAMP?wsdl";

        internal const string StampServiceDevelopmentUrl = "https://dev007.stampprovider.example/STAMP33/STAMP?wsdl";

        internal const string StampServiceLocalUrl = "http://203.0.113.251:8080/DESKTOP33/STAMP?wsdl";

        /// <summary>
        /// A fourth stamping variant beyond the three EndpointTarget values.
        /// </summary>
        internal const string StampServiceTestUrl = "https://devcfdi.stampprovider.example:8443/STAMP33/STAMP?wsdl";

        internal const string CancellationProductionUrl = "https://sat.stampprovider.example:9000/CancelacionSTAMP/Cancelacion?wsdl";

        internal const string CancellationDevelopmentUrl = "https://devcfdi.stampprovider.example:8889/CancelacionSTAMP/Cancelacion?wsdl";

        internal const string CancellationLocalUrl = "http://203.0.113.251:8090/CancelacionSTAMP/Cancelacion?wsdl";

        /// <summary>
        /// Only production and test variants exist for this service.
        /// </summary>
        internal const string TaxQrProductionUrl = "https://consultaqr.facturaelectronica.sat.gob.mx/ConsultaCFDIService.svc";

        internal const string TaxQrTestUrl = "https://pruebacfdiconsultaqr.cloudapp.net/ConsultaCFDIService.svc";

        internal const string RetentionProductionUrl = "https://sat.stampprovider.example:8443/RETENCIONES/STAMP?wsdl";

        internal const string RetentionDevelopmentUrl = "https://devcfdi.stampprovider.example:8443/RETENCIONES/STAMP?wsdl";

        internal const string RetentionLocalUrl = "http://203.0.113.251:8080/RETENCIONES/STAMP?wsdl";

        internal const string SerialCertificateProductionUrl = "https://cfd01.stampprovider.example/cfdipac/server_WS/WSSerieCertif.php?wsdl";

        internal const string SerialCertificateDevelopmentUrl = "https://devcfdi.stampprovider.example/cfdipac/server_WS/WSSerieCertif.php?wsdl";

        internal const string SerialCertificateLocalUrl = "http://203.0.113.101/cfdipac/server_WS/WSSerieCertif.php?wsdl";

        /// <summary>
        /// Every other member is a constant, so instances carry no state.
        /// </summary>
        public ServiceEndpoints()
        {
        }
    }
}
