/*
 * Converts superscript beans to LaTeX and to OMML text. It also folds flat base and sup sibling
 * pairs in an XML tree into msup elements. Both output paths recurse into the base and the
 * exponent through LatexDispatch and ConvertFromMathMLtoOMML.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.implspec;
using quaberia.conversion.tolatex;
using quaberia.conversion.omml;

namespace quaberia.conversion.managers
{
    public class SupBeanManager:BaseManager
    {

		/// <summary>
		/// Both parts are converted, trimmed and wrapped in parentheses where LatexDispatch judges
		/// it needed; only the base goes through verifyLimits. Example: base x and exponent 2 give
		/// " x^2 ". An empty exponent returns the base alone, without padding. An empty base gives
		/// " {}^2 ", with an empty group as the base.
		/// </summary>
		public static string processToLatex(SupBean bean, LatexDefaultStyle lStyle) {
            string @base = LatexDispatch.process(bean.getBase(), lStyle);
            @base = quaberia.common.util.StringUtil.trim(@base);
            @base = LatexDispatch.verifyLimits(@base, bean.getBase(), false);
            @base = LatexDispatch.needParathesis(@base, bean.getBase());
            string exp = LatexDispatch.process(bean.getExp(), lStyle);
            exp = quaberia.common.util.StringUtil.trim(exp);
            exp = LatexDispatch.needParathesis(exp, bean.getExp());
            if (!@base.Equals("")) {
                if (!exp.Equals("")) {
                    return " " + @base + "^" + exp + " ";
                } else {
                    return @base;
                }
            } else {
                return " {}^" + exp + " ";
            }
        }

		/// <summary>
		/// Emits an sSup element with an empty ctrlPr, then the base inside e and the exponent
		/// inside sup, each child written two levels deeper. Every tag carries the namespace prefix
		/// from info. Afterwards the parent-mrow flag in info is cleared.
		/// </summary>
		public static string processToOmml(SupBean bean, int level, ParentToChildrenInfo info) {
            java.util.StringBuffer outString = new java.util.StringBuffer("");
            outString.append(addTabs(level) + "<" + info.getNamespace() + "sSup>\n");
            outString.append(addTabs(level + 1) + "<" + info.getNamespace() + "sSupPr>\n");
            outString.append(addTabs(level + 2) + "<" + info.getNamespace() + "ctrlPr>\n");
            outString.append(addTabs(level + 2) + "</" + info.getNamespace() + "ctrlPr>\n");
            outString.append(addTabs(level + 1) + "</" + info.getNamespace() + "sSupPr>\n");
            outString.append(addTabs(level + 1) + "<" + info.getNamespace() + "e>\n");
            outString.append(ConvertFromMathMLtoOMML.processBeans(bean.getBase(), level + 2, copyInfoRTagAndRow(info)));
            outString.append(addTabs(level + 1) + "</" + info.getNamespace() + "e>\n");
            outString.append(addTabs(level + 1) + "<" + info.getNamespace() + "sup>\n");
            outString.append(ConvertFromMathMLtoOMML.processBeans(bean.getExp(), level + 2, copyInfoRTagAndRow(info)));
            outString.append(addTabs(level + 1) + "</" + info.getNamespace() + "sup>\n");
            outString.append(addTabs(level) + "</" + info.getNamespace() + "sSup>\n");

            info.setParentMrow(false);
            return outString.toString();
        }
        /// <summary>
        /// Always returns false. A node that is already msup or msubsup is left alone. Otherwise,
        /// each base child followed by a sup is moved, together with that sup, into a new msup that
        /// takes their place. A base followed by sup and then sub is skipped.
        /// </summary>
        public static bool processToMathML(XML node)
        {
            if ("msup".Equals(node.name()) || "msubsup".Equals(node.name()))
            {
                return false;
            }

            XML[] tmpChildren = node.children();
            for (int i = 0; i < tmpChildren.Length; i++)
            {
                XML childrenNode = tmpChildren[i];
                if (childrenNode.name() == null)
                {
                    continue;
                }
                if ("base".Equals(childrenNode.name()))
                {
                    if (testNextNode(tmpChildren, i + 1, "sup"))
                    {
                        if (testNextNode(tmpChildren, i + 2, "sub"))
                        {
                            continue;
                        }

                        XML xNewNode = new XML();
                        xNewNode.setName("msup");

                        XML xBase = tmpChildren[i];
                        XML xSup = tmpChildren[i + 1];

                        addAttributesFrom(childrenNode, xBase);

                        node.insertChildAfter(tmpChildren[i + 1], xNewNode);

                        // Index i is deleted twice because the first deletion shifts the sup into
                        // slot i. The new msup, inserted after the sup, then sits at i.
                        XMLUtils.xmlDeleteChild(node,  i);
                        XMLUtils.xmlDeleteChild(node,  i);
                        
                        xNewNode.appendChild(xBase);
                        xNewNode.appendChild(xSup);
                        processBaseLimits(xNewNode);
                        tmpChildren = node.children();
                        // The children are re-read and the scan restarts from the first child,
                        // because the insert and the deletes changed the indices.
                        i = -1;
                    }
                }
            }

            return false;
        }
    }
}
