// BraladorStub replaces the PAC (Bralador) and SAT web services for local runs:
// a plain HttpListener SOAP 1.1 server on 127.0.0.1 that does the real work from
// each request and one in-memory store shared by all the services.
// Usage: mono BraladorStub.exe PORT USER PASSWORD [PAC.cer]   (prints READY when listening;
// PAC.cer: where to write the DER certificate that signs SelloSAT)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace BraladorStub
{
    internal static class Program
    {
        /// <summary>Operations by "{wrapper namespace} {wrapper name}" of the request body.</summary>
        private static readonly Dictionary<string, Func<SoapRequest, string>> Operations =
            new Dictionary<string, Func<SoapRequest, string>>();

        private static int Main(string[] args)
        {
            int port;
            if (args.Length < 3 || args.Length > 4 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("Uso: mono BraladorStub.exe PUERTO USUARIO CONTRASEÑA [CERTIFICADO_PAC.cer]");
                return 2;
            }
            Pac pac = new Pac(args[1], args[2], AppDomain.CurrentDomain.BaseDirectory);
            Timbrado.Register(Operations, pac);
            Cancelacion.Register(Operations, pac);
            if (args.Length == 4)
            {
                File.WriteAllBytes(args[3], pac.Certificate.RawData);
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("READY");
            while (true)
            {
                Handle(listener.GetContext());
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            string reply;
            int status = 200;
            try
            {
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                SoapRequest request = SoapRequest.Parse(body);
                Func<SoapRequest, string> operation;
                if (!Operations.TryGetValue(request.Namespace + " " + request.Operation, out operation))
                {
                    throw new SoapFault("S:Client", "Operación no soportada: {" + request.Namespace + "}" + request.Operation, null);
                }
                reply = operation(request);
            }
            catch (SoapFault fault)
            {
                status = 500;
                reply = fault.ToEnvelope();
            }
            catch (Exception exception)
            {
                status = 500;
                reply = new SoapFault("S:Server", exception.Message, null).ToEnvelope();
            }
            byte[] bytes = new UTF8Encoding(false).GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
