using System;
using App.Validation;
using MiteRia.Returns;
using MiteRia.Version3_3;

namespace MiteRia.Example
{
    /// <summary>
    /// Builds a CFDI 3.3 invoice for two concepts with IVA, generates its XML checked against the schemas,
    /// the catalogues and the SAT rules, seals it with the CSD, stamps it through the PAC (the Local target,
    /// whose address App.config points at the replacement server), and prints the UUID and the stamped XML, or the error.
    /// Arguments: catalogue connection string, CSD .cer path, CSD .key path, key password, PAC user, PAC password.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string connection = args[0];
            string cer = args[1];
            string key = args[2];
            string password = args[3];

            Comprobante cfdi = new Comprobante(connection, "A", "1001", DateTime.Now.AddMinutes(-5), "03", null,
                1500m, null, "MXN", null, 1740m, "I", "PUE", "06600", null, cer);
            cfdi.SetEmisor("EKU9003173C9", "ESCUELA KEMPER URGATE", "601");
            cfdi.SetReceptor("AAA010101AAA", "CLIENTE DE PRUEBA", null, null, "G03");
            int first = cfdi.AddConcepto("84111506", "S-01", 1m, "E48", "Servicio", "Servicio de contabilidad", 1000m, 1000m, null, null);
            cfdi.AddConceptoImpuestoTraslado(first, 1000m, "002", "Tasa", 0.160000m, 160m);
            int second = cfdi.AddConcepto("43211503", "P-02", 2m, "H87", "Pieza", "Computadora portátil", 250m, 500m, null, null);
            cfdi.AddConceptoImpuestoTraslado(second, 500m, "002", "Tasa", 0.160000m, 80m);
            cfdi.SetImpuestos(null, 240m);
            cfdi.AddImpuestoTraslado("002", "Tasa", 0.160000m, 240m);

            ReturnXML generated = cfdi.GenerateXml(connection);
            if (!generated.IsXMLCreated)
            {
                Console.WriteLine(generated.ErrorCodigo + ": " + generated.ErrorDetalle);
                return 1;
            }

            ReturnXML sealed_ = cfdi.ValidateXmlDocument(generated.XML, cer, key, password, true, true, ref cfdi);
            if (!sealed_.EstaSellado)
            {
                Console.WriteLine(sealed_.ErrorCodigo + ": " + sealed_.ErrorDetalle);
                return 1;
            }

            string error = "";
            ReturnTimbre stamped = new BraladorStamper().StampCfdi(ServiceEndpoints.EndpointTarget.Local, sealed_.XML, args[4], args[5], "A", "EJEMPLO", ref error);
            if (!stamped.IsTimbrado)
            {
                Console.WriteLine(stamped.CodigoError + ": " + stamped.ErrorDetalle);
                return 1;
            }
            Console.WriteLine("UUID: " + stamped.Timbre.UUID);
            Console.WriteLine(stamped.Xml.OuterXml);
            return 0;
        }
    }
}
