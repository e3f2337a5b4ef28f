/*
 * Turns a MathML string into a tree of XML objects. It escapes every ampersand, then prepends a
 * declaration and a DOCTYPE that defines the amp entity, and loads the result with external
 * resolution turned off. It then copies each node recursively, including its name or text,
 * attributes and children. The static setters are thin wrappers that forward to XML.
 */
using System;
using System.Xml;



namespace quaberia.implspec
{
    public class XMLUtils
    {
        public static XML parse(String xmlFile)
        {
            XmlDocument xDoc = new XmlDocument();
            // A null resolver keeps the document from fetching external resources.
            xDoc.XmlResolver = null;
            xmlFile = modifyXML(xmlFile);
            xDoc.LoadXml(xmlFile);

            return parse(xDoc.DocumentElement, null);
        }

        private static String modifyXML(String text) {
            // Escaping runs before the header is added, so the header's own markup stays intact.
            // Any input entity becomes literal text: "&lt;" is read back as the four characters
            // &lt;.
            text = text.Replace("&", "&amp;");
            text = "<?xml version='1.0' encoding=\"UTF-8\"?><!DOCTYPE mathml[<!ENTITY amp \"&#38;\">]>"+text;
            
            return text;
        }

        /// <summary>
        /// Elements get a name and text nodes get InnerText. Other node kinds get neither but still
        /// keep their attributes and children. The parent is set before recursing, so every child
        /// already points at its parent. The root's parent is null.
        /// </summary>
        private static XML parse(XmlNode root, XML parent) {
            XML ret = new XML();
            ret.setParent(parent);

            if (root.NodeType == XmlNodeType.Element)
                ret.setName(root.Name);
            else if (root.NodeType == XmlNodeType.Text)
                ret.setText(root.InnerText);

            if (root.Attributes != null)
            foreach (XmlAttribute attr in root.Attributes)
                ret.setAttribute(attr.Name, attr.Value) ;
            

            foreach (XmlNode node in root.ChildNodes)
                ret.appendChild(parse(node, ret));

            return ret;
        }

        public static void xmlSetText(XML node, String value) {
            node.setText(value);
        }

        public static void xmlSetAttribute(XML node, String att, String value) {
            node.setAttribute(att, value);
        }

        public static void xmlDeleteAttribute(XML node, String att) {
            node.deleteAttribute(att);
        }

        public static void xmlDeleteChild(XML node, int childIndex) {
            node.deleteChild(childIndex);
        }
    }
}
