/*
 * Converts fraction beans to LaTeX and OMML, and rewrites frac, sfrac and cfrac nodes into MathML
 * mfrac. Bevelled fractions and a line thickness of "0" are carried across: they choose \sfrac or
 * the array form in LaTeX, and the skw or noBar type in OMML. Numerator and denominator go through
 * the shared dispatchers, which convert their contents.
 */
using System;

using java.util;

using quaberia.common;
using quaberia.common.mathml.beans;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;
using quaberia.implspec;
using quaberia.common.util;

namespace quaberia.conversion.managers
{
    public class FracBeanManager : BaseManager
    {
        public static String processToLatex(FracBean bean, LatexDefaultStyle lStyle)
        {
            // Both parts are converted and trimmed before a form is chosen. The tests run in
            // order, so a bevelled fraction becomes \sfrac even when its line thickness is "0".
            String num = LatexDispatch.process((MathMLBean)bean.getNum(), lStyle);
            String denum = LatexDispatch.process((MathMLBean)bean.getDenum(), lStyle);
            num = StringUtil.trim(num);
            denum = StringUtil.trim(denum);
            String stylesize = "" + bean.getStyle().getMathsize();
            if (bean.isBevelled())
            {
                return "\\sfrac{" + num + "}{" + denum + "}";
            }
            else if ("75%".Equals(stylesize))
            {
                return "\\cfrac{" + num + "}{" + denum + "}";
            }
            else if (bean.getLinethickness().Equals("0"))
            {
                // A zero-thickness fraction is written as a one-column array, with the numerator
                // stacked over the denominator and no bar.
                return "\\begin{array}{c}" + num + " \\\\ " + denum + "\\end{array}";
            }
            return "\\frac{" + num + "}{" + denum + "}";
        }

        public static String processToOmml(FracBean bean, int level, ParentToChildrenInfo info)
        {
            StringBuffer sb = new StringBuffer("");

            sb.append(addTabs(level) + "<" + info.getNamespace() + "f>\n");
            sb.append(addTabs(level + 1) + "<" + info.getNamespace() + "fPr>\n");
            // Both type elements are written when a fraction is bevelled and also has thickness
            // "0".
            if (bean.isBevelled())
            {
                sb.append(addTabs(level + 2) + "<" + info.getNamespace() + "type m:val=\"skw\"/>\n");
            }
            if (bean.getLinethickness().Equals("0"))
            {
                sb.append(addTabs(level + 2) + "<" + info.getNamespace() + "type m:val=\"noBar\"/>\n");
            }
            sb.append(addTabs(level + 2) + "<" + info.getNamespace() + "ctrlPr>\n");
            sb.append(addTabs(level + 2) + "</" + info.getNamespace() + "ctrlPr>\n");
            sb.append(addTabs(level + 1) + "</" + info.getNamespace() + "fPr>\n");

            sb.append(addTabs(level + 1) + "<" + info.getNamespace() + "num>\n");
            // Each part is indented two levels below f and is given the result of
            // copyInfoRTagAndRow(info) instead of info itself.
            sb.append(ConvertFromMathMLtoOMML.processBeans((MathMLBean)bean.getNum(), level + 2, copyInfoRTagAndRow(info)));
            sb.append(addTabs(level + 1) + "</" + info.getNamespace() + "num>\n");

            sb.append(addTabs(level + 1) + "<" + info.getNamespace() + "den>\n");
            sb.append(ConvertFromMathMLtoOMML.processBeans((MathMLBean)bean.getDenum(), level + 2, copyInfoRTagAndRow(info)));
            sb.append(addTabs(level + 1) + "</" + info.getNamespace() + "den>\n");

            sb.append(addTabs(level) + "</" + info.getNamespace() + "f>\n");
            // Reset on the caller's info once the fraction is closed.
            info.setParentMrow(false);
            return sb.toString();
        }

        /// <summary>
        /// Nodes with other names are left untouched; the method returns false in every case.
        /// </summary>
        public static bool processToMathML(XML node)
        {
            if (("frac".Equals(node.name()) || "sfrac".Equals(node.name()) || "cfrac".Equals(node.name())))
            {
                XML[] children = node.children();

                // Exactly two children are required; the first is used as the numerator and the
                // second as the denominator.
                if (children.Length != 2)
                    throw new Exception("frac must have 2 params");
                XML num = children[0];
                XML denum = children[1];
                if ("sfrac".Equals(node.name()))
                {
                    XMLUtils.xmlSetAttribute(node, "bevelled", "true");
                }
                else if ("cfrac".Equals(node.name()))
                {
                    XMLUtils.xmlSetAttribute(node, "mathsize", "75%");
                }
                // Renamed after the attributes are set, so whether the node was sfrac or cfrac
                // survives only in bevelled or mathsize.
                node.setName("mfrac");

                setNodeType(num);
                setNodeType(denum);
            }
            return false;
        }

    }


}
