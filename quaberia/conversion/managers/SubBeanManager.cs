/*
 * Converts a subscript construct three ways. To LaTeX it converts the base and the subscript
 * separately and joins them with an underscore. To OMML it writes a sSub element with e and sub
 * children. For MathML input it rewrites a flat sequence of a base element followed by a sub
 * element into an msub element. Both output conversions pass each child back through the shared
 * dispatchers (LatexDispatch, ConvertFromMathMLtoOMML), so nested constructs recurse.
 */
using System;
using quaberia.common;
using quaberia.common.mathml.beans;
using quaberia.common.util;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;
using quaberia.implspec;
using java.util;

namespace quaberia.conversion.managers
{
    public class SubBeanManager : BaseManager
    {
        public static String processToLatex(SubBean bean, LatexDefaultStyle lStyle)
        {
            String b = LatexDispatch.process(bean.getBase(), lStyle);
            b = StringUtil.trim(b);
            // verifyLimits works on the trimmed base string before any parentheses are added by
            // needParathesis below.
            b = LatexDispatch.verifyLimits(b, bean.getBase(), false);
            String s = LatexDispatch.process(bean.getSub(), lStyle);
            s = StringUtil.trim(s);
            b = LatexDispatch.needParathesis(b, bean.getBase());
            s = LatexDispatch.needParathesis(s, bean.getSub());
            // An empty base still needs something for the underscore to attach to, so an empty
            // group is written. For example, s = "i" gives "{}_i ".
            if (b.Equals(""))
            {
                return "{}_" + s + " ";
            }
            // With no subscript text, the base is returned bare, without the padding spaces.
            // Otherwise the base "x" and the subscript "i" give " x_i ".
            if (s.Equals(""))
            {
                return b;
            }
            else
            {
                return " " + b + "_" + s + " ";
            }
        }

        public static String processToOmml(SubBean bean, int level, ParentToChildrenInfo info)
        {
            StringBuffer buf = new StringBuffer("");
            // Each nesting level adds one more tab of indentation through addTabs. The base and
            // the subscript are converted two levels deeper, inside their e and sub wrappers, and
            // each gets its own copy of info from copyInfoRTagAndRow.
            buf.append(addTabs(level) + "<" + info.getNamespace() + "sSub>\n");
            buf.append(addTabs(level + 1) + "<" + info.getNamespace() + "e>\n");
            buf.append(ConvertFromMathMLtoOMML.processBeans(bean.getBase(), level + 2, copyInfoRTagAndRow(info)));
            buf.append(addTabs(level + 1) + "</" + info.getNamespace() + "e>\n");
            buf.append(addTabs(level + 1) + "<" + info.getNamespace() + "sub>\n");
            buf.append(ConvertFromMathMLtoOMML.processBeans(bean.getSub(), level + 2, copyInfoRTagAndRow(info)));
            buf.append(addTabs(level + 1) + "</" + info.getNamespace() + "sub>\n");
            buf.append(addTabs(level) + "</" + info.getNamespace() + "sSub>\n");
            // This runs after both children are converted, so the flag is cleared on the caller's
            // info object once the element is complete.
            info.setParentMrow(false);
            return buf.toString();
        }

        /// <summary>
        /// Wraps each base element that is directly followed by sub, but not then by sup, into a
        /// new msub. Nodes that already are msub or msubsup are not scanned. Always returns false.
        /// </summary>
        public static bool processToMathML(XML node)
        {
            if ("msub".Equals(node.name()) || "msubsup".Equals(node.name())) return false;
            XML[] children = node.children();
            for (int i = 0; i < children.Length; i++)
            {
                XML c = children[i];
                if (c.name() == null) continue;
                if (!"base".Equals(c.name())) continue;
                if (testNextNode(children, i + 1, "sub"))
                {
                    // A base followed by both sub and sup is left for the msubsup handling and is
                    // not wrapped here.
                    if (testNextNode(children, i + 2, "sup")) continue;
                    XML b = new XML();
                    b.setName("msub");
                    XML smiley = children[i];
                    addAttributesFrom(c, smiley);
                    XML subBase = children[i + 1];
                    // The msub is inserted after the sub before anything is deleted, so it ends up
                    // in place of the pair. Deleting index i twice removes the base and then the
                    // sub, which has shifted into slot i.
                    node.insertChildAfter(children[i + 1], b);
                    XMLUtils.xmlDeleteChild(node, i);
                    XMLUtils.xmlDeleteChild(node, i);
                    b.appendChild(smiley);
                    b.appendChild(subBase);
                    processBaseLimits(b);
                    // The cached children array no longer matches the node after the rewrite, so
                    // it is reread and the scan restarts from the first child. The new msub is not
                    // named base, so it is not matched again.
                    children = node.children();
                    i = -1;
                }
            }
            return false;
        }
    }
}
