/*
 * Packs an XmlDocument into an in-memory zip holding a single entry and unpacks such bytes back
 * into a document. Compress writes the document's outer XML as UTF-8 under a fresh GUID file name.
 * Decompress reads only the first entry, decodes it as UTF-8 and parses it with entity resolution
 * off. It reports empty input and caught errors by setting the ref message and returning null
 * rather than throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace App.Validation
{
    internal sealed class XmlZipArchive
    {
        public XmlZipArchive()
        {
        }

        public static byte[] Compress(XmlDocument document)
        {
            // A new GUID per call, so the entry name carries nothing from the document.
            string name = Guid.NewGuid().ToString() + ".xml";
            MemoryStream xmlStream = new MemoryStream(UTF8Encoding.UTF8.GetBytes(document.OuterXml));
            MemoryStream zipStream = new MemoryStream();
            ZipOutputStream zipOutputStream = new ZipOutputStream(zipStream);
            // SharpZipLib levels range from 0 to 9, and 3 is a fairly light setting.
            zipOutputStream.SetLevel(3);
            ZipEntry zipEntry = new ZipEntry(name);
            zipEntry.DateTime = DateTime.Now;
            zipOutputStream.PutNextEntry(zipEntry);
            StreamUtils.Copy(xmlStream, zipOutputStream, new byte[0x1000]);
            zipOutputStream.CloseEntry();
            // Must be set before Close: Close still finishes the archive, but zipStream stays open
            // afterwards.
            zipOutputStream.IsStreamOwner = false;
            zipOutputStream.Close();
            zipStream.Position = 0L;
            return zipStream.ToArray();
        }

        /// <summary>
        /// The message argument is only written on failure, and its text is in Spanish.
        /// </summary>
        public static XmlDocument Decompress(byte[] data, ref string message)
        {
            if (data == null || data.Length == 0)
            {
                message = "Los datos a descomprimir no contienen información válida para cargar";
                return null;
            }
            Stream stream = new MemoryStream(data);
            ZipInputStream zipInputStream = new ZipInputStream(stream);
            try
            {
                // Copy below reads only the entry just opened, so any further entries are ignored.
                ZipEntry nextEntry = zipInputStream.GetNextEntry();
                byte[] buffer = new byte[0x1000];
                MemoryStream xmlStream = new MemoryStream();
                StreamUtils.Copy(zipInputStream, xmlStream, buffer);
                string xml = Encoding.UTF8.GetString(xmlStream.ToArray());
                zipInputStream.CloseEntry();
                zipInputStream.Close();
                XmlDocument xmlDocument = new XmlDocument();
                // A null resolver stops LoadXml from fetching external DTDs or entities.
                xmlDocument.XmlResolver = null;
                xmlDocument.LoadXml(xml);
                return xmlDocument;
            }
            catch (Exception ex)
            {
                // The exception text is appended so the caller sees why it failed.
                message = "No se pudo descomprimir la información: " + ex.Message;
                return null;
            }
            finally
            {
                zipInputStream = null;
            }
        }
    }
}
