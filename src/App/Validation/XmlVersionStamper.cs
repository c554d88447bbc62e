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
        /// <param name="code"></param>
        /// <param name="add2NamespaseHttpEsfactura"></param>
        protected internal static void StampVersion(ref XmlDocument xmlDocument, ref bool code, bool add2NamespaseHttpEsfactura = false)
        {
            code = false;
            string dotNetPasBAIVersion = typeof(XmlVersionStamper).Assembly.GetName().Version.ToString();
            string alias = "";
            string uriName = "";
            try
            {
                XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(xmlDocument.NameTable);
                if (add2NamespaseHttpEsfactura)
                {
                    alias = StringPool.GetString(51945);
                    uriName = StringPool.GetString(51968);

                }else
                {
                    alias = StringPool.GetString(13408);
                    uriName = StringPool.GetString(13417);
                    
                }
                xmlNamespaceManager.AddNamespace(alias, uriName);
                xmlNamespaceManager.AddNamespace(StringPool.GetString(80117), StringPool.GetString(80122));

                XmlNode xmlNode = xmlDocument.DocumentElement.SelectSingleNode(alias + StringPool.GetString(80189),
                    xmlNamespaceManager);

                if (xmlNode != null)
                {
                    var xmlEnvFirmaVersion = xmlNode.SelectSingleNode(StringPool.GetString(80206), xmlNamespaceManager);
                    if (xmlEnvFirmaVersion != null)
                    {
                        if (xmlEnvFirmaVersion.Attributes[StringPool.GetString(80233)] == null)
                        {
                            xmlEnvFirmaVersion.Attributes.Append(xmlDocument.CreateAttribute(StringPool.GetString(80233)));
                            xmlEnvFirmaVersion.Attributes.GetNamedItem(StringPool.GetString(80233)).Value = StringPool.GetString(80246) + dotNetPasBAIVersion;
                        }
                        else
                        {
                            xmlEnvFirmaVersion.Attributes[StringPool.GetString(80233)].Value = xmlEnvFirmaVersion.Attributes[StringPool.GetString(80233)].Value + StringPool.GetString(80283) + dotNetPasBAIVersion;
                        }

                        code = true;
                    }
                    else
                    {
                        XmlElement xmlAddE1 = xmlDocument.CreateElement(StringPool.GetString(80117), StringPool.GetString(80326), StringPool.GetString(80122));
                        XmlAttribute xmlNam = xmlDocument.CreateAttribute(StringPool.GetString(51549), StringPool.GetString(80347), StringPool.GetString(51690));
                        xmlNam.Value = StringPool.GetString(80376);
                        XmlAttribute xmlAttrName = xmlNode.Attributes.Append(xmlNam);
                        xmlNam = xmlDocument.CreateAttribute(StringPool.GetString(80550));
                        xmlNam.Value = StringPool.GetString(80122);
                        XmlAttribute xmlAttrNamespace = xmlNode.Attributes.Append(xmlNam);
                        XmlAttribute xmlAttribExtName = xmlAddE1.Attributes.Append(xmlDocument.CreateAttribute(StringPool.GetString(80233)));
                        xmlAddE1.Attributes.GetNamedItem(StringPool.GetString(80233)).Value = StringPool.GetString(80246) + dotNetPasBAIVersion;
                        xmlNode.AppendChild(xmlAddE1);
                    }
                }
                else
                {
                    XmlNode xmlExt = xmlDocument.CreateElement(alias, StringPool.GetString(80567), uriName);

                    XmlElement xmlE1 = xmlDocument.CreateElement(StringPool.GetString(80117), StringPool.GetString(80326), StringPool.GetString(80122));
                    XmlAttribute xmlAttr = xmlDocument.CreateAttribute(StringPool.GetString(51549), StringPool.GetString(80347), StringPool.GetString(51690));
                    xmlAttr.Value = StringPool.GetString(80376);
                    XmlAttribute xmlAttrName = xmlDocument.CreateAttribute(StringPool.GetString(80550));
                    xmlAttrName.Value = StringPool.GetString(80122);

                    //Agregamos los atributos al nodo padre 
                    XmlAttribute xmlAttrE1 = xmlExt.Attributes.Append(xmlAttr);
                    XmlAttribute xmlAttrName1 = xmlExt.Attributes.Append(xmlAttrName);

                    XmlAttribute xmlAttribExtName = xmlE1.Attributes.Append(xmlDocument.CreateAttribute(StringPool.GetString(80233)));
                    xmlE1.Attributes.GetNamedItem(StringPool.GetString(80233)).Value = StringPool.GetString(80246) + dotNetPasBAIVersion;
                    XmlNode xmlNewAppendE1 = xmlExt.AppendChild(xmlE1);

                    XmlNode xmlChildAppendUBLE1 = xmlDocument.DocumentElement.AppendChild(xmlExt);
                }
            }
            catch (Exception)
            {
              
            }
        }

        protected internal static void RemoveStamp(ref XmlDocument xmlDocument, bool add2NamespaseHttpEsfactura = false)
        {
            try
            {
                XmlNodeList nodeList = null;
                string alias = "";
                if (add2NamespaseHttpEsfactura)
                {
                    alias = StringPool.GetString(51945);
                }
                else
                {
                    alias = StringPool.GetString(13408);
                }
                nodeList = xmlDocument.GetElementsByTagName(alias + StringPool.GetString(80189));

                if (nodeList.Count != 1)
                    return;
   
                    foreach (XmlNode xmlNode in nodeList[0].ChildNodes)
                    {
                        if (xmlNode.Name == StringPool.GetString(80206))
                        {
                            XmlNode remove = nodeList[0].RemoveChild(xmlNode);
                        }
                    }

                    if (nodeList[0].Attributes.GetNamedItem(StringPool.GetString(80582)) != null)
                        nodeList[0].Attributes.GetNamedItem(StringPool.GetString(80582)).Value = nodeList[0].Attributes.GetNamedItem(StringPool.GetString(80582)).Value.Replace(StringPool.GetString(80376), "");

                    XmlElement remove2 = (XmlElement)nodeList[0];
                    remove2.RemoveAttribute(StringPool.GetString(80550));
                    if (nodeList[0].Attributes.GetNamedItem(StringPool.GetString(80582)) != null && nodeList[0].Attributes.GetNamedItem(StringPool.GetString(80582)).Value.Trim() == "")
                    {
                        remove2.RemoveAttribute(StringPool.GetString(80582));
                    }
                    if (remove2.HasAttributes != true && !remove2.HasChildNodes)
                    {

                        XmlNode remove = xmlDocument.DocumentElement.RemoveChild(nodeList[0]);
                    }

            }
            catch (Exception)
            {
                
            }
        }
    }
}
