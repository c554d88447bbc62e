/*
 * Starts a local process that stands in for the PAC and SAT web services, and redirects the
 * library's local URL settings to it. The constructor first walks upward from the test output
 * folder until it finds a "stubs" folder. It then launches the stub executable under mono with a
 * free port, the credentials and a temporary certificate path. It waits for a READY line on
 * standard output. After that it loads the certificate the stub wrote and rewrites four settings
 * by reflection. Settings stay changed for the rest of the test process.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace MiteRia.Tests
{
    /// <summary>
    /// The replacement PAC/SAT server (stubs/BraladorStub, built before the tests) on a free port of 127.0.0.1,
    /// with the SDK's Local URL settings pointed at it; stopped by its process id.
    /// </summary>
    public sealed class PacStub : IDisposable
    {
        private readonly Process server;
        private readonly StringBuilder errors = new StringBuilder();

        public int Port { get; }
        public string User => "usuario.demo";
        public string Password => "secreto";

        /// <summary>The certificate whose key signs SelloSAT.</summary>
        public X509Certificate2 Certificate { get; }

        public PacStub()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Each pass moves one directory up. GetDirectoryName returns null at the filesystem
            // root, which ends the search with DirectoryNotFoundException.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar))
                  ?? throw new DirectoryNotFoundException("No se encontró la carpeta stubs sobre " + AppDomain.CurrentDomain.BaseDirectory);
            }
            string exe = Path.Combine(root, "stubs", "BraladorStub", "bin", "Release", "net48", "BraladorStub.exe");
            if (!File.Exists(exe))
            {
                throw new FileNotFoundException("Compile antes: dotnet build stubs/BraladorStub/BraladorStub.csproj -c Release", exe);
            }
            Port = CatalogDatabase.FreePort();
            string cer = Path.Combine(Path.GetTempPath(), "miteria-pac-" + Guid.NewGuid().ToString("N") + ".cer");
            // Arguments are port, user, password and certificate output path. Paths are quoted so
            // spaces in them survive.
            server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {Port} {User} {Password} \"{cer}\"")
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Standard error is read asynchronously into the builder under a lock, so it can be
            // included in the startup error message.
            server.ErrorDataReceived += (s, e) => { lock (errors) errors.AppendLine(e.Data); };
            server.BeginErrorReadLine();
            // Blocks until the stub prints its first line. Any line other than "READY", or end of
            // stream (null), is treated as a failed start.
            string line = server.StandardOutput.ReadLine();
            if (line != "READY")
            {
                server.WaitForExit(5000);
                Dispose();
                // The exception is built inside the lock so the error text is not read while the
                // handler is still appending to it.
                lock (errors) { throw new InvalidOperationException("BraladorStub no arrancó: " + line + " " + errors); }
            }
            // The certificate file is read before it is deleted. The stub writes it before
            // reporting READY.
            Certificate = new X509Certificate2(File.ReadAllBytes(cer));
            File.Delete(cer);

            string url = "http://127.0.0.1:" + Port;
            // The Settings class is reached by reflection through the ReturnTimbre assembly. The
            // values written here are in memory only and affect every later call in this process.
            SettingsBase settings = (SettingsBase)typeof(MiteRia.Returns.ReturnTimbre).Assembly
              .GetType("MiteRia.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["UrlTimbradoLocal"] = url + "/DESKTOP33/STAMP?wsdl";
            settings["UrlRetencionesLocal"] = url + "/RETENCIONES/STAMP?wsdl";
            settings["UrlConsultaSatLocal"] = url + "/ConsultaCFDIService.svc";
            settings["GvalCanxUriProduccionV3_2"] = url + "/CancelacionSTAMP/Cancelacion?wsdl";
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited, which
            // also covers a Dispose that runs after the failed-start path has already called it.
            try { server.Kill(); server.WaitForExit(10000); } catch (InvalidOperationException) { }
        }
    }
}
