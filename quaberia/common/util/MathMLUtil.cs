/*
 * Prepares OMML for parsing by removing whitespace-only text nodes from a parsed tree and by
 * stripping namespaces from raw markup text. removeNamespace first deletes each xmlns declaration.
 * replaceInTag then walks tag by tag, removing the element prefix and passing attributes to
 * replaceOtherNameSpace, which strips attribute prefixes recursively.
 */
using System;
using quaberia.implspec;
using quaberia.common;

namespace quaberia.common.util
{
    public class MathMLUtil
    {
        public static void cleanUpOmmlXML(XML node)
        {
            cleanUpEmptyOmmlXML(node);
        }
        public static void cleanUpEmptyOmmlXML(XML node)
        {
            string nodeName = node.localName();
            for (int i = 0; i < node.children().Length; i++)
            {
                XML child = node.children()[i];
                // Element children are recursed into, and so is every child of a node named t, so
                // whitespace text directly inside t is kept.
                if (child.localName() != null || nodeName.Equals("t"))
                {
                    cleanUpEmptyOmmlXML(child);
                    continue;
                }
                string s = child.toString();
                s = StringUtil.trim(s);
                if (s.Length == 0)
                {
                    XMLUtils.xmlDeleteChild(node, child.childIndex());
                    // Stepping back revisits the index that the next sibling moved into after the
                    // deletion.
                    i--;
                }
            }
        }


        public static string removeNamespace(string omml)
        {
            while (omml.IndexOf(" xmlns") > -1)
            {
                int pos = omml.IndexOf(" xmlns");
                int httpPos = omml.IndexOf("http", pos);
                // The declaration ends at the first space or '>' after its URI, whichever comes
                // first, or at the end of the text.
                int endPos = omml.Length;


                int lookpos = omml.IndexOf(" ", httpPos);
                if (lookpos > -1)
                {
                    endPos = lookpos;
                }
                lookpos = omml.IndexOf(">", httpPos);
                if (lookpos > -1 && lookpos < endPos)
                {
                    endPos = lookpos;
                }
                omml = omml.Substring(0, pos) + omml.Substring(endPos);
            }

            // Declarations are removed first so that their xmlns:name attributes are not then
            // treated as prefixed attributes.
            omml = replaceInTag(omml);
            return omml;
        }
        private static string replaceInTag(string omml)
        {
            int pos = omml.IndexOf("<");
            while (pos > -1)
            {
                int endPos = omml.IndexOf(">", pos);
                if (endPos != -1)
                {
                    string tagString = omml.Substring(pos, endPos - pos);
                    int start = 1;
                    if (tagString.IndexOf("</") == 0)
                    {
                        start = 2;
                    }
                    if (tagString.IndexOf(":") > -1)
                    {
                        int nameEnd = tagString.IndexOf(" ");
                        // The prefix is stripped only when the first colon lies in the element
                        // name, that is, before the first space. For closing tags, start is 2,
                        // which skips the slash.
                        if (nameEnd == -1 || tagString.IndexOf(":") < nameEnd)
                        {
                            String nameSpace = tagString.Substring(start, tagString.IndexOf(":") - start);
                            tagString = StringUtil.replace(tagString, nameSpace + ":", "");
                        }
                        tagString = replaceOtherNameSpace(tagString);
                        omml = omml.Substring(0, pos) + tagString + omml.Substring(endPos);
                    }
                    // Advancing by the possibly shortened tag length keeps the scan at this tag's
                    // '>' before it looks for the next '<'.
                    pos += tagString.Length;

                }
                else
                {
                    return omml;
                }
                pos = omml.IndexOf("<", pos);
            }
            return omml;
        }
        private static string replaceOtherNameSpace(string tag)
        {
            if (tag.IndexOf(":") == - 1)
            {
                return tag;
            }
            int posTwoDot = tag.IndexOf(":");
            // Searches back from the colon for the space that starts the attribute, so '
            // w:val="1"' becomes ' val="1"'. A colon with no space before it ends the recursion
            // and leaves any later colons as they are.
            int posSpace = tag.LastIndexOf(" ", posTwoDot);
            if (posSpace == -1)
                return tag;
            tag = tag.Substring(0, posSpace + 1) + tag.Substring(posTwoDot + 1);
            return replaceOtherNameSpace(tag);
        }
    }
}
