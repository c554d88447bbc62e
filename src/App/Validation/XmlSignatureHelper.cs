/*
 * Builds, checks and signs XML documents with an X.509 certificate and an RSA key. Objects are
 * turned into XML with XmlSerializer. SignInvoice and SignRetentionDocument then run a fixed chain
 * of steps: check the files beside the assembly, validate the certificate through
 * CertificateHelper, write certificate attributes, build a cadena original with an XSLT,
 * optionally run XSD validation, create a PFX file and write a base64 RSA signature back as an
 * attribute. Each signing path copies the values it writes into the model object passed by ref, so
 * the document and the object must stay in step. Helpers for attribute edits, text cleanup, node
 * moves and signature checks are also public.
 */
using System;

namespace App.Validation
{
	/// <summary>
	/// Stateless, with only static members. The two serialization methods set the calling thread's
	/// culture, and that setting stays in effect after they return.
	/// </summary>
	internal static class XmlSignatureHelper
	{
		/// <summary>
		/// Serializes value as type into indented UTF-8 XML in memory, reloads it into a new
		/// XmlDocument and returns its root element. That element belongs to the new document, so
		/// it must be imported before it is added to any other document. On any exception the
		/// message goes to error and null is returned; on success error is left untouched.
		/// </summary>
		public static System.Xml.XmlElement SerializeToElement(object value, string prefix, string namespaceUri, System.Type type, ref string error)
		{
			// The culture set here replaces the calling thread's current culture and is not
			// restored. Later formatting and parsing on the same thread use it too, including
			// Convert.ToDateTime in ReadIssuerRfcAndDate.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(StringPool.GetString(16), false);
			try
			{
				System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
				System.Xml.Serialization.XmlSerializerNamespaces serializerNamespaces = new System.Xml.Serialization.XmlSerializerNamespaces();
				// Only one prefix–namespace pair is declared here; SerializeToDocument takes a
				// list when several are needed.
				serializerNamespaces.Add(prefix, namespaceUri);
				System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);
				System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
				xmlTextWriter.Formatting = System.Xml.Formatting.Indented;
				xmlTextWriter.Indentation = 4;
				System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(type);
				xmlSerializer.Serialize(xmlTextWriter, value, serializerNamespaces);
				System.IO.StreamReader streamReader = new System.IO.StreamReader(memoryStream);
				// Writing left the stream position at the end of the data, so it is rewound here;
				// without this the reader would start at the end and LoadXml would receive no
				// text.
				memoryStream.Seek(0L, System.IO.SeekOrigin.Begin);
				xmlDocument.LoadXml(streamReader.ReadToEnd());
				xmlTextWriter.Close();
				return xmlDocument.DocumentElement;
			}
			catch (Exception ex)
			{
				error = ex.Message;
				return null;
			}
		}

