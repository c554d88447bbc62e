/*
 * Starts a throwaway MariaDB server for the tests and removes it afterwards. The constructor first
 * initialises a fresh data directory under a unique temporary folder. It then starts the server on
 * a loopback port obtained from FreePort and polls with the command-line client until a CREATE
 * DATABASE succeeds. Next it pipes the schema and data SQL from the test output's Catalogos folder
 * into that database, and only then sets ConnectionString. Every external command goes through
 * Run, which turns a nonzero exit code into an exception carrying the tool's output.
 * CatalogCollection makes xUnit share one instance, together with a PacStub, across the
 * "catalogos" test classes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace MiteRia.Tests
{
    /// <summary>
    /// A private MariaDB for the tests: own data folder in a temporary directory, a free port on 127.0.0.1,
    /// loaded with the catalogue SQL that ships with the library, stopped by its process id.
    /// </summary>
    public sealed class CatalogDatabase : IDisposable
    {
        private readonly string folder;
        private readonly Process server;

        public string ConnectionString { get; }

        public CatalogDatabase()
        {
            // The "N" format GUID gives every instance its own folder, so two fixtures or a
            // leftover folder never share a data directory.
            folder = Path.Combine(Path.GetTempPath(), "miteria-db-" + Guid.NewGuid().ToString("N"));
            string data = Path.Combine(folder, "data");
            Directory.CreateDirectory(folder);
            // This runs before any server exists. Passing null as input makes Run only close
            // stdin.
            Run("mariadb-install-db", $"--no-defaults --datadir=\"{data}\" --user=root --auth-root-authentication-method=normal --skip-test-db", null);
            int port = FreePort();
            // The absolute path is used when it exists; otherwise the name is resolved through
            // PATH. Because grant tables are skipped, root connects without a password, matching
            // the connection string built below.
            server = Process.Start(new ProcessStartInfo(File.Exists("/usr/sbin/mariadbd") ? "/usr/sbin/mariadbd" : "mariadbd",
                $"--no-defaults --datadir=\"{data}\" --socket=\"{Path.Combine(folder, "sock")}\" --port={port} --bind-address=127.0.0.1 --user=root --skip-grant-tables --skip-log-bin")
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            // Standard error is redirected, so it is read continuously and discarded; an unread
            // pipe can fill and block the server.
            server.ErrorDataReceived += (s, e) => { };
            server.BeginErrorReadLine();
            string client = $"--no-defaults -h 127.0.0.1 -P {port} -u root";
            // Each CREATE DATABASE attempt doubles as a readiness probe. Failures are swallowed
            // while i is below 50, with a 200 ms pause each (about 10 s in all). The 51st failure
            // (i == 50) escapes the filter and aborts the constructor.
            for (int i = 0; ; i++)
            {
                try { Run("mariadb", client + " -e \"CREATE DATABASE catalogos CHARACTER SET utf8mb4\"", null); break; }
                catch (Exception) when (i < 50) { Thread.Sleep(200); }
            }
            string sql = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalogos");
            // The schema file must run before the data file, because the data inserts need the
            // tables to exist.
            Run("mariadb", client + " catalogos", File.ReadAllText(Path.Combine(sql, "catalogos_schema.sql")));
            Run("mariadb", client + " catalogos", File.ReadAllText(Path.Combine(sql, "catalogos_datos.sql")));
            // It is assigned last, so tests only ever see it once the catalogue is fully loaded.
            ConnectionString = $"Server=127.0.0.1;Port={port};User ID=root;Database=catalogos;";
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick a free ephemeral port. Stopping the listener releases
        /// it so mariadbd can bind it.
        /// </summary>
        internal static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Stdin is closed even when there is no input, so a client reading SQL from stdin sees end
        /// of input and exits. Both output streams are read asynchronously before WaitForExit, so a
        /// full pipe cannot stall the child while the parent waits. On a nonzero exit, the message
        /// joins the command line, stderr and stdout.
        /// </summary>
        private static void Run(string file, string arguments, string input)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, arguments)
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true }))
            {
                if (input != null) p.StandardInput.Write(input);
                p.StandardInput.Close();
                var error = p.StandardError.ReadToEndAsync();
                var output = p.StandardOutput.ReadToEndAsync();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException(file + " " + arguments + ": " + error.Result + output.Result);
            }
        }

        public void Dispose()
        {
            // Kill raises InvalidOperationException when the process has already exited, and that
            // is ignored. The bounded wait lets the server release its files before the folder is
            // deleted; a failed delete is ignored too.
            try { server.Kill(); server.WaitForExit(10000); } catch (InvalidOperationException) { }
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// xUnit creates one CatalogDatabase and one PacStub for the collection and injects them into
    /// the constructors of classes marked [Collection("catalogos")]. It disposes them after all
    /// those classes finish.
    /// </summary>
    [CollectionDefinition("catalogos")]
    public sealed class CatalogCollection : ICollectionFixture<CatalogDatabase>, ICollectionFixture<PacStub> { }
}
