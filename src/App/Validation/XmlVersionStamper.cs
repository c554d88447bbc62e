/*
 * Writes the running assembly's version into an extension child of an XML document's root element,
 * and removes it again. StampVersion either extends the version attribute on an existing version
 * node, adds a version element to an existing child, or creates the child with its attributes and
 * version element. RemoveStamp reverses this on the same child: it drops version nodes and the
 * attributes StampVersion adds, then deletes the child if nothing is left. Both methods swallow
 * every exception, so a failure leaves the document as changed up to that point.
 */
using System;
using System.Linq;
using System.Xml;
using System.Reflection;

namespace App.Validation
{
    sealed internal class XmlVersionStamper
    {
        
        /// <summary>
        ///     Añade al XML un nodo de extensión con un atributo que lleva la version de ensamblado
        /// </summary>
        /// <param name="xmlDocument"></param>
        /// <param name="stampExisted"></param>
        /// <param name="isRetenciones"></param>
        protected internal static void StampVersion(ref XmlDocument xmlDocument, ref bool stampExisted, bool isRetenciones = false)
        {
            // This is reset first, so a caller reusing its variable sees true only when this call
            // found an existing version node.
            stampExisted = false;
            string assemblyVersion = typeof(XmlVersionStamper).Assembly.GetName().Version.ToString();
            string alias = "";
            string namespaceUri = "";
            try
            {
                XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);
                // isRetenciones picks one of two alias and namespace pairs; RemoveStamp chooses
                // its alias by the same rule, so both calls need the same flag.
                if (isRetenciones)
                {
                    alias = StringPool.GetString(51945);
                    namespaceUri = StringPool.GetString(51968);

                }else
                {
                    alias = StringPool.GetString(13408);
                    namespaceUri = StringPool.GetString(13417);
                    
                }
                xmlNamespaceManager.AddNamespace(alias, namespaceUri);
                // A second prefix and namespace are registered next to the alias; the same pair is
                // used below to create version elements.
                xmlNamespaceManager.AddNamespace(StringPool.GetString(80117), StringPool.GetString(80122));

                XmlNode addendaNode = xmlDocument.DocumentElement.SelectSingleNode(alias + StringPool.GetString(80189),
                    xmlNamespaceManager);

                if (addendaNode != null)
                {
                    var versionNode = addendaNode.SelectSingleNode(StringPool.GetString(80206), xmlNamespaceManager);
                    if (versionNode != null)
                    {
                        if (versionNode.Attributes[StringPool.GetString(80233)] == null)
                        {
                            versionNode.Attributes.Append(xmlDocument.CreateAttribute(StringPool.GetString(80233)));
                            versionNode.Attributes.GetNamedItem(StringPool.GetString(80233)).Value = StringPool.GetString(80246) + assemblyVersion;
                        }
                        else
                        {
                            versionNode.Attributes[StringPool.GetString(80233)].Value = versionNode.Attributes[StringPool.GetString(80233)].Value + StringPool.GetString(80283) + assemblyVersion;
                        }

                        // This is set only on this branch; adding a version element or a whole new
                        // child leaves it false.
                        stampExisted = true;
                    }
                    else
                    {
                        XmlElement versionElement = xmlDocument.CreateElement(StringPool.GetString(80117), StringPool.GetString(80326), StringPool.GetString(80122));
                        // The existing child gets the same two attributes that a newly created
                        // child gets, and RemoveStamp strips them again later.
                        XmlAttribute attribute = xmlDocument.CreateAttribute(StringPool.GetString(51549), StringPool.GetString(80347), StringPool.GetString(51690));
                        attribute.Value = StringPool.GetString(80376);
                        addendaNode.Attributes.Append(attribute);
                        attribute = xmlDocument.CreateAttribute(StringPool.GetString(80550));
                        attribute.Value = StringPool.GetString(80122);
                        addendaNode.Attributes.Append(attribute);
                        versionElement.Attributes.Append(xmlDocument.CreateAttribute(StringPool.GetString(80233)));
                        versionElement.Attributes.GetNamedItem(StringPool.GetString(80233)).Value = StringPool.GetString(80246) + assemblyVersion;
                        addendaNode.AppendChild(versionElement);
                    }
                }
                else
                {
                    // No matching child exists, so a new one is built in the alias namespace with
                    // both attributes and the version element, and it is appended as the root
                    // element's last child.
                    XmlNode newAddenda = xmlDocument.CreateElement(alias, StringPool.GetString(80567), namespaceUri);

                    XmlElement newVersionElement = xmlDocument.CreateElement(StringPool.GetString(80117), StringPool.GetString(80326), StringPool.GetString(80122));
                    XmlAttribute schemaLocationAttribute = xmlDocument.CreateAttribute(StringPool.GetString(51549), StringPool.GetString(80347), StringPool.GetString(51690));
                    schemaLocationAttribute.Value = StringPool.GetString(80376);
                    XmlAttribute namespaceAttribute = xmlDocument.CreateAttribute(StringPool.GetString(80550));
                    namespaceAttribute.Value = StringPool.GetString(80122);

                    //Agregamos los atributos al nodo padre 
                    newAddenda.Attributes.Append(schemaLocationAttribute);
                    newAddenda.Attributes.Append(namespaceAttribute);

                    newVersionElement.Attributes.Append(xmlDocument.CreateAttribute(StringPool.GetString(80233)));
                    newVersionElement.Attributes.GetNamedItem(StringPool.GetString(80233)).Value = StringPool.GetString(80246) + assemblyVersion;
                    newAddenda.AppendChild(newVersionElement);

                    xmlDocument.DocumentElement.AppendChild(newAddenda);
                }
            }
            catch (Exception)
            {
              
            }
        }

