// BraladorStub replaces the PAC (Bralador) and SAT web services for local runs.
// SOAP 1.1 plumbing: request parsing, replies and faults in the shapes Mono's WCF client reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace BraladorStub
{
    /// <summary>The wrapper element of a document/literal wrapped request.</summary>
    internal sealed class SoapRequest
    {
        public const string EnvelopeNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";

        public string Namespace;
        public string Operation;
        public XmlElement Wrapper;

        public static SoapRequest Parse(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xml);
            XmlElement body = FirstElement(document.DocumentElement, "Body", EnvelopeNamespace);
            XmlElement wrapper = body == null ? null : FirstElement(body, null, null);
            if (wrapper == null)
            {
                throw new SoapFault("S:Client", "El mensaje SOAP no tiene cuerpo.", null);
            }
            return new SoapRequest { Namespace = wrapper.NamespaceURI, Operation = wrapper.LocalName, Wrapper = wrapper };
        }

        /// <summary>All values of a repeated (or single) member; xsi:nil gives null.</summary>
        public List<string> Texts(string name)
        {
            List<string> values = new List<string>();
            foreach (XmlNode node in Wrapper.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.LocalName == name)
                {
                    values.Add(element.GetAttribute("nil", XsiNamespace) == "true" ? null : element.InnerText);
                }
            }
            return values;
        }

        public string Text(string name)
        {
            List<string> values = Texts(name);
            return values.Count == 0 ? null : values[0];
        }

        public byte[] Bytes(string name)
        {
            string text = Text(name);
            return text == null ? null : Convert.FromBase64String(text);
        }

        private static XmlElement FirstElement(XmlNode parent, string localName, string namespaceUri)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && (localName == null || (element.LocalName == localName && element.NamespaceURI == namespaceUri)))
                {
                    return element;
                }
            }
            return null;
        }
    }

    internal static class Soap
    {
        /// <summary>A whole envelope whose body is written by <paramref name="body"/>.</summary>
        public static string Envelope(Action<XmlWriter> body)
        {
            StringBuilder text = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter writer = XmlWriter.Create(new StringWriter(text), settings))
            {
                writer.WriteStartElement("S", "Envelope", SoapRequest.EnvelopeNamespace);
                writer.WriteStartElement("S", "Body", SoapRequest.EnvelopeNamespace);
                body(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        /// <summary>The JAX-WS reply {op}Response with one unqualified &lt;return&gt; a value (string[] gives several).</summary>
        public static string Response(SoapRequest request, params string[] returns)
        {
            return Envelope(writer =>
            {
                writer.WriteStartElement("ns2", request.Operation + "Response", request.Namespace);
                foreach (string value in returns)
                {
                    writer.WriteElementString("return", "", value ?? "");
                }
                writer.WriteEndElement();
            });
        }
    }

    /// <summary>A SOAP fault; the detail writer gives the shape the caller's fault contract reads.</summary>
    internal sealed class SoapFault : Exception
    {
        private readonly string code;
        private readonly Action<XmlWriter> detail;

        public SoapFault(string code, string text, Action<XmlWriter> detail) : base(text)
        {
            this.code = code;
            this.detail = detail;
        }

        public string ToEnvelope()
        {
            return Soap.Envelope(writer =>
            {
                writer.WriteStartElement("S", "Fault", SoapRequest.EnvelopeNamespace);
                writer.WriteElementString("faultcode", "", code);
                writer.WriteElementString("faultstring", "", Message);
                if (detail != null)
                {
                    writer.WriteStartElement("detail", "");
                    detail(writer);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            });
        }
    }

    /// <summary>An error of the PAC's own (SAT code, text, detail), turned into each service's fault.</summary>
    internal sealed class PacError : Exception
    {
        public readonly string Codigo;
        public readonly string Error;

        public PacError(string codigo, string error, string message) : base(message ?? error)
        {
            Codigo = codigo;
            Error = error;
        }
    }
}
