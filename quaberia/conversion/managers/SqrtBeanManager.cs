/*
 * Converts square-root beans to LaTeX and OMML, and prepares msqrt nodes during MathML conversion.
 * The root's children are treated as one row. LaTeX output wraps the row conversion of the bean in
 * \sqrt; OMML output writes a rad element with its degree hidden, and converts each child into the
 * e element in order.
 */
using System;

using java.util;

using quaberia.common;
using quaberia.common.mathml.beans;
using quaberia.conversion.omml;
using quaberia.conversion.tolatex;
using quaberia.implspec;

namespace quaberia.conversion.managers
{
    public class SqrtBeanManager : BaseManager
    {
        public static String processToLatex(SqrtBean bean, LatexDefaultStyle lStyle)
        {

            // The bean itself is passed as the row, so all of its children end up inside the
            // braces.
            return "\\sqrt{" + RowBeanManager.processToLatex(bean, lStyle) + "}";
        }

        public static String processToOmml(MathMLBean bean, int level, ParentToChildrenInfo info)
        {
            StringBuffer sb = new StringBuffer("");

            sb.append(addTabs(level) + "<" + info.getNamespace() + "rad>\n");
            sb.append(addTabs(level + 1) + "<" + info.getNamespace() + "radPr>\n");
            // A square root has no index, so the degree is hidden and deg is written empty.
            sb.append(addTabs(level + 2) + "<" + info.getNamespace() + "degHide m:val=\"on\"/>\n");
            sb.append(addTabs(level + 2) + "<" + info.getNamespace() + "ctrlPr>\n");
            sb.append(addTabs(level + 2) + "</" + info.getNamespace() + "ctrlPr>\n");
            sb.append(addTabs(level + 1) + "</" + info.getNamespace() + "radPr>\n");
            sb.append(addTabs(level + 1) + "<" + info.getNamespace() + "deg/>\n");

            sb.append(addTabs(level + 1) + "<" + info.getNamespace() + "e>\n");
            // Set while the children are converted, and cleared after rad is closed.
            info.setParentMrow(true);
            java.util.List children = bean.getChildren();
            for (int i = 0; i < children.size(); i++)
            {
                MathMLBean child = (MathMLBean)children.get(i);
                sb.append(ConvertFromMathMLtoOMML.processBeans(child, level + 2, copyInfoRTagAndRow(info)));
            }
            sb.append(addTabs(level + 1) + "</" + info.getNamespace() + "e>\n");

            sb.append(addTabs(level) + "</" + info.getNamespace() + "rad>\n");
            info.setParentMrow(false);
            return sb.toString();
        }

        /// <summary>
        /// Only "msqrt" nodes are touched. Always returns false.
        /// </summary>
        public static bool processToMathML(XML node)
        {
            if (("msqrt".Equals(node.name())))
            {
                transformTextInMText(node);
            }
            return false;
        }
    }

}