        protected internal static void RemoveStamp(ref XmlDocument xmlDocument, bool isRetenciones = false)
        {
            try
            {
                XmlNodeList addendaNodes = null;
                string alias = "";
                if (isRetenciones)
                {
                    alias = StringPool.GetString(51945);
                }
                else
                {
                    alias = StringPool.GetString(13408);
                }
                // This matches elements by qualified name anywhere in the document, not by
                // namespace.
                addendaNodes = xmlDocument.GetElementsByTagName(alias + StringPool.GetString(80189));

                // Zero matches or several matches leave the document unchanged.
                if (addendaNodes.Count != 1)
                    return;
   
                    foreach (XmlNode childNode in addendaNodes[0].ChildNodes)
                    {
                        // This compares against the same pool string that StampVersion uses to
                        // select the version node.
                        if (childNode.Name == StringPool.GetString(80206))
                        {
                            addendaNodes[0].RemoveChild(childNode);
                        }
                    }

                    // This removes the pool value that StampVersion assigns to its prefixed
                    // attribute from this attribute's value, and keeps any other content.
                    if (addendaNodes[0].Attributes.GetNamedItem(StringPool.GetString(80582)) != null)
                        addendaNodes[0].Attributes.GetNamedItem(StringPool.GetString(80582)).Value = addendaNodes[0].Attributes.GetNamedItem(StringPool.GetString(80582)).Value.Replace(StringPool.GetString(80376), "");

                    XmlElement addenda = (XmlElement)addendaNodes[0];
                    addenda.RemoveAttribute(StringPool.GetString(80550));
                    // The attribute is dropped only when nothing but whitespace remains after that
                    // removal.
                    if (addendaNodes[0].Attributes.GetNamedItem(StringPool.GetString(80582)) != null && addendaNodes[0].Attributes.GetNamedItem(StringPool.GetString(80582)).Value.Trim() == "")
                    {
                        addenda.RemoveAttribute(StringPool.GetString(80582));
                    }
                    // The child is removed from the root element only when it has no attributes
                    // and no child nodes left.
                    if (addenda.HasAttributes != true && !addenda.HasChildNodes)
                    {

                        xmlDocument.DocumentElement.RemoveChild(addendaNodes[0]);
                    }

            }
            catch (Exception)
            {
                
            }
        }
    }
}
