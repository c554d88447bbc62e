using System;
using System.IO;
using MiteRia.Version3_3;

namespace MiteRia.Tests
{
    /// <summary>Test data: the CSD made by Data/make_csd.sh and an invoice built with the SDK as a caller builds it.</summary>
    internal static class Invoices
    {
        /// <summary>
        /// Paths are resolved from the test output folder, so the Data files must be copied to the
        /// build output.
        /// </summary>
        public static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
        public static readonly string Cer = Path.Combine(Data, "csd.cer");
        public static readonly string Key = Path.Combine(Data, "csd.key");
        public const string KeyPassword = "12345678a";
        /// <summary>
        /// Used as the emisor RFC of every CFDI and retención in these tests.
        /// </summary>
        public const string Rfc = "EKU9003173C9";

        /// <summary>Runs a seal with copies of the .cer and .key in a folder of their own (the SDK leaves a .pfx beside the .cer).</summary>
        public static T WithCsdCopy<T>(string cer, string key, Func<string, string, T> seal)
        {
            // Each call gets a fresh folder, so the .pfx left beside the .cer never lands in Data
            // and concurrent seals don't share files.
            string folder = Path.Combine(Path.GetTempPath(), "miteria-csd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                File.Copy(cer, Path.Combine(folder, "csd.cer"));
                File.Copy(key, Path.Combine(folder, "csd.key"));
                return seal(Path.Combine(folder, "csd.cer"), Path.Combine(folder, "csd.key"));
            }
            finally { Directory.Delete(folder, true); }
        }

        /// <summary>Two concepts with IVA 16 %: 1000 + 500, IVA 240, total 1740.</summary>
        public static Comprobante TwoConcepts(string connection, string formaPago = "03", decimal total = 1740m)
        {
            // The subtotal is 1500. The total defaults to 1500 + 240 IVA = 1740. Callers pass a
            // different total when a complement changes it, for example 1750 with local taxes.
            Comprobante cfdi = new Comprobante(connection, "A", "1001", new DateTime(2023, 5, 10, 12, 0, 0), formaPago, null,
                1500m, null, "MXN", null, total, "I", "PUE", "06600", null, Cer);
            cfdi.SetEmisor(Rfc, "ESCUELA KEMPER URGATE", "601");
            cfdi.SetReceptor("AAA010101AAA", "CLIENTE DE PRUEBA", null, null, "G03");
            int first = cfdi.AddConcepto("84111506", "S-01", 1m, "E48", "Servicio", "Servicio de contabilidad", 1000m, 1000m, null, null);
            // 1000 × 0.16 = 160.
            cfdi.AddConceptoImpuestoTraslado(first, 1000m, "002", "Tasa", 0.160000m, 160m);
            // 2 pieces × 250 = 500.
            int second = cfdi.AddConcepto("43211503", "P-02", 2m, "H87", "Pieza", "Computadora portátil", 250m, 500m, null, null);
            // 500 × 0.16 = 80.
            cfdi.AddConceptoImpuestoTraslado(second, 500m, "002", "Tasa", 0.160000m, 80m);
            // Total traslados 160 + 80 = 240. Retenidos stay null.
            cfdi.SetImpuestos(null, 240m);
            cfdi.AddImpuestoTraslado("002", "Tasa", 0.160000m, 240m);
            return cfdi;
        }
    }
}
