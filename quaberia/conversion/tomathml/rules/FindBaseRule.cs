/*
 * Marks the operand in front of each sub, sup, over or under child as a base element. The operand
 * is found according to its kind. A text node gives up its last character, or its last balanced
 * brace group, which is split off into a new base. An mrow is renamed to base. Any other element
 * is wrapped in a new base. A limits or nolimits marker just before the operand is deleted and
 * turned into an attribute on the resulting base.
 */
using System;
using quaberia.implspec;
using java.util;

namespace quaberia.conversion.tomathml.rules
{
    public class FindBaseRule : AbstractRule
    {
        /// <summary>
        /// Registers under the command name "base" with no begin or end command and with zero
        /// options and zero parameters.
        /// </summary>
        public FindBaseRule() : base("base", null, null, 0, 0, null)
        {
        }

        public override void processNode(XML node)
        {
            XML[] children = node.children();
            for (int i = 0; i < children.Length; i++)
            {
                XML child = children[i];
                if (
                    "sub".Equals(child.name()) || 
                    "sup".Equals(child.name()) || 
                    "over".Equals(child.name()) || 
                    "under".Equals(child.name())
                )
                {
                    // A script in the first position has no sibling in front of it, so conversion
                    // stops with an exception.
                    if (i == 0)
                        throw new System.Exception("Error: no base for sub or sup tag");
                    // When a script follows another script, the operand in front of the first
                    // script already serves as the base for both, so nothing is marked.
                    if (
                        testNodeOfType(children, i - 1, "sub") || 
                        testNodeOfType(children, i - 1, "sup") || 
                        testNodeOfType(children, i - 1, "over") ||
                        testNodeOfType(children, i - 1, "under")
                        )
                        continue;
                    XML newNn = children[i - 1];
                    XML nnTextChildren = null;
                    bool hasLimitsTag = false;
                    bool hasNoLimitsTag = false;
                    if (newNn.name() != null)
                    {
                        // A marker is only taken when another child comes before it (i > 1). After
                        // the marker is deleted, the still-unrefreshed children array is used to
                        // reach the node in front of the marker at i - 2.
                        if (i > 1)
                        {
                            if (newNn.name().Equals("limits") || newNn.name().Equals("nolimits"))
                            {
                                if (newNn.name().Equals("limits"))
                                {
                                    hasLimitsTag = true;
                                }
                                else
                                {
                                    hasNoLimitsTag = true;
                                }
                                XMLUtils.xmlDeleteChild(node, i - 1);
                                newNn = children[i - 2];
                            }
                        }
                    }
                    nnTextChildren = newNn;
                    if (newNn.name() == null)
                    {
                        String text = newNn.text();
                        // A single character is promoted by renaming the text node itself to base.
                        if (text.Length == 1)
                        {
                            newNn.setName("base");
                        }
                        else if (text.Length > 1)
                        {
                            int end = text.Length - 1;
                            String lastParam = null;
                            // The search for the last group walks backwards over '{' positions
                            // until the text between that brace and the final '}' passes
                            // hasPairParanthesis. For "ab{c{d}}", the candidate "d}" is rejected,
                            // "c{d}" is accepted, the base becomes "c{d}" and the text keeps "ab".
                            if (text[end] == '}')
                            {
                                while ((end = text.LastIndexOf("{", end)) > -1)
                                {
                                    lastParam = StringEx.JavaSubstring(text, end + 1, text.Length - 1);
                                    if (!hasPairParanthesis(lastParam))
                                    {
                                        end--;
                                        continue;
                                    }
                                    break;
                                }
                            }
                            else
                            {
                                // Without a closing brace, the last character becomes the base,
                                // and end stays at Length - 1. For example, "abc" yields the base
                                // "c" and leaves "ab".
                                lastParam = StringEx.JavaSubstring(text, text.Length - 1, text.Length);
                            }
                            XML baseXML = new XML();
                            baseXML.setName("base");
                            XMLUtils.xmlSetText(baseXML, lastParam);
                            node.insertChildAfter(newNn, baseXML);
                            // end is 0 when the brace group began the text, so nothing is left in
                            // front of it and the emptied text node is removed.
                            if (end == 0)
                            {
                                XMLUtils.xmlDeleteChild(node, newNn.childIndex());
                            }
                            else
                            {
                                text = newNn.text();
                                XMLUtils.xmlSetText(newNn, StringEx.JavaSubstring(text, 0, end));
                            }
                            // The node list has changed, so children is reread. The inserted base
                            // becomes the node that later receives any limits attribute.
                            children = node.children();
                            nnTextChildren = baseXML;
                            i++;
                        }
                        else
                        {
                            // An empty text operand yields no separate base. Instead the script
                            // element itself is cleared and renamed base.
                            XMLUtils.xmlSetText(child, "");
                            child.setName("base");
                            nnTextChildren = child;
                        }
                    }
                    else
                    {
                        if ("mrow".Equals(newNn.name()))
                        {
                            newNn.setName("base");
                        }
                        else
                        {
                            XML baseXML = new XML();
                            baseXML.setName("base");
                            // The new base is inserted after the operand, the operand is then
                            // removed from the parent, and it is appended inside the base.
                            node.insertChildAfter(newNn, baseXML);
                            XMLUtils.xmlDeleteChild(node, newNn.childIndex());
                            baseXML.appendChild(newNn);
                            children = node.children();
                            nnTextChildren = baseXML;
                        }
                    }
                    // The flags are applied to whichever node ended up acting as the base in the
                    // branches above.
                    if (hasLimitsTag)
                    {
                        XMLUtils.xmlSetAttribute(nnTextChildren, "limits", "true");
                    }
                    if (hasNoLimitsTag)
                    {
                        XMLUtils.xmlSetAttribute(nnTextChildren, "nolimits", "true");
                    }
                }
            }
        }
    }
}