		/// <summary>
		/// Does the same round trip as SerializeToElement, but declares every prefix/URL pair in
		/// namespaceList and returns the whole document. A null list fails inside the try, so it
		/// ends like any other failure: error is set and null is returned.
		/// </summary>
		public static System.Xml.XmlDocument SerializeToDocument(object value, MiteRia.Utils.namespaces[] namespaceList, System.Type type, ref string error)
		{
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(StringPool.GetString(16), false);
			System.Xml.XmlDocument result;
			try
			{
				System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
				System.Xml.Serialization.XmlSerializerNamespaces serializerNamespaces = new System.Xml.Serialization.XmlSerializerNamespaces();
				// Prefijo becomes the prefix and UrlNS the namespace, added in list order.
				foreach (MiteRia.Utils.namespaces namespaceEntry in namespaceList)
				{
					serializerNamespaces.Add(namespaceEntry.Prefijo, namespaceEntry.UrlNS);
				}
				System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);
				System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
				xmlTextWriter.Formatting = System.Xml.Formatting.Indented;
				xmlTextWriter.Indentation = 4;
				System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(type);
				xmlSerializer.Serialize(xmlTextWriter, value, serializerNamespaces);
				System.IO.StreamReader streamReader = new System.IO.StreamReader(memoryStream);
				memoryStream.Seek(0L, System.IO.SeekOrigin.Begin);
				xmlDocument.LoadXml(streamReader.ReadToEnd());
				xmlTextWriter.Close();
				result = xmlDocument;
			}
			catch (Exception ex)
			{
				error = ex.Message;
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Searches the descendants of element, not element itself, for the tag name. The named
		/// attribute is removed only when exactly one element matches; zero or several matches give
		/// false. A true result only says that one element was found, and the catch turns any
		/// exception into false.
		/// </summary>
		public static bool RemoveAttribute(ref System.Xml.XmlElement element, string elementName, string attributeName)
		{
			try
			{
				System.Xml.XmlNodeList xmlNodeList = element.GetElementsByTagName(elementName);
				if (xmlNodeList.Count != 1)
				{
					return false;
				}
				System.Xml.XmlAttribute xmlAttribute = xmlNodeList[0].Attributes[attributeName];
				xmlNodeList[0].Attributes.Remove(xmlAttribute);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Document-wide form of the method above. It searches every element of document, with the
		/// same one-match rule and the same meaning of true and false.
		/// </summary>
		public static bool RemoveAttribute(ref System.Xml.XmlDocument document, string elementName, string attributeName)
		{
			try
			{
				System.Xml.XmlNodeList xmlNodeList = document.GetElementsByTagName(elementName);
				if (xmlNodeList.Count != 1)
				{
					return false;
				}
				System.Xml.XmlAttribute xmlAttribute = xmlNodeList[0].Attributes[attributeName];
				xmlNodeList[0].Attributes.Remove(xmlAttribute);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Applies four fixed StringPool replacements, trims, replaces every regex match with the
		/// text used by the last three replacements, then trims again. With allowEmpty false, a
		/// value that ends up empty raises a plain Exception whose message contains fieldName. A
		/// null value fails on the first Replace.
		/// </summary>
		public static string NormalizeWhitespace(string fieldName, string value, bool allowEmpty)
		{
			value = value.Replace(StringPool.GetString(84455), StringPool.GetString(84458));
			value = value.Replace(StringPool.GetString(84461), StringPool.GetString(84464));
			value = value.Replace(StringPool.GetString(84413), StringPool.GetString(84464));
			value = value.Replace(StringPool.GetString(84410), StringPool.GetString(84464));
			value = value.Trim();
			// The regex is built anew on every call, and its matches get the same replacement text
			// as the three calls above.
			System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(StringPool.GetString(84467));
			value = regex.Replace(value, StringPool.GetString(84464)).Trim();
			if (!allowEmpty && value.Length == 0)
			{
				throw new Exception(StringPool.GetString(84474) + fieldName + StringPool.GetString(84505));
			}
			return value;
		}

		/// <summary>
		/// Builds directory/schemaName plus a fixed StringPool suffix and appends it to paths only
		/// if that file exists. A missing file throws an ArgumentException with the full path in
		/// its message, which both validation methods catch. Example: directory C:\app\xsd and
		/// schemaName base give C:\app\xsd\base followed by the suffix.
		/// </summary>
		private static void AddSchemaPath(ref System.Collections.Generic.List<string> paths, string directory, string schemaName)
		{
			if (!System.IO.File.Exists(System.IO.Path.Combine(directory, schemaName + StringPool.GetString(84580))))
			{
				throw new ArgumentException(string.Format(StringPool.GetString(84589), System.IO.Path.Combine(directory, schemaName + StringPool.GetString(84580))));
			}
			paths.Add(System.IO.Path.Combine(directory, schemaName + StringPool.GetString(84580)));
		}

		/// <summary>
		/// Collects 34 schema files from the folder of schemaPath, loads them into one XmlSchemaSet
		/// and validates an XDocument copy of document against it. A missing file replaces whatever
		/// was in errors with that message and returns false before anything is validated.
		/// Otherwise each validation event, and any thrown XmlSchemaValidationException, marks the
		/// result invalid and is appended to errors, so earlier text in errors is kept on that
		/// path.
		/// </summary>
		public static bool ValidateAgainstSchemas(System.Xml.XmlDocument document, ref string errors, string schemaPath)
		{
			string directoryName = System.IO.Path.GetDirectoryName(schemaPath);
			System.Collections.Generic.List<string> schemaPaths = new System.Collections.Generic.List<string>();
			System.Xml.Schema.XmlSchemaSet xmlSchemaSet = new System.Xml.Schema.XmlSchemaSet();
			XmlSignatureHelper.XmlValidationState validationState = new XmlSignatureHelper.XmlValidationState();
			validationState.IsValid = true;
			validationState.ErrorLog = new System.Text.StringBuilder();
			// XmlNodeReader feeds the existing DOM into an XDocument because the Validate
			// extension below works on XDocument. Edits made to document after this point are not
			// seen by the copy.
			System.Xml.Linq.XDocument xdocument = System.Xml.Linq.XDocument.Load(new System.Xml.XmlNodeReader(document));
			try
			{
				// The first schema's path is rebuilt from schemaPath's name without its extension
				// plus AddSchemaPath's suffix. If schemaPath has a different extension, the file
				// checked is not schemaPath itself.
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, System.IO.Path.GetFileNameWithoutExtension(schemaPath));
				// The remaining names are fixed. Every one must exist in the same folder, and the
				// first missing one stops the whole check.
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(84646));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(84657));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(60821));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(45799));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(84672));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(84697));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(84706));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(14006));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(84757));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(84794));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(84821));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(84842));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(84873));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(84916));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(84949));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(84976));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85031));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85094));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85143));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85186));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85223));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(46067));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85234));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85267));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85288));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85303));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85324));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85349));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85376));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85391));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85410));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85429));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(46731));
			}
			catch (ArgumentException ex)
			{
				errors = ex.Message;
				return false;
			}
			// Add with a null target namespace takes each schema's own targetNamespace. This loop
			// is outside any try, so an error while reading a schema reaches the caller as an
			// exception, not as a false result.
			foreach (string path in schemaPaths)
			{
				xmlSchemaSet.Add(null, path);
			}
			try
			{
				// Because a handler is supplied, validation problems go to validationState instead
				// of being thrown. The catch below covers errors that still surface as
				// XmlSchemaValidationException.
				System.Xml.Schema.ValidationEventHandler validationEventHandler = validationState.HandleValidationEvent;
				System.Xml.Schema.Extensions.Validate(xdocument, xmlSchemaSet, validationEventHandler);
			}
			catch (System.Xml.Schema.XmlSchemaValidationException ex2)
			{
				errors += ex2.Message;
				validationState.IsValid = false;
			}
			// Handler messages are appended after any caught exception message.
			errors += validationState.ErrorLog.ToString();
			return validationState.IsValid;
		}

		/// <summary>
		/// Runs the same procedure as ValidateAgainstSchemas with a shorter list: four schemas from
		/// the folder of schemaPath and one more from a sibling folder. The same rules for missing
		/// files and error text apply.
		/// </summary>
		public static bool ValidateAgainstRetencionesSchemas(System.Xml.XmlDocument document, ref string errors, string schemaPath)
		{
			string directoryName = System.IO.Path.GetDirectoryName(schemaPath);
			System.Collections.Generic.List<string> schemaPaths = new System.Collections.Generic.List<string>();
			System.Xml.Schema.XmlSchemaSet xmlSchemaSet = new System.Xml.Schema.XmlSchemaSet();
			XmlSignatureHelper.RetencionesValidationState validationState = new XmlSignatureHelper.RetencionesValidationState();
			validationState.IsValid = true;
			validationState.ErrorLog = new System.Text.StringBuilder();
			System.Xml.Linq.XDocument xdocument = System.Xml.Linq.XDocument.Load(new System.Xml.XmlNodeReader(document));
			// The sibling folder is the parent of schemaPath's folder joined with a fixed name.
			// Example: for schemaPath C:\app\ret\file, directoryName is C:\app\ret and
			// xsdDirectory is C:\app joined with that name.
			string xsdDirectory = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(directoryName), StringPool.GetString(85442));
			try
			{
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, System.IO.Path.GetFileNameWithoutExtension(schemaPath));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85449));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85478));
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, directoryName, StringPool.GetString(85547));
				// ValidateAgainstSchemas also loads a file with this name, but here it is read
				// from the sibling folder.
				XmlSignatureHelper.AddSchemaPath(ref schemaPaths, xsdDirectory, StringPool.GetString(85429));
			}
			catch (ArgumentException ex)
			{
				errors = ex.Message;
				return false;
			}
			foreach (string path in schemaPaths)
			{
				xmlSchemaSet.Add(null, path);
			}
			try
			{
				System.Xml.Schema.ValidationEventHandler validationEventHandler = validationState.HandleValidationEvent;
				System.Xml.Schema.Extensions.Validate(xdocument, xmlSchemaSet, validationEventHandler);
			}
			catch (System.Xml.Schema.XmlSchemaValidationException ex2)
			{
				errors += ex2.Message;
				validationState.IsValid = false;
			}
			errors += validationState.ErrorLog.ToString();
			return validationState.IsValid;
		}

		/// <summary>
		/// Sets an existing attribute on the one element whose tag name is prefix plus elementName.
		/// The attribute is never created. A missing attribute, zero or several matching elements,
		/// or any exception all give false. A null or empty prefix searches for the bare element
		/// name.
		/// </summary>
		public static bool SetAttributeValue(ref System.Xml.XmlDocument document, string prefix, string elementName, string attributeName, string value)
		{
			try
			{
				System.Xml.XmlNodeList xmlNodeList = null;
				// A prefix that does not already end with the StringPool separator gets it
				// appended, so a prefix given with or without the separator finds the same tag.
				if (!string.IsNullOrEmpty(prefix))
				{
					if (!prefix.EndsWith(StringPool.GetString(85600)))
					{
						prefix += StringPool.GetString(85600);
					}
				}
				xmlNodeList = document.GetElementsByTagName(prefix + elementName);
				if (xmlNodeList != null && xmlNodeList.Count == 1)
				{
					System.Xml.XmlAttribute xmlAttribute = xmlNodeList[0].Attributes[attributeName];
					if (xmlAttribute != null)
					{
						xmlAttribute.Value = value;
						return true;
					}
					return false;
				}
				return false;
			}
			catch (Exception)
			{
			}
			return false;
		}

		/// <summary>
		/// Signs document and copies the written values into comprobante. The steps run in a fixed
		/// order; each failure stops the chain and calls errorSellado on the returned object, and
		/// EstaSellado is set only after the signature attribute is written. document is changed in
		/// place, so attribute writes already made stay in the caller's document even when a later
		/// step fails.
		/// </summary>
		public static MiteRia.Returns.ReturnXML SignInvoice(System.Xml.XmlDocument document, string certificatePath, string keyPath, string password, bool updateDate, bool validateSchema, ref MiteRia.Version3_3.Comprobante comprobante)
		{
			MiteRia.Returns.ReturnXML returnXML = new MiteRia.Returns.ReturnXML();
			MiteRia.Returns.ReturnXML result;
			try
			{
				string rfc = "";
				System.DateTime date = default(System.DateTime);
				string errorMessage = "";
				string cadenaOriginal = "";
				string sello = "";
				System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
				// The tool, schema and stylesheet files are looked up beside the executing
				// assembly, not in the working directory.
				string toolPath = System.IO.Path.Combine(GetAssemblyDirectory(), StringPool.GetString(27));
				string schemaPath = System.IO.Path.Combine(GetAssemblyDirectory(), StringPool.GetString(12684));
				string xsltPath = System.IO.Path.Combine(GetAssemblyDirectory(), StringPool.GetString(76452));
				if (!System.IO.File.Exists(toolPath) || !System.IO.File.Exists(schemaPath) || !System.IO.File.Exists(xsltPath))
				{
					returnXML.errorSellado(StringPool.GetString(56821), string.Format(StringPool.GetString(85603), new object[]
					{
						toolPath,
						System.Environment.NewLine,
						schemaPath,
						xsltPath
					}));
					result = returnXML;
				}
				else
				{
					// Both the certificate and the key must pass
					// FileHelper.FileExistsWithExtension with their fixed extensions before
					// anything reads them.
					if (!FileHelper.FileExistsWithExtension(certificatePath, StringPool.GetString(74)) || !FileHelper.FileExistsWithExtension(keyPath, StringPool.GetString(81)))
					{
						returnXML.errorSellado(StringPool.GetString(56821), string.Format(StringPool.GetString(85634), certificatePath, System.Environment.NewLine, keyPath));
						result = returnXML;
					}
					else
					{
						// RFC and date are read before any attribute is updated, so the
						// certificate is checked against the document's existing date even when
						// updateDate later replaces it. A date that cannot be parsed throws into
						// the outer catch.
						XmlSignatureHelper.ReadIssuerRfcAndDate(document, ref rfc, ref date);
						if (!CertificateHelper.ValidateCertificate(certificatePath, keyPath, password, rfc, date, toolPath, ref errorMessage))
						{
							returnXML.errorSellado(StringPool.GetString(56828), errorMessage);
							result = returnXML;
						}
						else
						{
							// Certificate number and certificate text are written before the
							// transform because the stylesheet reads the document; written later,
							// they would be missing from the signed cadena original. The boolean
							// result of SetAttributeValue is not used here.
							XmlSignatureHelper.SetAttributeValue(ref document, StringPool.GetString(13408), StringPool.GetString(77418), StringPool.GetString(82136), CertificateHelper.DecodeSerialNumber(certificatePath));
							XmlSignatureHelper.SetAttributeValue(ref document, StringPool.GetString(13408), StringPool.GetString(77418), StringPool.GetString(78377), CertificateHelper.GetCertificateBase64(certificatePath));
							comprobante.NoCertificado = CertificateHelper.DecodeSerialNumber(certificatePath);
							comprobante.Certificado = CertificateHelper.GetCertificateBase64(certificatePath);
							if (updateDate)
							{
								// The current time is taken once and used for both the attribute
								// and comprobante.Fecha. The attribute text uses a fixed
								// StringPool format, while the model keeps the full DateTime.
								System.DateTime now = System.DateTime.Now;
								XmlSignatureHelper.SetAttributeValue(ref document, StringPool.GetString(13408), StringPool.GetString(77418), StringPool.GetString(1619), now.ToString(StringPool.GetString(85653)));
								comprobante.Fecha = now;
							}
							errorMessage = "";
							cadenaOriginal = XmlSignatureHelper.TransformToString(ref errorMessage, document, xsltPath);
							// An empty result, or one equal to a fixed StringPool value, counts as
							// a failed transform. TransformToString returns an empty string on any
							// error and puts the reason in errorMessage.
							if (cadenaOriginal.Equals("", System.StringComparison.OrdinalIgnoreCase) || cadenaOriginal.Equals(StringPool.GetString(76596), System.StringComparison.OrdinalIgnoreCase))
							{
								returnXML.errorSellado(StringPool.GetString(56835), errorMessage);
								result = returnXML;
							}
							else
							{
								returnXML.CadenaOriginal = cadenaOriginal;
								// Schema validation runs on a reparsed copy, so removing the
								// element below does not touch the document that is signed and
								// returned.
								xmlDocument.LoadXml(document.OuterXml.ToString());
								// The element is removed from the copy only when exactly one
								// exists. The node found by SelectSingleNode through the
								// registered prefix must be that element's parent, or RemoveChild
								// throws into the outer catch.
								if (xmlDocument.GetElementsByTagName(StringPool.GetString(13383)).Count == 1)
								{
									System.Xml.XmlNamespaceManager xmlNamespaceManager = new System.Xml.XmlNamespaceManager(xmlDocument.NameTable);
									xmlNamespaceManager.AddNamespace(StringPool.GetString(13408), StringPool.GetString(13417));
									xmlDocument.SelectSingleNode(StringPool.GetString(13472), xmlNamespaceManager).RemoveChild(xmlDocument.GetElementsByTagName(StringPool.GetString(13383))[0]);
								}
								if (validateSchema)
								{
									errorMessage = "";
									// On failed validation the method returns at once, before any
									// PFX file is touched.
									if (!XmlSignatureHelper.ValidateAgainstSchemas(xmlDocument, ref errorMessage, schemaPath))
									{
										returnXML.errorSellado(StringPool.GetString(56842), errorMessage);
										return returnXML;
									}
								}
								// The PFX path replaces the last three characters of
								// certificatePath with a fixed StringPool text. For example,
								// C:\k\cert.abc becomes C:\k\cert. followed by that text. Any
								// existing file at that path is deleted so that CreatePfx writes a
								// new one.
								if (System.IO.File.Exists(certificatePath.Substring(0, certificatePath.Length - 3) + StringPool.GetString(281)))
								{
									System.IO.File.Delete(certificatePath.Substring(0, certificatePath.Length - 3) + StringPool.GetString(281));
								}
								// password is passed by ref, so SignSha256 below gets whatever
								// value CreatePfx leaves in it.
								if (!CertificateHelper.CreatePfx(certificatePath, keyPath, ref password, certificatePath.Substring(0, certificatePath.Length - 3) + StringPool.GetString(281), ref errorMessage, toolPath))
								{
									returnXML.errorSellado(StringPool.GetString(56849), errorMessage);
									result = returnXML;
								}
								else
								{
									// SignSha256 throws on errors such as a PFX that cannot be
									// opened, and those reach the outer catch. A signature that
									// fails its own check comes back null and is reported here.
									sello = XmlSignatureHelper.SignSha256(cadenaOriginal, certificatePath.Substring(0, certificatePath.Length - 3) + StringPool.GetString(281), password);
									if (string.IsNullOrEmpty(sello))
									{
										returnXML.errorSellado(StringPool.GetString(56849), StringPool.GetString(85696));
										result = returnXML;
									}
									else
									{
										// The signature attribute is written last, after the
										// cadena original was built, so it is not part of the
										// signed text.
										XmlSignatureHelper.SetAttributeValue(ref document, StringPool.GetString(13408), StringPool.GetString(77418), StringPool.GetString(77498), sello);
										comprobante.Sello = sello;
										returnXML.XML = document;
										returnXML.EstaSellado = true;
										result = returnXML;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The format arguments are certificate path, newline, key path, an empty slot, the
				// exception message and its stack trace.
				returnXML.errorSellado(StringPool.GetString(56821), string.Format(StringPool.GetString(85753), new object[]
				{
					certificatePath,
					System.Environment.NewLine,
					keyPath,
					"",
					ex.Message,
					ex.StackTrace
				}));
				result = returnXML;
			}
			return result;
		}

		/// <summary>
		/// Opens the PFX at pfxPath and copies its private RSA parameters into a new
		/// RSACryptoServiceProvider. It then signs the UTF-8 bytes of data with the hash named by a
		/// StringPool string and returns the signature in base64. The signature is checked with the
		/// same key first, and a failed check returns null. A private key of another type makes the
		/// cast throw InvalidCastException, which, like every exception here, is rethrown.
		/// </summary>
		private static string SignSha256(string data, string pfxPath, string password)
		{
			string result;
			try
			{
				// Two fixed StringPool substrings are removed from the password before the PFX is
				// opened; this changes only the local parameter.
				if (password.Contains(StringPool.GetString(84002)))
				{
					password = password.Replace(StringPool.GetString(84002), "");
				}
				if (password.Contains(StringPool.GetString(84005)))
				{
					password = password.Replace(StringPool.GetString(84005), "");
				}
				// Exportable is needed because ExportParameters(true) below reads the private key
				// material.
				System.Security.Cryptography.X509Certificates.X509Certificate2 x509Certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(pfxPath, password, System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.Exportable);
				System.Security.Cryptography.RSACryptoServiceProvider pfxKey = (System.Security.Cryptography.RSACryptoServiceProvider)x509Certificate.PrivateKey;
				System.Security.Cryptography.RSACryptoServiceProvider signer = new System.Security.Cryptography.RSACryptoServiceProvider();
				signer.ImportParameters(pfxKey.ExportParameters(true));
				byte[] signatureBytes = signer.SignData(System.Text.Encoding.UTF8.GetBytes(data), StringPool.GetString(85808));
				string signature = System.Convert.ToBase64String(signatureBytes);
				if (signer.VerifyData(System.Text.Encoding.UTF8.GetBytes(data), StringPool.GetString(85808), signatureBytes))
				{
					result = signature;
				}
				else
				{
					result = null;
				}
			}
			catch (Exception)
			{
				throw;
			}
			return result;
		}

		/// <summary>
		/// Applies the stylesheet at xsltPath to document and returns the output text. errors is
		/// reset first. A missing stylesheet file, or any exception during load or transform,
		/// leaves a message in errors and returns an empty string, which callers treat as failure.
		/// The stylesheet is compiled again on every call.
		/// </summary>
		public static string TransformToString(ref string errors, System.Xml.XmlDocument document, string xsltPath)
		{
			errors = "";
			string result;
			try
			{
				if (!System.IO.File.Exists(xsltPath))
				{
					errors += StringPool.GetString(85821);
					result = "";
				}
				else
				{
					System.IO.StringWriter stringWriter = new System.IO.StringWriter();
					System.Xml.Xsl.XslCompiledTransform xslCompiledTransform = new System.Xml.Xsl.XslCompiledTransform();
					xslCompiledTransform.Load(new System.Xml.XPath.XPathDocument(xsltPath));
					xslCompiledTransform.Transform(document, null, stringWriter);
					result = stringWriter.ToString();
				}
			}
			catch (Exception ex)
			{
				errors = errors + StringPool.GetString(85916) + ex.Message + StringPool.GetString(645);
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Resets both outputs. rfc comes from the single element of a fixed name that carries the
		/// named attribute, and date from an attribute on the root element. With zero or several
		/// such elements rfc stays null; without the root attribute date stays default(DateTime).
		/// </summary>
		private static void ReadIssuerRfcAndDate(System.Xml.XmlDocument document, ref string rfc, ref System.DateTime date)
		{
			rfc = null;
			date = default(System.DateTime);
			System.Xml.XmlNodeList emisorNodes = document.GetElementsByTagName(StringPool.GetString(86015));
			if (emisorNodes != null && emisorNodes.Count == 1 && emisorNodes[0].Attributes.GetNamedItem(StringPool.GetString(77394)) != null)
			{
				rfc = emisorNodes[0].Attributes.GetNamedItem(StringPool.GetString(77394)).Value;
			}
			// SignInvoice overwrites this same root attribute when updateDate is true.
			if (document.DocumentElement.Attributes.GetNamedItem(StringPool.GetString(1619)) != null)
			{
				// Convert.ToDateTime parses with the thread's current culture, which the
				// serialization methods may have changed. Text that cannot be parsed throws
				// FormatException to the caller.
				date = System.Convert.ToDateTime(document.DocumentElement.Attributes.GetNamedItem(StringPool.GetString(1619)).Value);
			}
		}

		/// <summary>
		/// Builds the tag name from prefix and elementName with a StringPool format string and
		/// returns the named attribute of the first matching element. Unlike SetAttributeValue,
		/// several matches are allowed and the first in document order is used. No match, no
		/// attribute or any exception all return an empty string, so a missing attribute looks the
		/// same as an empty one.
		/// </summary>
		public static string GetElementAttribute(System.Xml.XmlDocument document, string elementName, string attributeName, string prefix)
		{
			string result;
			try
			{
				System.Xml.XmlNodeList xmlNodeList = document.GetElementsByTagName(string.Format(StringPool.GetString(86038), prefix, elementName));
				if (xmlNodeList.Count > 0)
				{
					System.Xml.XmlAttribute xmlAttribute = xmlNodeList[0].Attributes[attributeName];
					if (xmlAttribute != null)
					{
						result = xmlAttribute.Value;
					}
					else
					{
						result = "";
					}
				}
				else
				{
					result = "";
				}
			}
			catch (Exception)
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Takes the assembly's CodeBase URI, turns it into a local file path with Uri.LocalPath
		/// and returns that path's folder. The signing methods and the node transforms look up
		/// their files from here.
		/// </summary>
		public static string GetAssemblyDirectory()
		{
			return System.IO.Path.GetDirectoryName(new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
		}

		/// <summary>
		/// Transforms node with a fixed stylesheet beside the assembly and returns the text. The
		/// file's existence is not checked first: a missing stylesheet fails in Load and, like any
		/// other exception, yields an empty result with the message in errors.
		/// </summary>
		public static string TransformToString(System.Xml.XmlNode node, ref string errors)
		{
			errors = "";
			string result;
			try
			{
				System.Xml.Xsl.XslCompiledTransform xslCompiledTransform = new System.Xml.Xsl.XslCompiledTransform();
				xslCompiledTransform.Load(new System.Xml.XPath.XPathDocument(System.IO.Path.Combine(GetAssemblyDirectory(), StringPool.GetString(86070))));
				System.IO.StringWriter stringWriter = new System.IO.StringWriter();
				xslCompiledTransform.Transform(node, null, stringWriter);
				result = stringWriter.ToString();
			}
			catch (Exception ex)
			{
				errors = errors + StringPool.GetString(86143) + ex.Message + StringPool.GetString(645);
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Same as the node overload of TransformToString but with another stylesheet file. Both
		/// use the same error prefix, so the errors text does not show which one failed.
		/// </summary>
		public static string TransformWithAlternateStylesheet(System.Xml.XmlNode node, ref string errors)
		{
			errors = "";
			string result;
			try
			{
				System.Xml.Xsl.XslCompiledTransform xslCompiledTransform = new System.Xml.Xsl.XslCompiledTransform();
				xslCompiledTransform.Load(new System.Xml.XPath.XPathDocument(System.IO.Path.Combine(GetAssemblyDirectory(), StringPool.GetString(86238))));
				System.IO.StringWriter stringWriter = new System.IO.StringWriter();
				xslCompiledTransform.Transform(node, null, stringWriter);
				result = stringWriter.ToString();
			}
			catch (Exception ex)
			{
				errors = errors + StringPool.GetString(86143) + ex.Message + StringPool.GetString(645);
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Moves the single element of one fixed name so it sits just before the single element of
		/// a second fixed name. If there is not exactly one element of the second name, it goes
		/// after the root's last child instead. Nothing happens unless exactly one element of the
		/// first name exists. InsertBefore and InsertAfter move a node already in the document;
		/// they do not copy it.
		/// </summary>
		public static void MoveComplementoNode(ref System.Xml.XmlDocument document)
		{
			System.Xml.XmlNodeList complementoNodes = null;
			System.Xml.XmlNodeList addendaNodes = null;
			complementoNodes = document.GetElementsByTagName(StringPool.GetString(78030));
			addendaNodes = document.GetElementsByTagName(StringPool.GetString(13383));
			if (complementoNodes.Count == 1)
			{
				if (addendaNodes.Count == 1)
				{
					// Both elements must share a parent; if they do not, InsertBefore throws, and
					// this method has no catch.
					complementoNodes[0].ParentNode.InsertBefore(complementoNodes[0], addendaNodes[0]);
					return;
				}
				// The call is made on the moved element's own parent, so that parent must be the
				// root element for the root's LastChild to be a valid reference node; otherwise it
				// throws.
				complementoNodes[0].ParentNode.InsertAfter(complementoNodes[0], document.DocumentElement.LastChild);
			}
		}

		/// <summary>
		/// Loads the certificate from base64 bytes and hashes the UTF-8 bytes of data with SHA-256.
		/// It then checks the base64 signature with the certificate's public RSA key, using the OID
		/// mapped from the StringPool hash name that SignSha256 also uses. A well-formed signature
		/// that does not match returns false. Any error is rethrown as a plain Exception that
		/// carries only the message, so the original type and stack trace are lost.
		/// </summary>
		public static bool VerifyRsaSha256Signature(string signature, string data, string certificateBase64)
		{
			bool result;
			try
			{
				System.Security.Cryptography.X509Certificates.X509Certificate2 x509Certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(System.Convert.FromBase64String(certificateBase64));
				byte[] signatureBytes = System.Convert.FromBase64String(signature);
				System.Security.Cryptography.RSACryptoServiceProvider publicKey = (System.Security.Cryptography.RSACryptoServiceProvider)x509Certificate.PublicKey.Key;
				System.Security.Cryptography.SHA256Managed sha256Managed = new System.Security.Cryptography.SHA256Managed();
				byte[] hash = sha256Managed.ComputeHash(new System.Text.UTF8Encoding().GetBytes(data));
				result = publicKey.VerifyHash(hash, System.Security.Cryptography.CryptoConfig.MapNameToOID(StringPool.GetString(85808)), signatureBytes);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
			return result;
		}

		/// <summary>
		/// SHA-1 counterpart of the method above, using the StringPool hash name that SignSha1 also
		/// uses, with the same return and exception rules.
		/// </summary>
		public static bool VerifyRsaSha1Signature(string signature, string data, string certificateBase64)
		{
			bool result;
			try
			{
				System.Security.Cryptography.X509Certificates.X509Certificate2 x509Certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(System.Convert.FromBase64String(certificateBase64));
				byte[] signatureBytes = System.Convert.FromBase64String(signature);
				System.Security.Cryptography.RSACryptoServiceProvider publicKey = (System.Security.Cryptography.RSACryptoServiceProvider)x509Certificate.PublicKey.Key;
				System.Security.Cryptography.SHA1Managed sha1Managed = new System.Security.Cryptography.SHA1Managed();
				byte[] hash = sha1Managed.ComputeHash(new System.Text.UTF8Encoding().GetBytes(data));
				result = publicKey.VerifyHash(hash, System.Security.Cryptography.CryptoConfig.MapNameToOID(StringPool.GetString(86333)), signatureBytes);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Counterpart of SignInvoice for a Retenciones object, with the same order of steps and
		/// the same error codes. The differences: the certificate check takes RFC and date from
		/// retenciones, not from the document; other element and attribute names are written;
		/// schema validation runs ValidateAgainstRetencionesSchemas on document itself with no
		/// element removed; signing uses SignSha1; and the exception message leaves the stack-trace
		/// slot empty.
		/// </summary>
		public static MiteRia.Returns.ReturnXML SignRetentionDocument(System.Xml.XmlDocument document, string certificatePath, string keyPath, string password, bool updateDate, bool validateSchema, ref MiteRia.ClasesRetenciones.Retenciones retenciones)
		{
			MiteRia.Returns.ReturnXML returnXML = new MiteRia.Returns.ReturnXML();
			MiteRia.Returns.ReturnXML result;
			try
			{
				string errorMessage = "";
				string cadenaOriginal = "";
				string sello = "";
				string toolPath = System.IO.Path.Combine(GetAssemblyDirectory(), StringPool.GetString(27));
				string schemaPath = System.IO.Path.Combine(GetAssemblyDirectory(), StringPool.GetString(51472));
				string xsltPath = System.IO.Path.Combine(GetAssemblyDirectory(), StringPool.GetString(79154));
				if (!System.IO.File.Exists(toolPath) || !System.IO.File.Exists(schemaPath) || !System.IO.File.Exists(xsltPath))
				{
					returnXML.errorSellado(StringPool.GetString(56821), string.Format(StringPool.GetString(85603), new object[]
					{
						toolPath,
						System.Environment.NewLine,
						schemaPath,
						xsltPath
					}));
					result = returnXML;
				}
				else
				{
					if (!FileHelper.FileExistsWithExtension(certificatePath, StringPool.GetString(74)) || !FileHelper.FileExistsWithExtension(keyPath, StringPool.GetString(81)))
					{
						returnXML.errorSellado(StringPool.GetString(56821), string.Format(StringPool.GetString(85634), certificatePath, System.Environment.NewLine, keyPath));
						result = returnXML;
					}
					else
					{
						// retenciones.FechaExp is read here, before updateDate may overwrite it,
						// so the certificate is checked against the earlier date.
						if (!CertificateHelper.ValidateCertificate(certificatePath, keyPath, password, retenciones.Emisor.RFCEmisor, retenciones.FechaExp, toolPath, ref errorMessage))
						{
							returnXML.errorSellado(StringPool.GetString(56828), errorMessage);
							result = returnXML;
						}
						else
						{
							XmlSignatureHelper.SetAttributeValue(ref document, StringPool.GetString(51945), StringPool.GetString(79500), StringPool.GetString(86342), CertificateHelper.DecodeSerialNumber(certificatePath));
							XmlSignatureHelper.SetAttributeValue(ref document, StringPool.GetString(51945), StringPool.GetString(79500), StringPool.GetString(79942), CertificateHelper.GetCertificateBase64(certificatePath));
							retenciones.NumCert = CertificateHelper.DecodeSerialNumber(certificatePath);
							retenciones.Cert = CertificateHelper.GetCertificateBase64(certificatePath);
							if (updateDate)
							{
								System.DateTime now = System.DateTime.Now;
								// This date attribute uses a different StringPool format from the
								// one in SignInvoice.
								XmlSignatureHelper.SetAttributeValue(ref document, StringPool.GetString(51945), StringPool.GetString(79500), StringPool.GetString(86357), now.ToString(StringPool.GetString(86374)));
								retenciones.FechaExp = now;
							}
							errorMessage = "";
							cadenaOriginal = XmlSignatureHelper.TransformToString(ref errorMessage, document, xsltPath);
							if (cadenaOriginal.Equals("", System.StringComparison.OrdinalIgnoreCase) || cadenaOriginal.Equals(StringPool.GetString(76596), System.StringComparison.OrdinalIgnoreCase))
							{
								returnXML.errorSellado(StringPool.GetString(56835), errorMessage);
								result = returnXML;
							}
							else
							{
								returnXML.CadenaOriginal = cadenaOriginal;
								if (validateSchema)
								{
									errorMessage = "";
									if (!XmlSignatureHelper.ValidateAgainstRetencionesSchemas(document, ref errorMessage, schemaPath))
									{
										returnXML.errorSellado(StringPool.GetString(56842), errorMessage);
										return returnXML;
									}
								}
								// Same PFX naming rule as SignInvoice: the last three characters
								// of certificatePath are replaced with a fixed text, and any
								// existing file there is deleted first.
								if (System.IO.File.Exists(certificatePath.Substring(0, certificatePath.Length - 3) + StringPool.GetString(281)))
								{
									System.IO.File.Delete(certificatePath.Substring(0, certificatePath.Length - 3) + StringPool.GetString(281));
								}
								if (!CertificateHelper.CreatePfx(certificatePath, keyPath, ref password, certificatePath.Substring(0, certificatePath.Length - 3) + StringPool.GetString(281), ref errorMessage, toolPath))
								{
									returnXML.errorSellado(StringPool.GetString(56849), errorMessage);
									result = returnXML;
								}
								else
								{
									// password may have been changed through ref by CreatePfx
									// before it reaches SignSha1.
									sello = XmlSignatureHelper.SignSha1(cadenaOriginal, certificatePath.Substring(0, certificatePath.Length - 3) + StringPool.GetString(281), password);
									if (string.IsNullOrEmpty(sello))
									{
										returnXML.errorSellado(StringPool.GetString(56849), StringPool.GetString(85696));
										result = returnXML;
									}
									else
									{
										XmlSignatureHelper.SetAttributeValue(ref document, StringPool.GetString(51945), StringPool.GetString(79500), StringPool.GetString(77498), sello);
										retenciones.Sello = sello;
										returnXML.XML = document;
										returnXML.EstaSellado = true;
										result = returnXML;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				returnXML.errorSellado(StringPool.GetString(56821), string.Format(StringPool.GetString(85753), new object[]
				{
					certificatePath,
					System.Environment.NewLine,
					keyPath,
					"",
					ex.Message,
					""
				}));
				result = returnXML;
			}
			return result;
		}

		/// <summary>
		/// Same as SignSha256, except that SignData and VerifyData get a different StringPool hash
		/// name, the one VerifyRsaSha1Signature uses.
		/// </summary>
		private static string SignSha1(string data, string pfxPath, string password)
		{
			string result;
			try
			{
				if (password.Contains(StringPool.GetString(84002)))
				{
					password = password.Replace(StringPool.GetString(84002), "");
				}
				if (password.Contains(StringPool.GetString(84005)))
				{
					password = password.Replace(StringPool.GetString(84005), "");
				}
				System.Security.Cryptography.X509Certificates.X509Certificate2 x509Certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(pfxPath, password, System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.Exportable);
				System.Security.Cryptography.RSACryptoServiceProvider pfxKey = (System.Security.Cryptography.RSACryptoServiceProvider)x509Certificate.PrivateKey;
				System.Security.Cryptography.RSACryptoServiceProvider signer = new System.Security.Cryptography.RSACryptoServiceProvider();
				signer.ImportParameters(pfxKey.ExportParameters(true));
				byte[] signatureBytes = signer.SignData(System.Text.Encoding.UTF8.GetBytes(data), StringPool.GetString(86333));
				string signature = System.Convert.ToBase64String(signatureBytes);
				if (signer.VerifyData(System.Text.Encoding.UTF8.GetBytes(data), StringPool.GetString(86333), signatureBytes))
				{
					result = signature;
				}
				else
				{
					result = null;
				}
			}
			catch (Exception)
			{
				throw;
			}
			return result;
		}

		/// <summary>
		/// Collects validation results for ValidateAgainstSchemas. ErrorLog must be assigned before
		/// validation starts, because the handler appends to it without a null check.
		/// </summary>
		private sealed class XmlValidationState
		{
			public bool IsValid;

			public System.Text.StringBuilder ErrorLog;

			/// <summary>
			/// Every event, warnings included, sets IsValid to false because severity is not
			/// checked. Each event adds one line formatted from the exception's line number and
			/// message.
			/// </summary>
			public void HandleValidationEvent(object sender, System.Xml.Schema.ValidationEventArgs e)
			{
				IsValid = false;
				ErrorLog.AppendLine(string.Format(StringPool.GetString(382924), e.Exception.LineNumber, e.Exception.Message));
			}
		}

		/// <summary>
		/// Same fields and handler as XmlValidationState, used by
		/// ValidateAgainstRetencionesSchemas.
		/// </summary>
		private sealed class RetencionesValidationState
		{
			public bool IsValid;

			public System.Text.StringBuilder ErrorLog;

			public void HandleValidationEvent(object sender, System.Xml.Schema.ValidationEventArgs e)
			{
				IsValid = false;
				ErrorLog.AppendLine(string.Format(StringPool.GetString(382924), e.Exception.LineNumber, e.Exception.Message));
			}
		}
	}
}
