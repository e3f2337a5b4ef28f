/*
 * Converts a long-division bean to LaTeX and to OMML; both methods ignore their arguments and
 * return an empty string.
 */
using System;
using quaberia.common.mathml.beans;
using quaberia.conversion.tolatex;
using quaberia.conversion.managers;

namespace quaberia.conversion.managers
{
    public class MLongdivBeanManager
    {
        public static string processToLatex(MathMLBean bean, LatexDefaultStyle lStyle)
        {
            return "";
        }

        public static String processToOmml(MathMLBean bean, int level, quaberia.conversion.omml.ParentToChildrenInfo info)
        {
            return "";
        }
    }
}
